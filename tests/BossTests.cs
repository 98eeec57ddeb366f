/*
 * Drives a seeded endless run into its boss phase and checks the warning, the boss's entry and
 * fall, the boss-phase tiles and the boss's shell. Warning steps time 0.1 s at a time until the
 * warning sprite is enabled. Shoot pairs Arm, which picks a daodan up from the tiles, with one hit
 * on the boss.
 */
using UnityEngine;
using Xunit;
using static Game;

public class BossTests
{
    [Fact]
    public void BossWarnsAppearsAndFallsToItsTenthMissile()
    {
        spawn_bosses bosses = Warning();
        PlayerC pc = Car();
        AudioSource manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioSource>();
        // Here the warning shows only once js is past 2000.
        Assert.True(pc.js > 2000);
        Assert.Equal("jinggao1", bosses.jinggao.sprite.name);
        Assert.True(bosses.jinggao.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(bosses.clip_boss, manager.clip);
        Play("wait 5");
        Assert.Equal(1, Count("boss"));
        Assert.False(bosses.jinggao.enabled);

        float f = pc.f;
        Shoot(9);
        Assert.Equal(1, Count("boss"));
        Assert.Equal(f, pc.f);
        // A spare missile, to hit the boss while it falls.
        Arm();
        Shoot(1);
        Assert.Equal("clip_war", manager.clip.name);
        Assert.Equal(1, pc.s);
        Assert.InRange(pc.f, f - 0.1f, f);
        // current_lc lands 2998 to 3000 past js: with js at 2500 it is 5498 to 5500.
        Assert.InRange(pc.js + 3000 - bosses.current_lc, 0, 2);
        Assert.Equal(2, bosses.i);
        int goal = bosses.current_lc;
        // A hit while the boss falls changes neither i nor current_lc, so the spare daodan does
        // not count as an eleventh hit.
        Play("wait 0.15", "hit daodan boss");
        Assert.Equal(2, bosses.i);
        Assert.Equal(goal, bosses.current_lc);
        Assert.InRange(pc.f, f - 0.3f, f);
        // 0.4 s after the tenth hit the boss is gone and f has dropped by more than 0.3.
        Play("wait 0.25");
        Assert.Equal(0, Count("boss"));
        Assert.True(pc.f < f - 0.3f);
    }

    [Fact]
    public void EndlessCountdownEndFreezesTheGameAndOffersRevive()
    {
        PlayerC pc = Start();
        for (int i = 0; i < 12; i++)
        {
            // Twelve rounds of a hit and a 5 s wait make 60 s of play, which end with js still
            // short of 2000.
            Drop(Things()[0]);
            Play("hit zhangaiwu", "wait 5");
        }
        Assert.True(pc.js < 2000);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Hud().cs.enabled);
    }

    [Fact]
    public void BossPhaseTilesRollMissilesAndBombsThatTheBossDeathClears()
    {
        Warning();
        Play("wait 5");
        for (int i = 0; i < 20; i++)
        {
            Play("hit floor cube");
        }
        Assert.True(Count("daodans") > 0);
        Assert.True(Count("zhangaiwu") > 0);
        Shoot(9);
        for (int i = 0; i < 100 && Count("daodans") < 2; i++)
        {
            Play("hit floor cube");
        }
        Shoot(1);
        Play("wait 0.1");
        Assert.Equal(0, Count("daodans"));
        Assert.Equal(0, Count("zhangaiwu"));
    }

    [Fact]
    public void BossFiresOneShellTwoSecondsAfterItAppears()
    {
        Warning();
        for (int i = 0; i < 100 && Count("boss") == 0; i++)
        {
            Play("wait 0.1");
        }
        // No shell at 1.8 s and one by 2.1 s, counted from the step in which the boss was first
        // found.
        Play("wait 1.8");
        Assert.Equal(0, Count("paodan"));
        Play("wait 0.3");
        Assert.Equal(1, Count("paodan"));
        Vector3 shell = GameObject.FindGameObjectWithTag("paodan").transform.position;
        Assert.Equal(330.7f, shell.x, 2);
        Assert.Equal(2, shell.y, 2);
    }
}
