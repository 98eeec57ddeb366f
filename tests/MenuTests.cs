/*
 * Loads the menu, level select and scan screens and clicks their buttons. Static Level_load fields
 * are set before a load to show how the menu and level select change them. The scan test routes
 * its HTTP traffic to a local ProductServer.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using Vuforia;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void MenuStartsEndlessModeOpensLevelsAndQuits()
    {
        bool quit = false;
        // quit records that the yes button raised Application.quitting.
        Application.quitting += () => quit = true;
        Program.Load("jiemian");
        Play("click tuichu");
        Assert.True(Named("quitGame_image").activeSelf);
        Play("click quitGame_no");
        Assert.False(Named("quitGame_image").activeSelf);
        Play("click quitGame_yes");
        Assert.True(quit);
        Play("click chuanguan");
        Assert.Equal("guanqia", Scene());

        // A level state set before the menu loads; starting endless mode from the menu clears it
        // to 0 and false.
        Level_load.level = 3;
        Level_load.islevel = true;
        Program.Load("jiemian");
        Play("click Load_demo");
        Assert.Equal("scene_demo", Scene());
        Assert.Equal(0, Level_load.level);
        Assert.False(Level_load.islevel);
    }

    [Fact]
    public void LevelSelectOpensOnlyTheLevelAfterTheLastCleared()
    {
        // With gq at 2, level 3 opens, while level 4 leaves the scene on guanqia.
        Level_load.gq = 2;
        Program.Load("guanqia");
        Play("click Load_level 4");
        Assert.Equal("guanqia", Scene());
        Play("click Load_level 3");
        Assert.Equal("scene_demo", Scene());
        Assert.Equal(3, Level_load.level);
        Assert.True(Level_load.islevel);
    }

    [Fact]
    public void ScanScreenShowsAndHidesHelpAndQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Program.Load("saomiao");
        Canvas help = Named("help_canvas").GetComponent<Canvas>();
        Play("click tishi_button");
        Assert.True(help.enabled);
        Play("click cha_button");
        Assert.False(help.enabled);
        Play("click back_game");
        Assert.True(quit);
    }

    [Fact]
    public async Task ScanBindsTheCodeAtTheProductServer()
    {
        HttpListener server = ProductServer.Start(18081);
        // DefaultProxy sends every HttpClient that uses the default handler, the WWW stub's
        // included, to the local server, so the product host name needs no real lookup.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:18081");
        Program.Load("saomiao");
        Assert.Equal("1 qrcode ok!!\n", Program.Run("scan CAR-001"));
        // A second scan of the same code from this device still answers 1.
        Assert.Equal("1 qrcode ok!!\n", Program.Run("scan CAR-001"));
        // Binds CAR-002 to another imei directly at the server, so scanning it here answers 2.
        var form = new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("data", "{\"imei\":\"another\",\"productSn\":\"CAR-002\"}") });
        (await new HttpClient().PostAsync("http://www.product-server.example:8081/rest/api/product/checkAndBindPlus?", form)).EnsureSuccessStatusCode();
        Assert.Equal("2 error!!\n", Program.Run("scan CAR-002"));
        Assert.Equal("0 no productSn in the data field\n", Program.Run("scan"));
        server.Stop();
        // With the server stopped the request fails, and the reply starts with -1.
        Assert.Equal("-1 error!!\n", Program.Run("scan CAR-001"));
    }

    [Fact]
    public void ArBehavioursAttachToTheScanScreen()
    {
        Program.Load("saomiao");
        GameObject camera = Named("ARCamera");
        Assert.NotNull(camera.GetComponent<BackgroundPlaneBehaviour>());
        Assert.NotNull(camera.GetComponent<CloudRecoBehaviour>());
        Assert.NotNull(camera.GetComponent<CylinderTargetBehaviour>());
        Assert.NotNull(camera.GetComponent<DeviceTrackerBehaviour>());
    }

    [Fact]
    public void IsSameOrSubclassOfTakesTheTypeAndItsSubclasses()
    {
        // Type.IsSubclassOf is false for the type itself, but this method also accepts the type
        // itself.
        Assert.True(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.True(typeof(PlayerC).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.False(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(PlayerC)));
    }
}
