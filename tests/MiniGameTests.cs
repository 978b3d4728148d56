/*
 * Plays the side-activity mini-games through taps, axis input, trigger messages and direct calls,
 * and checks score, timer, payout and animator flags. Activity builds the shared parts: a
 * sideActivityCont with a time limit of 60 and a score cap of 50, a sideActivityEnd with its end
 * screen, the artwork image, mgMetaCont and a simplified clock. It then lets the caller add the
 * game and runs one frame. Games that pay write vars.cash, and once
 * sideActivityEnd.instance.segmentEnded is set, further input is expected to do nothing.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGameTests
{
    /// <summary>
    /// more runs inside the same scene callback, so its objects exist alongside the shared ones
    /// before the first frame.
    /// </summary>
    static sideActivityCont Activity(System.Action more)
    {
        sideActivityCont cont = null;
        World.Scene("mg", () =>
        {
            MenuScene.Basics();
            World.Add<artwork>("artwork").gameObject.AddComponent<Image>();
            World.Add<mgMetaCont>("mg").pausePieceA = new GameObject("pause");
            cont = World.Add<sideActivityCont>("activity");
            cont.maxTime = 60f;
            cont.maxScore = 50f;
            cont.timeText = World.Add<Text>("time");
            cont.scoreText = World.Add<Text>("score");
            sideActivityEnd end = World.Add<sideActivityEnd>("end");
            end.cash = 10f;
            end.activityEnd = World.Child("endScreen", end, false);
            end.scoreText = World.Add<Text>("payout");
            end.gameObject.AddComponent<mef>();
            ow_clock clock = World.Add<ow_clock>("clock");
            clock.simplified = true;
            clock.clockT = clock.gameObject.AddComponent<Text>();
            more();
        });
        Host.Frame();
        return cont;
    }

    /// <summary>
    /// At penSpeed 90, ten frames of full right input are expected to turn the pen 18°, which is
    /// 1.8° a frame, with the angle wrapping at 360.
    /// </summary>
    [Fact]
    public void PenCappingScoresWhenCappedInTheZone()
    {
        gc_pen pen = null;
        cap_pen cap = null;
        rot_pen rot = null;
        sideActivityCont cont = Activity(() =>
        {
            pen = World.Add<gc_pen>("pen");
            pen.penROT = new GameObject("penRot");
            pen.penCAP = new GameObject("penCap");
            pen.penAnim = World.Add<Animator>("capAnim");
            pen.penAnim.gameObject.SetActive(false);
            cap = World.Add<cap_pen>("capZone");
            cap.capUI = World.Child("capUI", cap, false);
            rot = World.Add<rot_pen>("rot");
            rot.penSpeed = 90f;
            World.Add<aTrigger_pen>("animEvent");
        });
        float angle = rot.transform.eulerAngles.z;
        Host.SetAxis("Horizontal", 1f);
        World.Frames(10);
        Host.SetAxis("Horizontal", 0f);
        Assert.Equal((angle + 18f) % 360f, rot.transform.eulerAngles.z, 1);
        // Clicking outside the cap zone does nothing. Any collider entering the zone shows capUI
        // and sets isInCapZone, and the next click hides the rotating pen and the UI and fires the
        // cap animation.
        Host.Tap("LMB");
        Assert.False(pen.penAnim.gameObject.activeSelf);
        Host.Send(cap.gameObject, "OnTriggerEnter", World.Add<SphereCollider>("tip"));
        Assert.True(cap.capUI.activeSelf && pen.isInCapZone);
        Host.Tap("LMB");
        Assert.True(pen.penAnim.gameObject.activeSelf && pen.penAnim.GetBool("fire"));
        Assert.False(pen.penROT.activeSelf || cap.capUI.activeSelf);
        angle = rot.transform.eulerAngles.z;
        // penNext, the animation event, adds one point, restores the rotating pen, hides the
        // animation and gives the pen a new angle.
        GameObject.Find("animEvent").GetComponent<aTrigger_pen>().penNext();
        Assert.Equal(1f, cont.currScore);
        Assert.True(pen.penROT.activeSelf && !pen.penAnim.gameObject.activeSelf);
        Assert.NotEqual(angle, rot.transform.eulerAngles.z);
        // Once the segment has ended, a click is ignored even when the pen is in the zone.
        sideActivityEnd.instance.segmentEnded = true;
        pen.isInCapZone = true;
        Host.Tap("LMB");
        Assert.False(pen.penAnim.gameObject.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// The payout must happen only once. After the timer is cut to 1 and runs out, the prompt shows
    /// 200, cash is 200 and time stops. Re-enabling the game for ten more frames leaves cash at
    /// 200.
    /// </summary>
    [Fact]
    public void MahjongRoundScoresThroughItsAnimationAndPaysOnce()
    {
        gc_maj maj = null;
        endGamePromptCH3 prompt = null;
        Activity(() =>
        {
            maj = World.Add<gc_maj>("maj");
            maj.t = 1f;
            maj.majAnim = World.Add<Animator>("majAnim");
            World.Add<aTrigger_maj>("majEvent");
            prompt = World.Add<endGamePromptCH3>("prompt");
            prompt.PAYOUT = World.Add<Text>("payoutText");
            prompt.UI = World.Child("promptUI", prompt, false);
        });
        // scoreMaj sets the animator's "fire", and majNext is called twice as the animation would
        // call it. After 55 frames the timer is expected to read 59.
        maj.startMajGame();
        maj.scoreMaj();
        Assert.True(maj.majAnim.GetBool("fire"));
        GameObject.Find("majEvent").GetComponent<aTrigger_maj>().majNext();
        GameObject.Find("majEvent").GetComponent<aTrigger_maj>().majNext();
        World.Frames(55);
        Assert.Equal(59, maj.time);
        maj.time = 1;
        World.Frames(60);
        Assert.Equal(("200", 200f), (prompt.PAYOUT.text, vars.cash));
        Assert.Equal(0f, Time.timeScale);
        maj.gameObject.SetActive(true);
        World.Frames(10);
        Assert.Equal(200f, vars.cash);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// With tallyMAX 3, LMB raises the score and RMB lowers it, and each press plays the generic
    /// stinger: two ups and a down give 1 and three stingers. After ESC a click changes nothing;
    /// after a second ESC two clicks reach the cap of 3. Forcing the time to 0 ends the round with
    /// 80 cash, and later clicks leave the score at 3.
    /// </summary>
    [Fact]
    public void CarCountingMovesTheScoreAndAFullTallyPaysEight()
    {
        gc_countCars cars = null;
        sideActivityCont cont = Activity(() =>
        {
            cars = World.Add<gc_countCars>("cars");
            cars.tallyMAX = 3;
        });
        Host.Tap("LMB");
        Host.Tap("LMB");
        Host.Tap("RMB");
        Assert.Equal(1f, cont.currScore);
        Assert.Equal(3, Host.Sounds.FindAll(s => s == soundManager.instance.genericStinger).Count);
        Host.Tap("ESC");
        Host.Tap("LMB");
        Assert.Equal(1f, cont.currScore);
        Host.Tap("ESC");
        Host.Tap("LMB");
        Host.Tap("LMB");
        cont.currTime = 0f;
        Host.Frame();
        Assert.Equal(80f, vars.cash);
        Host.Tap("LMB");
        Assert.Equal(3f, cont.currScore);
    }

    /// <summary>
    /// The first question's tag is on the artwork at once. A transition is run and the counter
    /// zeroed after it, so the later check shows that a right answer starts no step. A right answer
    /// scores and plays aud; after the next transition the next question's tag is shown and rightA
    /// is set from rightAnswers. Answering rightA + 1, which differs from the right answer, zeroes
    /// the time, and one frame later the segment has ended.
    /// </summary>
    [Fact]
    public void QuizMovesOnWhenRightAndEndsWhenWrong()
    {
        quizController quiz = null;
        sideActivityCont cont = Activity(() =>
        {
            quiz = World.Add<quizController>("quiz");
            quiz.aud = new AudioClip();
            quiz.rightAnswers = new[] { 1, 2, 3, 1, 2, 3, 1 };
            quiz.questionTags = new Sprite[7];
            for (int i = 0; i < 7; i++) quiz.questionTags[i] = new Sprite { name = "q" + i };
            EventScene.Tracker();
            World.Step("5");
        });
        Assert.Same(quiz.questionTags[quiz.questionIndex], artwork.ui.sprite);
        transition.instance.sTransIMG(new Sprite(), GameObject.Find("5").GetComponent<EventStarter>());
        MenuScene.EndTransition();
        EventTracker.currentEvent = 0;
        quiz.answerQuestion(quiz.rightA);
        Assert.Equal(1f, cont.currScore);
        Assert.Contains(quiz.aud, Host.Sounds);
        MenuScene.EndTransition();
        Assert.Same(quiz.questionTags[quiz.questionIndex], artwork.ui.sprite);
        Assert.Equal(0, EventTracker.currentEvent);
        Assert.Equal(quiz.rightAnswers[quiz.questionIndex], quiz.rightA);
        quiz.answerQuestion(quiz.rightA + 1);
        Assert.Equal(0f, cont.currTime);
        Host.Frame();
        Assert.True(sideActivityEnd.instance.segmentEnded);
    }

    /// <summary>
    /// A ball whose id differs from holeID 2 is sent back to its startArea at x -4 with the fail
    /// sting. A matching ball is destroyed by the next frame, scores 1 and plays the exciting
    /// stinger.
    /// </summary>
    [Fact]
    public void BallsScoreInTheirOwnHoleAndReturnFromOthers()
    {
        ballHole hole = null;
        ballID right = null, wrong = null;
        sideActivityCont cont = Activity(() =>
        {
            hole = World.Add<ballHole>("hole");
            hole.holeID = 2;
            right = World.Add<SphereCollider>("ball2").gameObject.AddComponent<ballID>();
            right.id = 2;
            wrong = World.Add<SphereCollider>("ball1").gameObject.AddComponent<ballID>();
            wrong.id = 1;
            wrong.startArea = World.Point(-4f);
        });
        wrong.transform.position = new Vector3(3f, 0f, 0f);
        Host.Send(hole.gameObject, "OnTriggerEnter", wrong.GetComponent<Collider>());
        Assert.Equal(-4f, wrong.transform.position.x);
        Assert.Contains(soundManager.instance.failSting, Host.Sounds);
        Host.Send(hole.gameObject, "OnTriggerEnter", right.GetComponent<Collider>());
        Host.Frame();
        Assert.True(right == null);
        Assert.Equal(1f, cont.currScore);
        Assert.Contains(soundManager.instance.excitingStinger, Host.Sounds);
    }

    [Fact]
    public void CollectiblesFlyToThePlayerAndTheGoalCelebrates()
    {
        Collectible orb = null;
        CollectableGoal goal = null;
        Collider player = null;
        World.Scene("collect", () =>
        {
            // itemCol is static and is reset, so the goal's target of 1 can only be reached by
            // this orb.
            CollectableGoal.itemCol = 0;
            player = World.Add<CapsuleCollider>("player");
            player.tag = "Player";
            orb = World.Add<Collectible>("orb");
            orb.transform.position = new Vector3(0f, 0f, 6f);
            World.Child("model", orb).AddComponent<CollectiblePU>();
            orb.transform.GetChild(0).gameObject.AddComponent<Animator>();
            orb.player = player.transform;
            orb.ItemSpeed = 1f;
            orb.RotSpeed = 5f;
            orb.Particle = Host.Prefab("sparkle");
            goal = World.Add<AudioSource>("goal").gameObject.AddComponent<CollectableGoal>();
            goal.maxItems = 1;
            goal.winText = World.Child("win", goal, false).transform;
        });
        Host.Frame();
        // After the player enters the orb's trigger, the orb should cover more distance in the
        // second ten frames than in the first, so it speeds up toward the player.
        Host.Send(orb.gameObject, "OnTriggerEnter", player);
        World.Frames(10);
        float z1 = orb.transform.position.z;
        World.Frames(10);
        float z2 = orb.transform.position.z;
        Assert.True(6f - z1 < z1 - z2);
        // Touching the model child collects the orb: the orb is destroyed, the sparkle prefab is
        // cloned, the win text is shown and the goal's audio plays.
        Host.Send(orb.transform.GetChild(0).gameObject, "OnTriggerEnter", player);
        World.Frames(2);
        Assert.True(orb == null);
        Assert.NotNull(GameObject.Find("sparkle(Clone)"));
        Assert.True(goal.winText.gameObject.activeSelf);
        Assert.True(goal.GetComponent<AudioSource>().isPlaying);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Five small games share one scene and are driven one after another.
    /// </summary>
    [Fact]
    public void SmallGamesSpawnFightPayCountAndOpen()
    {
        danceGameController dance = null;
        G2Controller fist = null;
        testMinigame test = null;
        gc_pickUp pickUp = null;
        PlatformerMaster gate = null;
        World.Scene("games", () =>
        {
            MenuScene.Basics();
            dance = World.Add<danceGameController>("dance");
            dance.scoreText = World.Add<Text>("danceScore");
            dance.textObject = World.Add<Animator>("danceText").transform;
            dance.keyObject = Host.Prefab("key");
            dance.keyObject.AddComponent<keyObject>();
            dance.keySpawn = World.Point(0f, 3f);
            dance.StartSpawn = 0.1f;
            dance.normSpawnMin = dance.normSpawnMax = 0.5f;
            dance.addPoints = 10f;
            fist = World.Add<AudioSource>("fist").gameObject.AddComponent<G2Controller>();
            fist.adviceStrips = new[] { "Breathe." };
            fist.UIStrip = World.Add<Animator>("strip").transform;
            fist.UIStrip.gameObject.SetActive(false);
            fist.stripText = World.Add<Text>("stripText");
            fist.fistModel = World.Add<Animator>("fistModel").transform;
            fist.UISounds = new[] { new AudioClip { name = "ko" } };
            fist.damage = 1f;
            fist.maxHP = 3f;
            fist.timeMultiplier = 1f;
            sideActivityScore score = World.Add<sideActivityScore>("score");
            score.maxScore = 1000f;
            score.score = score.gameObject.AddComponent<Text>();
            sideActivityEnd end = World.Add<sideActivityEnd>("end");
            end.cash = 1f;
            end.scoreText = World.Add<Text>("payout");
            test = World.Add<testMinigame>("test");
            test.plTxt = World.Add<Text>("points");
            pickUp = World.Add<gc_pickUp>("pickUp");
            pickUp.t = 1f;
            gate = World.Add<PlatformerMaster>("platformer");
            gate.Gate = World.Add<Animator>("gate").transform;
            gate.ScoreToOpen = 3;
        });
        // Ten frames are enough for the dance spawner to create a key clone. AddPoints(1.5) with
        // addPoints 10 shows "15" and sets "Add".
        World.Frames(10);
        Assert.NotNull(GameObject.Find("key(Clone)"));
        dance.AddPoints(1.5f);
        Host.Frame();
        Assert.Equal("15", dance.scoreText.text);
        Assert.True(dance.textObject.GetComponent<Animator>().GetBool("Add"));

        // Holding LMB for six frames and releasing shows the advice strip with "Enable", plays
        // "ko" exactly once and sets the fist's "Attack". The next click hides the strip, and the
        // test minigame's points then read "200".
        Assert.Equal("Breathe.", fist.stripText.text);
        Host.Press("LMB");
        World.Frames(6);
        Host.Release("LMB");
        Host.Frame();
        Assert.True(fist.UIStrip.gameObject.activeSelf && fist.UIStrip.GetComponent<Animator>().GetBool("Enable"));
        Assert.Single(Host.Sounds, fist.UISounds[0]);
        Assert.True(fist.fistModel.GetComponent<Animator>().GetBool("Attack"));
        Host.Tap("LMB");
        Host.Frame();
        Assert.False(fist.UIStrip.GetComponent<Animator>().GetBool("Enable"));
        Assert.Equal("200", test.plTxt.text);

        // Space is expected to leave cash at 200. For pickUp, two points are scored; after 60
        // frames the time reads 59, and after it is cut to 1 and runs out, the final payout is
        // 200.
        Host.Tap("SPC");
        Assert.Equal(200f, vars.cash);
        pickUp.startPUPGame();
        pickUp.scorePoint();
        pickUp.scorePoint();
        World.Frames(60);
        Assert.Equal(59, pickUp.time);
        pickUp.time = 1;
        World.Frames(60);
        Assert.Equal(200f, pickUp.FINAL_PAYOUT);

        // The gate stays shut at score 2 and opens once Score reaches ScoreToOpen, 3. Two frames
        // are run after each change.
        gate.Score = 2;
        Host.Frame();
        Host.Frame();
        Assert.False(gate.Gate.GetComponent<Animator>().GetBool("Open"));
        gate.Score = 3;
        Host.Frame();
        Host.Frame();
        Assert.True(gate.Gate.GetComponent<Animator>().GetBool("Open"));
        Assert.Empty(Host.Exceptions);
    }
}
