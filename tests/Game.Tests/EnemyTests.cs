/*
 * Checks enemies against the player: shots wear down a Pig, enemies patrol and then chase, EHun
 * shots and KuLiPa blasts cost health, death opens the defeat panel, and stones fall on a
 * twenty-second cycle and shake the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void ShotsHurtByAttackLessDefenseAndTheDeadPigDropsMeat()
    {
        Begin(3);
        TakeFireForm();
        WalkTo(18);
        Do("wait 0.5", "tap J", "wait 0.5");
        // One shot takes the Pig from 40 to 25, which is 15 a shot, so three shots (45) kill it.
        Assert.Equal("25/40", Bar("PigHealth"));
        Do("tap J", "wait 0.5", "tap J", "wait 0.5");
        Assert.False(Shown("Pig"));
        Assert.Equal(1, GameManager.Instance.playerScore);
        Assert.True(Shown("PigMeat(Clone)"));
        Assert.True(Shown("DeadBoom(Clone)"));
        Do("wait 0.5");
        Assert.False(Shown("DeadBoom(Clone)"));
    }

    /// <summary>The Pig walks its range, 22 ± 2, while the player is away, then follows the player.</summary>
    [Fact]
    public void EnemiesPatrolTheirRangeThenFollowThePlayer()
    {
        Begin(3);
        float least = 99, most = -99;
        // Runs 600 steps of two frames each and records the Pig's leftmost and rightmost x.
        for (int frame = 0; frame < 600; frame++)
        {
            StandIn.Run(2 * StandIn.FrameTime);
            least = System.Math.Min(least, PositionOf("Pig").x);
            most = System.Math.Max(most, PositionOf("Pig").x);
        }
        // With a range of 22 ± 2, the ends land near 20 and 24, with 0.1 of slack on the outer
        // bounds.
        Assert.InRange(least, 19.9f, 21);
        Assert.InRange(most, 23, 24.1f);
        WalkTo(17);
        Do("wait 2");
        Assert.True(PositionOf("Pig").x < 19.9f);
    }

    [Fact]
    public void AnEHunShotAndAKuLiPaBlastHurtThePlayer()
    {
        Begin(3);
        Player.transform.position = new Vector3(34, 0, 0);
        Do("wait 4");
        int health = GameManager.Instance.lifeValue;
        Assert.True(health < 100);
        // The health lost is a whole multiple of 10.
        Assert.Equal(0, health % 10);

        Restart(3);
        // At x 23 the KuLiPa blasts once for 20 and is gone, which counts as a kill.
        Player.transform.position = new Vector3(23, 0, 0);
        Do("wait 3.5");
        Assert.Equal("80/100", Bar("HealthBar"));
        Assert.False(Shown("KuLiPa"));
        Assert.Equal(1, GameManager.Instance.playerScore);

        Restart(3);
        // Zero gravity holds the player at y 6 instead of letting it fall.
        Player.rb.gravityScale = 0;
        Player.transform.position = new Vector3(37, 6, 0);
        Do("wait 5");
        Assert.True(GameManager.Instance.lifeValue < 100);
    }

    [Fact]
    public void DeathByDamageOrByFallingShowsTheDefeatPanelWithTheKills()
    {
        Begin(3);
        // At 15 health the KuLiPa's 20 is fatal, and the number shows 0 rather than a negative
        // value.
        GameManager.Instance.lifeValue = 15;
        Player.transform.position = new Vector3(23, 0, 0);
        Do("wait 4");
        Assert.Equal("0", TextOf("HealthBarNum"));
        Assert.True(Player == null);
        Do("wait 3");
        Assert.True(Shown("DefeatPanel"));
        Assert.Equal("0", TextOf("DefeatKillNums"));

        Restart(3);
        // Walking left for 3 seconds takes the player off the level's edge.
        Do("stick -1 0", "wait 3", "stick off", "wait 3");
        Assert.True(Player == null);
        Assert.True(Shown("DefeatPanel"));
        Assert.Equal("0", TextOf("DefeatKillNums"));
    }

    [Fact]
    public void StonesFallEveryTwentySecondsAndShakeTheCamera()
    {
        Begin(3);
        Assert.True(ShakesWithin(1.5f));
        Assert.Equal(4, Camera.main.transform.position.y, 4);
        // Begin (0.1 s), the shake check (1.5 s) and this wait add up to 9.9 s with no stone; 0.2
        // s later, at 10.1 s, three stones are in.
        Do("wait 8.3");
        Assert.Equal(0, Count("Stone(Clone)"));
        Do("wait 0.2");
        Assert.Equal(3, Count("Stone(Clone)"));
        Assert.All(Object.FindObjectsOfType<Stone>().Where(s => s.name == "Stone(Clone)"), s => Assert.InRange(s.transform.position.y, 7, 17));
        // Another 19.8 + 0.2 s puts the next fall at about 30 s, twenty seconds after the first.
        Do("wait 19.8");
        Assert.Equal(0, Count("Stone(Clone)"));
        Do("wait 0.2");
        Assert.Equal(3, Count("Stone(Clone)"));
    }

    [Fact]
    public void TheStoneAboveFallsOnThePlayer()
    {
        Begin(3);
        // At x 9.4 the stone lands on the player: it costs 10 health, and the shake ends with the
        // camera back at y 4.
        WalkTo(9.4f);
        Assert.Equal("100/100", Bar("HealthBar"));
        Assert.True(ShakesWithin(2));
        Assert.Equal("90/100", Bar("HealthBar"));
        Assert.False(ShakeCamera.shakeCamera.enabled);
        Assert.Equal(4, Camera.main.transform.position.y, 4);
    }
}
