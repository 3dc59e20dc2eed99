/*
 * Checks pig meat healing and its lifetime, the Sprite child following the player's flip, and the
 * map-select camera moving with the arrow keys.
 */
using UnityEngine;
using Xunit;

public class MiscTests : GameTest
{
    [Fact]
    public void PigMeatHealsUpToTheMaximumAndGoesAfterTenSeconds()
    {
        Begin(3);
        GameManager.Instance.lifeValue = 50;
        // Each meat heals 30: 50 becomes 80, then 80 + 30 stops at the maximum of 100, and the
        // meat at x -2 is left lying.
        foreach (float x in new[] { 2f, 4f, -2f }) Object.Instantiate(Resources.Load("PigMeat"), new Vector3(x, 0, 0), Quaternion.identity);
        WalkTo(2);
        Assert.Equal("80/100", Bar("HealthBar"));
        WalkTo(4);
        Assert.Equal("100/100", Bar("HealthBar"));
        Assert.Equal(1, Count("PigMeat(Clone)"));
        // That piece is still there after another 8.5 s and gone a second later.
        Do("wait 8.5");
        Assert.Equal(1, Count("PigMeat(Clone)"));
        Do("wait 1");
        Assert.Equal(0, Count("PigMeat(Clone)"));
    }

    [Fact]
    public void TheSpriteMirrorsThePlayersFlip()
    {
        Begin(3);
        SpriteRenderer sprite = GameObject.Find("Sprite").GetComponent<SpriteRenderer>();
        Player.GetComponent<SpriteRenderer>().flipX = true;
        Do("wait 0.05");
        Assert.True(sprite.flipX);
        Player.GetComponent<SpriteRenderer>().flipX = false;
        Do("wait 0.05");
        Assert.False(sprite.flipX);
    }

    [Fact]
    public void TheMapSelectCameraScrollsWithTheArrowKeys()
    {
        Begin(0);
        ToMapSelect();
        Do("press RightArrow", "wait 1", "release RightArrow");
        // Holding right for a second puts the camera near x 5; a short left press brings it back
        // near 3.
        Assert.Equal(5, Camera.main.transform.position.x, 1);
        Do("press LeftArrow", "wait 0.4", "release LeftArrow", "wait 0.5");
        Assert.Equal(3, Camera.main.transform.position.x, 1);
    }
}
