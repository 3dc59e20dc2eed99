/*
 * Covers one level's controls and UI from the start of map 1: full bars and the running clock, the
 * pause menu's buttons, the three stick types, jumping, dashing, the hook, fire shots and their
 * aiming, and the three-gold power-up.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void TheLevelStartsWithFullBarsAndACountingTimer()
    {
        Begin(3);
        // Begin stored Map1 as nowMap, so that map is spawned into the scene.
        Assert.True(Shown("Map1(Clone)"));
        Assert.Equal("100/100", Bar("HealthBar"));
        Assert.Equal("100", TextOf("HealthBarNum"));
        Assert.Equal("100", TextOf("MoneyBarNum"));
        Assert.Equal(new Vector3(0, 0, 0), Player.transform.position);
        Do("wait 2");
        Assert.Equal("00:00:02", TextOf("Time"));
    }

    [Fact]
    public void PauseStopsTheGameUntilContinueAndTheOtherButtonsLoadTheirScenes()
    {
        Begin(3);
        // While paused, the clock stays at 00:00:00 through two seconds of waiting; after
        // Continue, one second shows as 00:00:01.
        Do("click GameController GamePause", "wait 2");
        Assert.True(Shown("PausePanel"));
        Assert.Equal("00:00:00", TextOf("Time"));
        Do("click GameController GameContinue", "wait 1");
        Assert.False(Shown("PausePanel"));
        Assert.Equal("00:00:01", TextOf("Time"));
        // PlayAgain from the paused state reloads scene 3, with the clock back at zero and the
        // panel gone.
        Do("click GameController GamePause", "click GameController PlayAgain", "wait 0.5");
        Assert.Equal(3, Scene);
        Assert.Equal("00:00:00", TextOf("Time"));
        Assert.False(Shown("PausePanel"));
        Do("click GameController BackToMenu", "wait 0.1");
        Assert.Equal(1, Scene);
    }

    [Theory]
    [InlineData(JoystickType.Fixed)]
    [InlineData(JoystickType.Floating)]
    [InlineData(JoystickType.Dynamic)]
    public void TheStickWalksThePlayerWhoFacesItsWayAndTheCameraFollows(JoystickType stick)
    {
        Begin(3, stick);
        // One second at stick (1, 0) covers about 6 units, and half a second at (-2, 0.1) covers
        // about 3, so a stick pushed past its edge walks no faster.
        Do("stick 1 0", "wait 1");
        Assert.InRange(Player.transform.position.x, 5.8f, 6.2f);
        // ShootPos sits on the side the player faces, so its x shows which way the player is
        // facing.
        Assert.True(PositionOf("ShootPos").x > Player.transform.position.x);
        Do("stick -2 0.1", "wait 0.5");
        Assert.InRange(Player.transform.position.x, 2.8f, 3.2f);
        Assert.True(PositionOf("ShootPos").x < Player.transform.position.x);
        // The stick's Background sits at x 100 for the Dynamic stick and at 200 for the others.
        Assert.Equal(stick == JoystickType.Dynamic ? 100 : 200, GameObject.Find("Background").GetComponent<RectTransform>().anchoredPosition.x, 0);
        Do("stick off", "wait 2");
        // Once released, only the Fixed stick keeps its background on screen.
        Assert.Equal(stick == JoystickType.Fixed, Shown("Background"));
        Assert.InRange(Player.transform.position.x, 2.8f, 3.2f);
        Assert.InRange(Camera.main.transform.position.x, 2.9f, 3.1f);
        Do("stick 1 0", "wait 0.1", "stick off");
        Assert.Equal(180, Player.transform.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void JumpThenDoubleJumpThenLand()
    {
        Begin(3);
        // The first tap lifts the player above y 1 within a quarter second, and a second tap in
        // the air climbs more than one unit higher.
        Do("tap K", "wait 0.25");
        float first = Player.transform.position.y;
        Assert.True(first > 1);
        Do("tap K", "wait 0.25");
        Assert.True(Player.transform.position.y > first + 1);
        Do("wait 2");
        // After two seconds the player is back on the ground at y 0, and the on-screen Jump button
        // then jumps just as K does.
        Assert.Equal(0, Player.transform.position.y, 3);
        Do("touch Jump down", "wait 0.25", "touch Jump up");
        Assert.True(Player.transform.position.y > 1);
    }

    [Fact]
    public void DashMovesAheadThenShowsItsCoolDown()
    {
        Begin(3);
        // A dash covers about 4 units in 0.3 s; the label then counts down the cool-down as 1.x
        // seconds before its resting text returns.
        Do("tap L", "wait 0.3");
        Assert.InRange(Player.transform.position.x, 3.8f, 4.2f);
        Assert.Matches(@"^1\.[0-9]s$", TextOf("ChongCiText"));
        Do("wait 2");
        Assert.Equal("冲", TextOf("ChongCiText"));
    }

    /// <summary>Each pickup sits on the diagonal of a throw from three units to its left.</summary>
    [Fact]
    public void TheHookBringsEachPickupAndItsGift()
    {
        Begin(3);
        // The rope's end leaves MiddlePos during the throw; by 0.9 s the gold and the hook are
        // gone, the rope is back, and money has risen from 100 to 110.
        Do("tap Space", "wait 0.3");
        Assert.NotEqual(PositionOf("MiddlePos"), GameObject.Find("ShengZi").GetComponent<LineRenderer>().GetPosition(1));
        Do("wait 0.6");
        Assert.False(Shown("Gold"));
        Assert.False(Shown("GouZi"));
        Assert.Equal(PositionOf("MiddlePos"), GameObject.Find("ShengZi").GetComponent<LineRenderer>().GetPosition(1));
        Assert.Equal("110", TextOf("MoneyBarNum"));

        WalkTo(4);
        // The Catch button also throws the hook, and this pickup adds 20, taking money to 130.
        Do("touch Catch down", "wait 0.1", "touch Catch up", "wait 0.8");
        Assert.Equal("130", TextOf("MoneyBarNum"));
        WalkTo(8);
        Do("tap Space", "wait 0.9");
        Assert.True(Shown("MaoLei"));
        WalkTo(12);
        Do("tap Space", "wait 0.9");
        // The pickup at x 12 raises the health maximum to 120 and fills it.
        Assert.Equal("120/120", Bar("HealthBar"));
        Assert.False(Shown("ShouCang"));
    }

    [Fact]
    public void TheFirePickupGivesShotsThatCostMoneyAimedByKeysAndStick()
    {
        Begin(3);
        TakeFireForm();
        Assert.True(Shown("WuQi"));
        Assert.False(Shown("ShenDian"));
        // Each shot costs 1 money: 100 becomes 99 here, and the five shots end at 95.
        Do("tap J", "wait 0.05");
        Assert.Equal("99", TextOf("MoneyBarNum"));
        // Having walked left to take the pickup, the player faces left, so the first shot flies
        // toward smaller x.
        Vector3 shot = PositionOf("GoldBullet(Clone)");
        Do("wait 0.1");
        Assert.True(PositionOf("GoldBullet(Clone)").x < shot.x - 1);

        // Holding W raises FirePos0 to a local y of 0.161, and the shot goes straight up with its
        // x unchanged.
        Do("wait 1.5", "press W", "wait 0.1", "tap J", "wait 0.1");
        shot = PositionOf("GoldBullet(Clone)");
        Assert.Equal(0.161f, GameObject.Find("FirePos0").transform.localPosition.y, 3);
        Do("wait 0.1", "release W");
        Assert.Equal(shot.x, PositionOf("GoldBullet(Clone)").x, 3);
        Assert.True(PositionOf("GoldBullet(Clone)").y > shot.y + 1);

        Do("wait 1.5", "stick 0 1", "wait 0.1", "tap J", "wait 0.1");
        shot = PositionOf("GoldBullet(Clone)");
        Do("wait 0.1", "stick off");
        Assert.True(PositionOf("GoldBullet(Clone)").y > shot.y + 1);

        // The stick at (2, 2) aims up and to the right; below, (0, -1) aims straight down.
        Do("wait 1.5", "stick 2 2", "wait 0.1", "tap J", "wait 0.1");
        shot = PositionOf("GoldBullet(Clone)");
        Do("wait 0.1", "stick off");
        Assert.True(PositionOf("GoldBullet(Clone)").x > shot.x + 1);
        Assert.True(PositionOf("GoldBullet(Clone)").y > shot.y + 0.5f);

        Do("wait 1.5", "stick 0 -1", "wait 0.1", "tap J", "wait 0.05");
        shot = PositionOf("GoldBullet(Clone)");
        Do("wait 0.05", "stick off");
        Assert.Equal(shot.x, PositionOf("GoldBullet(Clone)").x, 3);
        Assert.True(PositionOf("GoldBullet(Clone)").y < shot.y - 0.5f);
        Assert.Equal("95", TextOf("MoneyBarNum"));
    }

    [Fact]
    public void TheThreeGoldPowerUpWorksOnceAndEnds()
    {
        Begin(3);
        GoldThreeBuff panel = Object.FindObjectOfType<GoldThreeBuff>();
        // GetBuff hides the SanLian panel, shows MaoLei, adds 20 money and lifts health to 120 of
        // 120.
        Do("click SanLian GetBuff");
        Assert.False(Shown("SanLian"));
        Assert.True(Shown("MaoLei"));
        Assert.Equal("120", TextOf("MoneyBarNum"));
        Assert.Equal("120/120", Bar("HealthBar"));
        // A second, direct call adds nothing.
        panel.GetBuff();
        Assert.Equal("120", TextOf("MoneyBarNum"));
        // MaoLei stays about ten seconds: it is still shown at 9.8 s and gone by 10.2 s.
        Do("wait 9.8");
        Assert.True(Shown("MaoLei"));
        Do("wait 0.4");
        Assert.False(Shown("MaoLei"));
    }
}
