/*
 * Drives event chains built with the EventScene helpers through frames, key taps and sent
 * messages, then asserts on the static EventTracker counters, the PlayerS flags and the objects
 * each step touches. Each test builds its scene inside a World.Scene callback and captures locals
 * so the assertions can reach them afterwards. Static state such as EventTracker.currentEvent,
 * PlayerS.inEvent and majCheck.correctAns carries over between steps, so tests reset it right
 * before the action whose effect they measure. Most tests end by requiring Host.Exceptions to be
 * empty, so any exception a script throws fails them.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EventTests
{
    /// <summary>
    /// Step 1 is a head step that plays a sound, enables an object and sets an animator bool. Step
    /// 2 is a two-line overworld dialogue. Step 3 is the final anim step: it warps the player,
    /// hides actors and swaps to the event camera until endAnim hands control back.
    /// </summary>
    [Fact]
    public void ThreeStepChainWaitsTalksAnimatesAndHandsControlBack()
    {
        PlayerS p = null;
        EventStarter first = null, last = null;
        DialogOW talk = null;
        GameObject shown = null, actor = null, rig = null;
        Transform warp = null;
        var ding = new AudioClip();
        World.Scene("h1ow", () =>
        {
            // Both flags are static, so they are cleared before the build; otherwise a value left
            // by an earlier test could satisfy the inEvent check after the first frame.
            PlayerS.inEvent = PlayerS.isLooking = false;
            p = PlayScene.Player(sceneDeclare.s.story);
            MenuScene.Basics();
            EventScene.Tracker();
            first = World.Step("1", 0.5f);
            // isFirst is set and isFinal cleared, so this step starts on its own and then hands
            // over to the step named in its eventOrder, which the test expects to be "2".
            first.isFinal = false;
            first.isFirst = first.inGameEvent = first.playsSound = first.enablesGO = true;
            first.soundEffect = ding;
            first.goToEnable = shown = World.Child("shown", first, false);
            first.anim = first.gameObject.AddComponent<Animator>();
            // OverworldDialog gives line i to speaker i % 2, so "Hello." is speaker 0 and "Follow
            // me." is speaker 1. The later sprite check relies on the second line showing
            // Speakers[1].
            talk = EventScene.OverworldDialog("2", "Hello.", "Follow me.");
            talk.hasNextEvent = true;
            var step3 = new GameObject("3");
            AnimEvent a = step3.AddComponent<AnimEvent>();
            a.objAnim = World.Add<Animator>("cutscene").transform;
            a.warpPos = warp = World.Point(6f, 0f, 1f);
            // With disableActors set, starting the step is expected to hide every object in
            // Actors, which is checked on actor.
            a.disableActors = true;
            a.changesCamera = true;
            a.newPoint = World.Child("shot", warp).transform;
            a.Actors = new[] { actor = new GameObject("actor") };
            last = step3.AddComponent<EventStarter>();
            last.eventType = EventStarter.eventTypes.anim;
            last.isFinal = last.inGameEvent = true;
            last.eventOrder = new string[3];
            // Both steps share one camera and one listener, and both have swapsCamera set, so the
            // end of the chain can be read from that camera being disabled.
            last.cam = first.cam = World.Add<Camera>("eventCam");
            last.al = first.al = last.cam.gameObject.AddComponent<AudioListener>();
            last.swapsCamera = first.swapsCamera = true;
            last.lookingCam = new GameObject("lookCam");
            // This bare object is only checked: it must be inactive while the event runs and
            // active again once endAnim has run.
            rig = new GameObject("CRigS");
            // The player model and the event camera are expected to take this 90° yaw from the
            // warp point when step 3 starts.
            warp.rotation = Quaternion.Euler(0f, 90f, 0f);
            World.Add<AnimEventEnd>("animEnd").inGame = true;
        });
        // After one frame step 1 is running: current 1, previous 0, next 2. Its sound has played,
        // its object is shown, its animator bool "a" is set and the player is marked as in an
        // event.
        Host.Frame();
        Assert.Equal((1, 0, 2), (EventTracker.currentEvent, EventTracker.previousEvent, EventTracker.nextEvent));
        Assert.Equal("2", first.eventOrder[2]);
        Assert.Contains(ding, Host.Sounds);
        Assert.True(shown.activeSelf && first.anim.GetBool("a") && PlayerS.inEvent && !rig.activeSelf);

        // Thirty frames are enough for step 1 to give way to step 2, whose first line is then on
        // screen.
        World.Frames(30);
        Assert.Equal(2, EventTracker.currentEvent);
        Assert.Equal("Hello.", talk.text.text);
        // Five frames pass before each click. One LMB tap then moves the dialogue on by one line
        // and switches the bar's speaker image.
        World.Frames(5);
        Host.Tap("LMB");
        Assert.Equal("Follow me.", talk.text.text);
        Assert.Same(EventScene.Speakers[1], talk.dObj.GetChild(0).GetComponent<Image>().sprite);
        World.Frames(5);
        // Because hasNextEvent is set, a click on the last line starts step 3. The player then
        // stands on the warp point facing yaw 90, the cutscene animator has "ev", the actor is
        // hidden and the event camera matches the warp rotation.
        Host.Tap("LMB");
        Assert.Equal(3, EventTracker.currentEvent);
        Assert.Equal(warp.position, p.transform.position);
        Assert.Equal(90f, p.pModel.eulerAngles.y, 1);
        Assert.True(GameObject.Find("cutscene").GetComponent<Animator>().GetBool("ev"));
        Assert.False(actor.activeSelf);
        Assert.True(last.cam.transform.rotation == warp.rotation);

        // endAnim is called directly to finish step 3. It must clear inEvent, make the player's
        // Rigidbody non-kinematic, reactivate the rig object and disable the event camera.
        GameObject.Find("animEnd").GetComponent<AnimEventEnd>().endAnim();
        Assert.False(PlayerS.inEvent || p.GetComponent<Rigidbody>().isKinematic);
        Assert.True(rig.activeSelf && !last.cam.enabled);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// The animEvents methods are called directly, the way animation events would call them, to
    /// check the sprite swap, the hand-over to the next step and the scene load.
    /// </summary>
    [Fact]
    public void AnimationEventsSwapSpritesStartTheNextStepAndLoadScenes()
    {
        animEvents events = null;
        nextEvent sd = null;
        EventStarter second = null;
        World.Scene("h1", () =>
        {
            EventScene.Tracker();
            events = World.Add<Image>("art").gameObject.AddComponent<animEvents>();
            events.newSprite = new Sprite();
            events.nextScene = "h2";
            EventStarter first = World.Step("1");
            first.isFinal = false;
            second = World.Step("2");
            sd = World.Add<nextEvent>("sd");
            sd.disabledActors = true;
            sd.Actors = new[] { World.Child("hidden", sd, false) };
            // ds points at step 1, so the "SD" message is expected to advance the tracker from
            // step 1 again. Because disabledActors is set, the message should also activate the
            // actor that was built inactive.
            sd.ds = first;
            first.gameObject.AddComponent<AnimEvent>().objAnim = first.transform;
            first.gameObject.AddComponent<Animator>();
        });
        Host.Frame();
        events.swapSprite();
        Assert.Same(events.newSprite, events.GetComponent<Image>().sprite);
        // Starting step 1 and then firing the animation event's nextEvent together leave step 2
        // current.
        GameObject.Find("1").GetComponent<EventStarter>().StartNextEvent();
        events.nextEvent();
        Assert.Equal(2, EventTracker.currentEvent);
        // The counter is zeroed so that the "SD" message alone is shown to set it to 2.
        EventTracker.currentEvent = 0;
        Host.Send(sd.gameObject, "SD");
        Assert.True(sd.Actors[0].activeSelf);
        Assert.Equal(2, EventTracker.currentEvent);
        // loadScene reads nextScene, and the active scene reads "h2" only after the next frame.
        events.loadScene();
        Host.Frame();
        Assert.Equal("h2", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// One zone carries both eventTrigger and trigger_nextevent, and both react to the player.
    /// trigger_npc starts its step on a click, but only after the player has entered it.
    /// </summary>
    [Fact]
    public void TriggerZonesStartTheirStep()
    {
        EventStarter step = null;
        GameObject zone = null, player = null;
        trigger_npc npc = null;
        World.Scene("h1", () =>
        {
            player = World.Add<CapsuleCollider>("PLAYER").gameObject;
            player.tag = "Player";
            EventScene.Tracker();
            step = World.Step("4");
            zone = World.Add<eventTrigger>("zone").gameObject;
            zone.GetComponent<eventTrigger>().evs = step;
            zone.AddComponent<trigger_nextevent>().es = World.Step("5");
            npc = World.Add<trigger_npc>("npc");
            npc.EVS = World.Step("6");
        });
        Host.Frame();
        // A collider without the "Player" tag must not start anything. The tagged player's
        // collider then leaves step 5 current and enables step 4's WaitNextEvent, and one frame
        // later the player object is inactive.
        Host.Send(zone, "OnTriggerEnter", World.Add<SphereCollider>("rock"));
        Assert.Equal(0, EventTracker.currentEvent);
        Host.Send(zone, "OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(5, EventTracker.currentEvent);
        Assert.True(step.GetComponent<WaitNextEvent>().enabled);
        Host.Frame();
        Assert.False(player.activeSelf);

        // A click before the player enters the npc zone changes nothing. After the player enters,
        // a click starts step 6. Once the counter is zeroed, another click is expected to leave it
        // at 0.
        Host.Tap("LMB");
        Assert.Equal(5, EventTracker.currentEvent);
        Host.Send(npc.gameObject, "OnTriggerEnter", player.GetComponent<Collider>());
        Host.Tap("LMB");
        Assert.Equal(6, EventTracker.currentEvent);
        EventTracker.currentEvent = 0;
        Host.Tap("LMB");
        Assert.Equal(0, EventTracker.currentEvent);
    }

    /// <summary>
    /// Starting a prompt step should block pausing, show the cursor and the prompt canvas, and move
    /// on to the next step. The answer buttons then start their right or wrong step, and an answer
    /// tied to a running timer also stops that timer.
    /// </summary>
    [Fact]
    public void PromptsBlockPausingAndAnswersStartEventsOrStopTheTimer()
    {
        EventStarter ask = null, right = null, wrong = null;
        promptButtonNormal normal = null;
        promptButtonTimer yes = null, no = null;
        Transform holder = null;
        World.Scene("h1", () =>
        {
            PlayScene.Player(sceneDeclare.s.story);
            MenuScene.Basics();
            PlayScene.Meta();
            EventScene.Tracker();
            // These bare named objects exist before the first frame. After that frame the prompt
            // step's canvas reference is expected to be set and hidden, and retryPrompt must still
            // be found once the step starts.
            new GameObject("promptCanvas");
            new GameObject("retryPrompt");
            ask = World.Step("1");
            ask.eventType = EventStarter.eventTypes.prompt;
            ask.isFinal = false;
            ask.gameObject.AddComponent<prompEVNT>();
            EventStarter retry = World.Step("2");
            retry.eventType = EventStarter.eventTypes.prompt;
            retry.gameObject.AddComponent<prompEVNT>().isRetry = true;
            right = World.Step("8");
            wrong = World.Step("9");
            holder = World.Add<Animator>("answers").transform;
            normal = World.Child("ok", holder).AddComponent<promptButtonNormal>();
            normal.wEvnt = right;
            yes = World.Child("yes", holder).AddComponent<promptButtonTimer>();
            no = World.Child("no", holder).AddComponent<promptButtonTimer>();
            foreach (promptButtonTimer b in new[] { yes, no })
            {
                b.buttonHolder = holder;
                b.correctEvnt = right;
                b.wrongEvnt = wrong;
            }
            yes.isCorrectAnswer = true;
        });
        Host.Frame();
        GameObject canvas = ask.GetComponent<prompEVNT>().promptCanvas;
        Assert.False(canvas.activeSelf);
        ask.StartNextEvent();
        Assert.True(prompEVNT.isPromptEvent && metaCont.META.cannotPause && Cursor.visible);
        Assert.True(canvas.activeSelf && GameObject.Find("retryPrompt"));
        Assert.Equal(2, EventTracker.currentEvent);

        // correctAns is static, so it is zeroed to measure a single increment. The correct button
        // is expected to start step 8, raise the count to 1, play the correct sting, clear
        // isPromptEvent and set the holder's "a" bool. Fifteen frames later the holder is hidden.
        majCheck.correctAns = 0;
        yes.answerPrompt();
        Assert.Equal(8, EventTracker.currentEvent);
        Assert.Equal(1, majCheck.correctAns);
        Assert.Contains(soundManager.instance.correctSting, Host.Sounds);
        Assert.False(prompEVNT.isPromptEvent);
        Assert.True(holder.GetComponent<Animator>().GetBool("a"));
        World.Frames(15);
        Assert.False(holder.gameObject.activeSelf);
        // The holder is shown again so the wrong button can be pressed: it starts step 9 and
        // leaves the count at 1. The plain button then starts its wEvnt, step 8, and hides the
        // holder at once without any frames passing.
        holder.gameObject.SetActive(true);
        no.answerPrompt();
        Assert.Equal(9, EventTracker.currentEvent);
        Assert.Equal(1, majCheck.correctAns);
        normal.CLICK();
        Assert.Equal(8, EventTracker.currentEvent);
        Assert.False(holder.gameObject.activeSelf);

        igeh timer = World.Add<igeh>("timer");
        timer.timeCanv = World.Add<Animator>("timeCanvas").gameObject;
        timer.timeText = timer.timeCanv.AddComponent<Text>();
        Host.Frame();
        // With tiedToTimedEvent set, a wrong answer after startTimer still leads to step 9 and
        // also hides the timer canvas. The counter is zeroed first so the 9 can only come from
        // this answer.
        timer.startTimer(30, right, wrong);
        yes.tiedToTimedEvent = no.tiedToTimedEvent = true;
        EventTracker.currentEvent = 0;
        no.answerPrompt();
        Assert.Equal(9, EventTracker.currentEvent);
        Assert.False(timer.timeCanv.activeSelf);
        // With three correct answers recorded, a majCheck that is checking in the next scene is
        // expected to set cash to 500 and bring the count back to 0.
        majCheck.correctAns = 3;
        Host.Build("h2", () => World.Add<majCheck>("check").isChecking = true);
        Host.Frame();
        Assert.Equal((0, 500f), (majCheck.correctAns, vars.cash));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// openTutPrompt(1) shows the popup with prompts[1], sets the animator's "i" and stops time at
    /// scale 0. A click sets "o", and twenty frames later the popup is hidden and time runs at
    /// scale 1 again.
    /// </summary>
    [Fact]
    public void TutorialPopupStopsTimeUntilClosed()
    {
        tutorial_prompt tut = null;
        World.Scene("h1", () =>
        {
            MenuScene.Basics();
            tut = World.Add<tutorial_prompt>("tutorial");
            tut.promptObj = World.Child("popup", tut, false);
            tut.promptObj.AddComponent<Animator>();
            tut.promptObj.AddComponent<Image>();
            tut.prompts = new[] { new Sprite(), new Sprite() };
            tut.animTime = 0.3f;
        });
        Host.Frame();
        tut.openTutPrompt(1);
        Assert.True(tut.promptObj.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(tut.prompts[1], tut.promptObj.GetComponent<Image>().sprite);
        Assert.True(tut.promptObj.GetComponent<Animator>().GetBool("i"));
        Host.Tap("LMB");
        Assert.True(tut.promptObj.GetComponent<Animator>().GetBool("o"));
        World.Frames(20);
        Assert.False(tut.promptObj.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}
