/*
 * Exercises the main menu built by MenuScene.Build. The tests cover number keys and ESC moving
 * mainMenu.mode between panels, Start picking its scene from a saved key, format resetting the
 * saved keys, and the Steam objects persisting across scene loads. Menu resets the host, builds
 * the menu and runs one frame, so each test that uses it starts from the bare menu.
 */
using StandIn;
using Steamworks;
using Steamworks.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    static mainMenu Menu()
    {
        Host.Reset();
        mainMenu menu = MenuScene.Build();
        Host.Frame();
        return menu;
    }

    /// <summary>
    /// Key "2" opens chapter select as mode 1. While mode 1 is open, "3" and "1" are ignored and no
    /// transition starts, and ESC closes back to mode 0. ESC on the bare menu opens the quit marker
    /// as mode 3, and "G" there shows the format UI with the pause sound.
    /// </summary>
    [Fact]
    public void NumberKeysOpenPanelsOnlyFromTheBareMenuAndEscBacksOut()
    {
        mainMenu menu = Menu();
        Host.Tap("2");
        Assert.Equal(1, menu.mode);
        Assert.True(menu.hypothesisSelect.activeSelf);
        Host.Tap("3");
        Host.Tap("1");
        Assert.Equal(1, menu.mode);
        Assert.False(menu.options.activeSelf);
        Assert.False(transition.instance.anim.GetBool("nxS"));
        Host.Tap("ESC");
        Assert.Equal(0, menu.mode);
        Assert.False(menu.hypothesisSelect.activeSelf);

        Host.Tap("3");
        Assert.Equal(2, menu.mode);
        Assert.True(menu.options.activeSelf);
        Host.Tap("ESC");
        Host.Tap("4");
        Assert.Equal(3, menu.mode);
        Assert.True(menu.quittingMarker.activeSelf);
        Host.Tap("ESC");
        Assert.Equal(0, menu.mode);
        Assert.False(menu.quittingMarker.activeSelf);

        Host.Tap("ESC");
        Assert.Equal(3, menu.mode);
        Host.Tap("G");
        Assert.True(menu.formatUI.activeSelf);
        Assert.Contains(soundManager.instance.pause, Host.Sounds);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// With no saved chapter key, the start sprite is not cont, and Start loads "intro" and
    /// destroys the menu. With XXUOPMNAHZZ set to "ch2", the sprite becomes cont and Start loads
    /// ch2.
    /// </summary>
    [Fact]
    public void StartGoesToTheSavedSceneOrIntro()
    {
        mainMenu menu = Menu();
        Assert.NotSame(menu.cont, menu.startBtn.sprite);
        Host.Tap("1");
        Assert.True(transition.instance.anim.GetBool("nxS"));
        MenuScene.EndTransition();
        Assert.Equal("intro", SceneManager.GetActiveScene().name);
        Assert.True(menu == null);

        Host.Reset();
        PlayerPrefs.SetString("XXUOPMNAHZZ", "ch2");
        menu = MenuScene.Build();
        Host.Frame();
        Assert.Same(menu.cont, menu.startBtn.sprite);
        Host.Tap("1");
        MenuScene.EndTransition();
        Assert.Equal("ch2", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// After the transition, formatInfo is expected to have reloaded the menu, set XXUOPMNAHZZ back
    /// to "intro", written 0 to OYIZXN and "chp", and left TINNIOPXT unset.
    /// </summary>
    [Fact]
    public void FormatResetsOnlyTheSavedKeysAndReloadsTheMenu()
    {
        Host.Reset();
        PlayerPrefs.SetString("XXUOPMNAHZZ", "ch2");
        PlayerPrefs.SetInt("OYIZXN", 3);
        PlayerPrefs.SetInt("chp", 2);
        mainMenu menu = MenuScene.Build();
        Host.Frame();
        menu.formatInfo();
        MenuScene.EndTransition();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        Assert.Equal("intro", PlayerPrefs.GetString("XXUOPMNAHZZ"));
        Assert.Equal(0, PlayerPrefs.GetInt("OYIZXN", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("chp", -1));
        Assert.False(PlayerPrefs.HasKey("TINNIOPXT"));
    }

    /// <summary>
    /// SteamClient is valid right after the build, before any frame, but the achievement unlocks
    /// only on the first frame. After another scene loads, the steam and init objects remain and
    /// the achievement object does not.
    /// </summary>
    [Fact]
    public void SteamStartsOnceSurvivesSceneLoadsAndUnlocksAchievements()
    {
        Host.Reset();
        Host.SetScenes("menu", "next");
        Host.Build("menu", () =>
        {
            new GameObject("init").AddComponent<gameInit>();
            new GameObject("steam").AddComponent<steamworksMain>();
            new GameObject("achievement").AddComponent<ACHIEVEMENTS>().id = "FIRST_DAY";
        });
        Assert.True(SteamClient.IsValid);
        Assert.False(new Achievement("FIRST_DAY").State);
        Host.Frame();
        Assert.True(new Achievement("FIRST_DAY").State);

        SceneManager.LoadScene("next");
        Host.Frame();
        Assert.NotNull(GameObject.Find("steam"));
        Assert.NotNull(GameObject.Find("init"));
        Assert.Null(GameObject.Find("achievement"));
        Assert.True(SteamClient.IsValid);
        Assert.Empty(Host.Exceptions);
    }
}
