/*
 * Checks what the menu scripts write to and read from PlayerPrefs. Options values are applied to
 * the mixer, quality, window mode, resolution and anti-aliasing; chapter progress decides which
 * chapter buttons remain; chapter clean-up deletes keys; and save slots record scenes and load
 * them. The helpers ChapterButtons and SlotMenu rebuild a menu scene around a fresh component and
 * run one frame, so start-up code has already read the keys set beforehand. PlayerPrefs and
 * statics such as menuButtons.action and saver.saveSlot persist between steps, so tests call
 * Host.Reset or write keys before each build.
 */
using StandIn;
using Steamworks.Data;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuOptionsSavesTests
{
    /// <summary>
    /// The saved audio value is written before the scene is built, so prefsInit can push it into
    /// the mixer's "Volume" at launch and the slider can show it. No sensitivity is written here,
    /// and its slider is expected to show 1.5.
    /// </summary>
    [Fact]
    public void OptionsPanelReadsAppliesSavesAndReverts()
    {
        var mixer = new AudioMixer();
        options_ti o = null;
        mainMenu menu = null;
        World.Scene("menu", () =>
        {
            PlayerPrefs.SetFloat("audio", -20f);
            World.Add<prefsInit>("prefs").mx = mixer;
            MenuScene.Basics();
            menu = World.Add<mainMenu>("menu");
            o = World.Add<options_ti>("options");
            o.holder = o.transform;
            o.mixer = mixer;
            o.AudioSlider = World.Slider(-80f, 0f);
            o.sensitivitySlider = World.Slider(0.1f, 5f);
        });
        Host.Frame();
        Assert.True(mixer.GetFloat("Volume", out float launch) && launch == -20f);
        Assert.Equal(-20f, o.AudioSlider.value);
        Assert.Equal(1.5f, o.sensitivitySlider.value);

        o.SetAudio(-10f);
        o.SetSensitivity(3f);
        // Window mode 1 is windowed and resolution 1 is 1600×900. Mode 0 restores full screen, and
        // anti-aliasing index 3 is expected to give 8 samples.
        o.SetQuality(2);
        o.setWindowMode(1);
        o.SetResolution(1);
        o.SetAA(3);
        Assert.True(mixer.GetFloat("Volume", out float set) && set == -10f);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.False(Screen.fullScreen);
        Assert.Equal((1600, 900), (Screen.width, Screen.height));
        o.setWindowMode(0);
        o.SetResolution(0);
        Assert.True(Screen.fullScreen);
        Assert.Equal(8, QualitySettings.antiAliasing);

        // Mode 2 is set by hand so the test can see saveOptions return the menu to mode 0 and hide
        // the options object, besides writing "audio" and "sens".
        menu.mode = 2;
        o.saveOptions();
        Assert.Equal(-10f, PlayerPrefs.GetFloat("audio"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("sens"));
        Assert.Equal(0, menu.mode);
        Assert.False(o.gameObject.activeSelf);

        // revertSettings is expected to move the sliders and the mixer to 0 and 1.5, not to the
        // values just saved.
        o.revertSettings();
        Assert.Equal((0f, 1.5f), (o.AudioSlider.value, o.sensitivitySlider.value));
        Assert.True(mixer.GetFloat("Volume", out float reverted) && reverted == 0f);

        // After another scene loads, the prefs object is still found while the options object is
        // gone.
        SceneManager.LoadScene("next");
        Host.Frame();
        Assert.NotNull(GameObject.Find("prefs"));
        Assert.Null(GameObject.Find("options"));
    }

    /// <summary>
    /// The buttons start active, except on the challenge menu, where they start inactive. Once
    /// Unity destroys a button, its returned reference compares equal to null, which is how the
    /// test detects a removed button.
    /// </summary>
    static (GameObject, GameObject, GameObject) ChapterButtons(bool challenge)
    {
        GameObject b1 = null, b2 = null, b3 = null;
        Host.Build("menu", () =>
        {
            changeMenuProgress p = World.Add<changeMenuProgress>("progress");
            p.isChallengeMenu = challenge;
            p.button1 = b1 = World.Child("b1", p, !challenge);
            p.button2 = b2 = World.Child("b2", p, !challenge);
            p.button3 = b3 = World.Child("b3", p, !challenge);
            p.h4BTN = World.Child("h4", p, false);
            p.h4BTN2 = World.Child("h4b", p, false);
        });
        Host.Frame();
        return (b1, b2, b3);
    }

    /// <summary>
    /// With no "chp" key every story button is removed; with 2 only the first stays; with 7 all
    /// three stay. On the challenge menu, OYIZXN 54 with XNPPPXYZ 35 activates only the first
    /// button and leaves h4 inactive, so GameObject.Find misses it. Adding TINNIOPXT 99 and raising
    /// XNPPPXYZ to 36 activates all three buttons and both h4 buttons, and unlocks the "challenge"
    /// achievement.
    /// </summary>
    [Fact]
    public void ChapterButtonsFollowProgressAndChallengesUnlockTheFourthChapter()
    {
        Host.Reset();
        var (b1, b2, b3) = ChapterButtons(false);
        Assert.True(b1 == null && b2 == null && b3 == null);
        Host.Reset();
        PlayerPrefs.SetInt("chp", 2);
        (b1, b2, b3) = ChapterButtons(false);
        Assert.True(b1 != null && b2 == null && b3 == null);
        Host.Reset();
        PlayerPrefs.SetInt("chp", 7);
        (b1, b2, b3) = ChapterButtons(false);
        Assert.True(b1 != null && b2 != null && b3 != null);

        Host.Reset();
        PlayerPrefs.SetInt("OYIZXN", 54);
        PlayerPrefs.SetInt("XNPPPXYZ", 35);
        (b1, b2, b3) = ChapterButtons(true);
        Assert.Equal((true, false, false), (b1.activeSelf, b2.activeSelf, b3.activeSelf));
        Assert.False(GameObject.Find("h4"));
        Host.Reset();
        PlayerPrefs.SetInt("OYIZXN", 54);
        PlayerPrefs.SetInt("TINNIOPXT", 99);
        PlayerPrefs.SetInt("XNPPPXYZ", 36);
        (b1, b2, b3) = ChapterButtons(true);
        Assert.True(b1.activeSelf && b2.activeSelf && b3.activeSelf);
        Assert.NotNull(GameObject.Find("h4"));
        Assert.NotNull(GameObject.Find("h4b"));
        Assert.True(new Achievement("challenge").State);
    }

    /// <summary>
    /// A chapter end of 2 leaves a stored 3 unchanged, while a chapter end of 4 raises it, so
    /// stored progress only grows.
    /// </summary>
    [Fact]
    public void FinishingAChapterRaisesProgressAndNeverLowersIt()
    {
        World.Scene("end", () =>
        {
            PlayerPrefs.SetInt("chp", 3);
            World.Add<endHypothesisSave>("old").chapEnd = 2;
        });
        Host.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("chp"));
        Host.Build("end", () => World.Add<endHypothesisSave>("new").chapEnd = 4);
        Host.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("chp"));
    }

    /// <summary>
    /// buttonNo 2 ties the button to key "2", so "1" leaves the cursor free. Pressing "2" locks and
    /// hides the cursor, plays the start sting, sets the long-transition bool "lt" and the button's
    /// "a", and disables the Button. The second scene leaves usesStockTransition unset; there the
    /// button shows faderOut and fades the music instead.
    /// </summary>
    [Fact]
    public void ChapterStartButtonLocksTheCursorAndStartsTheLongTransitionOnce()
    {
        buttonStartHypothesis b = null;
        World.Scene("menu", () =>
        {
            MenuScene.Basics();
            b = World.Add<buttonStartHypothesis>("start");
            b.gameObject.AddComponent<Button>();
            b.gameObject.AddComponent<Animator>();
            b.usesStockTransition = true;
            b.buttonNo = 2;
            b.nextScene = "h2";
        });
        Host.Frame();
        Host.Tap("1");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Host.Tap("2");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.Contains(soundManager.instance.hStartSting, Host.Sounds);
        Assert.True(transition.instance.anim.GetBool("lt"));
        Assert.True(b.GetComponent<Animator>().GetBool("a"));
        Assert.False(b.GetComponent<Button>().enabled);
        MenuScene.EndTransition();
        Assert.Equal("h2", SceneManager.GetActiveScene().name);

        World.Scene("menu", () =>
        {
            MenuScene.Basics();
            b = World.Add<buttonStartHypothesis>("start");
            b.gameObject.AddComponent<Button>();
            b.faderOut = World.Child("fader", b, false);
            b.faderOut.AddComponent<Animator>();
        });
        Host.Frame();
        b.startHypothesis();
        Assert.True(b.faderOut.activeSelf);
        Assert.True(musicManager.instance.isFadingOut);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// The assertions come before any Host.Frame, so the clean-up must happen while the scene is
    /// built. For chapter 2 it deletes "o1f" and "o3f" and zeroes daySetter.mission2, while cash
    /// stays 500. For chapter 3 it zeroes vars.cash and deletes the "cash" key.
    /// </summary>
    [Fact]
    public void ChapterCleanUpClearsThatChaptersKeys()
    {
        World.Scene("h2", () =>
        {
            PlayerPrefs.SetFloat("cash", 500f);
            PlayerPrefs.SetInt("o1f", 1);
            PlayerPrefs.SetInt("o3f", 1);
            daySetter.mission2 = 2;
            World.Add<cleanConditions>("clean").chapter = cleanConditions.ch.ch2;
        });
        Assert.False(PlayerPrefs.HasKey("o1f") || PlayerPrefs.HasKey("o3f"));
        Assert.Equal(0, daySetter.mission2);
        Assert.Equal(500f, vars.cash);

        Host.Build("h3", () => World.Add<cleanConditions>("clean").chapter = cleanConditions.ch.ch3);
        Assert.Equal(0f, vars.cash);
        Assert.False(PlayerPrefs.HasKey("cash"));
    }

    /// <summary>
    /// Builds a fresh "menu" scene on each call and returns the menu after one frame, by which
    /// point the saved quality has been applied.
    /// </summary>
    static menuButtons SlotMenu()
    {
        menuButtons mb = null;
        Host.Build("menu", () =>
        {
            mb = World.Add<menuButtons>("menu");
            mb.gameObject.AddComponent<AudioSource>();
            mb.oldMenu = World.Child("old", mb);
            mb.SlotSelectionNEW = World.Child("slots", mb, false);
            mb.optionsMenu = World.Child("options", mb, false);
            mb.confirmObj = World.Child("confirm", mb, false);
            mb.mixer = new AudioMixer();
            World.Add<saver>("saver");
        });
        Host.Frame();
        return mb;
    }

    /// <summary>
    /// The scene order is menu, e1p, h1, so build index 1 is e1p and build index 2 is h1.
    /// menuButtons.action is static and is cleared so a value left by an earlier test does not
    /// carry over.
    /// </summary>
    [Fact]
    public void SlotMenuSwapsPanelsLoadsErasesAndConfirms()
    {
        Host.Reset();
        Host.SetScenes("menu", "e1p", "h1");
        menuButtons.action = false;
        PlayerPrefs.SetInt("quality", 3);
        menuButtons mb = SlotMenu();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        mb.NewGame(true);
        Assert.Equal((false, true), (mb.oldMenu.activeSelf, mb.SlotSelectionNEW.activeSelf));
        mb.NewGame(false);
        mb.Options(true);
        Assert.Equal((false, true), (mb.oldMenu.activeSelf, mb.optionsMenu.activeSelf));
        mb.SetQuality(2);
        mb.SetAudio(-5f);
        mb.SetSensitivity(2f);
        // saveOptions stores sensitivity under "sensitivity", unlike options_ti's "sens", and
        // returns to the main panel.
        mb.saveOptions();
        Assert.Equal((2, -5f, 2f), (PlayerPrefs.GetInt("quality"), PlayerPrefs.GetFloat("audio"), PlayerPrefs.GetFloat("sensitivity")));
        Assert.True(mb.oldMenu.activeSelf && !mb.optionsMenu.activeSelf);

        // Slot 0 has no saved scene and loads e1p. Slot index 1 reads "slot2_scene", so writing 2
        // there makes it load h1.
        mb.SetSlot(0);
        Host.Frame();
        Assert.Equal("e1p", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("slot2_scene", 2);
        mb = SlotMenu();
        mb.SetSlot(1);
        Host.Frame();
        Assert.Equal("h1", SceneManager.GetActiveScene().name);

        mb = SlotMenu();
        // After EraseSlot, choosing slot 1 asks for confirmation instead of loading. While the
        // confirmation is shown, NewGame(true) does not open the slot panel, and confirming
        // deletes "slot2_scene" and hides the dialog.
        mb.EraseSlot();
        mb.SetSlot(1);
        Assert.True(mb.confirmObj.activeSelf);
        mb.NewGame(true);
        Assert.False(mb.SlotSelectionNEW.activeSelf);
        mb.ConfirmDialogue(true);
        Assert.False(PlayerPrefs.HasKey("slot2_scene"));
        Assert.False(mb.confirmObj.activeSelf);

        // Declining keeps the menu. Confirming a quit calls quit. Confirming the return reloads
        // "menu" without the built objects, and because slot 2 was erased, choosing it falls back
        // to e1p.
        mb.toMainMenu();
        mb.ConfirmDialogue(false);
        Host.Frame();
        Assert.NotNull(GameObject.Find("menu"));
        mb.QuitButton();
        Assert.False(Host.QuitCalled);
        mb.ConfirmDialogue(true);
        Assert.True(Host.QuitCalled);
        mb.toMainMenu();
        mb.ConfirmDialogue(true);
        Host.Frame();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("menu"));
        SlotMenu().SetSlot(1);
        Host.Frame();
        Assert.Equal("e1p", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Slot index 1 writes keys with the "slot2_" prefix: a roam scene stores type 1 and its build
    /// index 2, and "scn" also gets 2.
    /// </summary>
    [Fact]
    public void GameScenesRecordTheirSlotAndTheContinueEntryFollowsTheSave()
    {
        Host.Reset();
        Host.SetScenes("menu", "e1p", "h1");
        saver.saveSlot = 1;
        Host.Build("h1", () =>
        {
            saver s = World.Add<saver>("saver");
            s.game = true;
            s.sceneType = saver.s.roam;
            World.Add<saveInit>("save");
        });
        Host.Frame();
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("slot2_type"), PlayerPrefs.GetInt("slot2_scene")));
        Assert.Equal(2, PlayerPrefs.GetInt("scn"));

        // While "scn" exists, the continue entry is shown and the new-game entry hidden. After
        // saveInit with isDelete removes "scn", the two entries swap.
        continueCheck check = null;
        Host.Build("menu", () =>
        {
            check = World.Add<continueCheck>("continue");
            check.taleOf2 = new[] { World.Child("new", check), World.Child("continue", check, false) };
        });
        Host.Frame();
        Assert.Equal((false, true), (check.taleOf2[0].activeSelf, check.taleOf2[1].activeSelf));

        Host.Build("end", () => World.Add<saveInit>("clear").isDelete = true);
        Host.Frame();
        Assert.False(PlayerPrefs.HasKey("scn"));
        Host.Build("menu", () => check = World.Add<continueCheck>("continue2"));
        // taleOf2 is assigned after the build but before the frame. This works because the check
        // runs on that frame.
        check.taleOf2 = new[] { World.Child("new", check, false), World.Child("continue", check) };
        Host.Frame();
        Assert.Equal((true, false), (check.taleOf2[0].activeSelf, check.taleOf2[1].activeSelf));
    }
}
