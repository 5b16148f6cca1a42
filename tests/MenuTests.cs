/*
 * Starts the Logo and Menus scenes and checks the scene each leads to, the screen mode, the ad,
 * the music, the camera size and quitting. Scene changes are checked one short wait after the
 * input, because SceneManager.LoadScene swaps the scene only at the start of the next frame.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The logo, the menu, the ad, the music, the screen scaling and quitting.
/// </summary>
public class MenuTests
{
    [Fact]
    public void LogoShowsAboutThreeSecondsAtFullHD()
    {
        Play.Start("Logo");

        Program.Execute("wait 2.9");
        // The logo is still showing at 2.9 s, and the menu has replaced it by 3.1 s.
        Assert.Equal("Logo", Engine.sceneName);
        Assert.True(Screen.fullScreen);
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));

        Program.Execute("wait 0.2");
        Assert.Equal("Menus", Engine.sceneName);
    }

    [Fact]
    public void MenuButtonsPlayAndQuit()
    {
        Play.Start("Menus");
        Program.Execute("press Play");
        Program.Execute("wait 0.02");
        Assert.Equal("001", Engine.sceneName);

        Play.Start("Menus");
        Program.Execute("press Quit");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void ClicksOnTheMenusObjectsPlayOrQuit()
    {
        Play.Start("Menus");

        // A click on nothing interactable does nothing
        Program.Execute("click 960 100");
        Program.Execute("wait 0.1");
        Assert.Equal("Menus", Engine.sceneName);

        // These clicks hit scene objects, not UI buttons: one point quits and the other loads the
        // level a frame later.
        Program.Execute("click 1315 540");
        Assert.True(Application.isQuitting);

        Program.Execute("click 605 540");
        Program.Execute("wait 0.02");
        Assert.Equal("001", Engine.sceneName);
    }

    [Fact]
    public void TouchOnPlayButtonOnAndroidLoadsTheLevel()
    {
        Play.Start("Menus");
        Application.platform = RuntimePlatform.Android;

        // A click is not a touch, and a tap on a UI button lying over PlayButton acts on the UI alone
        Program.Execute("click 605 540");
        Program.Execute("press Ad");
        Program.Execute("touch 605 540");
        // Right after the touch the scene is still Menus; the load shows only after the next
        // frame's wait.
        Assert.Equal("Menus", Engine.sceneName);

        Program.Execute("wait 0.02");
        Assert.Equal("001", Engine.sceneName);
    }

    [Fact]
    public void AdShowsOnlyOnceTheServiceIsInitialised()
    {
        Play.Start("Menus");

        // Before the first frame the ad service is not initialised
        Assert.Equal("", Play.Logged(Program.Find<AdsManager>("AdsManager").ShowAd));

        Program.Execute("wait 0.02");
        // After a frame the service is expected to be up, and the ad logs a line containing
        // Finished.
        Assert.Contains("Finished", Play.Logged(() => Program.Execute("press Ad")));
    }

    [Fact]
    public void MusicLoopsInTheMenuAndTheLevel()
    {
        foreach (string scene in new[] { "Menus", "001" })
        {
            Play.Start(scene);
            Program.Execute("wait 0.02");

            AudioSource music = Program.Find<AudioSource>("Music");
            Assert.True(music.isPlaying && music.loop);
        }
    }

    [Fact]
    public void ViewKeepsItsWidthAndLogsTheScreenWidth()
    {
        Play.Start("Menus");

        // Replace drops carriage returns, so the logged line compares equal with either line
        // ending.
        Assert.Equal("1920\n", Play.Logged(() => Program.Execute("wait 0.02")).Replace("\r", ""));
        // The orthographic size is compared to three decimal places.
        Assert.Equal(3.04f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void QuitButtonOfTheLevelQuits()
    {
        Play.Start("001");
        Program.Execute("press Quit");
        Assert.True(Application.isQuitting);
    }
}
