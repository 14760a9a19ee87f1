/*
 * Checks scene changes from menus, input, idling and videos through the name in Host.LoadedScene.
 * Loads resolve on the following frame, and each load removes the scene's earlier objects, so the
 * keyboard test rebuilds its menu before each key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>Scene flow.</summary>
public class SceneFlowTests : HostTest
{
    /// <summary>
    /// Runs the call, steps one frame so the load takes effect, and returns the loaded scene's
    /// name.
    /// </summary>
    static string After(System.Action click)
    {
        click();
        Host.Step(1, Frame);
        return Host.LoadedScene;
    }

    [Fact]
    public void MenuCallsLoadTheirScenesAndQuitEndsTheRun()
    {
        SceneContro contro = Make("Canvas").AddComponent<SceneContro>();
        Host.Step(1, Frame);
        contro.DelayToInGame();
        // DelayToInGame waits about 1.4 s. After 69 frames (1.38 s) nothing has loaded, and after
        // 2 more (1.42 s) the game scene has.
        Seconds(1.38f);
        Assert.Null(Host.LoadedScene);
        Seconds(0.04f);
        Assert.Equal("2__INGAME__", Host.LoadedScene);
        Assert.Equal("0__LODING__", After(contro.ToLoding));
        Assert.Equal("-1__INTRO__", After(contro.ToFirst));
        Assert.Equal("3__INGAME__", After(contro.ToIntrust));

        Make("Quit").AddComponent<SceneMana>().Quit();
        float time = Time.time;
        // After Quit, stepping reports false and time no longer advances.
        Assert.False(Host.Step(5, Frame));
        Assert.Equal(time, Time.time);
    }

    [Fact]
    public void ReturnAndQClickTheButtonAndEscapeLoadsIndex0()
    {
        (Cursor.visible, Cursor.lockState) = (true, CursorLockMode.None);
        void Menu()
        {
            Button button = Make("Start", ui: true).AddComponent<Button>();
            button.onClick.AddListener(Make("Canvas").AddComponent<SceneContro>().ToLoding);
            Make("Input").AddComponent<InputButtonClick>().targetButton = button;
            Host.Step(1, Frame);
        }
        Menu();
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal("0__LODING__", After(() => Tap(KeyCode.Return)));
        Menu();
        // Escape loads the scene named "0", not the button's scene.
        Assert.Equal("0", After(() => Tap(KeyCode.Escape)));
        Menu();
        Assert.Equal("0__LODING__", After(() => Tap(KeyCode.Q)));
    }

    [Fact]
    public void IdleCountsDownFrom20sAndLoadsTheIntroUnlessSteered()
    {
        ResetGame reset = Make("Reset").AddComponent<ResetGame>();
        reset.countDown = Hidden("CountDown");
        reset.countTx = Make("Tx", parent: reset.countDown, ui: true).AddComponent<Text>();
        // The countdown shows only after 20 idle seconds.
        Seconds(19.9f);
        Assert.False(reset.countDown.activeSelf);
        Seconds(0.2f);
        Assert.True(reset.countDown.activeSelf);
        // At 20.1 s the text reads 9.9, so the scene loads at 30 s.
        Assert.Equal("9.9", reset.countTx.text);

        // Any steering input resets the idle timer and hides the countdown.
        Host.SetAxis("Horizontal", 1f);
        Host.Step(1, Frame);
        Assert.False(reset.countDown.activeSelf);
        Host.SetAxis("Horizontal", 0f);
        // The timer starts again from the reset, so the intro loads between 29.9 s and 30.1 s
        // after it.
        Seconds(29.9f);
        Assert.True(reset.countDown.activeSelf);
        Assert.Null(Host.LoadedScene);
        Seconds(0.2f);
        Assert.Equal("-1__INTRO__", Host.LoadedScene);
    }

    [Fact]
    public void AVideosEndLoadsTheNextScene()
    {
        GameObject intro = Make("Intro");
        (intro.AddComponent<VideoPlayer>().length, intro.AddComponent<VideoEndSceneSwitcher>().nextSceneName) = (2.0, "1__MAIN__");
        Seconds(1.9f);
        Assert.Null(Host.LoadedScene);
        Seconds(0.2f);
        Assert.Equal("1__MAIN__", Host.LoadedScene);

        VideoPlayer video = Make("Video").AddComponent<VideoPlayer>();
        (video.length, Make("Changer").AddComponent<VideoEndSceneChanger>().videoPlayer) = (1.0, video);
        Seconds(0.9f);
        // The loaded name still reads the earlier scene until this 1 s video ends.
        Assert.Equal("1__MAIN__", Host.LoadedScene);
        Seconds(0.2f);
        Assert.Equal("2__ILUSTRATE__", Host.LoadedScene);
    }
}
