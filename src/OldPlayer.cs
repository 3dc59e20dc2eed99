/*
 * Drives a 2D platformer player from keyboard keys and on-screen touch controls. Every frame,
 * Update runs jumping, horizontal movement, the idle animation timer, dashing, the falling
 * animation, camera follow, the grappling hook and its pickup. Only while isChangeToFire is set
 * does it also run shooting and aim-key handling; after that come the power-up countdown and
 * joystick aiming. The methods share state through fields rather than return values: shootDir is
 * written by Shoot and JoystickDirection and read by Move and Fire, and jumpLimit and the ground
 * flags are spent by Jump and restored by the Ground trigger. The hook's gouState decides when the
 * hook is put away. Health and ammunition live on GameManager.Instance and are mostly pushed to
 * healthBar or moneyBar when changed here; hits and pickups arrive through OnTriggerEnter2D, and
 * FixedUpdate zeroes health below y = -10.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OldPlayer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to whichever OldPlayer woke last; this class itself writes through it when the
    /// power-up ends.
    /// </summary>
    public static OldPlayer instance;
    public Rigidbody2D rb;
    public float moveSpeed;//移动速度
    public float jumpSpeed;//第一次跳跃速度
    public float jumpSpeedTwo;//第二次跳跃速度
    /// <summary>
    /// Cleared only when a jump starts, and set again only by a Ground trigger met while falling
    /// from a jump.
    /// </summary>
    private bool isGround = true;//是否在地上
    private bool isJump;//是否在跳跃，没落地前不可以再次跳跃
    private bool isDown;//是否下降阶段
    private bool isRun;//是否跑动状态,没跑动时才显示等待动画
    /// <summary>
    /// Jumps left: 2 before the first jump, 1 after it, 0 after the second; only the landing branch
    /// in OnTriggerEnter2D puts it back to 2.
    /// </summary>
    private int jumpLimit = 2;//跳跃限制为2
    public Animator animator;
    private SpriteRenderer sprite;
    public bool facingRight = true;
    /// <summary>
    /// Guard so readyToWait queues at most one pending Invoke of Wait; Wait sets it back to 0.
    /// </summary>
    private int waitCount;//等待次数

    public float dashSpeed;//冲刺速度
    public float dashTime;//冲刺时间
    private bool isDashing;
    /// <summary>
    /// Time left in the current dash; set to dashTime when a dash starts and counted down by Dash.
    /// </summary>
    public float startDathTimer;

    public float chongCD; //冲刺CD
    /// <summary>
    /// Cooldown left before the next dash; set to chongCD when a dash ends, counted down while not
    /// dashing, and held at 0 once ready.
    /// </summary>
    public float startChongTimer;

    /// <summary>
    /// Trail effects: entries 0-2 are shown outside fire mode and 3-5 in fire mode, and all six are
    /// hidden when a dash ends, so the list needs at least six entries.
    /// </summary>
    public List<GameObject> dashObjs;//冲刺特效

    public List<GameObject> bagObjs;

    public Transform middlePos;//中心点位置

    public float gouZhuaSpeed;//钩子速度
    public float gouZhuaTime;//抓取时间
    bool isGouZhua;//是否抓取中
    bool isGouZhuaOver;//是否抓取结束

    int gouZhuaState; // 0 - 没抓  1 - 抓中  2 - 抓取结束(无物品)
    /// <summary>
    /// Time left before a hook still in gouState 1 is recalled; set to gouZhuaTime at launch.
    /// </summary>
    public float startgouZhuaTimer;

    public GouZi gouZiObject;
    public LineRenderer shengZi;
    public bool isChangeToFire;
    public GameObject WuQi;
    /// <summary>
    /// Euler angles in degrees captured in Awake; Filp builds both facings from its Y value.
    /// </summary>
    Vector3 _rotation;

    public GameObject bulletObj;
    public Bullet bullet;
    public Transform shootPos;  //子弹初始位置
    private bool isShoot;//是否在射击
    /// <summary>
    /// Direction code read by Fire as a bullet Z rotation: 1 is 90 degrees (up), 2 is 30, 3 is 0
    /// (right), 4 is 335, 5 is 270 (down), 6 is 215, 7 is 180 (left), 8 is 150. It starts at 0,
    /// which matches no case and fires at 0 degrees; Move also blocks horizontal movement while it
    /// is 1 or 5.
    /// </summary>
    private int shootDir;//射击方向

    /// <summary>
    /// Latched aim keys, set on GetKeyDown and cleared on GetKeyUp by GetKeyDownInfo, so they
    /// change only on frames where fire mode runs it.
    /// </summary>
    private bool topKeyDown;
    private bool bottomKeyDown;
    private bool leftKeyDown;
    private bool rightKeyDown;
    /// <summary>
    /// Transforms posed for each aim direction; every pose writes indices 0 to 5, so the list needs
    /// at least six entries.
    /// </summary>
    public List<Transform> firePosList;

    /// <summary>
    /// Seconds since the last shot attempt; it only grows while at or below 0.1, and a shot needs
    /// it above 0.1.
    /// </summary>
    private float timeVal;//射击速度
    public ParticleSystem fireLight;
    public List<AudioSource> playAudios;
    private float runTime;//跑动时间

    private float runStartTime = 0.549f;
    /// <summary>
    /// Seconds the fire input must stay held after the press before Fire switches to automatic
    /// fire.
    /// </summary>
    private float changAnStartTime = 0.2f;
    /// <summary>
    /// Lockout after the first jump during which no jump input is accepted.
    /// </summary>
    private float jumpStartTime = 0.2f;

    /// <summary>
    /// True while automatic fire is on; set once changAnTime reaches changAnStartTime and cleared
    /// on release.
    /// </summary>
    private bool isChangAn;
    /// <summary>
    /// Hold time accumulated since the fire press.
    /// </summary>
    private float changAnTime;
    /// <summary>
    /// Set by the fire press and cleared on release; changAnTime only grows while it is set.
    /// </summary>
    private bool isAnJ;

    public HealthBar healthBar;
    public HealthBar moneyBar;
    public bool isQiangHua;
    /// <summary>
    /// Remaining power-up time, counted down in Update and refilled from qiangHuaStartTime when it
    /// runs out.
    /// </summary>
    public float qiangHuaTime;
    public float qiangHuaStartTime;
    public GameObject maoLei;
    public Joystick joystick;
    public GetTouch getAttack;
    public GetTouch getJump;
    public GetTouch getDash;
    public GetTouch getCatch;

    /// <summary>
    /// Time since the first jump while the isAnK lockout is active.
    /// </summary>
    private float jumpTime;
    private bool isAnK;

    public Text chongCiText;
    public Text chongCiTextPC;
    public GameObject chongCiObjPc;

    public Transform BieguolaiPos;


    /// <summary>
    /// Right-hand limit for the camera outside boss levels, set in Start to 8 units left of
    /// BieguolaiPos.
    /// </summary>
    private float bieGuoLaiX;
    void Awake()
    {
        instance = this;
        // Replaces any Animator assigned in the inspector with the one on this object.
        animator = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        _rotation = transform.rotation.eulerAngles;
        // Only index 2 is enabled here; indices 0, 1, 3 and 4 are read for their clips, which
        // AudioPlay plays at the player's position, so the list needs at least five entries.
        playAudios[2].enabled = true;
    }
    void Start()
    {
        bieGuoLaiX = BieguolaiPos.position.x - 8;
    }
    void Update()
    {
        // Order matters: Move and Fire read shootDir before GetKeyDownInfo and the joystick block
        // below update it, so they act on the previous frame's aim.
        Jump();
        Move();
        readyToWait();

        Dash();
        JumpDown();
        MoveCamera();
        Attack();

        GetBuff();

        //相应状态s
        if (isChangeToFire)
        {
            // Shooting and key aiming run only in fire mode, while the joystick aiming further
            // down runs in both modes.
            Fire();
            GetKeyDownInfo();
        }

        if (isQiangHua)
        {
            // While the power-up lasts, Fire sets each new bullet's attackValue to 40.
            qiangHuaTime -= Time.deltaTime;
            if(qiangHuaTime<=0)
            {
                // On expiry, the timer is refilled, the flag cleared and maoLei hidden.
                qiangHuaTime = qiangHuaStartTime;
                OldPlayer.instance.isQiangHua = false;
                isQiangHua = false;
                maoLei.SetActive(false);
            }
        }

        // Any stick input aims through JoystickDirection. While the stick is centred and neither
        // W nor S aims up or down, the fire points are reset to their horizontal pose.
        if (joystick.Horizontal != 0 || joystick.Vertical != 0)
        {
            // Joystick aim runs after GetKeyDownInfo, so on a frame with both, the stick's
            // direction replaces the one chosen from the keys.
            JoystickDirection(joystick.Horizontal, joystick.Vertical);
        }
        else if (!topKeyDown && !bottomKeyDown)
        {
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -84.25299f);
            firePosList[0].transform.localPosition = new Vector3(0.365f, 0.494f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -728.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 191.26f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -112.98f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1284.7f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -83.779f);
        }
    }

    private void FixedUpdate()
    {
        OverRangeDead();//判断是否低于高度需要死亡
    }

    #region 移动
    void Move()
    {
        // Only the joystick moves the player; keyboard A and D are read only for aiming in
        // GetKeyDownInfo.
        float move = joystick.Horizontal;

        // While isDashing, Dash owns horizontal motion and Move does nothing, not even clearing
        // isRun.
        if (!isDashing)
        {
            // Aiming straight up (1) or straight down (5) pins the player in place.
            if (move != 0 && shootDir != 1 && shootDir != 5)
            {
                if (move > 0) //右边
                {
                    // Any tilt becomes a full step, so 0.3 and 1.0 on the stick both move at
                    // moveSpeed.
                    move = 1;
                }
                else//左边
                {
                    move = -1;
                }
                if (move > 0 && !facingRight)
                    Filp();
                else if (move < 0 && facingRight)
                    Filp();

                animator.SetBool("isRun", true);
                // In the air, speed is divided by 1.2, so moveSpeed 6 gives 5 units per second,
                // and isRun is only set on the ground.
                if (!isGround)
                {
                    transform.Translate(Vector3.right * move * moveSpeed * Time.deltaTime / 1.2f, Space.World);
                }
                else
                {
                    isRun = true;
                    // Translate moves the transform and leaves rb.velocity alone, so readyToWait
                    // relies on isRun to tell running from standing.
                    transform.Translate(Vector3.right * move * moveSpeed * Time.deltaTime, Space.World);
                }
            }
            else
            {
                isRun = false;
                runTime = 0;
                animator.SetBool("isRun", false);
            }
        }
    }
    #endregion

    #region 跳跃
    void Jump()
    {
        // While the lockout is on, jumpTime counts up, and it clears after jumpStartTime (0.2 s),
        // so the second jump can come no sooner than that after the first.
        if (isAnK)
        {
            jumpTime += Time.deltaTime;
            if (jumpTime > jumpStartTime)
            {
                jumpTime = 0;
                isAnK = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.K) || getJump.onJump)
        {
            if (!isAnK)
            {
                // The first jump needs both jumps left, isGround and no jump in progress; only
                // this jump starts the lockout.
                if (jumpLimit == 2 && isGround && !isJump) //第一次跳跃
                {
                    isAnK = true;
                    isJump = true;
                    jumpLimit = 1;
                    isDown = true;
                    isGround = false;
                    // Only vertical velocity is replaced; horizontal velocity is kept.
                    rb.velocity = new Vector2(rb.velocity.x, jumpSpeed);
                    animator.SetBool("isJump", true);
                }
                else if (jumpLimit == 1)//第二次跳跃
                {
                    // The second jump needs just one jump left, not isGround, and jumpSpeedTwo
                    // replaces whatever vertical speed remains, so it also cancels a fall.
                    isJump = true;
                    jumpLimit = 0;
                    isGround = false;
                    isDown = true;
                    rb.velocity = new Vector2(rb.velocity.x, jumpSpeedTwo);
                    animator.SetBool("isJump", true);

                }
            }

        }
    }
    #endregion

    #region 在空中下落中的动画
    void JumpDown()
    {
        // Swaps the jump animation for the fall animation from the first frame vertical velocity
        // turns negative after a jump; falling without a jump leaves both flags alone because
        // isJump is false.
        if (isJump && !isGround && rb.velocity.y < 0)//在飞行中并且不在地上
        {
            animator.SetBool("isJump", false);
            animator.SetBool("isDown", true);
        }
    }
    #endregion

    #region 等待状态
    void readyToWait()
    {
        // Standing still means exactly zero rigidbody velocity on both axes and no run flag.
        if (rb.velocity.x == 0 && rb.velocity.y == 0 && !isRun)//没有跑动时开启
        {
            if (waitCount <= 0)
            {
                // Wait runs by name 5 s later, so while standing still the idle pose shows 2 s out
                // of every 5: Wait at t=5 turns it on and queues WaitToZhengChang for t=7, and the
                // next still frame queues Wait again for t=10.
                Invoke("Wait", 5);
                waitCount++;
            }
        }
        else
        {
            // Any movement clears the idle pose at once, but a queued Wait still runs and rechecks
            // the conditions before turning the pose on.
            animator.SetBool("isWait", false);
        }
    }
    void Wait()
    {
        // Rechecks at call time, adding isGround, because the player may have moved during the 5 s
        // delay.
        if (isGround && rb.velocity.x == 0 && rb.velocity.y == 0 && !isRun)
        {
            animator.SetBool("isWait", true);
            Invoke("WaitToZhengChang", 2);
        }
        else
        {
            animator.SetBool("isWait", false);
        }
        // Reset even when the pose was not shown, so readyToWait can queue the next Wait.
        waitCount = 0;
    }
    void WaitToZhengChang()
    {
        // Clears the pose only when still idle; if the player moved, readyToWait's else branch has
        // already cleared it.
        if (isGround && rb.velocity.x == 0 && rb.velocity.y == 0 && !isRun)
        {
            animator.SetBool("isWait", false);
        }
    }
    #endregion

    #region 碰撞触发
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Dispatches on the other object's tag, and each case reads the matching component
        // (Bullet, Buff or Boss) straight off the collider.
        string tag = collision.gameObject.tag;

        switch (tag)
        {
            case "GouZi":
                #region 检测是否碰到勾子
                // Same teardown as GetBuff: a hook in gouState 3 that touches the player is
                // hidden, its rope collapsed and the timer cleared.
                if (isGouZhua && gouZiObject.gouState == 3)
                {
                    DeleteLine();
                    gouZiObject.gameObject.SetActive(false);
                    isGouZhua = false;
                    startgouZhuaTimer = 0;
                }
                #endregion
                break;
            case "Ground":
                #region 检测是否碰到地面
                // Landing counts only while falling after a jump, so a Ground trigger entered on
                // the way up does not refill the jumps.
                if (isDown && rb.velocity.y < 0)
                {
                    jumpLimit = 2;
                    isGround = true;
                    isJump = false;
                    isDown = false;
                    animator.SetBool("isJump", false);
                    animator.SetBool("isDown", false);
                }                
                #endregion
                break;
            case "EnemyBullet":
                #region 检测子弹对自己的伤害
                Bullet getBullet = collision.GetComponent<Bullet>();
                // Damage from either bullet type is clamped at 0.
                if (getBullet.bulletType == "EHFireBullet")
                {
                    // Only these two bullet types hurt; other EnemyBullet objects pass through and
                    // are not destroyed.
                    if (null != playAudios[0])
                        AudioPlay(playAudios[0].clip);
                    // Camera shake is started by enabling the ShakeCamera component.
                    ShakeCamera.shakeCamera.enabled = true;
                    int hurtValue = getBullet.attackValue;
                    // Health is only clamped here, and nothing in this class reacts to it reaching
                    // 0.
                    GameManager.Instance.lifeValue -= hurtValue;
                    if (GameManager.Instance.lifeValue <= 0)
                    {
                        GameManager.Instance.lifeValue = 0;
                    }
                    healthBar.SetHealth(GameManager.Instance.lifeValue);
                    Destroy(collision.gameObject);

                }
                else if(getBullet.bulletType == "MYLFireBullet")
                {
                    if (null != playAudios[0])
                        AudioPlay(playAudios[0].clip);
                    ShakeCamera.shakeCamera.enabled = true;
                    int hurtValue = getBullet.attackValue;
                    GameManager.Instance.lifeValue -= hurtValue;
                    if (GameManager.Instance.lifeValue <= 0)
                    {
                        GameManager.Instance.lifeValue = 0;
                    }
                    healthBar.SetHealth(GameManager.Instance.lifeValue);
                    Destroy(collision.gameObject);
                }
                #endregion
                break;
            case "Buff":
                #region 检测对buff的动作
                Buff getBuff = collision.GetComponent<Buff>();
                // Only enemy-dropped PigMeat heals, but every Buff-tagged object is destroyed on
                // contact whatever its type.
                if (getBuff.buffType == "PigMeat" && getBuff.bornType == "FromE")//从敌人身上获得
                {
                    GetBuffFromEnemy(getBuff);
                }
                Destroy(collision.gameObject);
                #endregion
                break;
            case "Boss" :
                #region 检测Boss冲撞
                Boss getBoss = collision.GetComponent<Boss>();
                if (getBoss.enemyType == "MoYingLong" && getBoss.isChongCi)
                {
                    // One charge hurts only once: the first contact raises chongCiHurtNum from 0,
                    // and later contacts are ignored while it stays nonzero.
                    if (getBoss.chongCiHurtNum == 0)
                    {
                        getBoss.chongCiHurtNum++;
                        ShakeCamera.shakeCamera.enabled = true;
                        // The GetComponent call finds this same component, so the knock-up is
                        // applied to rb.
                        if (null != GetComponent<OldPlayer>())
                        {
                            // The charge knocks the player up.
                            GetComponent<OldPlayer>().rb.velocity = new Vector2(rb.velocity.x, 10f);
                        }
                        int hurtValue = getBoss.attack;
                        GameManager.Instance.lifeValue -= hurtValue;
                        if (GameManager.Instance.lifeValue <= 0)
                        {
                            GameManager.Instance.lifeValue = 0;
                        }
                        healthBar.SetHealth(GameManager.Instance.lifeValue);
                    }
                }
                #endregion
                break;
            default:
                #region 检测其他动作
                // Objects tagged MYLFire deal a fixed 30 damage each time they are entered and are
                // not destroyed; any other tag is ignored.
                if (tag == "MYLFire")
                {
                    ShakeCamera.shakeCamera.enabled = true;
                    int hurtValue = 30;
                    GameManager.Instance.lifeValue -= hurtValue;
                    if (GameManager.Instance.lifeValue <= 0)
                    {
                        GameManager.Instance.lifeValue = 0;
                    }
                    healthBar.SetHealth(GameManager.Instance.lifeValue);
                }
                #endregion
                break;

        }
    }

    /// <summary>
    /// 从怪物那获得的Buff
    /// </summary>
    /// <param name="buff"></param>
    void GetBuffFromEnemy(Buff buff)
    {
        // Repeats the caller's type check, so a call with any other buff does nothing.
        if (buff.buffType == "PigMeat" && buff.bornType == "FromE")
        {
            // Healing is capped at maxHealth: with life 80, value 30 and max 100, the sum 110 is
            // over the cap, so life becomes 100.
            if (GameManager.Instance.lifeValue + buff.value <= GameManager.Instance.maxHealth)
            {
                GameManager.Instance.lifeValue += buff.value;
                healthBar.SetHealth(GameManager.Instance.lifeValue);
            }
            else
            {
                GameManager.Instance.lifeValue = GameManager.Instance.maxHealth;
                healthBar.SetHealth(GameManager.Instance.lifeValue);
            }
            print("吃猪肉，恢复血量：" + buff.value + "，剩余血量：" + GameManager.Instance.lifeValue);
        }
    }
    #endregion

    #region 拿东西和拿到东西后的动作
    void GetBuff()
    {
        // Polled every frame: once the hook reports gouState 3, it is hidden, the rope collapsed
        // and the timer cleared, which lets Attack launch again.
        if (isGouZhua && gouZiObject.gouState == 3)//拿到东西
        {
            DeleteLine();
            gouZiObject.gameObject.SetActive(false);
            isGouZhua = false;
            startgouZhuaTimer = 0;
        }
    }
    #endregion

    #region 冲刺
    void Dash()
    {
        if (!isDashing)
        {
            // The cooldown runs only while not dashing, and a dash is accepted from the first
            // frame it reaches 0.
            startChongTimer -= Time.deltaTime;
            if (startChongTimer <= 0)
            {
                chongCiText.text = "冲";
                if (Input.GetKeyDown(KeyCode.L) || getDash.onDash)
                {
                    isDashing = true;
                    if (!isChangeToFire)
                    {
                        // Trail effects are laid out behind the player 0.25 units apart: facing
                        // right, they sit at middlePos x, x-0.25 and x-0.5.
                        for (int i = 0; i < 3; i++)
                        {
                            if (null != dashObjs[i])
                            {
                                if (facingRight)
                                {
                                    dashObjs[i].transform.position = new Vector3(middlePos.position.x - i * 0.25f, middlePos.position.y, middlePos.position.z);
                                    dashObjs[i].SetActive(true);
                                }
                                else
                                {
                                    dashObjs[i].transform.position = new Vector3(middlePos.position.x + i * 0.25f, middlePos.position.y, middlePos.position.z);
                                    dashObjs[i].SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 3; i < 6; i++)
                        {
                            if (null != dashObjs[i])
                            {
                                if (facingRight)
                                {
                                    dashObjs[i].transform.position = new Vector3(middlePos.position.x - (i-3) * 0.25f, middlePos.position.y, middlePos.position.z);
                                    dashObjs[i].SetActive(true);
                                }
                                else
                                {
                                    dashObjs[i].transform.position = new Vector3(middlePos.position.x + (i - 3) * 0.25f, middlePos.position.y, middlePos.position.z);
                                    dashObjs[i].SetActive(true);
                                }
                            }
                        }
                    }
                    // Movement begins next frame, because this frame took the not-dashing branch.
                    startDathTimer = dashTime;
                    if (playAudios != null)
                    {
                        if (null != playAudios[3])
                        {
                            AudioPlay(playAudios[3].clip);
                        }
                    }
                }
                // Holds a finished cooldown at 0 instead of letting it go negative.
                startChongTimer = 0;
            }
            else
            {
                // The countdown text keeps one decimal by cutting the string: 1.2345 has its dot
                // at index 1, so Substring(0, 3) gives "1.2" and the label reads "1.2s".
                string cdStr = startChongTimer.ToString();
                chongCiText.text = cdStr.Substring(0, cdStr.IndexOf(".") + 2) + "s";
            }
        }
        else
        {
            // While dashing, this moves the player at dashSpeed in the facing direction each frame
            // until startDathTimer runs out.
            startDathTimer -= Time.deltaTime;
            if (startDathTimer <= 0)
            {
                isDashing = false;
                // All six trail effects are hidden regardless of which set was shown.
                for (int i = 0; i < 6; i++)
                {
                    dashObjs[i].SetActive(false);
                }
                startDathTimer = 0;
                // The cooldown starts only when the dash ends, so the gap between dash starts is
                // dashTime plus chongCD.
                startChongTimer = chongCD;
            }
            else//冲刺时移动
            {
                if (facingRight)
                {
                    transform.Translate(Vector3.right * 1 * dashSpeed * Time.deltaTime, Space.World);
                }
                else
                {
                    transform.Translate(Vector3.right * -1 * dashSpeed * Time.deltaTime, Space.World);
                }
            }
        }
    }
    #endregion

    #region 摄像机移动
    void MoveCamera()
    {
        // Only the camera's x follows the player; y and z stay as they are.
        float x = transform.position.x;
        if (GameManager.Instance.isBossGuanQia)
        {
            // Lerp with 5*deltaTime closes that share of the gap each frame, about 8% at 60 fps,
            // so the camera eases in; in boss levels the target x is clamped to 284..293.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(Mathf.Clamp(x, 284f, 293f), Camera.main.transform.position.y, Camera.main.transform.position.z), 5f * Time.deltaTime);
        }
        else
        {
            // Elsewhere, the target x stays between 0 and bieGuoLaiX.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(Mathf.Clamp(x, 0f, bieGuoLaiX), Camera.main.transform.position.y, Camera.main.transform.position.z), 5f * Time.deltaTime);
        }
    }
    #endregion

    #region 勾子攻击
    void Attack()
    {
        if (!isGouZhua)//发射钩子并将钩子置于人物身上
        {
            // A hook can only be launched when none is out.
            if (Input.GetKeyDown(KeyCode.Space) || getCatch.onCatch)
            {
                // gouState is set to 1 and the hook placed at middlePos before useGouZi is called
                // on it.
                gouZiObject.gouState = 1;
                gouZiObject.gameObject.SetActive(true);
                gouZiObject.enabled = true;
                isGouZhua = true;
                gouZiObject.transform.position = middlePos.position;
                gouZiObject.useGouZi();
                startgouZhuaTimer = gouZhuaTime;
                if (null != playAudios)
                {
                    AudioPlay(playAudios[4].clip);
                }
            }
        }
        // This block also runs on the launch frame, so the rope is drawn at once.
        if (isGouZhua)
        {
            startgouZhuaTimer -= Time.deltaTime;
            // The timeout only recalls a hook still in gouState 1; once its state changes, the
            // hook stays out until gouState 3 ends it in GetBuff or the GouZi trigger.
            if (startgouZhuaTimer <= 0 && gouZiObject.gouState == 1)
            {
                isGouZhua = false;
                startgouZhuaTimer = 0;
                DeleteLine();
                gouZiObject.gameObject.SetActive(false);
            }
            else
            {
                Line();
            }
        }
    }
    void Line()
    {
        // The rope uses the LineRenderer's first two points: 0 at the player's centre and 1 at the
        // hook, redrawn every frame the hook is out.
        shengZi.SetPosition(0, middlePos.position);
        shengZi.SetPosition(1, gouZiObject.transform.position);
    }
    void DeleteLine()
    {
        // Collapses the rope by moving its end onto the player's centre; point 0 stays where Line
        // last put it.
        shengZi.SetPosition(1, middlePos.position);
    }
    #endregion

    #region 射击方式2
    void Fire()
    {
        // Hold time builds only after a press and only until automatic fire starts.
        if (isAnJ)
        {
            if (!isChangAn)
            {
                changAnTime += Time.deltaTime;
            }
        }
        if (Input.GetKeyDown(KeyCode.J) || getAttack.onAttack)
        {
            // A press fires at most one shot; during automatic fire, presses are ignored and the
            // block further down does the firing.
            if (!isChangAn)
            {
                isAnJ = true;
                int _rotationZ = 0;
                // Maps shootDir to the bullet's Z rotation in degrees, using the table given at
                // shootDir.
                switch (shootDir)
                {
                    case 1:
                        _rotationZ = 90;
                        break;
                    case 2:
                        _rotationZ = 30;
                        break;
                    case 3:
                        _rotationZ = 0;
                        break;
                    case 4:
                        _rotationZ = 335;
                        break;
                    case 5:
                        _rotationZ = 270;
                        break;
                    case 6:
                        _rotationZ = 215;
                        break;
                    case 7:
                        _rotationZ = 180;
                        break;
                    case 8:
                        _rotationZ = 150;
                        break;
                }
                if (timeVal > 0.1f)
                {
                    // Each shot spends one money; with none left, nothing fires, but timeVal is
                    // still reset below.
                    if (GameManager.Instance.money>0)
                    {
                        if (playAudios != null)
                        {
                            if (null != playAudios[1])
                            {
                                AudioPlay(playAudios[1].clip);
                            }                            
                        }
                        GameManager.Instance.money--;
                        moneyBar.SetHealth(GameManager.Instance.money);
                        // The bullet is rotated only about Z, so its heading comes from shootDir
                        // alone, not from the player's Y flip.
                        GameObject _bullet = Instantiate(bulletObj, shootPos.position, Quaternion.Euler(0f, 0f, _rotationZ));
                        if(isQiangHua)
                        {
                            // The power-up replaces the prefab's attackValue with 40.
                            _bullet.GetComponent<Bullet>().attackValue = 40;
                        }
                        fireLight.Play();
                    }
                    timeVal = 0;
                }
            }
        }
        // timeVal stops growing once past 0.1, so shots never bank up: at 0.03 s frames, a shot on
        // frame 0 leaves 0.03, 0.06, 0.09 and 0.12 at the ends of frames 0 to 3, and the next shot
        // comes on frame 4, 0.12 s later.
        if (timeVal <= 0.1f)
        {
            timeVal += Time.deltaTime;
        }
        // The release check sits after the shot so that a press in the same frame still fires
        // once. The hold ends when J is let go or when neither J nor the on-screen button is held.
        if (Input.GetKeyUp(KeyCode.J) || (!getAttack.onAttack && !Input.GetKey(KeyCode.J)))
        {
            changAnTime = 0;
            isChangAn = false;
            isAnJ = false;
        }
        // Reaching 0.2 s of hold switches to automatic fire; the release check above runs first,
        // so a release on this frame ends the hold instead.
        if (changAnTime >= changAnStartTime)
        {
            isChangAn = true;
        }
        // Automatic fire tries a shot every frame and is limited only by timeVal and money.
        if (isChangAn)
        {
            int _rotationZ = 0;
            switch (shootDir)
            {
                case 1:
                    _rotationZ = 90;
                    break;
                case 2:
                    _rotationZ = 30;
                    break;
                case 3:
                    _rotationZ = 0;
                    break;
                case 4:
                    _rotationZ = 335;
                    break;
                case 5:
                    _rotationZ = 270;
                    break;
                case 6:
                    _rotationZ = 215;
                    break;
                case 7:
                    _rotationZ = 180;
                    break;
                case 8:
                    _rotationZ = 150;
                    break;
            }
            if (timeVal > 0.1f)
            {
                if (GameManager.Instance.money > 0)
                {
                    if (playAudios != null)
                    {
                        if (null != playAudios[1])
                        {
                            AudioPlay(playAudios[1].clip);
                        }
                    }
                    GameManager.Instance.money--;
                    moneyBar.SetHealth(GameManager.Instance.money);
                    GameObject _bullet = Instantiate(bulletObj, shootPos.position, Quaternion.Euler(0f, 0f, _rotationZ));
                    if(isQiangHua)
                    {
                        _bullet.GetComponent<Bullet>().attackValue = 40;
                    }
                    fireLight.Play();
                }

                timeVal = 0;
            }
        }
    }
    #endregion

    #region 左右翻转
    /// <summary>
    /// Facing is shown by rotating 180 degrees on Y rather than flipping the sprite: facing right
    /// is the starting pose, whose angles _rotation holds in degrees.
    /// </summary>
    void Filp()
    {
        facingRight = !facingRight;
        if (facingRight == false)
        {
            // Keeps the stored Y below 360 before 180 is added.
            if (_rotation.y >= 360)
            {
                _rotation.y -= 360;
            }
            // Facing left is the starting Y plus 180, so 0 becomes 180, and facing right returns
            // to the starting Y; X and Z are set to 0 in both.
            transform.localRotation = Quaternion.Euler(0, _rotation.y + 180, 0);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(0, _rotation.y, 0);
        }
    }
    #endregion

    #region 射击方向
    public void GetKeyDownInfo()
    {
        // Keys are latched from press and release events rather than polled, so each flag stays
        // set between the two.
        if (Input.GetKeyDown(KeyCode.W))
        {
            topKeyDown = true;
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            bottomKeyDown = true;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            leftKeyDown = true;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            rightKeyDown = true;
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            // Each release of an aim key puts the fire points back in the horizontal pose; if W or
            // S is still held, Shoot below re-poses them this frame.
            topKeyDown = false;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -84.25299f);
            firePosList[0].transform.localPosition = new Vector3(0.365f, 0.494f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -728.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 191.26f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -112.98f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1284.7f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -83.779f);
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            bottomKeyDown = false;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -84.25299f);
            firePosList[0].transform.localPosition = new Vector3(0.365f, 0.494f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -728.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 191.26f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -112.98f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1284.7f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -83.779f);
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            leftKeyDown = false;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -84.25299f);
            firePosList[0].transform.localPosition = new Vector3(0.365f, 0.494f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -728.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 191.26f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -112.98f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1284.7f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -83.779f);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            rightKeyDown = false;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -84.25299f);
            firePosList[0].transform.localPosition = new Vector3(0.365f, 0.494f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -728.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 191.26f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -112.98f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1284.7f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -83.779f);
        }
        // Runs every fire-mode frame, so shootDir and the pose follow the latched keys
        // continuously.
        Shoot(topKeyDown, bottomKeyDown, leftKeyDown, rightKeyDown);

    }
    public void Shoot(bool topKeyDown, bool bottomKeyDown, bool leftKeyDown, bool rightKeyDown)
    {
        isShoot = true;
        // Without up or down, the aim is horizontal in the facing direction and the pose is left
        // as it is.
        if (!topKeyDown && !bottomKeyDown)
        {
            if (facingRight)
            {
                shootDir = 3;
            }
            else
            {
                shootDir = 7;
            }
        }
        else
        {
            // Up alone gives 1, up+left 8, up+right 2, and up with both side keys falls back to
            // horizontal.
            if (topKeyDown && !bottomKeyDown)
            {
                if (!leftKeyDown && !rightKeyDown)
                {
                    shootDir = 1;
                    firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -13.05402f);
                    firePosList[0].transform.localPosition = new Vector3(0.385f, 0.161f, 0f);
                    firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -757.84f);
                    firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
                    firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
                    firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
                    firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
                }
                else if (leftKeyDown && !rightKeyDown)
                {
                    shootDir = 8;
                    firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -47.103f);
                    firePosList[0].transform.localPosition = new Vector3(0.422f, 0.342f, 0f);
                    firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -753.07f);
                    firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
                    firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
                    firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
                    firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
                }
                else if (!leftKeyDown && rightKeyDown)
                {
                    shootDir = 2;
                    firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -47.103f);
                    firePosList[0].transform.localPosition = new Vector3(0.422f, 0.342f, 0f);
                    firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -753.07f);
                    firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
                    firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
                    firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
                    firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
                }
                else
                {
                    if (facingRight)
                    {
                        shootDir = 3;
                    }
                    else
                    {
                        shootDir = 7;
                    }
                }
            }
            else
            {
                // Down mirrors this: down alone gives 5, down+left 6, down+right 4, and down with
                // both side keys is horizontal.
                if (!topKeyDown && bottomKeyDown)
                {
                    if (!leftKeyDown && !rightKeyDown)
                    {
                        shootDir = 5;
                        firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -150.25f);
                        firePosList[0].transform.localPosition = new Vector3(-0.113f, 0.384f, 0f);
                        firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -671.05f);
                        firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
                        firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
                        firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1247.1f);
                        firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
                    }
                    else if (leftKeyDown && !rightKeyDown)
                    {
                        shootDir = 6;
                        firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -118.09f);
                        firePosList[0].transform.localPosition = new Vector3(0.032f, 0.47f, 0f);
                        firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -684.59f);
                        firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
                        firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
                        firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
                        firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
                    }
                    else if (!leftKeyDown && rightKeyDown)
                    {
                        shootDir = 4;
                        firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -118.09f);
                        firePosList[0].transform.localPosition = new Vector3(0.032f, 0.47f, 0f);
                        firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -684.59f);
                        firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
                        firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
                        firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
                        firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
                    }
                    else
                    {
                        if (facingRight)
                        {
                            shootDir = 3;
                        }
                        else
                        {
                            shootDir = 7;
                        }
                    }
                }
                else
                {
                    // Up and down held together aim straight up.
                    shootDir = 1;
                    firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -13.05402f);
                    firePosList[0].transform.localPosition = new Vector3(0.385f, 0.161f, 0f);
                    firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -757.84f);
                    firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
                    firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
                    firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
                    firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
                }
            }
        }
    }
    #endregion

    #region 摇杆控制方向
    public void JoystickDirection(float joyPositionX, float joyPositionY)
    {
        // The angle from CalculaAngle runs from 0 at full left through up (90) and right (180) to
        // down (270), and each 45-degree band picks one shootDir and pose.
        float angle = CalculaAngle(joyPositionX, joyPositionY);
        // The band around 0 and 360 is left (7); stick (-1, 0) gives angle 0.
        if ((angle <= 22.5 && angle >= 0) || (angle <= 360 && angle >= 337.5))
        {
            shootDir = 7;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -84.25299f);
            firePosList[0].transform.localPosition = new Vector3(0.365f, 0.494f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -728.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 191.26f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -112.98f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1284.7f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -83.779f);
        }
        else if (angle <= 67.5 && angle > 22.5)
        {
            shootDir = 8;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -47.103f);
            firePosList[0].transform.localPosition = new Vector3(0.422f, 0.342f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -753.07f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
        }
        else if (angle <= 112.5 && angle > 67.5)
        {
            shootDir = 1;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -13.05402f);
            firePosList[0].transform.localPosition = new Vector3(0.385f, 0.161f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -757.84f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
        }
        else if (angle <= 157.5 && angle > 112.5)
        {
            shootDir = 2;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -47.103f);
            firePosList[0].transform.localPosition = new Vector3(0.422f, 0.342f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -753.07f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
        }
        else if (angle <= 202.5 && angle > 157.5)
        {
            shootDir = 3;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -84.25299f);
            firePosList[0].transform.localPosition = new Vector3(0.365f, 0.494f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -728.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 191.26f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -112.98f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1284.7f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -83.779f);
        }
        else if (angle <= 247.5 && angle > 202.5)
        {
            shootDir = 4;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -118.09f);
            firePosList[0].transform.localPosition = new Vector3(0.032f, 0.47f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -684.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
        }
        else if (angle <= 292.5 && angle > 247.5)
        {
            shootDir = 5;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -150.25f);
            firePosList[0].transform.localPosition = new Vector3(-0.113f, 0.384f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -671.05f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, 1247.1f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
        }
        else if (angle <= 337.5 && angle > 292.5)
        {
            shootDir = 6;
            firePosList[0].transform.localRotation = Quaternion.Euler(-180f, 0f, -118.09f);
            firePosList[0].transform.localPosition = new Vector3(0.032f, 0.47f, 0f);
            firePosList[1].transform.localRotation = Quaternion.Euler(0f, 0f, -684.59f);
            firePosList[2].transform.localRotation = Quaternion.Euler(0f, 0f, 175.34f);
            firePosList[3].transform.localRotation = Quaternion.Euler(0f, 0f, -86.597f);
            firePosList[4].transform.localRotation = Quaternion.Euler(0f, 0f, -1265.6f);
            firePosList[5].transform.localRotation = Quaternion.Euler(0f, 0f, -90.738f);
        }
        else
        {
            // Reached only for angles outside 0..360, which needs stick values outside -1..1;
            // shootDir then keeps its old value.
            Debug.LogError("Undefine direction");
        }
    }
    private float CalculaAngle(float _joyPositionX, float _joyPositionY)
    {
        // Maps each axis from -1..1 onto 0..180, so the centre is (90, 90); for example, stick
        // (0.7, 0.7) gives x = 153, inside the 112.5..157.5 band for shootDir 2.
        float x = _joyPositionX * 90 + 90, y = _joyPositionY * 90 + 90;
        if (y < 90)
        {
            if (x <= 90)
            {
                // Lower-left quadrant and straight down: Y=-1 gives y=0 and the result 270 (straight
                // down); Y=-0.5 gives y=45 and the result 315.
                return 270 + y;
            }
            else if (x > 90)
            {
                // Lower-right quadrant: Y=-1 gives 270 and Y near 0 gives near 180, so this half
                // also uses only the vertical axis.
                return 180 + (90 - y);
            }
        }
        // At or above centre, the angle is x alone: full left gives 0, straight up 90, and full
        // right 180.
        return x;
    }
    #endregion

    #region 播放音乐
    public void AudioPlay(AudioClip clip)
    {
        // PlayClipAtPoint creates a temporary audio object at the player's position that removes
        // itself after the clip, so the AudioSource that holds the clip does not play it.
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }
    #endregion

    #region 超出高度死亡
    void OverRangeDead()
    {
        // While at or below y = -10, health is set to 0 on every physics step.
        if (transform.position.y <= -10f)
        {
            GameManager.Instance.lifeValue = 0;
        }
    }
    #endregion
}
