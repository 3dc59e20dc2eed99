/*
 * Checks the start menu, the map select and the saved records by clicking buttons by name, then
 * following the scene index and the PlayerPrefs keys that each button changes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartMenuGoesToMapSelectTogglesRecordsAndQuits()
    {
        Begin(0);
        Do("click StartController ShowRecord");
        Assert.True(Shown("Map1Record"));
        Do("click StartController ShowRecord");
        Assert.False(Shown("Map1Record"));
        // GoInGame loads scene 1 only after a delay of between 0.2 and 0.4 seconds.
        Do("click StartController GoInGame", "wait 0.2");
        Assert.Equal(0, Scene);
        Do("wait 0.2");
        Assert.Equal(1, Scene);

        Restart(0);
        Assert.False(Commands.Run("click StartController GoOutGame"));
    }

    [Fact]
    public void MapSelectStoresTheMapLoadsTheGameAndGoesBack()
    {
        Begin(0);
        ToMapSelect();
        PlayerPrefs.SetString("nowMap", "");
        PlayerPrefs.SetInt("Map1Boss", 1);
        // Selected stores Map1 in nowMap, keeps the boss checkpoint, and passes through scene 2
        // before reaching scene 3.
        Do("click Map1Select Selected", "wait 0.4");
        Assert.Equal(2, Scene);
        Assert.Equal("Map1", PlayerPrefs.GetString("nowMap"));
        Assert.Equal(1, PlayerPrefs.GetInt("Map1Boss"));
        Do("wait 0.3");
        Assert.Equal(3, Scene);
        Assert.True(Shown("Map1(Clone)"));

        Restart(0);
        ToMapSelect();
        // NewGameSelected clears the checkpoint, so the player starts at x 0 and walks to about 6.
        Do("click Map1Select NewGameSelected", "wait 0.4");
        Assert.Equal(0, PlayerPrefs.GetInt("Map1Boss"));
        Assert.Equal(2, Scene);
        Do("wait 0.1", "stick 1 0", "wait 1");
        Assert.InRange(Player.transform.position.x, 5.8f, 6.2f);

        Restart(0);
        ToMapSelect();
        // This button writes an open command with a web address to standard output, which Do
        // returns.
        Assert.Contains("open https://", Do("click Map1Select ToEmotionCenter"));
        Do("click Map1Select ReturnStart", "wait 0.4");
        Assert.Equal(0, Scene);
    }

    /// <summary>A win from the boss checkpoint keeps the better of the old and the new records.</summary>
    [Fact]
    public void AWinSavesTheBestRecordsAndTheRecordsPanelShowsThem()
    {
        Begin(3);
        // Seeds a saved checkpoint and older records, so the win is compared against them.
        foreach (var (key, value) in new[] { ("Map1Boss", 1), ("Map1Blood", 100), ("Map1Money", 50), ("Map1Score", 4), ("Map1WinBlood", 500), ("Map1WinScore", 0), ("Map1WinMoney", 0) })
            PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetString("Map1Time", "100");
        PlayerPrefs.SetString("Map1WinTime", "5");
        Restart(3);
        BeatTheBoss();
        Assert.True(Shown("WinPanel"));
        // The four kills saved with the checkpoint carry into the win's count of 5.
        Assert.Equal("5", TextOf("WinKillNums"));
        Assert.StartsWith("00:01:", TextOf("SuccessTime"));
        int money = PlayerPrefs.GetInt("Map1WinMoney");
        Assert.InRange(money, 1, 49);

        Restart(0);
        Do("click StartController ShowRecord", "wait 0.1");
        // The best of old and new is kept: the time of 5 stays over the new run of about a minute,
        // 5 kills beat 0, health 500 stays, and the new money beats 0.
        Assert.Equal("最快时间：00:00:05\n最多击杀：5\n最高血量：500\n最多金矿：" + money, TextOf("Map1Record"));
        // The win clears the boss checkpoint.
        Assert.Equal(0, PlayerPrefs.GetInt("Map1Boss"));
    }

    /// <summary>From the arena: the fire pickup, the dragon's wake-up spot, and a hail of shots up-right.</summary>
    internal static void BeatTheBoss()
    {
        // W and D held down with the Attack button fire three seconds of shots up and to the
        // right.
        StandIn.Run(1);
        WalkTo(282.5f);
        WalkTo(292.5f);
        Do("wait 1.5", "press W", "press D", "wait 0.1", "touch Attack down", "wait 3", "touch Attack up", "release W", "release D", "wait 3");
    }
}
