/*
 * Checks what contact with each dropped prefab does to the car and the HUD. Drop instantiates a
 * prefab of the first floor tile at the car's position, and a "hit" line in Play makes the
 * contact, so each check follows one drop and one hit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ContactTests
{
    [Fact]
    public void ContactsWithCoinsObstaclesAndPickups()
    {
        PlayerC pc = Start();
        Player_Trigger trigger = pc.GetComponent<Player_Trigger>();
        Play("wait 2");
        GameObject coin = Drop(Things()[3]);
        Play("hit jinbi");
        Assert.Equal(1, Hud().jb);
        Assert.Equal("1", GameObject.FindGameObjectWithTag("jinbishumu").GetComponent<Text>().text);
        // The bar fills by a hundredth per coin: one coin gives 0.01, and 98 coins plus one give
        // 0.99.
        Assert.Equal(0.01f, Hud().jinbi_image.fillAmount);
        Assert.True(trigger.shan_image.enabled);
        Assert.False(coin.GetComponent<MeshRenderer>().enabled);
        Play("wait 0.5");
        // The overloaded == makes a destroyed coin equal null.
        Assert.True(coin == null);

        GameObject obstacle = Drop(Things()[0]);
        Play("hit zhangaiwu");
        // Each obstacle hit takes 0.05 off hj, from 1 to 0.95.
        Assert.Equal(0.95f, Hud().hj, 3);
        Assert.Equal(0, pc.speedup);
        Assert.True(obstacle == null);

        Play("hit " + Drop(Items()[0]).tag);
        Assert.True(trigger.hd.activeSelf);
        Play("hit " + Drop(Items()[1]).tag);
        Assert.True(trigger.jiasu.activeSelf);
        Assert.InRange(pc.speedup, 59, 61);
        // Both item effects are off 8.1 s after pickup.
        Play("wait 8.1");
        Assert.False(trigger.hd.activeSelf);
        Assert.False(trigger.jiasu.activeSelf);

        Drop(pc.floor[0].GetComponent<spawn_objects>().daodan);
        Play("hit daodans");
        // A picked-up daodan hangs on the car's transform.
        Assert.Equal(pc.transform, GameObject.FindGameObjectWithTag("daodan").transform.parent);
    }

    [Fact]
    public void ShieldOrBoostOnlyRemovesObstacles()
    {
        PlayerC pc = Start();
        Play("wait 2");
        foreach (GameObject item in Items())
        {
            Play("hit " + Drop(item).tag);
            GameObject obstacle = Drop(Things()[0]);
            Play("hit zhangaiwu");
            Assert.True(obstacle == null);
            // With an item active the obstacle goes away and hj stays at 1; the last drop, made
            // with no item, costs 0.05 again.
            Assert.Equal(1, Hud().hj);
            Assert.NotEqual(0, pc.speedup);
            Play("wait 8.1");
        }
        Drop(Things()[0]);
        Play("hit zhangaiwu");
        Assert.Equal(0.95f, Hud().hj, 3);
    }

    [Fact]
    public void BoostButtonWorksOnlyOnceTheCoinBarIsFull()
    {
        PlayerC pc = Start();
        Player_Trigger trigger = pc.GetComponent<Player_Trigger>();
        Image button = trigger.nu_button.GetComponent<Image>();
        Play("click nu_js");
        Assert.False(trigger.jiasu.activeSelf);
        Assert.True(pc.speedup < 59);
        // 98 coins plus the next one give a fill of 0.99 and turn the sprite to nu_jihuo; the
        // click before that did not boost.
        Hud().jb = 98;
        Drop(Things()[3]);
        Play("hit jinbi");
        Assert.Equal(0.99f, Hud().jinbi_image.fillAmount, 3);
        Assert.Equal("nu_jihuo", button.sprite.name);
        Play("click nu_js");
        Assert.True(trigger.jiasu.activeSelf);
        Assert.InRange(pc.speedup, 59, 61);
        Assert.Equal("nu_start", button.sprite.name);
    }

    [Fact]
    public void ArmourOutFreezesTheGameUntilReviveOrReturn()
    {
        PlayerC pc = Start();
        Play("wait 5");
        // At 0.05, one obstacle hit takes hj to zero.
        Hud().hj = 0.05f;
        Drop(Things()[0]);
        Play("hit zhangaiwu");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Hud().cs.enabled);
        Assert.False(Hud().canjs);
        Play("click _fuhuo");
        Assert.Equal(1, Hud().hj);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Hud().cs.enabled);
        Assert.Equal(pc.current_f, pc.f);
        Assert.True(Hud().shuzi[2].enabled);
        // Revive restarts the countdown from shuzi[2]; its steps of 1, 1, 1 and 0.5 s make 3.5 s,
        // so canjs is true by 3.6 s.
        Play("wait 3.6");
        Assert.True(Hud().canjs);
        Play("click _fanhui");
        Assert.Equal("jiemian", Scene());
    }
}
