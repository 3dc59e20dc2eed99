/*
 * Pins single game rules: how the clock is formatted, the dash cool-down, the two-jump limit, the
 * money needed to shoot, and the hook's return.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void TheTimerShowsHoursMinutesAndWholeSeconds()
    {
        Begin(3);
        // 3725.9 s is 1 h, 2 min and 5.9 s; the fraction is dropped, giving 01:02:05.
        GameManager.Instance.time = 3725.9f;
        Do("wait 0.05");
        Assert.Equal("01:02:05", TextOf("Time"));
    }

    [Fact]
    public void NoDashDuringTheCoolDown()
    {
        Begin(3);
        // The second dash, half a second after the first, is ignored; 2.5 s after the first, a
        // dash goes through and moves the player from 4 to 8.
        Do("tap L", "wait 0.5", "tap L", "wait 0.5");
        Assert.InRange(Player.transform.position.x, 3.8f, 4.2f);
        Do("wait 1.5", "tap L", "wait 0.5");
        Assert.InRange(Player.transform.position.x, 7.8f, 8.2f);
    }

    [Fact]
    public void NoThirdJumpInTheAir()
    {
        Begin(3);
        Do("tap K", "wait 0.3", "tap K", "wait 0.6");
        float falling = Player.transform.position.y;
        Do("tap K", "wait 0.2");
        Assert.True(Player.transform.position.y < falling);
    }

    [Fact]
    public void NoShotWithoutMoney()
    {
        Begin(3);
        TakeFireForm();
        GameManager.Instance.money = 0;
        Do("tap J", "wait 0.1");
        Assert.Equal(0, Count("GoldBullet(Clone)"));
        // Money stays at 0 rather than going negative.
        Assert.Equal(0, GameManager.Instance.money);
    }

    [Fact]
    public void AMissedHookComesBackAfterItsTime()
    {
        Begin(3);
        WalkTo(-2);
        // At x -2 the hook catches nothing; it is still out at 0.9 s, back by 1.1 s, and can then
        // be thrown again.
        Do("tap Space", "wait 0.9");
        Assert.True(Shown("GouZi"));
        Do("wait 0.2");
        Assert.False(Shown("GouZi"));
        Assert.Equal(PositionOf("MiddlePos"), GameObject.Find("ShengZi").GetComponent<LineRenderer>().GetPosition(1));
        Do("tap Space", "wait 0.1");
        Assert.True(Shown("GouZi"));
    }
}
