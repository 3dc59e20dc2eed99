// The start does the editor's part: it builds the scenes and the prefabs, wires the scripts' fields as the
// inspector would, and gives the animators their clips' events. Every rule of the game stays in src/.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Set once so that calling Start again, for example to restart the game, never adds a second
    /// sceneLoaded handler; a second handler would build each scene's objects twice.
    /// </summary>
    static bool started;

    /// <summary>Registers the prefabs, with the given kind of on-screen stick, and loads the scene.</summary>
    public static void Start(JoystickType stick, int scene)
    {
        // Build is keyed by the loaded scene's build index, so every scene load builds that
        // scene's objects, whether it comes from LoadScene below or from a scene change made later
        // by the scripts.
        if (!started) SceneManager.sceneLoaded += (loaded, mode) => Build(loaded.buildIndex);
        started = true;
        // Releases every KeyCode so that no key stays held from an earlier Start, before the
        // command state is reset as well.
        foreach (KeyCode key in Enum.GetValues<KeyCode>()) StandIn.Release(key);
        Commands.Reset();
        // The level is built before any scene loads and is registered under the name Map1, in the
        // same way that Prefab registers the other assets.
        StandIn.AddResource("Map1", Map1(stick));
        SceneManager.LoadScene(scene);
        StandIn.Run(0);
    }

    /// <summary>The scenes by build index: start menu, map select, loading, game.</summary>
    public static void Build(int scene)
    {
        // Indices 0 to 3 match the summary's order; any other index builds nothing.
        if (scene == 0)
            Add<StartController>(Make("StartController"), s => { s.helpObj = RecordPanel(); s.clickSource = Sound("Click"); });
        else if (scene == 1)
        {
            // The start menu and the map select each get their own record panel, built hidden by
            // RecordPanel.
            Add<MapSelect>(Make("Map1Select"), m => { m.recordObj = RecordPanel(); m.clickSource = Sound("Click"); });
            // The MainCamera tag is needed here because Camera.main picks an enabled camera by
            // that tag.
            GameObject camera = Make("Main Camera", null, 0, 0, "MainCamera");
            Add<Camera>(camera);
            Add<CameraMovements>(camera, c => c.LerpSpeed = 5);
        }
        else if (scene == 2)
            Add<LoadingScene>(Make("LoadingScene"));
        else if (scene == 3)
            Add<LoadGame>(Make("LoadGame"));
    }

    /// <summary>
    /// Builds a hidden panel whose child holds ShowRecord and the Text it writes to, so the menu
    /// scripts can show the panel when they need it.
    /// </summary>
    static GameObject RecordPanel()
    {
        GameObject panel = Make("RecordPanel");
        GameObject record = Make("Map1Record", panel.transform);
        // The Text is added inside the setter, so it goes on the same child as ShowRecord.
        Add<ShowRecord>(record, r => r.record = Add<Text>(record));
        panel.SetActive(false);
        return panel;
    }

    /// <summary>The level: camera, HUD, player, ground, pickups, enemies, stones and the boss section.</summary>
    public static GameObject Map1(JoystickType stick)
    {
        // Every object of the level is put under this root. Prefabs made with a null parent stay
        // outside it and are registered by name.
        GameObject map = Make("Map1");
        Transform root = map.transform, hud = Make("Canvas", root).transform;
        // DeadBoom is one registered prefab that the enemies, the boss and GameManager all share.
        GameObject deadBoom = MakeDeadBoom(), sounds = Make("Sounds", root);

        GameObject camera = Make("Main Camera", root, 0, 4, "MainCamera");
        // Make placed the camera at z 0; it is moved back to z -10 so that it sits behind the
        // sprites, which are all at z 0.
        camera.transform.localPosition = new Vector3(0, 4, -10);
        Add<Camera>(camera);
        PixelPerfectCamera pixels = Add<PixelPerfectCamera>(camera);
        // Calls the non-public OnValidate, which the editor would otherwise run after the
        // inspector edits the component.
        EditorCall(pixels, "OnValidate");
        // It starts disabled, because enabling it is what starts a shake.
        Add<ShakeCamera>(camera).enabled = false;

        // Both top-level bars get a number label; the enemies' bars do not.
        HealthBar healthBar = Bar("HealthBar", hud, true), moneyBar = Bar("MoneyBar", hud, true);
        Text chongCiText = Label("ChongCiText", hud, "冲");
        GameObject pause = Make("PausePanel", hud), win = Make("WinPanel", hud), defeat = Make("DefeatPanel", hud);
        GameObject bossTips = Label("BossTips", hud, "Defeat every enemy to wake the dragon").gameObject;
        // The SanLian object is handed to its own GoldThreeBuff, together with two child Buff
        // objects of value 20 each.
        GameObject sanLian = Make("SanLian", hud);
        Add<GoldThreeBuff>(sanLian, g =>
        {
            g.healthBar = healthBar;
            g.moneyBar = moneyBar;
            g.sanLian = sanLian;
            g.touBibuff = Add<Buff>(Make("TouBiBuff", sanLian.transform), b => { b.buffType = "TouBi"; b.value = 20; });
            g.shouCangbuff = Add<Buff>(Make("ShouCangBuff", sanLian.transform), b => { b.buffType = "ShouCang"; b.value = 20; });
        });

        GameObject joystick = Make("Joystick", hud);
        Add<RectTransform>(joystick).sizeDelta = new Vector2(Screen.width / 2, Screen.height);
        RectTransform background = Add<RectTransform>(Make("Background", joystick.transform));
        // The background is centred 200 units right of and above the stick's own anchored position
        // and has a radius of 100. Commands.Stick reads these two values back to find where to
        // press.
        background.anchoredPosition = new Vector2(200, 200);
        background.sizeDelta = new Vector2(200, 200);
        // Fixed and Floating are chosen by name; any other value gets the dynamic stick.
        Joystick stickScript = stick == JoystickType.Fixed ? Add<FixedJoystick>(joystick)
            : stick == JoystickType.Floating ? Add<FloatingJoystick>(joystick) : Add<DynamicJoystick>(joystick);
        // background is a serialized, non-public field of Joystick, so it is written by
        // reflection, as the inspector would write it.
        SetField(stickScript, "background", background);
        // Each button's object and its pressType share one name, and the touch command finds the
        // button by that name.
        GetTouch Button(string type) => Add<GetTouch>(Make(type, hud), t => t.pressType = type);

        // The player: its art faces left, so it starts turned round to face right.
        GameObject player = Make("Player", root, 0, 0, "Player");
        // Turning it 180 degrees about y mirrors the local x axis. A child at local x -0.4
        // therefore ends up 0.4 in front of the player, to its right.
        player.transform.localRotation = Quaternion.Euler(0, 180, 0);
        Rigidbody2D playerBody = Body(player, RigidbodyType2D.Dynamic, 2);
        // The box is 1.6 high with its offset at 0.8, so it spans y 0 to 1.6. The player's origin
        // is at its feet.
        Box(player, 0.8f, 1.6f, false, 0, 0.8f);
        Add<Animator>(player);
        SpriteRenderer playerSprite = Add<SpriteRenderer>(player);
        GameObject sprite = Make("Sprite", player.transform);
        Add<SpriteRenderer>(sprite);
        // The child sprite gets its own renderer, and its OldMove holds the renderer of the player
        // object.
        Add<OldMove>(sprite, m => m.localSprite = playerSprite);
        // At local y 0.8, this point is the centre of the player's box.
        Transform middle = Make("MiddlePos", player.transform, 0, 0.8f).transform;
        GameObject weapon = Make("WuQi", player.transform), maoLei = Make("MaoLei", player.transform);
        // The weapon and MaoLei start hidden. The weapon is also handed to both fire pickups.
        weapon.SetActive(false);
        maoLei.SetActive(false);
        var firePoints = new List<Transform>();
        // All six fire points sit at the same local spot, 0.4 in front of the player and 0.9 up.
        for (int i = 0; i < 6; i++) firePoints.Add(Make("FirePos" + i, player.transform, -0.4f, 0.9f).transform);
        var dashes = new List<GameObject>();
        for (int i = 0; i < 6; i++)
        {
            // The dash objects hang under the level root instead of the player, so they do not
            // move with the player once placed.
            dashes.Add(Make("Dash" + i, root));
            dashes[i].SetActive(false);
        }
        // The hook is a small kinematic trigger with the GouZi tag. Its script is wired to the
        // player's sprite, centre point and bars, and the hook starts hidden.
        GameObject hook = Make("GouZi", root, 0, 0, "GouZi");
        Body(hook, RigidbodyType2D.Kinematic, 0);
        Box(hook, 0.4f, 0.4f, true);
        GouZi gouZi = Add<GouZi>(hook, g =>
        {
            g.oldSprite = playerSprite;
            g.playerPos = middle;
            g.healthBar = healthBar;
            g.moneyBar = moneyBar;
            g.getThingAudio = Sound("GetThing", hook);
        });
        hook.SetActive(false);
        OldPlayer oldPlayer = Add<OldPlayer>(player, p =>
        {
            p.rb = playerBody;
            p.moveSpeed = 6;
            p.jumpSpeed = 10;
            p.jumpSpeedTwo = 8;
            p.dashSpeed = 20;
            p.dashTime = 0.2f;
            p.chongCD = 2;
            p.dashObjs = dashes;
            p.middlePos = middle;
            p.gouZhuaTime = 1;
            p.gouZiObject = gouZi;
            // The line renderer sits on its own object under the root, not on the player.
            p.shengZi = Add<LineRenderer>(Make("ShengZi", root));
            p.WuQi = weapon;
            p.bulletObj = GoldBullet();
            p.shootPos = Make("ShootPos", player.transform, -0.6f, 0.9f).transform;
            p.firePosList = firePoints;
            p.fireLight = Add<ParticleSystem>(Make("FireLight", player.transform));
            // Each sound is a separate AudioSource on the player, and the list keeps the order
            // Hurt, Shoot, Run, Dash, Hook.
            p.playAudios = new List<AudioSource> { Sound("Hurt", player), Sound("Shoot", player), Sound("Run", player), Sound("Dash", player), Sound("Hook", player) };
            p.healthBar = healthBar;
            p.moneyBar = moneyBar;
            p.qiangHuaTime = 10;
            p.qiangHuaStartTime = 10;
            p.maoLei = maoLei;
            p.joystick = stickScript;
            p.getAttack = Button("Attack");
            p.getJump = Button("Jump");
            p.getDash = Button("Dash");
            p.getCatch = Button("Catch");
            p.chongCiText = chongCiText;
            p.chongCiTextPC = Label("ChongCiTextPC", hud, "L");
            p.chongCiObjPc = Make("ChongCiObjPc", hud);
            // x 48 is the right end of the level's ground.
            p.BieguolaiPos = Make("BieGuoLai", root, 48, 0).transform;
        });
        // This link is set afterwards because GouZi and OldPlayer refer to each other, and the
        // player only exists once Add has returned.
        gouZi.oldPlayer = oldPlayer;

        // Ground from x -12 to 48, with its edge to fall from, and the boss arena's far off.
        Ground("Ground", root, 18);
        // A ground 60 wide centred at x 282 spans 252 to 312, which contains the boss target at
        // 280 and both arena fire pickups.
        Ground("BossGround", root, 282);

        // Hook pickups, each on the diagonal of a throw from 3 units to its left.
        Pickup("Gold", root, 3, 3.8f, "Gold", 10, null);
        Pickup("TouBi", root, 7, 3.8f, "TouBi", 20, null);
        Pickup("DianZan", root, 11, 3.8f, "DianZan", 0, null);
        Pickup("ShouCang", root, 15, 3.8f, "ShouCang", 20, null);
        // The first fire pickup and its shrine share x -4, left of the start point.
        FirePickup("ChangePlayer", root, -4, weapon, deadBoom, Make("ShenDian", root, -4, 0));

        // The four enemies stand 6 apart, at x 22 to 40, under one parent. The parent starts
        // hidden and is handed to GameManager.
        GameObject allEnemy = Make("AllEnemy", root);
        MakeEnemy("Pig", allEnemy.transform, 22, 0, deadBoom);
        MakeEnemy("KuLiPa", allEnemy.transform, 28, 0, deadBoom);
        MakeEnemy("EHunSmall", allEnemy.transform, 34, 3, deadBoom);
        MakeEnemy("EHunBig", allEnemy.transform, 40, 3, deadBoom);
        allEnemy.SetActive(false);

        // Only types ending in Run get speed 4; the others get 5. The last argument becomes each
        // stone's range.
        MakeStone("StoneStatic", root, 9.6f, 8, "Static", RigidbodyType2D.Static, 1.5f);
        MakeStone("StoneInitStatic", root, -8, 12, "InitStatic", RigidbodyType2D.Kinematic, 20);
        MakeStone("StoneLeftRun", root, -10, 0.5f, "LeftRun", RigidbodyType2D.Static, 3);
        MakeStone("StoneRightRun", root, 46, 0.5f, "RightRun", RigidbodyType2D.Static, 8);

        // The boss section: StartBoss takes the player to the arena and shows it; the dragon wakes
        // when the player reaches x 293.
        Transform bossTarget = Make("BossTarget", root, 280, 0).transform;
        // The arena starts hidden, and both StartBoss and GameManager hold it in their lists.
        GameObject bossArea = Make("BossArea", root);
        // The arena's fire pickup has no shrine, unlike the one at x -4.
        FirePickup("ArenaChangePlayer", bossArea.transform, 282, weapon, deadBoom, null);
        MakeBoss(bossArea.transform, Bar("BossHealthBar", bossArea.transform, true), deadBoom);
        bossArea.SetActive(false);
        // BossGo sits at x 44 near the ground's end and starts hidden; RandomController is handed
        // it.
        GameObject bossGo = Make("BossGo", root, 44, 0);
        Add<StartBoss>(bossGo, s =>
        {
            s.MYLObjs = new List<GameObject> { bossArea };
            s.MYLFly = Make("MYLFly", bossGo.transform);
            s.MYLFly.SetActive(false);
            s.targetPos = bossTarget;
            s.animator = Add<Animator>(bossGo);
            s.MYLFlyMusic = Sound("MYLFly", bossGo);
            s.MYLAttckMusic = Sound("MYLAttack", bossGo);
        });
        bossGo.SetActive(false);
        Add<RandomController>(Make("RandomController", root), r =>
        {
            // This stone is made with no parent, so it stays out of the level and is only
            // registered as the Stone prefab.
            r.stoneObj = Prefab("Stone", MakeStone("Stone", null, 0, 0, "InitStatic", RigidbodyType2D.Kinematic, 20));
            r.minNum = 1;
            r.maxNum = 3;
            r.bossGo = bossGo;
            r.bossTips = bossTips;
            r.stoneVoice = Sound("Stone", sounds);
        });

        // The timer text starts at the placeholder 00:00:00. The win and defeat labels are
        // children of their panels.
        Add<GameManager>(Make("GameManager", root), g =>
        {
            g.boomObj = deadBoom;
            g.healthBar = healthBar;
            g.moneyBar = moneyBar;
            g.shengLiObj = win;
            g.shiBaiObj = defeat;
            g.timeText = Label("Time", hud, "00:00:00");
            g.successTime = Label("SuccessTime", win.transform);
            g.winKillNums = Label("WinKillNums", win.transform);
            g.defeatKillNums = Label("DefeatKillNums", defeat.transform);
            g.targetPos = bossTarget;
            g.bossObjs = new List<GameObject> { bossArea };
            g.normaltargetPos = Make("NormalTarget", root, 2.5f, -2.5f).transform;
            g.allEnemy = allEnemy;
            g.mcBgmObjs = new List<AudioSource> { Sound("Bgm1", sounds), Sound("Bgm2", sounds) };
            g.clickSource = Sound("Click", sounds);
        });
        Add<GameController>(Make("GameController", root), c => { c.pauseJieMian = pause; c.clickSource = Sound("Click", sounds); });
        // The panels are hidden only after every script holding them has been wired.
        win.SetActive(false);
        defeat.SetActive(false);
        pause.SetActive(false);
        return map;
    }

    /// <summary>
    /// Two boxes 60 wide: the solid one's offset of -2 and height 4 give y -4 to 0, so its top is
    /// the ground line. The trigger's -1.75 and 4.5 give -4 to 0.5, so it reaches 0.5 above the
    /// surface.
    /// </summary>
    static void Ground(string name, Transform parent, float x)
    {
        GameObject ground = Make(name, parent, x, 0, "Ground");
        Box(ground, 60, 4, false, 0, -2);
        Box(ground, 60, 4.5f, true, 0, -1.75f);
    }

    /// <summary>
    /// A 0.6 square trigger with a Buff. The tag defaults to Gold; PigMeat passes Buff.
    /// </summary>
    static Buff Pickup(string name, Transform parent, float x, float y, string type, int value, string bornType, string tag = "Gold")
    {
        GameObject pickup = Make(name, parent, x, y, tag);
        Box(pickup, 0.6f, 0.6f, true);
        return Add<Buff>(pickup, b => { b.buffType = type; b.value = value; b.bornType = bornType; });
    }

    /// <summary>
    /// Every fire pickup uses type Fire with the one weapon as its new object. Its sound is an
    /// AudioSource on the pickup itself.
    /// </summary>
    static void FirePickup(string name, Transform parent, float x, GameObject weapon, GameObject boom, GameObject shrine) =>
        Add<ChangePlayer>(Make(name, parent, x, 0), c =>
        {
            c.changeType = "Fire";
            c.newObj = new List<GameObject> { weapon };
            c.boomObj = boom;
            c.shenDian = shrine;
            c.goldMusic = Sound("Gold", c.gameObject);
        });

    /// <summary>
    /// Two circle colliders of default size: the first is solid and the second is a trigger. The
    /// gravity of 1 only acts on Dynamic bodies, and no stone here is Dynamic.
    /// </summary>
    static GameObject MakeStone(string name, Transform parent, float x, float y, string type, RigidbodyType2D body, float range)
    {
        GameObject stone = Make(name, parent, x, y);
        Body(stone, body, 1);
        Add<CircleCollider2D>(stone);
        Add<CircleCollider2D>(stone).isTrigger = true;
        // Each stone's attack is 10.
        Add<Stone>(stone, s => { s.type = type; s.attack = 10; s.speed = type.EndsWith("Run") ? 4 : 5; s.range = range; s.stoneVoice = Sound("Roll", stone); });
        return stone;
    }

    /// <summary>An EHun (Big or Small), a KuLiPa or a Pig, with what it fires or drops.</summary>
    static GameObject MakeEnemy(string name, Transform parent, float x, float y, GameObject deadBoom)
    {
        // EHunBig and EHunSmall both get type EHun; Pig and KuLiPa keep their names.
        string type = name.StartsWith("EHun") ? "EHun" : name;
        GameObject enemy = Make(name, parent, x, y);
        // EHun float with gravity 0, which is why they are placed at y 3; the rest fall with
        // gravity 1.
        Body(enemy, RigidbodyType2D.Dynamic, type == "EHun" ? 0 : 1);
        // A 1 by 1 box offset 0.5 up, so each enemy's origin is at its feet.
        Box(enemy, 1, 1, false, 0, 0.5f);
        Animator animator = Add<Animator>(enemy);
        if (type == "EHun")
        {
            // Per the stub Animator, setting isAttack sends Attack after 0.3 seconds and
            // AfterAttack after 0.6 seconds.
            StandIn.AddAnimationEvent(animator, "isAttack", 0.3f, "Attack");
            StandIn.AddAnimationEvent(animator, "isAttack", 0.6f, "AfterAttack");
        }
        else if (type == "KuLiPa")
        {
            StandIn.AddAnimationEvent(animator, "isBoom", 0.5f, "KuLiPaBoom");
            StandIn.AddAnimationEvent(animator, "isBoom", 0.8f, "KuLiPaDead");
        }
        GameObject hit = Make("HitLight", enemy.transform);
        Add<Enemy>(enemy, e =>
        {
            e.enemyType = type;
            // Only EHunBig is Big; Pig and KuLiPa count as Small.
            e.enemySize = name == "EHunBig" ? "Big" : "Small";
            // Starting and maximum health are both 80 for EHunBig, 50 for EHunSmall, and 40 for
            // Pig and KuLiPa.
            e.enemyBlood = e.maxEnemyBlood = name == "EHunBig" ? 80 : type == "EHun" ? 50 : 40;
            e.defense = name == "EHunBig" ? 10 : 5;
            e.enemyMoveRange = new float[] { 1, 1, 2, 2 };
            e.hitLightObj = hit;
            e.hitLight = Add<ParticleSystem>(hit);
            e.range = 6;
            e.normalSpeed = type == "KuLiPa" ? 2 : 1;
            e.followSpeed = 3;
            e.defaultDirectionTime = 2;
            // EHun fire bullets with speed 8 and attack 10 and no blast; Pig drops PigMeat; KuLiPa
            // fires nothing.
            e.fireBall = type == "EHun" ? EnemyBullet("EHFireBullet", 8, 10, null) : type == "Pig" ? PigMeat() : null;
            e.fireBallPos = Make("FireBallPos", enemy.transform, 0.6f, 0.5f).transform;
            e.eHunAudios = new List<AudioSource> { Sound("Voice1", enemy), Sound("Voice2", enemy), Sound("Voice3", enemy), Sound("Hit", enemy), Sound("PigHit", enemy) };
            e.deadAudio = Sound("Dead", enemy);
            e.deadObj = deadBoom;
            // Only KuLiPa gets a blast, a size 3 square.
            e.boomRangeObj = type == "KuLiPa" ? Blast("KLPBoom", 3) : null;
            // An enemy bar is a child of the enemy and has no number label.
            e.enemyHealthBar = Bar(name + "Health", enemy.transform, false);
        });
        return enemy;
    }

    /// <summary>
    /// The dragon waits at (298, 9) in the arena as a kinematic 3 by 2 trigger. Its flame child is
    /// a 2 by 3 trigger 2.5 below it.
    /// </summary>
    static void MakeBoss(Transform parent, HealthBar healthBar, GameObject deadBoom)
    {
        GameObject dragon = Make("MoYingLong", parent, 298, 9, "Boss");
        Body(dragon, RigidbodyType2D.Kinematic, 0);
        Box(dragon, 3, 2, true);
        Animator animator = Add<Animator>(dragon);
        StandIn.AddAnimationEvent(animator, "isChongCi", 0.5f, "ChongCi");
        StandIn.AddAnimationEvent(animator, "BeginFire", 0.3f, "CirCleFire");
        GameObject flame = Make("MYLFire", dragon.transform, -1, -2.5f, "MYLFire");
        Box(flame, 2, 3, true);
        GameObject hit = Make("HitLight", dragon.transform);
        // Spots are children of the arena, which sits at the origin of the level, so their
        // coordinates read as level coordinates.
        Transform Spot(string name, float x, float y) => Make(name, parent, x, y).transform;
        Add<Boss>(dragon, b =>
        {
            b.enemyType = "MoYingLong";
            // Health 200 is both the starting and the maximum value.
            b.enemyBlood = b.maxEnemylood = 200;
            b.defense = 5;
            b.attack = 20;
            b.deadAudio = Sound("Dead", dragon);
            b.deadObj = deadBoom;
            b.hitLightObj = hit;
            b.hitLight = Add<ParticleSystem>(hit);
            // The boss bullet is faster and stronger than the EHun one, at speed 10 and attack 15,
            // and its blast is a size 1 square.
            b.fireBall = EnemyBullet("MYLFireBullet", 10, 15, Blast("MYLFire", 1));
            b.fireBallPos = Make("FireBallPos", dragon.transform, -1.5f, 0).transform;
            b.MYLAudios = new List<AudioSource> { Sound("Roar", dragon) };
            b.MYLFlyAudios = new List<AudioSource> { Sound("Fly", dragon) };
            b.MYLAttackAudios = new List<AudioSource> { Sound("Attack1", dragon), Sound("Attack2", dragon) };
            b.ChongCiTra = Make("ChongCiTra", dragon.transform, -1.5f, 0).transform;
            b.MYLFire = flame;
            b.MYLFireSystem = Add<ParticleSystem>(flame);
            b.bossHealthBar = healthBar;
            // Each spawn prefab is a full MakeEnemy build with no parent. enemyNum below is read
            // in the same order: one of each.
            b.enemyObjs = new List<GameObject> { Prefab("BossEHunBig", MakeEnemy("EHunBig", null, 0, 0, deadBoom)), Prefab("BossEHunSmall", MakeEnemy("EHunSmall", null, 0, 0, deadBoom)),
                Prefab("BossKuLiPa", MakeEnemy("KuLiPa", null, 0, 0, deadBoom)), Prefab("BossPig", MakeEnemy("Pig", null, 0, 0, deadBoom)) };
            b.enemyNum = new List<int> { 1, 1, 1, 1 };
            b.leftBornPos = Spot("LeftBornPos", 270, 0.5f);
            b.rightBornPos = Spot("RightBornPos", 300, 0.5f);
            b.goldObjs = new List<GameObject>();
            foreach (string type in new[] { "Gold", "TouBi", "DianZan", "ShouCang" })
                b.goldObjs.Add(Prefab("Boss" + type, Pickup(type, null, 0, 0, type, type == "Gold" ? 10 : type == "DianZan" ? 0 : 20, "FromBoss").gameObject));
            b.goldNum = new List<int> { 3, 3, 3, 3 };
            b.goldPoss = new List<Transform> { Spot("GoldTop", 0, 6), Spot("GoldBottom", 0, 3), Spot("GoldLeft", 272, 0), Spot("GoldRight", 296, 0) };
        });
    }

    /// <summary>
    /// The player's bullet is tagged Bullet, with speed 18 and attack 20, and is registered as
    /// GoldBullet.
    /// </summary>
    static GameObject GoldBullet()
    {
        GameObject bullet = Make("GoldBullet", null, 0, 0, "Bullet");
        Box(bullet, 0.3f, 0.3f, true);
        Add<Bullet>(bullet, b => { b.bulletType = "GoldBullet"; b.moveSpeed = 18; b.attackValue = 20; });
        return Prefab("GoldBullet", bullet);
    }

    /// <summary>
    /// Enemy bullets are tagged EnemyBullet and flagged isEnemyBullet. Both sounds are AudioSources
    /// on the bullet.
    /// </summary>
    static GameObject EnemyBullet(string type, float speed, int attack, GameObject blast)
    {
        GameObject bullet = Make(type, null, 0, 0, "EnemyBullet");
        Box(bullet, 0.4f, 0.4f, true);
        Add<Bullet>(bullet, b =>
        {
            b.bulletType = type;
            b.isEnemyBullet = true;
            b.moveSpeed = speed;
            b.attackValue = attack;
            b.fireBulletAudio = Sound("Fire", bullet);
            b.fireOnGround = Sound("FireOnGround", bullet);
            b.MYLFireBoomRange = blast;
        });
        return Prefab(type, bullet);
    }

    /// <summary>
    /// A square trigger of the given size with attack 20. Its Flame child carries the particle
    /// system.
    /// </summary>
    static GameObject Blast(string type, float size)
    {
        GameObject blast = Make(type, null);
        Box(blast, size, size, true);
        GameObject flame = Make("Flame", blast.transform);
        Add<BoomRange>(blast, b => { b.boomType = type; b.attackValue = 20; b.MYLFireObj = flame; b.MYLFireSystem = Add<ParticleSystem>(flame); });
        return Prefab(type, blast);
    }

    /// <summary>
    /// PigMeat is a Buff-tagged pickup of value 30 with bornType FromE.
    /// </summary>
    static GameObject PigMeat() => Prefab("PigMeat", Pickup("PigMeat", null, 0, 0, "PigMeat", 30, "FromE", "Buff").gameObject);

    static GameObject MakeDeadBoom()
    {
        GameObject boom = Make("DeadBoom");
        // The null parameter matches the stub Animator's Play(null) on wake, so DestorySelf is
        // sent 0.5 seconds after the explosion wakes.
        StandIn.AddAnimationEvent(Add<Animator>(boom), null, 0.5f, "DestorySelf");
        Add<DeadBoom>(boom);
        return Prefab("DeadBoom", boom);
    }

    /// <summary>
    /// Returns the same object it registers, so callers can store the result straight into a field.
    /// </summary>
    static GameObject Prefab(string name, GameObject prefab)
    {
        StandIn.AddResource(name, prefab);
        return prefab;
    }

    /// <summary>
    /// SetParent with false keeps local values, so a root object's local position is its world
    /// position. z is always 0.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// The setter runs on the new component before it is returned, so each caller wires its fields
    /// in one expression.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T component = go.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    static Rigidbody2D Body(GameObject go, RigidbodyType2D type, float gravity) =>
        Add<Rigidbody2D>(go, b => { b.bodyType = type; b.gravityScale = gravity; });

    static void Box(GameObject go, float width, float height, bool trigger, float x = 0, float y = 0) =>
        Add<BoxCollider2D>(go, b => { b.size = new Vector2(width, height); b.isTrigger = trigger; b.offset = new Vector2(x, y); });

    /// <summary>
    /// The text defaults to empty.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "") => Add<Text>(Make(name, parent), t => t.text = text);

    static HealthBar Bar(string name, Transform parent, bool number)
    {
        GameObject bar = Make(name, parent);
        // The Slider goes on the bar object itself; the number label is a child named after the
        // bar plus Num.
        return Add<HealthBar>(bar, h => { h.slider = Add<Slider>(bar); h.bloodNum = number ? Label(name + "Num", bar.transform) : null; });
    }

    /// <summary>
    /// Without a host object, the sound gets its own new root object named after the clip plus
    /// Sound.
    /// </summary>
    static AudioSource Sound(string clip, GameObject on = null) =>
        Add<AudioSource>(on ?? Make(clip + "Sound"), a => a.clip = new AudioClip(clip));

    /// <summary>What the inspector sets or the editor calls that the scripts keep private.</summary>
    static void SetField(object target, string field, object value) =>
        typeof(Joystick).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// The field is looked up on Joystick itself, so subclasses still resolve it. Commands.Stick
    /// uses this to read background.
    /// </summary>
    internal static T GetField<T>(Joystick target, string field) =>
        (T)typeof(Joystick).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    /// <summary>
    /// The method is looked up on the runtime type and invoked without arguments.
    /// </summary>
    static void EditorCall(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
}
