/*
 * An end-to-end run of the first map's boss stage: clearing every enemy opens the way, a
 * checkpoint saves progress, and a restart resumes at the arena, where the dragon comes down,
 * fights, and leaves enemies and drops behind.
 */
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    [Fact]
    public void AllEnemiesDeadOpenTheWayToACheckpointWhereTheDragonFliesInAndFights()
    {
        Begin(3);
        // Dropping each enemy to y = -11 counts as a kill, so the score reaches 4.
        foreach (Enemy enemy in Object.FindObjectsOfType<Enemy>()) enemy.transform.position = new Vector3(enemy.transform.position.x, -11, 0);
        Do("wait 0.1");
        Assert.False(Shown("BossTips"));
        Assert.True(Shown("BossGo"));
        Assert.Equal(4, GameManager.Instance.playerScore);

        WalkTo(44);
        Do("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Map1Boss"));
        Assert.Equal(4, PlayerPrefs.GetInt("Map1Score"));
        Assert.InRange(Player.transform.position.x, 279.9f, 280.1f);
        Assert.True(Shown("MoYingLong"));

        // Restart keeps PlayerPrefs, so the saved checkpoint puts the player back at x 280 with a
        // score of 4.
        Restart(3);
        Assert.InRange(Player.transform.position.x, 279.9f, 280.1f);
        Assert.Equal(4, GameManager.Instance.playerScore);
        Assert.Equal("200/200", Bar("BossHealthBar"));
        Assert.Equal(new Vector3(298, 9, 0), PositionOf("MoYingLong"));
        Do("wait 1");
        WalkTo(292.5f);
        Do("wait 1.5");
        // Once the player stands near x 292.5, the dragon has come down from y 9 to y 4.
        Assert.Equal(new Vector3(298, 4, 0), PositionOf("MoYingLong"));
        Do("wait 5.5");
        Assert.NotEqual(new Vector3(298, 4, 0), PositionOf("MoYingLong"));
        Assert.Equal("80/100", Bar("HealthBar"));
        Assert.True(Player.transform.position.y > 1);
        Do("wait 9.5");
        Assert.True(Count("Pig(Clone)") + Count("KuLiPa(Clone)") + Count("EHunBig(Clone)") + Count("EHunSmall(Clone)") > 0);
        Assert.True(Count("Gold(Clone)") + Count("TouBi(Clone)") + Count("DianZan(Clone)") + Count("ShouCang(Clone)") >= 3);
    }
}
