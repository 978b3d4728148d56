/*
 * Checks scene transitions: the shared fade object's queued actions, scene-entry fades, overworld
 * connectors, click-to-continue, day-end buttons, direct scene loads, level end and a camera state
 * counter. Most tests start a transition with one of transition.instance's sTrans or StartTrans
 * calls, which set an animator flag and record what to do. The test then calls finishTrans itself
 * and checks the result. PlayerS flags, EventTracker.currentEvent and ow_clock's fields are static
 * and persist across tests, so several tests reset the ones they read. Overworld builds a shared
 * setup and leaves its event step in the static step field.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

public class TransitionTests
{
    /// <summary>
    /// Shared by the tests in this class and reassigned by each Overworld call. World.Step("7") is
    /// the step whose start makes EventTracker.currentEvent read 7.
    /// </summary>
    static EventStarter step;
    static transition Fade => transition.instance;

    /// <summary>
    /// Builds an overworld scene with a player of the given type, the basic menu objects, an
    /// artwork Image and step 7, then runs one frame so everything has started.
    /// </summary>
    static PlayerS Overworld(sceneDeclare.s type = sceneDeclare.s.story)
    {
        PlayerS p = null;
        World.Scene("h1ow", () =>
        {
            PlayerS.inEvent = false;
            PlayerS.isLooking = false;
            p = PlayScene.Player(type);
            MenuScene.Basics();
            World.Add<artwork>("artwork").gameObject.AddComponent<Image>();
            step = World.Step("7");
        });
        Host.Frame();
        return p;
    }

    [Fact]
    public void FinishTransAppliesEachTransitionType()
    {
        PlayerS p = Overworld();
        Transform spot = World.Point(4f, 0f, 2f);
        spot.rotation = Quaternion.Euler(0f, 90f, 0f);
        // Starting a position move sets the fade flag a and puts the player in an event.
        Fade.sTransPosition(spot);
        Assert.True(Fade.anim.GetBool("a") && PlayerS.inEvent);
        // timeScale is forced to 0 first, so the check after finishTrans shows that finishing
        // restores it to 1.
        Time.timeScale = 0f;
        Fade.finishTrans();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(spot.position, p.transform.position);
        // The spot is yawed 90, so finishing must set the look angle to 90 and turn the player
        // model to match.
        Assert.Equal(90f, FreeLookCam.m_LookAngle, 3);
        Assert.True(p.pModel.rotation == spot.rotation);
        Assert.False(PlayerS.inEvent);

        // An image transition both shows the sprite and starts step 7.
        var art = new Sprite();
        Fade.sTransIMG(art, step);
        Fade.finishTrans();
        Assert.Same(art, artwork.ui.sprite);
        Assert.Equal(7, EventTracker.currentEvent);
        // The event counter is cleared first so the plain event transition can be seen to start
        // step 7 again.
        EventTracker.currentEvent = 0;
        Fade.sTransEvent(step);
        Fade.finishTrans();
        Assert.Equal(7, EventTracker.currentEvent);

        // Outfit 2 must put texture 2 of the outfit holder on material slot 1 of the player's
        // mesh.
        Fade.sTransOutfit(2);
        Fade.finishTrans();
        Assert.Same(outfitTexHolder.instance.outfitTex[2], p.mesh.GetComponent<SkinnedMeshRenderer>().materials[1].mainTexture);
        // Fade.player is replaced by an inactive child, so finishing StartTrans(1) can be seen to
        // activate it.
        Fade.player = World.Child("other", Fade, false);
        Fade.StartTrans(1);
        Fade.finishTrans();
        Assert.True(Fade.player.activeSelf);
        // The position move can also take an object to switch off and one to switch on, and both
        // must flip when it finishes.
        GameObject off = new GameObject("off"), on = World.Child("on", Fade, false);
        Fade.sTransPosition(World.Point(-3f), off, on);
        Fade.finishTrans();
        Assert.True(on.activeSelf && !off.activeSelf);
        Assert.Equal(-3f, p.transform.position.x, 3);
        Fade.sTransitionLooking();
        Fade.finishTrans();
        Assert.True(PlayerS.isLooking);
        // Cleared so the looking flag does not carry into later steps or tests.
        PlayerS.isLooking = false;
        // Starting an exit sets nxS, and finishing it quits the application.
        Fade.sTExit();
        Assert.True(Fade.anim.GetBool("nxS"));
        Fade.finishTrans();
        Assert.True(Host.QuitCalled);

        // A next-scene transition makes the player kinematic and puts it in an event. It also
        // blocks pausing and fades the music out before any load happens.
        metaCont.META = PlayScene.Meta();
        Fade.sTransNXSCN("h2");
        Assert.True(p.GetComponent<Rigidbody>().isKinematic && PlayerS.inEvent);
        Assert.True(metaCont.META.cannotPause && musicManager.instance.isFadingOut);
        Fade.finishTrans();
        // The scene h2 is active only after a frame has passed following finishTrans.
        Host.Frame();
        Assert.Equal("h2", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SceneEntryFadePicksItsAnimationAndEndsOrStartsItsEvent()
    {
        transitionFadeIn swipe = null, byEvent = null, skip = null;
        World.Scene("h1", () =>
        {
            swipe = World.Add<Animator>("swipe").gameObject.AddComponent<transitionFadeIn>();
            swipe.foType = transitionFadeIn.fadeoutType.swipe;
            byEvent = World.Add<Animator>("byEvent").gameObject.AddComponent<transitionFadeIn>();
            byEvent.isTriggeredByEvent = true;
            byEvent.nxEVNT = step = World.Step("3");
            skip = World.Add<transitionFadeIn>("skip");
            skip.noFadeIn = true;
            World.Add<transitionFadeIn>("none").foType = transitionFadeIn.fadeoutType.none;
        });
        // Before the first frame, a swipe fade already sets a to 2 and an event-triggered fade
        // sets it to 0.
        Assert.Equal(2, swipe.GetComponent<Animator>().GetInteger("a"));
        Assert.Equal(0, byEvent.GetComponent<Animator>().GetInteger("a"));
        Host.Frame();
        // After one frame, the fade with noFadeIn and the fade of type none are both destroyed.
        Assert.True(skip == null && GameObject.Find("none") == null);
        // Ending both animations destroys the swipe fade, while the event-triggered one stays and
        // starts its step, 3.
        swipe.endTAnim();
        byEvent.endTAnim();
        Host.Frame();
        Assert.True(swipe == null && byEvent != null);
        Assert.Equal(3, EventTracker.currentEvent);
    }

    [Fact]
    public void OverworldConnectorsActByTheirType()
    {
        PlayerS p = Overworld(sceneDeclare.s.action);
        ow_clock clock = World.Add<ow_clock>("clock");
        clock.simplified = true;
        clock.clockT = clock.gameObject.AddComponent<Text>();
        Host.Frame();
        // hours is set after the first frame, so the transitions below start from 10.
        ow_clock.hours = 10;
        Collider player = p.GetComponent<Collider>();
        // Creates a fresh connector of the given type each time it is called.
        trigger_transition Connector(trigger_transition.connectType type)
        {
            trigger_transition t = World.Add<trigger_transition>("connector");
            t.ct = type;
            return t;
        }

        trigger_transition normal = Connector(trigger_transition.connectType.normalEvent);
        normal.newEventStarterID = step;
        metaCont.META = PlayScene.Meta();
        // Fifteen frames pass before Escape, and then the pause must take effect.
        World.Frames(15);
        Host.Tap("ESC");
        Assert.True(metaCont.isPaused);
        // Entering a normal connector is expected to unpause the game and start step 7.
        Host.Send(normal.gameObject, "OnTriggerEnter", player);
        Assert.False(metaCont.isPaused);
        Assert.Equal(7, EventTracker.currentEvent);

        trigger_transition move = Connector(trigger_transition.connectType.transitionLocation);
        move.newLocID = World.Point(9f);
        move.transitionMode = 1;
        // A location move in mode 1 adds an hour, taking 10 to 11, and the player reaches x 9 only
        // after finishTrans.
        move.TRANS();
        Assert.Equal(11, ow_clock.hours);
        Fade.finishTrans();
        Assert.Equal(9f, p.transform.position.x, 3);
        // Mode 2 is run after 30 frames and must leave the player's health at 2.
        move.transitionMode = 2;
        World.Frames(30);
        move.TRANS();
        Assert.Equal(2, PlayerH.instance.health);

        trigger_transition scene = Connector(trigger_transition.connectType.transitionScene);
        scene.nextSceneID = "h3";
        // A scene connector queues transition type 5 with h3 as the next scene, and an outfit
        // connector queues type 3.
        scene.TRANS();
        Assert.Equal((5, "h3"), (Fade.transType, Fade.NEXT));
        Connector(trigger_transition.connectType.transitionOutfit).TRANS();
        Assert.Equal(3, Fade.transType);
        trigger_transition anim = Connector(trigger_transition.connectType.playAnim);
        anim.anim = anim.gameObject.AddComponent<Animator>();
        anim.TRANS();
        // A play-animation connector sets the p flag on its own Animator.
        Assert.True(anim.anim.GetBool("p"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void ClickToContinueSavesTheNextSceneAndLoadsItOnce()
    {
        World.Scene("h1s05", () =>
        {
            MenuScene.Basics();
            World.Add<clickNextScene>("click").nexSCEN = "h1s06";
        });
        Host.Frame();
        // Starting the scene stores its next scene in PlayerPrefs before any click.
        Assert.Equal("h1s06", PlayerPrefs.GetString("XXUOPMNAHZZ"));
        Host.Tap("LMB");
        Assert.True(Fade.anim.GetBool("lt"));
        Assert.Contains(soundManager.instance.hStartSting, Host.Sounds);
        // NEXT is cleared after the first click, so the null after a second click shows the click
        // loads only once.
        Fade.NEXT = null;
        Host.Tap("LMB");
        Assert.Null(Fade.NEXT);

        World.Scene("end", () =>
        {
            MenuScene.Basics();
            clickNextScene c = World.Add<clickNextScene>("click");
            c.nexSCEN = "credits";
            c.isFinal = true;
        });
        Host.Frame();
        // A final scene stores intro instead of its own next scene. Clicking unlocks the cursor,
        // and the end transition still loads credits.
        Assert.Equal("intro", PlayerPrefs.GetString("XXUOPMNAHZZ"));
        Host.Tap("LMB");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        MenuScene.EndTransition();
        Assert.Equal("credits", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DayEndButtonsGoOnOrRetryAfterConfirming()
    {
        nxDayCont buttons = null;
        GameObject confirm = null;
        World.Scene("h2end", () =>
        {
            MenuScene.Basics();
            // The panel's keys update first, the order in which they used to reach the buttons too.
            confirm = new GameObject("confirm");
            GameObject yes = World.Child("yes", confirm.transform);
            yes.AddComponent<preventingChangeButton>();
            confirm.SetActive(false);
            buttons = World.Add<nxDayCont>("buttons");
            // Buttons are added in this order, so keys 1, 2 and 3 pick next day, retry day and
            // retry week.
            foreach (var type in new[] { nextSceneButton.btn.nxDay, nextSceneButton.btn.retryDay, nextSceneButton.btn.retryWeek })
            {
                nextSceneButton b = World.Child(type.ToString(), buttons).AddComponent<nextSceneButton>();
                b.buttonType = type;
                b.nxtDayScene = "h2day02";
                b.retryDayScene = "h2day01";
                b.retryWeekScene = "h2s01";
            }
            foreach (Transform t in buttons.transform)
            {
                t.GetComponent<nextSceneButton>().preventHolder = confirm;
                t.GetComponent<nextSceneButton>().yesBtn = yes;
            }
        });
        Host.Frame();
        // Retry week first opens the confirm panel, and pressing 2 while it is open hides it
        // without queuing a scene.
        Host.Tap("3");
        Assert.True(confirm.activeSelf);
        Host.Tap("2");
        Assert.False(confirm.activeSelf);
        Assert.Null(Fade.NEXT);
        // Pressing 2 opens the panel for retry day, and 1 then queues h2day01 and closes the
        // panel.
        Host.Tap("2");
        Host.Tap("1");
        Assert.Equal("h2day01", Fade.NEXT);
        Assert.False(confirm.activeSelf);

        World.Scene("h2end", () =>
        {
            MenuScene.Basics();
            buttons = World.Add<nxDayCont>("buttons");
            nextSceneButton b = World.Child("next", buttons).AddComponent<nextSceneButton>();
            b.nxtDayScene = "h2day02";
            // With only a next button, the panel and yes button are one inactive child that is
            // never expected to show.
            b.preventHolder = b.yesBtn = World.Child("unused", b, false);
            World.Child("retry", buttons);
        });
        Host.Frame();
        // Next day goes straight to h2day02 and hides both children of the button holder.
        Host.Tap("1");
        Assert.Equal("h2day02", Fade.NEXT);
        Assert.False(buttons.transform.GetChild(0).gameObject.activeSelf || buttons.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void DirectSceneLoadsGoToTheirScenes()
    {
        // Runs the action, lets the given frames pass and then checks the active scene's name.
        void Loads(string scene, System.Action act, int frames = 1)
        {
            act();
            World.Frames(frames);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        World.Scene("a", () => { });
        Loads("p1", () => World.Add<startProtoType>("s").START());
        evntLoadScene e = World.Add<evntLoadScene>("s");
        e.nxScn = "c";
        Loads("c", e.loadNxScn);
        endEVNT end = World.Add<endEVNT>("s");
        end.scnSTR = "d";
        Loads("d", end.nxScn);
        animEvents anim = World.Add<animEvents>("s");
        anim.nextScene = "e";
        Loads("e", anim.loadScene);

        trigger_changeLevel level = World.Add<trigger_changeLevel>("level");
        level.newLevelString = "f";
        level.finalTimer = 0.5f;
        level.UI = World.Add<Animator>("LOAD").gameObject;
        Host.Frame();
        // Any collider entering the trigger starts the change. After 20 frames the scene is still
        // e, and ten more frames reach f, with finalTimer at 0.5.
        Host.Send(level.gameObject, "OnTriggerEnter", World.Add<SphereCollider>("anything"));
        Loads("e", () => { }, 20);
        Loads("f", () => { }, 10);

        var player = World.Add<CapsuleCollider>("player");
        player.tag = "Player";
        // The storing trigger is entered by a Player-tagged collider. Loading g must mark the day
        // started and save 14:25 as the stored time.
        trigger_changeandStoreTime store = World.Add<trigger_changeandStoreTime>("store");
        store.nxSCN = "g";
        ow_clock.DayStarted = false;
        ow_clock.hours = 14;
        ow_clock.minutes = 25;
        Loads("g", () => Host.Send(store.gameObject, "OnTriggerEnter", player));
        Assert.True(ow_clock.DayStarted);
        Assert.Equal((14, 25), (ow_clock.storedH, ow_clock.storedM));
        // DayStarted is static, so it is cleared for later tests.
        ow_clock.DayStarted = false;
    }

    [Fact]
    public void LevelEndRetriesWhereItStartedOrGoesToTheMenu()
    {
        gameEnd end = null;
        heliController heli = null;
        ow_clock clock = null;
        World.Scene("t2", () =>
        {
            MenuScene.Basics();
            end = World.Add<gameEnd>("end");
            end.taltevioMode = true;
            clock = World.Add<ow_clock>("clock");
            clock.simplified = true;
            clock.timeScale = global::clock.t.o1;
            clock.clockT = clock.gameObject.AddComponent<Text>();
            heli = World.Add<Rigidbody>("heli").gameObject.AddComponent<heliController>();
            World.Child("model", heli);
            heli.explosionParticle = Host.Prefab("explosion");
        });
        Host.Frame();
        ow_clock.hours = 9;
        var player = World.Add<CapsuleCollider>("player");
        player.tag = "Player";
        // A helicopter colliding with a Player-tagged collider fades out the music. After a frame,
        // the helicopter is destroyed, an explosion clone exists and the clock's timeMult is 0.
        Host.Send(heli.gameObject, "OnCollisionEnter", Host.CollisionWith(player));
        Assert.True(musicManager.instance.isFadingOut);
        Host.Frame();
        Assert.True(heli == null);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        Assert.Equal(0f, clock.timeMult);

        // Retrying stores 10 as the hour even though hours was set to 9, restores timeMult to 1
        // and reloads t2.
        end.retryGame();
        Assert.Equal(10, ow_clock.storedH);
        Assert.Equal(1f, clock.timeMult);
        MenuScene.EndTransition();
        Assert.Equal("t2", SceneManager.GetActiveScene().name);
        ow_clock.DayStarted = false;

        World.Scene("t2", () =>
        {
            MenuScene.Basics();
            end = World.Add<gameEnd>("end");
            // In swap mode, endGame swaps the music track instead of fading it, and returnToMenu
            // then loads menu.
            end.mode = gameEnd.musicMode.swap;
            end.swappedClip = new AudioClip();
        });
        end.endGame();
        Assert.True(musicManager.instance.isSwapping);
        end.returnToMenu();
        MenuScene.EndTransition();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void CameraStateStepsUpOnFire()
    {
        IntTransitionAnimation cam = null;
        World.Scene("cams", () => cam = World.Add<Animator>("cam").gameObject.AddComponent<IntTransitionAnimation>());
        Host.Frame();
        // Each Fire1 tap is expected to raise States by one, so two taps give 2.
        Host.Tap("Fire1");
        Host.Tap("Fire1");
        Assert.Equal(2, cam.GetComponent<Animator>().GetInteger("States"));
    }
}
