/*
 * Exercises the cash, shop, outfit, side-activity, challenge-timer, quota, collect and hub-mission
 * scripts. Each test builds a small scene through a setup callback passed to World.Scene or
 * Host.Build and keeps the components it makes in captured locals. It then drives them with
 * trigger messages, key taps and frame steps, and asserts on the state that results. Static state
 * such as vars.cash, PlayerPrefs and flags like PlayerS.inEvent outlives a scene load, so tests
 * set the statics they rely on inside setup, and one test checks that cash survives a scene
 * change.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CashActivityTests
{
    /// <summary>
    /// A Player-tagged capsule. The cash test sends it and an untagged SphereCollider rock to the
    /// same trigger.
    /// </summary>
    static Collider Walker()
    {
        CapsuleCollider c = World.Add<CapsuleCollider>("walker");
        c.tag = "Player";
        return c;
    }

    /// <summary>
    /// Delivers OnTriggerEnter straight to the zone's GameObject with the given collider, so no
    /// physics overlap is needed. The tests assert right after it without stepping a frame.
    /// </summary>
    static void Enter(Component zone, Collider who) => Host.Send(zone.gameObject, "OnTriggerEnter", who);

    [Fact]
    public void CashComesInKeepsAcrossLoadsAndMeetsTheDaysGoal()
    {
        trigger_addCash add = null;
        cashPickup pickup = null;
        World.Scene("h3ow1", () =>
        {
            add = World.Add<trigger_addCash>("add");
            add.cash = 300f;
            pickup = World.Add<cashPickup>("pickup");
            World.Add<ch3>("ch3").chDay = ch3.day.d3;
        });
        Collider player = Walker();
        // One rock entry, two player entries into the add trigger (cash 300) and one player entry
        // into the pickup must leave vars.cash at 700 after a frame, with the pickup gone.
        Enter(add, World.Add<SphereCollider>("rock"));
        Enter(add, player);
        Enter(add, player);
        Enter(pickup, player);
        Host.Frame();
        Assert.Equal(700f, vars.cash);
        // Uses == rather than Assert.Null, following Unity's convention that a destroyed object
        // compares equal to null while the reference itself is still set.
        Assert.True(pickup == null);
        Assert.False(ch3.goalCompleted);
        SceneManager.LoadScene("h3ow2");
        Host.Frame();
        Assert.Equal(700f, vars.cash);
        // 700 plus 4300 gives 5000. Once h3ow2 is rebuilt with a new d3 ch3, the static
        // goalCompleted flag, false at 700, is expected to turn true.
        vars.addCash(4300f);
        Host.Build("h3ow2", () => World.Add<ch3>("ch3").chDay = ch3.day.d3);
        Host.Frame();
        Assert.True(ch3.goalCompleted);
    }

    [Fact]
    public void ShopBuysLevelsOpensPurchasesAndUnlocksOutfits()
    {
        ti_buy shop = null;
        buying_outfit outfit = null;
        outfitSwapCont swap = null;
        PlayerS p = null;
        World.Scene("h3ow1", () =>
        {
            // PlayerPrefs are written inside setup, so cash 1200 and outfit 7 are in place before
            // the shop's first frame.
            PlayerS.inEvent = false;
            p = PlayScene.Player(sceneDeclare.s.overworld);
            PlayerPrefs.SetFloat("cash", 1200f);
            PlayerPrefs.SetInt("outfit", 7);
            shop = World.Add<CapsuleCollider>("shop").gameObject.AddComponent<ti_buy>();
            World.Child("shopUI", shop, false);
            shop.connect = World.Child("connect", shop, false);
            outfit = World.Add<buying_outfit>("outfitStand");
            outfit.outfitCost = 500f;
            World.Add<buying_upgrades>("upgrades");
            swap = World.Add<outfitSwapCont>("swap8");
            swap.outfitNo = 8;
            World.Child("swapTrigger", swap).AddComponent<outfitSwap>();
        });
        Host.Frame();
        Collider player = p.GetComponent<Collider>();
        // The swap trigger for outfit 8 is expected to stay hidden while the outfit is 7 and to
        // show once the first purchase raises it to 8.
        Assert.False(swap.trigger.activeSelf);
        Enter(shop, player);
        Assert.True(shop.connect.activeSelf);
        // First purchase: cash goes from 1200 to 700, and vars.outfit and the saved lvl both
        // become 8.
        Host.Tap("LMB");
        Assert.Equal((700f, 8, 8), (vars.cash, vars.outfit, PlayerPrefs.GetInt("lvl")));
        Assert.False(shop.connect.activeSelf);
        Assert.True(swap.trigger.activeSelf);
        Enter(shop, player);
        // Second purchase: 700 drops to 200 and the outfit becomes 9. After a frame the shop's own
        // collider is expected off, while the upgrades object stays.
        Host.Tap("LMB");
        Assert.Equal((200f, 9), (vars.cash, vars.outfit));
        Host.Frame();
        Assert.False(shop.GetComponent<CapsuleCollider>().enabled);
        Assert.NotNull(GameObject.Find("upgrades"));

        // With the saved outfit lowered to 3, the next tap sets vars.outfit to 3 and leaves cash
        // at 200.
        PlayerPrefs.SetInt("outfit", 3);
        Enter(shop, player);
        Host.Tap("LMB");
        Assert.Equal((200f, 3), (vars.cash, vars.outfit));
        // The outfit stand costs 500. With 200 in hand the tap leaves shop.ui closed; after adding
        // 400 (600 in hand), the same tap is expected to open it with isChecking set.
        Enter(outfit, player);
        Host.Tap("LMB");
        Assert.False(shop.ui.activeSelf);
        vars.addCash(400f);
        Host.Tap("LMB");
        Assert.True(shop.ui.activeSelf && shop.isChecking);

        World.Add<trigger_changeOutfit>("changer").oInt = 2;
        // Enter accepts any Component, here a Transform. oInt 2 should put outfitTex[2] on body
        // material index 1.
        Enter(GameObject.Find("changer").transform, player);
        Material body = p.mesh.GetComponent<SkinnedMeshRenderer>().materials[1];
        Assert.Same(outfitTexHolder.instance.outfitTex[2], body.mainTexture);
        // From currOutfit 3, E is expected to set it to 0 and Q to bring it back to 3, after which
        // material index 2 shows outfitTex[3].
        PlayerPrefs.SetInt("currOutfit", 3);
        Host.Tap("E");
        Assert.Equal(0, PlayerPrefs.GetInt("currOutfit"));
        Host.Tap("Q");
        Assert.Equal(3, PlayerPrefs.GetInt("currOutfit"));
        Assert.Same(outfitTexHolder.instance.outfitTex[3], p.mesh.GetComponent<SkinnedMeshRenderer>().materials[2].mainTexture);

        // A new h3ow1 with lvl 6 saved is expected to remove the upgrades object within one frame,
        // unlike the earlier scene, where it stayed.
        World.Scene("h3ow1", () =>
        {
            PlayerPrefs.SetInt("lvl", 6);
            World.Add<buying_upgrades>("upgrades");
        });
        Host.Frame();
        Assert.Null(GameObject.Find("upgrades"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SideActivityCountsDownPaysOutAndReturns()
    {
        sideActivityCont cont = null;
        sideActivityEnd end = null;
        World.Scene("h3mg", () =>
        {
            // The clock and day values are statics, so they are reset here.
            ow_clock.DayStarted = false;
            daySetter.day = 0;
            MenuScene.Basics();
            World.Add<mgMetaCont>("mg");
            ow_clock c = World.Add<ow_clock>("clock");
            c.simplified = true;
            c.clockT = c.gameObject.AddComponent<Text>();
            cont = World.Add<sideActivityCont>("activity");
            cont.maxTime = 3f;
            cont.maxScore = 5f;
            cont.timeText = World.Add<Text>("time");
            cont.scoreText = World.Add<Text>("score");
            end = World.Add<sideActivityEnd>("end");
            end.gameObject.AddComponent<mef>();
            end.cash = 100f;
            end.activityEnd = World.Child("endScreen", end, false);
            end.scoreText = World.Add<Text>("payout");
        });
        World.Frames(2);
        Assert.Equal("3", cont.timeText.text);
        // Seven addScore calls against maxScore 5 must display 5. Sixty frames are expected to
        // take the clock from 3 to 2.
        for (int i = 0; i < 7; i++) cont.addScore();
        World.Frames(60);
        Assert.Equal("2", cont.timeText.text);
        Assert.Equal("5", cont.scoreText.text);
        // Another 120 frames run the clock out. The payout reads 500, matching score 5 times
        // end.cash 100, and vars.cash is 500.
        World.Frames(120);
        Assert.True(end.segmentEnded && end.activityEnd.activeSelf);
        Assert.Equal(("500", 500f), (end.scoreText.text, vars.cash));
        // Ten more frames must not pay out again.
        World.Frames(10);
        Assert.Equal(500f, vars.cash);
        // With the hour set to 10, a click on the end screen is expected to send the transition to
        // h3ow1.
        ow_clock.hours = 10;
        Host.Tap("LMB");
        Assert.Equal("h3ow1", transition.instance.NEXT);

        // With endOnMax set, reaching maxScore 5 again from 0 is expected to drop currTime from 30
        // straight to 0.
        cont.endOnMax = true;
        cont.currScore = 0f;
        cont.currTime = 30f;
        end.segmentEnded = false;
        for (int i = 0; i < 5; i++) cont.addScore();
        Assert.Equal(0f, cont.currTime);
    }

    [Fact]
    public void ScoreCapEndsTheActivityAndThePromptPaysOut()
    {
        sideActivityScore score = null;
        endGamePromptCH3 prompt = null;
        World.Scene("h3mg", () =>
        {
            MenuScene.Basics();
            score = World.Add<sideActivityScore>("score");
            score.maxScore = 3f;
            score.endsOnMaxScore = true;
            score.score = score.gameObject.AddComponent<Text>();
            sideActivityEnd end = World.Add<sideActivityEnd>("end");
            end.cash = 50f;
            end.activityEnd = World.Child("endScreen", end, false);
            end.scoreText = World.Add<Text>("payout");
            prompt = World.Add<endGamePromptCH3>("prompt");
            prompt.PAYOUT = World.Add<Text>("payoutText");
            prompt.UI = World.Child("promptUI", prompt, false);
        });
        Host.Frame();
        // Adding 2, then 2 more, then addScore would go past 3. maxScore 3 caps the text at 3, and
        // endsOnMaxScore starts transition type 6.
        score.addScoreVariable(2f);
        Host.Frame();
        Assert.Equal("2", score.score.text);
        score.addScoreVariable(2f);
        score.addScore();
        Host.Frame();
        Assert.Equal(("3", 6), (score.score.text, transition.instance.transType));
        // Finishing the transition is expected to pay 150 into vars.cash: three points at end.cash
        // 50.
        MenuScene.EndTransition();
        MenuScene.EndTransition();
        Assert.Equal(150f, vars.cash);
        Assert.True(sideActivityEnd.instance.segmentEnded);

        GameObject game = new GameObject("miniGame");
        // The prompt should show 150, open its UI, hide the given minigame object and set
        // Time.timeScale to 0. A click then starts transition type 1 with the animator's a flag
        // set.
        prompt.changePayoutText(150f, game);
        Assert.Equal("150", prompt.PAYOUT.text);
        Assert.True(prompt.UI.activeSelf && !game.activeSelf && Time.timeScale == 0f);
        Host.Tap("LMB");
        Assert.Equal(1, transition.instance.transType);
        Assert.True(transition.instance.anim.GetBool("a"));
    }

    [Fact]
    public void ChallengeTimersWinLoseAndRestart()
    {
        igeh timer = null;
        trigger_startTimer start = null;
        trigger_winEvent win = null;
        PlayerS p = null;
        World.Scene("h2c", () =>
        {
            PlayerS.inEvent = false;
            p = PlayScene.Player(sceneDeclare.s.action);
            MenuScene.Basics();
            EventScene.Tracker();
            timer = World.Add<igeh>("timer");
            timer.second = 1f;
            timer.timeCanv = World.Add<Animator>("timeCanv").gameObject;
            timer.timeText = timer.timeCanv.AddComponent<Text>();
            timer.timeCanv.SetActive(false);
            start = World.Add<trigger_startTimer>("start");
            start.timer = 2;
            start.destroysSelf = true;
            start.nextEVS = World.Step("40");
            start.lossEVS = World.Step("41");
            win = World.Add<trigger_winEvent>("win");
        });
        Host.Frame();
        Collider player = p.GetComponent<Collider>();
        // The start trigger asks for 2 seconds. After 60 frames the text reads 1, and after 60
        // more the timer has run out, moving the tracker to loss step 41.
        Enter(start, player);
        Assert.True(timer.timeCanv.activeSelf);
        World.Frames(60);
        Assert.Equal("1", timer.timeText.text);
        World.Frames(60);
        Assert.Equal(41, EventTracker.currentEvent);
        // On timeout the canvas hides, inGameEvent clears, the self-destroying start trigger is
        // gone and PlayerS.inEvent is set.
        Assert.False(timer.timeCanv.activeSelf || timer.inGameEvent);
        Assert.True(start == null && PlayerS.inEvent);

        // A 5-second timer won after 30 frames gives step 42. Then 300 frames, a full timer's
        // length at the pace seen above, must not switch to loss step 43.
        timer.startTimer(5, World.Step("42"), World.Step("43"));
        World.Frames(30);
        Enter(win, player);
        Assert.Equal(42, EventTracker.currentEvent);
        World.Frames(300);
        Assert.Equal(42, EventTracker.currentEvent);

        // A one-second side timer that runs out is expected to start transition type 6 and leave
        // time at 0.
        timer.startSideTimer(1);
        World.Frames(120);
        Assert.Equal((6, 0), (transition.instance.transType, timer.time));
        Assert.True(transition.instance.anim.GetBool("a"));
    }

    [Fact]
    public void SegmentChallengeKeepsTimeAcrossReloadsAndFails()
    {
        // Rebuilds h2seg2 with a 3-second challenge and steps one frame. The static time and
        // startedChallenge persist between rebuilds, which the test relies on.
        segment2Challenge Challenge()
        {
            segment2Challenge c = null;
            Host.Build("h2seg2", () =>
            {
                MenuScene.Basics();
                World.Add<jMetaCont>("j").isDebug = true;
                c = World.Add<segment2Challenge>("challenge");
                c.uiTime = c.gameObject.AddComponent<Text>();
                c.startingTime = 3;
                c.startingArea = "h2seg2";
                c.challengeMenu = "challengeMenu";
                c.failUI = World.Child("fail", c, false);
            });
            Host.Frame();
            return c;
        }
        // Host.Reset and a cleared startedChallenge let the first build start at 3.
        Host.Reset();
        segment2Challenge.startedChallenge = false;
        Challenge();
        World.Frames(60);
        Assert.Equal(2, segment2Challenge.time);
        // A rebuild after 60 frames keeps the static time at 2 instead of restarting at
        // startingTime 3.
        segment2Challenge ch = Challenge();
        Assert.Equal("2", ch.uiTime.text);
        // 120 frames use up the remaining 2 seconds: the fail UI shows, pausing is blocked and the
        // cursor is visible.
        World.Frames(120);
        Assert.True(ch.failUI.activeSelf && jMetaCont.instance.cannotPause && Cursor.visible);
        // Key 1 retries by sending the transition to startingArea, and the rebuilt challenge is
        // back at 3. Key 2, after another timeout, leads to challengeMenu once the transition
        // ends.
        Host.Tap("1");
        Assert.Equal("h2seg2", transition.instance.NEXT);
        ch = Challenge();
        Assert.Equal(3, segment2Challenge.time);
        World.Frames(200);
        Host.Tap("2");
        MenuScene.EndTransition();
        Assert.Equal("challengeMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void QuotaOpensTheEndAreaOrStartsTheEventAtItsLine()
    {
        quotaHandler q = null;
        World.Scene("h1a", () =>
        {
            EventScene.Tracker();
            q = World.Add<quotaHandler>("quota");
            q.maxEnemies = 3;
            q.quotaLine = 60;
            q.endArea = new GameObject("endArea");
            q.endUINotice = new GameObject("notice");
            q.endArea.SetActive(false);
            q.endUINotice.SetActive(false);
            q.evs = World.Step("50");
        });
        Host.Frame();
        // With three enemies each kill adds 100 / 3, read back as 33 and then 66. 66 passes
        // quotaLine 60, so the end area and notice open.
        q.modifyQuota(1);
        Assert.Equal(33, q.currQuota);
        Assert.False(q.endArea.activeSelf);
        q.modifyQuota(1);
        Assert.Equal(66, q.currQuota);
        Assert.True(q.endArea.activeSelf && q.endUINotice.activeSelf);
        // With quotaType 1, a change of -5 is expected to leave the tracker at 0, and the next +1
        // to start step 50.
        q.quotaType = 1;
        q.modifyQuota(-5);
        Assert.Equal(0, EventTracker.currentEvent);
        q.modifyQuota(1);
        Assert.Equal(50, EventTracker.currentEvent);

        World.Scene("calbevia", () =>
        {
            q = World.Add<quotaHandler>("quota");
            q.calbevia = true;
            q.quotaLine = 200;
            q.currQuotaPercentage = q.gameObject.AddComponent<Text>();
            q.calbeviaTeleports = new[] { new GameObject("t0"), new GameObject("t1"), new GameObject("t2") };
        });
        Host.Frame();
        // In calbevia mode each -1 lowers the displayed percentage by a third, to 66 and then 33.
        // The active teleport moves from index 1 to index 2.
        q.modifyQuota(-1);
        Assert.Equal("66", q.currQuotaPercentage.text);
        Assert.Equal((false, true, false), (q.calbeviaTeleports[0].activeSelf, q.calbeviaTeleports[1].activeSelf, q.calbeviaTeleports[2].activeSelf));
        q.modifyQuota(-1);
        Assert.Equal("33", q.currQuotaPercentage.text);
        Assert.True(q.calbeviaTeleports[2].activeSelf && !q.calbeviaTeleports[1].activeSelf);
    }

    [Fact]
    public void CollectObjectiveOpensTheDoorAndDepositsPayOff()
    {
        collectController cc = null;
        collectable[] items = new collectable[3];
        trigger_startCollectObj start = null;
        trigger_deposit deposit = null;
        TaltevioPlayer t = null;
        World.Scene("t2", () =>
        {
            MenuScene.Basics();
            World.Add<jMetaCont>("j").isDebug = true;
            t = PlayScene.Taltevio();
            cc = World.Add<AudioSource>("collect").gameObject.AddComponent<collectController>();
            cc.collectUI = World.Add<Animator>("collectUI").gameObject;
            cc.collectUI.SetActive(false);
            cc.amountUI = new GameObject("amountUI");
            cc.doorObj = new GameObject("door");
            cc.maxAmtTXT = World.Add<Text>("max");
            cc.amt = World.Add<Text>("amt");
            cc.amtObj = World.Add<Text>("amtObj");
            start = World.Add<trigger_startCollectObj>("start");
            start.objNumber = 2;
            for (int i = 0; i < 3; i++)
            {
                items[i] = World.Add<SphereCollider>("item" + i).gameObject.AddComponent<collectable>();
                items[i].gameObject.AddComponent<Animator>();
                // Items start at x = 5, so an x below 5 after pickup shows the item moving.
                items[i].transform.position = new Vector3(5f, 0f, i);
            }
            // Entering the cash item adds 10 to vars.cash, and collect still ends at 2, so it does
            // not count toward the objective.
            items[2].isCash = true;
            deposit = World.Add<AudioSource>("deposit").gameObject.AddComponent<trigger_deposit>();
            deposit.gameObject.AddComponent<Animator>();
            deposit.door = World.Add<Animator>("depositDoor");
            // The deposit needs 3. Depositing the 2 carried leaves numberOfObj at 1 with no win
            // sound; one more completes it, plays win and sets the door's e flag.
            deposit.numberOfObj = 3;
            deposit.win = new AudioClip { name = "win" };
        });
        Host.Frame();
        Collider player = t.GetComponent<Collider>();
        Enter(start, player);
        Host.Frame();
        Assert.True(start == null && cc.collectUI.activeSelf);
        Assert.Equal("2", cc.maxAmtTXT.text);
        Enter(items[0], player);
        World.Frames(5);
        Assert.True(items[0].transform.position.x < 5f);
        Enter(items[2], player);
        Assert.Equal(10f, vars.cash);
        Enter(items[1], player);
        World.Frames(15);
        Assert.False(items[0].gameObject.activeSelf || items[1].gameObject.activeSelf);
        Assert.False(cc.doorObj.activeSelf);
        // After both items the door object is hidden and the controller is in deposit mode with
        // collect at 2.
        Assert.True(cc.isDepositObj);
        Assert.Equal(2, cc.collect);

        Enter(deposit, player);
        Host.Tap("LMB");
        Assert.Equal((0, 1), (cc.collect, deposit.numberOfObj));
        Assert.DoesNotContain(deposit.win, Host.Sounds);
        cc.collect = 1;
        Host.Tap("LMB");
        Assert.Contains(deposit.win, Host.Sounds);
        Assert.True(deposit.door.GetBool("e"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void HubMissionsStartEndAndUnlockTheMainState()
    {
        BaseCont bc = null;
        MainCont main = null;
        World.Scene("ch1hub", () =>
        {
            bc = World.Add<BaseCont>("base");
            bc.ui = World.Add<Animator>("ui").transform;
            bc.MainState = new GameObject("main");
            bc.SideM = new GameObject[3];
            for (int i = 0; i < 3; i++) bc.SideM[i] = World.Child("side" + i, bc, false);
            mission1 m1 = bc.SideM[0].AddComponent<mission1>();
            m1.BCHolder = bc.transform;
            m1.EndInt = 2;
            mission2 m2 = bc.SideM[1].AddComponent<mission2>();
            m2.BCHolder = bc.transform;
            m2.EndInt = 1;
            TriggerEnd end = World.Add<TriggerEnd>("end");
            end.ui = new[] { bc.ui, bc.transform };
            main = World.Add<MainCont>("mover");
            main.bcHolder = bc.transform;
            main.MaxSpeed = 1f;
            // Euler(90, 0, 0) turns the mover's forward straight down (-y). The test expects a
            // frame of Vertical input to leave y at 0.
            main.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        });
        Host.Frame();
        Host.SetAxis("Vertical", 1f);
        Host.Frame();
        Assert.Equal(0f, main.transform.position.y);
        // RMB is expected to open SideM[1] and hide the main state, and one LMB finishes it
        // (EndInt 1). The next LMB opens SideM[0], whose EndInt 2 needs two more clicks.
        Host.Tap("RMB");
        Assert.True(bc.SideM[1].activeSelf && !bc.MainState.activeSelf);
        Host.Tap("LMB");
        Assert.True(bc.sm2fin && bc.MainState.activeSelf && !bc.SideM[1].activeSelf);
        Host.Tap("LMB");
        Assert.True(bc.SideM[0].activeSelf);
        Host.Tap("LMB");
        Host.Tap("LMB");
        Assert.True(bc.sm1fin && bc.MainState.activeSelf);
        // With both missions done and Vertical still at 1, three frames at MaxSpeed 1 are expected
        // to carry the mover past z = 1.
        World.Frames(3);
        Assert.True(main.transform.position.z > 1f);
        // TriggerEnd receives OnTriggerEnter with no collider argument and is expected to set end
        // on the ui animator.
        Host.Send(GameObject.Find("end"), "OnTriggerEnter");
        Host.Frame();
        Assert.True(bc.ui.GetComponent<Animator>().GetBool("end"));
        Assert.Empty(Host.Exceptions);
    }
}
