/*
 * Exercises the game's pause paths through the StandIn host. Each test builds a scene with
 * World.Scene, drives keys and axes with Host.Tap and Host.SetAxis, and advances time with
 * World.Frames or Host.Frame. It then checks Time.timeScale, static pause flags, which UI objects
 * are active and the active scene name. Static state such as metaCont.isPaused, daySetter.day and
 * PlayerPrefs outlives a single step, so tests set it before use and put it back where it matters.
 * Most tests end by requiring Host.Exceptions to be empty, so an exception logged during any
 * simulated frame fails them.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PauseTests
{
    /// <summary>
    /// Builds the player for the given scene type, the menu basics and the metaCont controller,
    /// then runs one frame so every component has started before the caller sends input; meta is
    /// captured from inside the build callback.
    /// </summary>
    static metaCont PlayWithPause(sceneDeclare.s type)
    {
        metaCont meta = null;
        World.Scene("h1", () =>
        {
            PlayScene.Player(type);
            MenuScene.Basics();
            meta = PlayScene.Meta();
            meta.gameObject.AddComponent<isPaused>().enabled = false;
        });
        Host.Frame();
        return meta;
    }

    [Fact]
    public void EscPausesHidesTheHudAndTheQuitPromptGoesToTheMenu()
    {
        metaCont meta = PlayWithPause(sceneDeclare.s.action);
        // The pause screen and combat HUD are held as locals so their state can be checked after
        // the controller toggles them.
        GameObject pauseUI = meta.pauseUI, hud = meta.combatUI;
        // The first ESC is expected to leave the game unpaused; after 15 frames the cursor is
        // locked and hidden as in normal play.
        Host.Tap("ESC");
        Assert.False(metaCont.isPaused);
        World.Frames(15);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);

        // This ESC pauses: time stops, the pause screen appears, the HUD and the ti_info object
        // are gone, and the cursor is freed.
        Host.Tap("ESC");
        Assert.True(metaCont.isPaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pauseUI.activeSelf);
        Assert.False(hud.activeSelf || GameObject.Find("ti_info"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        // Key 1 resumes and restores the HUD with its ammo readout.
        Host.Tap("1");
        Assert.False(metaCont.isPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(hud.activeSelf && meta.infoAmmo.activeSelf && !pauseUI.activeSelf);

        // ESC then 2 opens the quit confirmation; a second 2 closes it again without leaving the
        // pause.
        Host.Tap("ESC");
        Host.Tap("2");
        Assert.True(meta.confirmObj.activeSelf);
        Host.Tap("2");
        Assert.False(meta.confirmObj.activeSelf);
        Assert.True(metaCont.isPaused);
        // Reopening the confirmation and answering 1 quits: the pause flag clears and, once the
        // transition finishes, the menu scene is active.
        Host.Tap("2");
        Host.Tap("1");
        Assert.False(metaCont.isPaused);
        MenuScene.EndTransition();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void TimeStopsAfterIdlingButNotWhileWalkingAndAClockScenePauses()
    {
        // The idle timeout drops to 0.5 so it can expire within the simulated frames.
        metaCont meta = PlayWithPause(sceneDeclare.s.story);
        meta.timetoIdle = 0.5f;
        World.Frames(15);
        // Idle frames, then 40 frames of walking, then idle again; time is still running 15 frames
        // after the walk but stops after 30, so the frames before the walk did not count toward
        // the timeout.
        Host.SetAxis("Vertical", 1f);
        World.Frames(40);
        Host.SetAxis("Vertical", 0f);
        World.Frames(15);
        Assert.Equal(1f, Time.timeScale);
        World.Frames(15);
        Assert.Equal(0f, Time.timeScale);
        // Time stopped by idling is not a pause: isPaused stays false until ESC, which also hides
        // the ammo readout, and a second ESC brings time back to 1.
        Assert.False(metaCont.isPaused);
        Host.Tap("ESC");
        Assert.True(metaCont.isPaused && !meta.infoAmmo.activeSelf);
        Host.Tap("ESC");
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void EventMiniGameAndDayPausesResumeAndQuit()
    {
        metaCont2D m2 = null;
        // A 2D event scene with two inactive pause pieces as children of its metaCont2D.
        World.Scene("h1s03", () =>
        {
            MenuScene.Basics();
            m2 = World.Add<metaCont2D>("meta2D");
            m2.isIn2DEvnt = true;
            m2.pausePieceA = World.Child("pauseA", m2, false);
            m2.pausePieceB = World.Child("pauseB", m2, false);
        });
        // Building h1s03 stores its scene name under this PlayerPrefs key.
        Assert.Equal("h1s03", PlayerPrefs.GetString("XXUOPMNAHZZ"));
        // ESC pauses with piece A shown and time stopped; 1 resumes.
        Host.Tap("ESC");
        Assert.True(m2.paused && m2.pausePieceA.activeSelf && Time.timeScale == 0f);
        Host.Tap("1");
        Assert.False(m2.paused);
        Assert.Equal(1f, Time.timeScale);
        // ESC then 2 shows piece B, and 1 there quits to the menu.
        Host.Tap("ESC");
        Host.Tap("2");
        Assert.True(m2.pausePieceB.activeSelf);
        Host.Tap("1");
        MenuScene.EndTransition();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);

        // After a reset, a scene whose controller has doesnotSaveelori set leaves the key
        // unwritten.
        Host.Reset();
        Host.Build("h1s04", () => World.Add<metaCont2D>("meta2D").doesnotSaveelori = true);
        Assert.False(PlayerPrefs.HasKey("XXUOPMNAHZZ"));

        // With day 1, quitting the mahjong mini-game with 2 from its pause lands in h3ow2.
        daySetter.day = 1;
        mgMetaCont mg = null;
        World.Scene("mahjong", () =>
        {
            MenuScene.Basics();
            mg = World.Add<mgMetaCont>("mg");
            mg.pausePieceA = World.Child("pauseA", mg, false);
        });
        Host.Frame();
        Host.Tap("ESC");
        Assert.True(mg.paused && Time.timeScale == 0f);
        Host.Tap("2");
        MenuScene.EndTransition();
        Assert.Equal("h3ow2", SceneManager.GetActiveScene().name);

        // With day 2, the day scene's quit path sets isQuitting with piece B shown, and confirming
        // with 1 lands in h2ow3.
        daySetter.day = 2;
        jMetaCont j = null;
        World.Scene("h2day", () =>
        {
            MenuScene.Basics();
            j = World.Add<jMetaCont>("j");
            j.pausePieceA = World.Child("pauseA", j, false);
            j.pausePieceB = World.Child("pauseB", j, false);
        });
        Host.Frame();
        Host.Tap("ESC");
        Host.Tap("1");
        Assert.False(j.paused);
        Assert.Equal(1f, Time.timeScale);
        Host.Tap("ESC");
        Host.Tap("2");
        Assert.True(j.isQuitting && j.pausePieceB.activeSelf);
        Host.Tap("1");
        MenuScene.EndTransition();
        Assert.Equal("h2ow3", SceneManager.GetActiveScene().name);
        // Day goes back to 0 so later tests do not start on day 2.
        daySetter.day = 0;
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void PrototypePausesAnimateAndStopTimeLate()
    {
        PauseScript p = null;
        FakePause fake = null;
        World.Scene("proto", () =>
        {
            // The static flag is cleared before the build so an earlier test cannot leave it set.
            PauseScript.isPaused = false;
            p = World.Add<PauseScript>("pause");
            p.UItoEnable = World.Add<Animator>("pauseUI").transform;
            p.timetoTruePause = 0.1f;
            fake = World.Add<FakePause>("fake");
            fake.UI_pause = World.Add<Animator>("fakeUI").transform;
        });
        Host.Frame();
        // ESC sets isPaused and triggers both animators at once, but time keeps running until the
        // 0.1 s delay passes; 10 frames later timeScale is 0.
        Host.Tap("ESC");
        Assert.True(PauseScript.isPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(fake.UI_pause.GetComponent<Animator>().GetBool("Pause"));
        World.Frames(10);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(p.UItoEnable.GetComponent<Animator>().GetBool("Pause"));
        Host.Tap("ESC");
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SceneTypeSetsTheHudAndLetsEveryMetaPauseAgain()
    {
        PlayerS p = null;
        mgMetaCont mg = null;
        // The overworld type is expected to clear cannotPause on a metaCont set during the build.
        World.Scene("h1", () =>
        {
            p = PlayScene.Player(sceneDeclare.s.overworld);
            mg = World.Add<mgMetaCont>("mg");
            mg.cannotPause = true;
        });
        Host.Frame();
        // Overworld: ammo readout and ray gun hidden, time readout shown, shooting and combat
        // disabled.
        Assert.False(sceneDeclare.instance.tiInfoAmmo.activeSelf || GameObject.Find("rayGunModern"));
        Assert.True(sceneDeclare.instance.timeInfo.activeSelf);
        Assert.False(p.GetComponent<Shooting>().enabled);
        Assert.False(sceneDeclare.instance.GetComponent<combatCont>().enabled);
        Assert.False(mg.cannotPause);

        // Rebuilding as an action scene reverses every one of those settings.
        World.Scene("h1", () => p = PlayScene.Player(sceneDeclare.s.action));
        Host.Frame();
        Assert.True(sceneDeclare.instance.tiInfoAmmo.activeSelf && GameObject.Find("rayGunModern"));
        Assert.False(sceneDeclare.instance.timeInfo.activeSelf);
        Assert.True(p.GetComponent<Shooting>().enabled && sceneDeclare.instance.GetComponent<combatCont>().enabled);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SavePointMenuFreezesTimeThenLoadsOrTeleports()
    {
        triggerSave save = null;
        GameObject player = null;
        Transform spot = null;
        World.Scene("h1", () =>
        {
            World.Add<AudioSource>("audio");
            // The object name and the Player tag together give the collider the save point reacts
            // to.
            player = World.Add<CapsuleCollider>("tratelcontroller_use").gameObject;
            player.tag = "Player";
            save = World.Add<triggerSave>("save");
            save.UI = World.Child("menu", save, false);
            save.exitOBJ = World.Child("exit", save);
            save.telePort = spot = World.Point(5f, 0f, 5f);
            save.id = 2;
        });
        // In this scene list h2 sits at index 2, the same number as save.id.
        Host.SetScenes("menu", "h1", "h2");
        Host.Frame();
        // Entering the trigger freezes time, opens the save menu and hides the exit object.
        Host.Send(save.gameObject, "OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(0f, Time.timeScale);
        Assert.True(save.UI.activeSelf);
        Assert.False(save.exitOBJ.activeSelf);
        // R moves the player onto the teleport point, resumes time and closes the menu.
        Host.Tap("R");
        Assert.Equal(spot.position, player.transform.position);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(save.UI.activeSelf);
        // Entering again and pressing E loads h2 with time running.
        Host.Send(save.gameObject, "OnTriggerEnter", player.GetComponent<Collider>());
        Host.Tap("E");
        Assert.Equal("h2", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CheckpointHidesAfterTwoSecondsOrAtOnceWhenSavedHere()
    {
        GameObject marker = null;
        // The marker is still shown after 90 frames and hidden after 105.
        World.Scene("h1", () => marker = World.Add<checkpoint>("checkpoint").gameObject);
        World.Frames(90);
        Assert.True(marker.activeSelf);
        World.Frames(15);
        Assert.False(marker.activeSelf);

        // With the save key already holding h1, the marker is hidden as soon as the scene is
        // built.
        World.Scene("h1", () =>
        {
            PlayerPrefs.SetString("XXUOPMNAHZZ", "h1");
            marker = World.Add<checkpoint>("checkpoint").gameObject;
        });
        Assert.False(marker.activeSelf);
    }
}
