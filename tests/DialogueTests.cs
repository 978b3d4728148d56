/*
 * Drives the game's dialogue components inside scenes built by World.Scene, using Host taps and
 * frame steps, then checks text, line indices, camera and actor placement, sounds and shared
 * static flags. TalkScene and Story each build a scene and take a callback for per-test setup.
 * Both call Host.Frame once afterwards, so each test sets up components in the callback and only
 * acts once the helper returns. Click waits six frames before tapping; a bare Host.Tap checks that
 * input given too early is ignored. Most tests end by requiring Host.Exceptions to be empty.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

public class DialogueTests
{
    /// <summary>
    /// Builds an overworld talk scene. PlayerS.inEvent and isLooking are reached through the type,
    /// so they are static and would carry over from an earlier test unless reset here. more runs
    /// last, so its components see the player, menu and tracker already in place.
    /// </summary>
    static void TalkScene(System.Action more)
    {
        World.Scene("h1ow", () =>
        {
            PlayerS.inEvent = PlayerS.isLooking = false;
            PlayScene.Player(sceneDeclare.s.story);
            MenuScene.Basics();
            EventScene.Tracker();
            more();
        });
        Host.Frame();
    }

    /// <summary>
    /// Waits six frames and then taps the button, "LMB" by default. The tests treat this wait as
    /// the gap an input needs before it counts.
    /// </summary>
    static void Click(string button = "LMB")
    {
        World.Frames(6);
        Host.Tap(button);
    }

    /// <summary>
    /// Runs a three-line overworld dialogue with add-ons keyed to line indices. The overlay and
    /// camera change fire as the text reaches "Look.", and the sprite swap and sign hiding one
    /// advance later. The test then ends the dialogue, restarts it and closes it with "ESC".
    /// </summary>
    [Fact]
    public void OverworldDialogueStepsLinesAndItsAddOnsActAtTheirLine()
    {
        DialogOW d = null;
        GameObject overlay = null, sign = null;
        Transform shot = null;
        // picture and whoosh are kept so later asserts can check them by identity rather than by
        // value.
        var picture = new Sprite();
        var whoosh = new AudioClip();
        TalkScene(() =>
        {
            d = EventScene.OverworldDialog("1", "Hi.", "Look.", "Bye.");
            EventStarter step = d.GetComponent<EventStarter>();
            step.isFinal = step.inGameEvent = true;
            step.cam = World.Add<Camera>("eventCam");
            overlay = World.Add<Image>("overlay").gameObject;
            overlay.SetActive(false);
            overlayController oc = d.gameObject.AddComponent<overlayController>();
            oc.OVERLAY = overlay;
            // A triggerIndex of 1 fires together with the camera change's indexToChange of 1, so
            // both are checked right after the first advance to "Look.".
            oc.triggerIndex = 1;
            overlayIMGChanger changer = d.gameObject.AddComponent<overlayIMGChanger>();
            changer.overlayIMG = picture;
            // newIMG and intToDisable are both 2, so the sprite swap and the hidden sign are
            // checked together after the second advance.
            changer.newIMG = 2;
            ow_disableGO hide = d.gameObject.AddComponent<ow_disableGO>();
            hide.objDisable = sign = new GameObject("sign");
            hide.intToDisable = 2;
            changeCamera cc = World.Add<changeCamera>("camChange");
            cc.evs = step;
            cc.indexToChange = 1;
            cc.newPoint = shot = World.Point(3f, 2f, 1f);
            // Passing true to SetParent keeps the world position at the moment of parenting.
            // Rotating the parent afterwards still moves and turns the child, so the camera
            // asserts compare against shot as read later rather than against (3, 2, 1). The
            // rotation also means a camera that was never turned cannot pass the check.
            shot.SetParent(World.Point(0f), true);
            shot.parent.rotation = Quaternion.Euler(0f, 90f, 0f);
            cc.aud = whoosh;
        });
        // Starting the event shows the first line and the first speaker sprite without any click.
        d.GetComponent<EventStarter>().StartNextEvent();
        Assert.Equal("Hi.", d.text.text);
        // The speaker image is the first child of dObj, and its sprite must be the matching entry
        // of EventScene.Speakers.
        Assert.Same(EventScene.Speakers[0], d.dObj.GetChild(0).GetComponent<Image>().sprite);
        Assert.True(PlayerS.inEvent && dialogAnimContOW.enable);
        // A tap with no frames waited must be ignored, so the text stays on "Hi.". The following
        // Click waits first and does advance.
        Host.Tap("LMB");
        Assert.Equal("Hi.", d.text.text);
        Click();
        Assert.Equal("Look.", d.text.text);
        Assert.Same(EventScene.Speakers[1], d.dObj.GetChild(0).GetComponent<Image>().sprite);
        Assert.Contains(d.click, Host.Sounds);
        Assert.True(overlay.activeSelf);
        Assert.Equal(shot.position, d.GetComponent<EventStarter>().cam.transform.position);
        // Rotation uses == because Unity's Quaternion == tolerates tiny float error, where an
        // exact Equal could fail.
        Assert.True(d.GetComponent<EventStarter>().cam.transform.rotation == shot.rotation);
        Click();
        // Single rather than Contains: the camera-change sound must have played exactly once
        // across both advances.
        Assert.Single(Host.Sounds.FindAll(s => s == whoosh));
        Assert.Same(picture, overlay.GetComponent<Image>().sprite);
        Assert.False(sign.activeSelf);
        // Advancing past "Bye." ends the talk: the text is cleared and both PlayerS.inEvent and
        // isTalking drop.
        Click();
        Assert.Equal("", d.text.text);
        Assert.False(PlayerS.inEvent);
        Assert.False(d.isTalking);

        // Restarting and pressing "ESC" at once must close the dialogue again.
        d.GetComponent<EventStarter>().StartNextEvent();
        Host.Tap("ESC");
        Assert.False(d.isTalking || PlayerS.inEvent);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// giveCashEvent is keyed to index 1, so the first advance pays 250 (the asserts take cash as
    /// starting from zero). The payment also shows cashObj and plays the cash sting. Checking that
    /// cash is still 250 after two more advances shows it is paid once, not on each later line.
    /// </summary>
    [Fact]
    public void OverworldDialoguePaysCashAtItsLine()
    {
        DialogOW d = null;
        GameObject cashObj = null;
        TalkScene(() =>
        {
            d = EventScene.OverworldDialog("5", "Here.", "Take it.", "Bye.");
            d.GetComponent<EventStarter>().isFinal = true;
            d.gameObject.AddComponent<giveCashEvent>().cashToAdd = 250f;
            d.GetComponent<giveCashEvent>().cashIndex = 1;
            d.GetComponent<giveCashEvent>().cashObj = cashObj = World.Child("cashObj", d, false);
        });
        d.GetComponent<EventStarter>().StartNextEvent();
        Click();
        Assert.Equal(250f, vars.cash);
        Assert.True(cashObj.activeSelf);
        Assert.Contains(soundManager.instance.cashSting, Host.Sounds);
        Click();
        Assert.Equal("Bye.", d.text.text);
        Click();
        Assert.False(d.isTalking || PlayerS.inEvent);
        Assert.Equal(250f, vars.cash);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Builds a 2D story scene around a Dialog2D. Index 0 is empty in dialogJP and in both callers'
    /// lines, and the tests see play start there before moving to index 1. The "2" step added with
    /// World.Step is the value the story test expects EventTracker.currentEvent to reach when the
    /// dialogue ends.
    /// </summary>
    static Dialog2D Story(string[] lines, System.Action<Dialog2D> more = null)
    {
        Dialog2D d = null;
        World.Scene("h1s02", () =>
        {
            MenuScene.Basics();
            EventScene.Tracker();
            World.Add<Animator>("dialog2DBox").gameObject.AddComponent<dialogAnimCont>();
            metaCont2D m = World.Add<metaCont2D>("meta2D");
            m.doesnotSaveelori = true;
            World.Add<artwork>("artwork").gameObject.AddComponent<Image>();
            var go = new GameObject("1");
            d = go.AddComponent<Dialog2D>();
            // The component starts disabled. StartNextEvent on the EventStarter is what the tests
            // use to begin it, and the story test expects it disabled again at the end.
            d.enabled = false;
            d.dialog = lines;
            // dialogJP and characterIndex have four entries to match the four-line arrays both
            // callers pass.
            d.dialogJP = new[] { "", "JP1", "JP2", "JP3" };
            d.characterIndex = new[] { 0, 0, 1, 0 };
            d.text = World.Child("text", d).AddComponent<Text>();
            d.dObj = World.Child("bar", d).transform;
            d.dObj.gameObject.AddComponent<Animator>();
            World.Child("speaker", d.dObj).AddComponent<Image>();
            d.confirmDObj = World.Child("confirm", d).transform;
            d.initialDelay = 0.1f;
            d.click = new AudioClip();
            EventStarter step = go.AddComponent<EventStarter>();
            step.eventType = EventStarter.eventTypes.dialog2D;
            step.eventOrder = new string[3];
            World.Step("2");
            more?.Invoke(d);
        });
        Host.Frame();
        return d;
    }

    /// <summary>
    /// Walks a 2D story from start to finish. It covers the delayed start, typed text completed by
    /// a tap, and add-ons at index 2. It then goes back with "RMB", checks that a pause blocks
    /// input, shows an injected line at index 3 and hands off to the next event.
    /// </summary>
    [Fact]
    public void StoryDialogueTypesCompletesAdvancesGoesBackAndEnds()
    {
        var art = new Sprite();
        Image bg = null;
        Dialog2D d = Story(new[] { "", "Hello there.", "Bye now.", "Later." }, dlg =>
        {
            swapIMG swap = dlg.gameObject.AddComponent<swapIMG>();
            swap.d2dim = World.Add<Image>("art2").transform;
            swap.d2dim.gameObject.AddComponent<Animator>();
            swap.newIMG = art;
            swap.intThatChanges = 2;
            dialogInjector inject = dlg.gameObject.AddComponent<dialogInjector>();
            inject.is2D = true;
            inject.injectedIndex = 3;
            inject.injectedLine = "Injected.";
            bg_2d back = World.Add<Image>("bg").gameObject.AddComponent<bg_2d>();
            back.col = new[] { Color.red, Color.white };
            back.isIndependent = true;
            bg = back.GetComponent<Image>();
            changeBGColor change = dlg.gameObject.AddComponent<changeBGColor>();
            change.bg = bg;
            change.clipIndex = 2;
            change.colorToSwitch = bgCol.colorType.orange;
        });
        d.GetComponent<EventStarter>().StartNextEvent();
        // Right after start the index is still 0. The initialDelay of 0.1 must pass within the six
        // frames stepped here before index 1 begins.
        Assert.Equal(0, d.index);
        World.Frames(6);
        Assert.Equal(1, d.index);
        // The line is still typing, so its text differs from the full line until the tap completes
        // it.
        Assert.NotEqual("Hello there.", d.text.text);
        Host.Tap("LMB");
        Assert.Equal("Hello there.", d.text.text);
        // The injection is called by hand before index 3 is reached, so "Injected." must replace
        // "Later." when that index is shown.
        d.GetComponent<dialogInjector>().injectLine();
        Click();
        Assert.Equal(2, d.index);
        World.Frames(40);
        Assert.Equal("Bye now.", d.text.text);
        Assert.Same(art, artwork.ui.sprite);
        Assert.True(bg.color.g > 0.99f);
        // "RMB" steps back from index 2 to 1, and the earlier line is expected with its full text.
        Click("RMB");
        Assert.Equal((1, "Hello there."), (d.index, d.text.text));
        // Two presses move only one line forward, so one of them is taken up without advancing.
        Click("SPC");
        Click("SPC");
        Assert.Equal(2, d.index);

        // While metaCont2D.instance is paused a press leaves the index at 2. After unpausing, the
        // same two-press pattern reaches 3.
        metaCont2D.instance.paused = true;
        Click("SPC");
        Assert.Equal(2, d.index);
        metaCont2D.instance.paused = false;
        Click("SPC");
        Click("SPC");
        Assert.Equal(3, d.index);
        World.Frames(40);
        Assert.Equal("Injected.", d.text.text);
        // Confirming the last line moves the tracker to event 2 and disables the Dialog2D.
        Click("ENTR");
        Assert.Equal(2, EventTracker.currentEvent);
        Assert.False(d.enabled);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// With the tracker's testLang flag set, starting the dialogue is expected to swap dialog for
    /// the dialogJP entries, so index 2 reads "JP2".
    /// </summary>
    [Fact]
    public void StoryDialogueUsesTheJapaneseLinesForLanguageOne()
    {
        Dialog2D d = Story(new[] { "", "One.", "Two.", "Three." }, dlg =>
            GameObject.Find("tracker").GetComponent<EventTracker>().testLang = true);
        d.GetComponent<EventStarter>().StartNextEvent();
        Host.Frame();
        Assert.Equal("JP2", d.dialog[2]);
    }

    /// <summary>
    /// Drives a DialogueS cutscene. Each line snaps the camera to its vectorPoints entry and the
    /// first actor to its actor1p spot, with the actor1a animation state. A NavMesh actor walks to
    /// its point. The emote and forced-animation add-ons key on index 2. Advancing past the last
    /// line is blocked, and a later "SPC" ends the scene.
    /// </summary>
    [Fact]
    public void CutsceneDialogueMovesCameraAndActorsAndStopsAtItsEnds()
    {
        DialogueS ds = null;
        Actor actor = null;
        Transform cam = null;
        Transform[] shots = null, spots = null;
        Transform walk = null;
        GameObject emote = null;
        Animator forced = null;
        TalkScene(() =>
        {
            World.Add<Animator>("dialog2DBox").gameObject.AddComponent<dialogAnimCont>();
            var go = new GameObject("1");
            ds = go.AddComponent<DialogueS>();
            ds.enabled = false;
            ds.dialog = new[] { "", "First.", "Second." };
            ds.characterIndex = new[] { 0, 0, 1 };
            ds.dialogTex = EventScene.Speakers;
            ds.text = World.Child("text", ds).AddComponent<Text>();
            ds.dObj = World.Child("bar", ds).transform;
            World.Child("speaker", ds.dObj).AddComponent<Image>();
            ds.confirmDObj = World.Child("confirm", ds).transform;
            ds.camera = cam = new GameObject("cutCam").transform;
            ds.vectorPoints = shots = new[] { World.Point(0f, 5f), World.Point(1f, 5f), World.Point(2f, 5f) };
            ds.hasActors = true;
            actor = World.Add<Actor>("actor");
            actor.at = Actor.ActorType.dynamic;
            World.Child("model", actor).AddComponent<Animator>();
            actor.head = World.Child("head", actor).transform;
            // actors has six slots, but only the first two are filled. Each per-actor array has
            // one entry per dialogue line.
            ds.actors = new Actor[6];
            ds.actors[0] = actor;
            // At index 1 the state value 4 is what the later "States" check expects.
            ds.actor1a = new[] { 0, 4, 7 };
            ds.actor1p = spots = new[] { World.Point(0f, 0f, 9f), World.Point(1f, 0f, 9f), World.Point(2f, 0f, 9f) };
            ds.actor1h = new Transform[3];
            Actor walker = ds.actors[1] = World.Add<UnityEngine.AI.NavMeshAgent>("walker").gameObject.AddComponent<Actor>();
            walker.at = Actor.ActorType.game;
            World.Child("model", walker).AddComponent<Animator>();
            ds.actor2a = new int[3];
            // All three walker positions are the same point, so the walker is expected there
            // whichever line is current.
            ds.actor2p = new[] { walk = World.Point(1f), walk, walk };
            ds.actor2h = new Transform[3];
            EventStarter step = go.AddComponent<EventStarter>();
            step.eventType = EventStarter.eventTypes.dialog;
            step.eventOrder = new string[3];
            World.Step("2");
            EmoteUI e = World.Add<EmoteUI>("emote");
            e.currentStoryObject = go.transform;
            e.emoteInt = 2;
            e.EmoteObj = (emote = World.Child("bubble", e, false)).transform;
            forceAnim f = go.AddComponent<forceAnim>();
            f.anim = forced = World.Add<Animator>("forced");
            f.animString = "wave";
            f.intThatChanges = 2;
        });
        ds.GetComponent<EventStarter>().StartNextEvent();
        Host.Frame();
        // One frame after start the index is 1, and the camera and actor sit at the index 1
        // entries of shots and spots.
        Assert.Equal(1, ds.index);
        Assert.Equal(shots[1].position, cam.position);
        Assert.Equal(spots[1].position, actor.transform.position);
        // The animator state is read a frame after the position check.
        Host.Frame();
        Assert.Equal(4, actor.transform.GetChild(0).GetComponent<Animator>().GetInteger("States"));
        // Two clicks move one line, from 1 to 2. There the emote bubble, whose emoteInt is 2, must
        // be active.
        Click();
        Click();
        Assert.Equal(2, ds.index);
        Assert.Equal(shots[2].position, cam.position);
        Assert.Equal(spots[2].position, actor.transform.position);
        Assert.True(emote.activeSelf);
        World.Frames(30);
        Assert.Equal(walk.position, ds.actors[1].transform.position);
        // At the last index further clicks leave the index at 2.
        Click();
        Click();
        Assert.Equal(2, ds.index);
        // "RMB" goes back to 1. A single "SPC" then ends the cutscene: the tracker moves to 2, the
        // index resets to 0, and the camera and actor keep their index 2 placement.
        Click("RMB");
        Assert.Equal(1, ds.index);
        Click("SPC");
        Assert.Equal(2, EventTracker.currentEvent);
        Assert.Equal(0, ds.index);
        Assert.Equal(shots[2].position, cam.position);
        Assert.Equal(spots[2].position, actor.transform.position);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Sets ds.index directly, with no EventStarter, and checks the actor components on the
    /// cutscene. The NavMesh walker must reach its index 1 position, the sitter's "States" must be
    /// 1, and the sitter's head must face the look point within a degree.
    /// </summary>
    [Fact]
    public void CutsceneActorsFollowTheLineIndex()
    {
        DialogueS ds = null;
        Transform walker = null, sitter = null, spot = null, look = null;
        World.Scene("h1", () =>
        {
            ds = World.Add<DialogueS>("cutscene");
            ds.enabled = false;
            ds.dialog = new[] { "", "Line." };
            ds.dObj = World.Child("bar", ds).transform;
            World.Child("speaker", ds.dObj);
            walker = World.Add<UnityEngine.AI.NavMeshAgent>("walker").transform;
            walker.gameObject.AddComponent<Animator>();
            sitter = World.Add<Animator>("sitter").transform;
            World.Child("head", sitter);
            World.Child("head", walker);
            // Each per-actor array pairs index 0 with World.Point(0f) and index 1 with the target,
            // so setting index 1 has a visible effect.
            Transform[] Pair(Transform second) => new[] { World.Point(0f), second };
            spot = World.Point(3f);
            look = World.Point(0f, 0f, 10f);
            DialogueA a = ds.gameObject.AddComponent<DialogueA>();
            a.CurrentDialogueEvent = ds.transform;
            a.Actor1 = a.Actor2 = walker;
            a.Actor3 = a.Actor4 = a.Actor5 = sitter;
            a.Actor1Head = a.Actor2Head = walker.GetChild(0);
            a.Actor3Head = a.Actor4Head = a.Actor5Head = sitter.GetChild(0);
            a.a1navPos = a.a2navPos = Pair(spot);
            a.a1headLook = a.a2headLook = a.a3headLook = a.a4headLook = a.a5headLook = Pair(look);
            DialogueAStatic st = ds.gameObject.AddComponent<DialogueAStatic>();
            st.Actor1 = st.Actor2 = st.Actor3 = st.Actor4 = st.Actor5 = sitter;
            st.Actor1Head = st.Actor2Head = st.Actor3Head = st.Actor4Head = st.Actor5Head = sitter.GetChild(0);
            st.a1headLook = st.a2headLook = st.a3headLook = st.a4headLook = st.a5headLook = Pair(look);
        });
        Host.Frame();
        // Sixty frames give the walker time to reach spot, which sits 3 along from the index 0
        // point.
        ds.index = 1;
        World.Frames(60);
        Assert.Equal(spot.position, walker.position);
        Assert.Equal(1, sitter.GetComponent<Animator>().GetInteger("States"));
        Assert.True(Vector3.Angle(sitter.GetChild(0).forward, look.position - sitter.position) < 1f);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Checks an NPC conversation. There is no talk out of range. A trigger enter from the player
    /// puts the NPC in range and turns its head to playerHead. A tap swaps the main camera for the
    /// dialogue camera and zeroes the free-look turn speed. Ending the talk restores both, and
    /// another talk can start only after a wait.
    /// </summary>
    [Fact]
    public void NpcChatTakesTheCamerasAndGivesThemBack()
    {
        NPCGeneric npc = null;
        TaltevioPlayer t = null;
        FreeLookCam free = null;
        World.Scene("t1", () =>
        {
            t = PlayScene.Taltevio();
            free = World.Add<FreeLookCam>("freeLook");
            GameObject go = new GameObject("npc");
            go.AddComponent<AudioSource>();
            NPCTrigger trigger = go.AddComponent<NPCTrigger>();
            trigger.enter = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
            trigger.NPCHead = World.Child("head", trigger).transform;
            trigger.playerHead = World.Point(0f, 1f, 5f);
            trigger.rotSpeed = 10f;
            trigger.aDelay = 0.5f;
            npc = go.AddComponent<NPCGeneric>();
            npc.PlayerObject = t.gameObject;
            npc.cam = free;
            npc.CameraObject = World.Add<Camera>("mainCam").transform;
            npc.DialogueCam = World.Child("talkCam", npc, false).transform;
            npc.Pivot = World.Child("pivot", npc).transform;
            npc.newPos = World.Point(0f, 2f, -3f);
            npc.Text = new[] { "", "Nice day.", "Bye." };
            npc.dialogueText = World.Add<Text>("npcText");
            npc.dialogueObject = World.Add<Animator>("npcBox").transform;
            npc.dialogueObject.gameObject.SetActive(false);
            npc.click = new AudioClip();
            npc.clickRate = 0.05f;
            npc.typeSpeed = 0.01f;
        });
        Host.Frame();
        NPCTrigger trig = npc.GetComponent<NPCTrigger>();
        Host.Tap("LMB");
        Assert.False(npc.isTalking);
        // The exit comes from a new rock collider, not the player, so inRange must stay true.
        Host.Send(npc.gameObject, "OnTriggerEnter", t.GetComponent<Collider>());
        Host.Send(npc.gameObject, "OnTriggerExit", World.Add<SphereCollider>("rock"));
        Assert.True(trig.inRange);
        World.Frames(10);
        // A rotSpeed of 10 over ten frames must bring the head within 5 degrees of facing
        // playerHead.
        Assert.True(Quaternion.Angle(trig.NPCHead.rotation, Quaternion.LookRotation(trig.playerHead.position - trig.NPCHead.position)) < 5f);
        Host.Tap("LMB");
        Assert.True(npc.isTalking && npc.DialogueCam.gameObject.activeSelf && !npc.CameraObject.gameObject.activeSelf);
        World.Frames(30);
        // The free-look turn speed is 0 while talking and must be back at 1.5 afterwards.
        Assert.Equal(0f, free.m_TurnSpeed);
        Assert.True(t.isTalking);
        Assert.Equal("Nice day.", npc.dialogueText.text);
        Click();
        World.Frames(30);
        Assert.Equal("Bye.", npc.dialogueText.text);
        Click();
        Assert.False(npc.isTalking || t.isTalking);
        Assert.True(npc.CameraObject.gameObject.activeSelf && !npc.DialogueCam.gameObject.activeSelf);
        Assert.Equal(1.5f, free.m_TurnSpeed);
        // A tap straight after closing does not reopen the talk; after thirty frames a tap does.
        Host.Tap("LMB");
        Assert.False(npc.isTalking);
        World.Frames(30);
        Host.Tap("LMB");
        Assert.True(npc.isTalking);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// A chapter-two NPC shows its first line on StartConversation. A waited click steps forward,
    /// "RMB" steps back and an unwaited tap is ignored. Two clicks then end it, and the panel's
    /// "UIShow" bool and CH2Controller.talking drop one frame after isTalking.
    /// </summary>
    [Fact]
    public void ChapterTwoTalkShowsItsLinesUntilSteppedPast()
    {
        NPCh2 npc = null;
        World.Scene("ch2", () =>
        {
            npc = World.Add<AudioSource>("npc").gameObject.AddComponent<NPCh2>();
            npc.UI = World.Add<Animator>("panel").transform;
            npc.textUI = World.Add<Text>("line");
            npc.dialogueText = new[] { "Hey.", "Busy day." };
            npc.timeDelay = 0.1f;
            // A second NPCh2 with no textUI shares the scene, and the empty-exceptions check
            // requires it to sit idle without error.
            NPCh2 idle = World.Add<AudioSource>("idle").gameObject.AddComponent<NPCh2>();
            idle.UI = World.Add<Animator>("idlePanel").transform;
            idle.dialogueText = npc.dialogueText;
        });
        Host.Frame();
        npc.StartConversation();
        Host.Frame();
        Assert.Equal("Hey.", npc.textUI.text);
        Assert.True(npc.UI.GetComponent<Animator>().GetBool("UIShow") && CH2Controller.talking);
        Click();
        Assert.Equal("Busy day.", npc.textUI.text);
        Host.Tap("LMB");
        Assert.Equal("Busy day.", npc.textUI.text);
        Click("RMB");
        Assert.Equal("Hey.", npc.textUI.text);
        Click();
        Click();
        Assert.False(npc.isTalking);
        Host.Frame();
        Assert.False(npc.UI.GetComponent<Animator>().GetBool("UIShow") || CH2Controller.talking);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// An NPCLv1 at (2, 0, 0) with a talkDist of 3 talks with a player 2 units away at the origin.
    /// "RMB" closes it at once. Moving the player 20 units away ends the talk but leaves the UI up
    /// for a while. Four taps after returning end on "Bye.".
    /// </summary>
    [Fact]
    public void ProximityNpcOpensStepsAndClosesItsDialogue()
    {
        NPCLv1 npc = null;
        PlayerS p = null;
        World.Scene("lv1", () =>
        {
            p = PlayScene.Player(sceneDeclare.s.story);
            npc = World.Add<NPCLv1>("npc");
            npc.transform.position = new Vector3(2f, 0f, 0f);
            npc.talkDist = 3f;
            npc.dLog = new[] { "Hello.", "Careful out there.", "Bye." };
            npc.dialogUI = World.Add<Animator>("npcUI").transform;
            npc.dialogUI.gameObject.SetActive(false);
            npc.txt = World.Add<Text>("npcText");
        });
        World.Frames(2);
        Host.Tap("LMB");
        Assert.True(npc.isTalking && npc.dialogUI.gameObject.activeSelf);
        Host.Frame();
        Assert.Equal("Hello.", npc.txt.text);
        Host.Tap("LMB");
        Host.Frame();
        Assert.Equal("Careful out there.", npc.txt.text);
        Host.Tap("RMB");
        Assert.False(npc.isTalking || npc.dialogUI.gameObject.activeSelf);
        Host.Tap("LMB");
        Assert.True(npc.isTalking);
        Host.Frame();
        Assert.Equal("Hello.", npc.txt.text);
        // Runs twice so that walking away and coming back is checked again after one full cycle.
        for (int walk = 0; walk < 2; walk++)
        {
            p.transform.position = new Vector3(20f, 0f, 0f);
            World.Frames(10);
            Assert.False(npc.isTalking);
            Assert.True(npc.dialogUI.gameObject.activeSelf);
            World.Frames(30);
            Assert.False(npc.dialogUI.gameObject.activeSelf);
            p.transform.position = Vector3.zero;
            for (int click = 0; click < 4; click++) Host.Tap("LMB");
            Host.Frame();
            Assert.Equal("Bye.", npc.txt.text);
        }
        p.transform.position = new Vector3(2f, 0f, 2f);
        World.Frames(2);
        // The player at (2, 0, 2) is straight along +z from the NPC at (2, 0, 0), so the NPC must
        // turn to face Vector3.forward.
        Assert.True(Vector3.Angle(npc.transform.forward, Vector3.forward) < 1f);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Two unwaited taps move actor F's "anim" integer only to 1, and two waited clicks move it to
    /// 2. Three steps back from 2 end at 0, not below. The menu's "Menu" integer is 3, its LastRow,
    /// after "RMB", then 1 after "LMB".
    /// </summary>
    [Fact]
    public void StoryBeatsAndMenuHighlightStepWithinTheirRange()
    {
        StoryBeatTest beats = null;
        UI_Animation menu = null;
        World.Scene("beats", () =>
        {
            beats = World.Add<StoryBeatTest>("beats");
            beats.isPlaying = true;
            beats.timeBTW = 0.1f;
            beats.mat = new Material[2];
            beats.main = beats.UI = World.Add<Animator>("ui").transform;
            beats.ActorB = beats.ActorC = beats.ActorD = beats.ActorE = World.Add<Animator>("a").transform;
            beats.ActorF = World.Add<Animator>("f").transform;
            menu = World.Add<UI_Animation>("menu");
            World.Child("items", menu).AddComponent<Animator>();
            menu.LastRow = 3;
        });
        Host.Frame();
        Animator f = beats.ActorF.GetComponent<Animator>();
        Host.Tap("LMB");
        Host.Tap("LMB");
        Assert.Equal(1, f.GetInteger("anim"));
        Click();
        Click();
        Assert.Equal(2, f.GetInteger("anim"));
        Click("RMB");
        Click("RMB");
        Click("RMB");
        Assert.Equal(0, f.GetInteger("anim"));

        Animator items = menu.transform.GetChild(0).GetComponent<Animator>();
        Host.Tap("RMB");
        Assert.Equal(3, items.GetInteger("Menu"));
        Host.Tap("LMB");
        Assert.Equal(1, items.GetInteger("Menu"));
    }

    /// <summary>
    /// Calling endActivity shows cc_end's end dialog and plays the exciting stinger. Enabling the
    /// notice object sets its animator bool "e". swapIMGEVNT applies a texture passed to setNextIMG
    /// once realSwap is called.
    /// </summary>
    [Fact]
    public void SmallUiPiecesShowPlayAndSwap()
    {
        cc_end end = null;
        GameObject note = null;
        swapIMGEVNT swap = null;
        World.Scene("h1", () =>
        {
            MenuScene.Basics();
            end = World.Add<cc_end>("end");
            end.endDialog = World.Child("endDialog", end, false);
            note = World.Add<Animator>("notice").gameObject;
            note.AddComponent<notice>();
            note.SetActive(false);
            swap = World.Add<Renderer>("screen").gameObject.AddComponent<swapIMGEVNT>();
            swap.GetComponent<Renderer>().sharedMaterial = PlayScene.NewMaterial();
        });
        Host.Frame();
        end.endActivity();
        Assert.True(end.endDialog.activeSelf);
        Assert.Contains(soundManager.instance.excitingStinger, Host.Sounds);
        note.SetActive(true);
        Assert.True(note.GetComponent<Animator>().GetBool("e"));
        var tex = new Texture();
        swap.setNextIMG(tex);
        swap.realSwap();
        Assert.Same(tex, swap.GetComponent<Renderer>().material.mainTexture);
        Assert.Empty(Host.Exceptions);
    }
}
