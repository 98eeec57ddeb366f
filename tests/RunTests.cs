/*
 * Plays runs from the menu and the level select to check the start gate, the countdown, speed and
 * steering, jumps, floor tiles, coin turning and the end of a level. Most tests use Game.Start,
 * which seeds Random with 7, loads the scene, clicks through with two fingers down and waits, so
 * each run starts the same way. Level tests set Level_load.gq first so that the wanted level
 * opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RunTests
{
    [Fact]
    public void RunWaitsFrozenForTwoFingersThenCountsDown()
    {
        Program.Load("jiemian");
        // With one finger down, the click leaves time stopped and sign showing.
        Play("click Load_demo", "touch 1", "click dianji_button");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Named("sign").activeSelf);
        Play("touch 2", "click dianji_button", "touch 0");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Named("sign").activeSelf);
        Assert.True(Hud().biaozhi.GetComponent<AudioSource>().isPlaying);
        // Exactly one shuzi is enabled at a time, in the order 2, 1, 0, 3, for 1, 1, 1 and 0.5 s:
        // 3.5 s in all before canjs.
        foreach (int shown in new[] { 2, 1, 0, 3 })
        {
            Assert.Equal(new[] { shown }, Enumerable.Range(0, 4).Where(i => Hud().shuzi[i].enabled));
            Assert.False(Hud().canjs);
            Play(shown == 0 ? "wait 1" : shown == 3 ? "wait 0.5" : "wait 1");
        }
        Assert.True(Hud().canjs);
    }

    [Fact]
    public void CarSpeedsUpToSixtyAndSteersByTilt()
    {
        PlayerC pc = Start();
        Play("wait 1");
        Assert.InRange(pc.speedup, 10, 14);
        Play("wait 7");
        // By 8 s the speed holds at 60, and licheng reads 216.
        Assert.Equal(60, pc.speedup);
        Assert.Equal("216", Hud().licheng.text);
        Assert.True(pc.js > 200);
        Assert.Equal(pc.js.ToString(), pc.jishu.text);
        Assert.Equal(pc.jishu.text, Hud().juli.text);
        float x = pc.transform.position.x;
        Play("tilt 0.05", "wait 1", "tilt 0");
        // A tilt of 0.05 held for 1 s moves the car 1.5 sideways.
        Assert.Equal(x + 1.5f, pc.transform.position.x, 2);
        Assert.Equal(pc.transform.position.z, pc.feng1.transform.position.z, 2);
    }

    [Fact]
    public void TouchOnTheCarJumpsOnceUntilItLands()
    {
        PlayerC pc = Start();
        Rigidbody body = pc.GetComponent<Rigidbody>();
        Play("touch 1", "wait 0.1");
        Assert.Equal(6.5f, body.velocity.y);
        Assert.True(pc.tiao.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Count("effect"));
        // Zeroing the velocity while airborne shows that a held touch does not jump again until a
        // floor hit.
        body.velocity = Vector3.zero;
        Play("wait 0.1");
        Assert.Equal(0, body.velocity.y);
        Play("hit floor");
        Assert.Equal(6.5f, body.velocity.y);
        Play("touch 0", "wait 1");
        Assert.Equal(0, Count("effect"));
    }

    [Fact]
    public void FollowerOnAFloorLaysOneNewTileAhead()
    {
        PlayerC pc = Start();
        int tiles = Count("floor"), things = Count("zhangaiwu") + Count("jinbi");
        Play("hit floor cube");
        Assert.Equal(tiles + 1, Count("floor"));
        for (int i = 0; i < 10; i++)
        {
            Play("hit floor cube");
        }
        Assert.Equal(tiles + 11, Count("floor"));
        // Each floor hit lays one tile 20 beyond the last: after 11 hits the farthest tile is at
        // spawn_f's z plus 220.
        Assert.Equal(pc.spawn_f.position.z + 20 * 11, Engine.live.Where(g => g.tag == "floor").Max(g => g.transform.position.z));
        Assert.True(Count("zhangaiwu") + Count("jinbi") > things);
    }

    [Fact]
    public void TwoFingersOnTheActivationLayerShowItForASecond()
    {
        PlayerC pc = Start();
        // Two fingers at 540, 1440 show baokaishi, while two fingers given without a point leave
        // it hidden.
        Play("touch 2 540 1440", "wait 0.1");
        Assert.True(pc.baokaishi.activeSelf);
        Play("touch 0", "wait 1.1");
        Assert.False(pc.baokaishi.activeSelf);
        Play("touch 2", "wait 0.1");
        Assert.False(pc.baokaishi.activeSelf);
        Play("touch 0");
    }

    [Fact]
    public void CoinsTurnTwoDegreesAFrame()
    {
        Program.Load("jiemian");
        Play("click Load_demo");
        Drop(Things()[3]);
        Play("wait 0.1");
        GameObject coin = Engine.live.Last(g => g.tag == "jinbi");
        // After the 0.1 s wait the coin's y angle reads 6 degrees.
        Assert.Equal(6, coin.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void LevelClearsAtItsGoalAndRecordsIt()
    {
        Level_load.gq = 0;
        PlayerC pc = Start("guanqia", "click Load_level 1", "wait 45");
        Assert.True(pc.tongguan.enabled);
        Assert.True(pc.js >= 2000);
        // Once the level is cleared the car stops moving forward, and z holds over a further
        // second.
        float z = pc.transform.position.z;
        Play("wait 1");
        Assert.Equal(z, pc.transform.position.z);
        Play("click sl_sure");
        Assert.Equal("jiemian", Scene());
        // Clearing level 1 with gq at 0 records gq as 1.
        Assert.Equal(1, Level_load.gq);
    }

    [Fact]
    public void LevelTimeOutShortOfTheGoalStopsTheCarAndOffersRevive()
    {
        Level_load.gq = 18;
        PlayerC pc = Start("guanqia", "click Load_level 19", "wait 125");
        // After 125 s, level 19 ends with js short of 8000, the car stopped at speedup 0, and
        // revive offered.
        Assert.True(pc.js < 8000);
        Assert.False(pc.tongguan.enabled);
        Assert.True(Hud().cs.enabled);
        Assert.Equal(0, pc.speedup);
    }
}
