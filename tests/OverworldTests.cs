/*
 * Covers the overworld clock and what reads it: clock text and sky colour, time-banded actors,
 * clock-driven and conditional events, day and mission flags, mission-end and mini-game returns,
 * connectors, fast travel and small overworld UI. Clock builds an ow_clock with customTime, a
 * Text, the five SkyColours and a SKY renderer, and Reset clears the static day, event and mission
 * state that otherwise carries from one fact into the next. Most facts write ow_clock.hours and
 * ow_clock.minutes directly and then run frames, so the clock's statics serve as both input and
 * output. Scene changes go through transition.instance.NEXT, which the facts read instead of
 * following every load.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OverworldTests
{
    /// <summary>
    /// Colours in order yellow, blue, orange, red and black; the sky check after noon expects the
    /// colour to move away from the first toward the second.
    /// </summary>
    static readonly Color[] SkyColours = { new Color(1, 1, 0), new Color(0, 0, 1), new Color(1, 0.5f, 0), new Color(1, 0, 0), new Color(0, 0, 0) };

    static ow_clock Clock(bool simplified = false, int hour = 8)
    {
        ow_clock clock = World.Add<ow_clock>("clock");
        clock.simplified = simplified;
        clock.customTime = true;
        clock.startingHour = hour;
        clock.clockT = clock.gameObject.AddComponent<Text>();
        clock.skyCol = SkyColours;
        clock.colFadeMultiplier = 2f;
        // The fact later reads the sky colour back through GameObject.Find("SKY"), so the name
        // must match.
        World.Add<Renderer>("SKY").sharedMaterial = PlayScene.NewMaterial();
        return clock;
    }

    /// <summary>
    /// Clears DayStarted, the player's event and looking flags, and the day and three mission
    /// counters, all static and shared across facts.
    /// </summary>
    static void Reset()
    {
        ow_clock.DayStarted = false;
        PlayerS.inEvent = PlayerS.isLooking = false;
        daySetter.day = daySetter.mission1 = daySetter.mission2 = daySetter.mission3 = 0;
    }

    [Fact]
    public void ClockRunsShowsHoldsAndCarriesIntoTheNextScene()
    {
        ow_clock clock = null;
        Text mirror = null, cash = null;
        GameObject closing = null;
        World.Scene("h2ow1", () =>
        {
            Reset();
            clock = Clock();
            mirror = World.Add<Text>("flash");
            mirror.gameObject.AddComponent<flashClockTimer>();
            cash = World.Add<Text>("flashCash");
            cash.gameObject.AddComponent<flashClockTimer>().isCash = true;
            closing = World.Child("closing", World.Add<dayClosingOut>("dayClosing"), false);
        });
        // Cash is set after setup; the flashClockTimer with isCash must show it as 120 one frame
        // later.
        PlayerPrefs.SetFloat("cash", 120f);
        // 29 frames with 0.25 as second argument take the display from 8:00 to 8:07; the plain
        // flash text copies the clock only after the next frame.
        World.Frames(29, 0.25f);
        Assert.Equal("8:07", clock.clockT.text);
        Host.Frame();
        Assert.Equal("8:07", mirror.text);
        Assert.Equal("120", cash.text);

        // Under the o2 time scale, 9 more such frames bring minutes to 10; while PlayerS.inEvent
        // is set, timeMult must drop to 0.33.
        clock.timeScale = global::clock.t.o2;
        World.Frames(9, 0.25f);
        Assert.Equal(10, ow_clock.minutes);
        PlayerS.inEvent = true;
        Host.Frame();
        Assert.Equal(0.33f, clock.timeMult);
        PlayerS.inEvent = false;

        // From 11:59, 4 frames cross noon yet timeofDay still reads morning; over the next 20
        // frames the sky gains blue and loses red.
        ow_clock.hours = 11;
        ow_clock.minutes = 59;
        World.Frames(4, 0.25f);
        Assert.Equal(global::clock.tod.morning, clock.timeofDay);
        Color before = GameObject.Find("SKY").GetComponent<Renderer>().material.color;
        World.Frames(20, 0.25f);
        Color after = GameObject.Find("SKY").GetComponent<Renderer>().material.color;
        Assert.True(after.b > before.b && after.r < before.r);

        // Reaching 19:00 turns the text red, and 19:29 plus 4 frames shows the closing-out child;
        // with hours then set to 20, 40 frames must display 20:00 and leave closing hidden.
        ow_clock.hours = 18;
        ow_clock.minutes = 59;
        World.Frames(4, 0.25f);
        Assert.Equal("19:00", clock.clockT.text);
        Assert.Equal(Color.red, clock.clockT.color);
        ow_clock.minutes = 29;
        World.Frames(4, 0.25f);
        Assert.True(closing.activeSelf);
        closing.SetActive(false);
        ow_clock.hours = 20;
        World.Frames(40, 0.25f);
        Assert.Equal("20:00", clock.clockT.text);
        Assert.False(closing.activeSelf);

        // storeTime saves 14:25, and the clock built by Host.Build in the next scene shows it
        // instead of startingHour 8; addTime(0, 90) carries across the hour, 14:25 + 90 min =
        // 15:55.
        ow_clock.hours = 14;
        ow_clock.minutes = 25;
        ow_clock.storeTime();
        Host.Build("h2ow2", () => clock = Clock());
        Host.Frame();
        Assert.Equal("14:25", clock.clockT.text);
        clock.addTime(0, 90);
        Host.Frame();
        Assert.Equal((15, 55), (ow_clock.hours, ow_clock.minutes));
        var player = World.Add<CapsuleCollider>("player");
        player.tag = "Player";
        // After the Player collider reaches trigger_restartDay, a clock built with startingHour 9
        // must show 9:00.
        Host.Send(World.Add<trigger_restartDay>("restart").gameObject, "OnTriggerEnter", player);
        Host.Build("h2ow3", () => clock = Clock(hour: 9));
        Host.Frame();
        Assert.Equal("9:00", clock.clockT.text);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void TimeOfDayShowsActorsMovesUnseenCharactersAndPicksTheBandsEvent()
    {
        ow_clock clock = null;
        GameObject actor = null, player = null;
        timeSwitchChars chars = null;
        triggerEVS zone = null;
        World.Scene("h2ow1", () =>
        {
            Reset();
            // At 12 the actor is hidden and the walker stands at loc[1] (x 10); at 16 the actor
            // shows, but the walker moves to loc[2] (x 20) only after its child renderer stops
            // being visible.
            clock = Clock(simplified: true, hour: 12);
            EventScene.Tracker();
            timeSensitiveTriggers t = World.Add<timeSensitiveTriggers>("tst");
            t.TOD_AREA = global::clock.tod.afternoon;
            t.ACTOR = actor = new GameObject("vendor");
            chars = World.Add<timeSwitchChars>("chars");
            World.Child("look", chars).AddComponent<Renderer>().isVisible = false;
            chars.ACTOR = new GameObject("walker").transform;
            chars.loc = new Transform[5];
            for (int i = 0; i < 5; i++) chars.loc[i] = World.Point(i * 10f);
            zone = World.Add<triggerEVS>("zone");
            zone.evs = new[] { World.Step("10"), World.Step("11"), World.Step("12"), World.Step("13") };
            player = World.Add<CapsuleCollider>("player").gameObject;
            player.tag = "Player";
        });
        Host.Frame();
        Assert.False(actor.activeSelf);
        Assert.Equal(10f, chars.ACTOR.position.x);
        Renderer look = chars.transform.GetChild(0).GetComponent<Renderer>();
        look.isVisible = true;
        ow_clock.hours = 16;
        ow_clock.minutes = 0;
        Host.Frame();
        Assert.True(actor.activeSelf);
        Assert.Equal(10f, chars.ACTOR.position.x);
        look.isVisible = false;
        Host.Frame();
        Assert.Equal(20f, chars.ACTOR.position.x);

        // Entering the zone at 12 starts step 12, evs[2]; with isClicked the zone waits for LMB,
        // so at 20 entering alone keeps 12 and the click starts 13, while a click after leaving
        // starts nothing.
        Host.Send(zone.gameObject, "OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(12, EventTracker.currentEvent);
        zone.isClicked = true;
        ow_clock.hours = 20;
        Host.Frame();
        Host.Send(zone.gameObject, "OnTriggerEnter", player.GetComponent<Collider>());
        Assert.Equal(12, EventTracker.currentEvent);
        Host.Tap("LMB");
        Assert.Equal(13, EventTracker.currentEvent);
        Host.Send(zone.gameObject, "OnTriggerExit", player.GetComponent<Collider>());
        EventTracker.currentEvent = 0;
        Host.Tap("LMB");
        Assert.Equal(0, EventTracker.currentEvent);
    }

    /// <summary>
    /// Counts the entries of Host.Sounds equal to clip, which tells which of the two steps ran.
    /// </summary>
    static int Played(AudioClip clip) => Host.Sounds.FindAll(c => c == clip).Count;

    [Fact]
    public void ClockEventsFireAtTheirMinuteAndPickGoodOrBadOnce()
    {
        var good = new AudioClip { name = "good" };
        var bad = new AudioClip { name = "bad" };
        // Builds a fresh scene with a clockEVS whose m is 15 and s is 30 and whose good and bad
        // steps each play their own sound, checks nothing plays at 15:29, then runs two frames at
        // 15:30.
        clockEVS Scheduled(int segMode, int day, float cash = 0f, bool flags = false)
        {
            clockEVS evs = null;
            World.Scene("h2ow1", () =>
            {
                Reset();
                PlayerPrefs.SetFloat("cash", cash);
                if (flags)
                {
                    PlayerPrefs.SetInt("o1f", 1);
                    PlayerPrefs.SetInt("o3f", 1);
                    daySetter.mission2 = 1;
                }
                daySetter.day = day;
                MenuScene.Basics();
                EventScene.Tracker();
                evs = World.Add<clockEVS>("clockEVS");
                evs.m = 15;
                evs.s = 30;
                evs.segMode = segMode;
                evs.nextEvent = World.Step("20");
                evs.nextEvent.playsSound = true;
                evs.nextEvent.soundEffect = good;
                evs.nextEventBad = World.Step("21");
                evs.nextEventBad.playsSound = true;
                evs.nextEventBad.soundEffect = bad;
            });
            ow_clock.hours = 15;
            ow_clock.minutes = 29;
            Host.Frame();
            Assert.Equal(0, Played(good) + Played(bad));
            ow_clock.minutes = 30;
            World.Frames(2);
            return evs;
        }

        // segMode 2 on day 2: 4000 cash gives the bad step and 6000 the good one; on day 0 even
        // 6000 gives bad. The == null check uses Unity's overloaded equality, which is true for a
        // destroyed object, so the clockEVS is expected to be gone after firing.
        clockEVS e = Scheduled(2, 2, 4000f);
        Assert.Equal((0, 1), (Played(good), Played(bad)));
        Assert.True(e == null);
        Scheduled(2, 2, 6000f);
        Assert.Equal((1, 0), (Played(good), Played(bad)));
        Scheduled(2, 0, 6000f);
        Assert.Equal((0, 1), (Played(good), Played(bad)));

        // segMode 1 goes by the flags: with o1f, o3f and mission2 set the good step runs on day 2
        // and on day 0, without them the bad one; the last run must also leave both o2f and o1f at
        // 1.
        Scheduled(1, 2, flags: true);
        Assert.Equal((1, 0), (Played(good), Played(bad)));
        Scheduled(1, 2);
        Assert.Equal((0, 1), (Played(good), Played(bad)));
        Scheduled(1, 0, flags: true);
        Assert.Equal((1, 0), (Played(good), Played(bad)));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("o2f"), PlayerPrefs.GetInt("o1f")));

        // With DayStarted, an isMusic clockEVS whose m is 19 starts a music swap at 19:00, and
        // good must have been played twice by 60 frames later.
        ow_clock.DayStarted = true;
        World.Scene("h2ow1", () =>
        {
            MenuScene.Basics();
            clockEVS m = World.Add<clockEVS>("music");
            m.m = 19;
            m.isMusic = true;
            m.finalAud = good;
        });
        ow_clock.hours = 19;
        ow_clock.minutes = 0;
        Host.Frame();
        Assert.True(musicManager.instance.isSwapping);
        World.Frames(60);
        Assert.Equal(2, Played(good));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void DaysLoadMissionFlagsMarkTheBoardAndPickEvents()
    {
        daySetter board = null;
        Image face = null, prog = null;
        var done = new Sprite();
        World.Scene("h2ow1", () =>
        {
            Reset();
            // o2f is set before setup, so day 1 loads mission2 as 1: the board shows m1T but not
            // m2T, and m2I, the face with misNo 1 and the progress image with objNo 1 all get the
            // finished sprite.
            PlayerPrefs.SetInt("o2f", 1);
            board = World.Add<daySetter>("days");
            board.dayStart = 1;
            board.finished = done;
            board.m1T = new GameObject("m1");
            board.m2T = new GameObject("m2");
            board.m3T = new GameObject("m3");
            board.m1I = World.Add<Image>("i1");
            board.m2I = World.Add<Image>("i2");
            board.m3I = World.Add<Image>("i3");
            ch2_faceChange f = World.Add<Image>("face").gameObject.AddComponent<ch2_faceChange>();
            f.misNo = 1;
            f.completed = done;
            face = f.GetComponent<Image>();
            goalCH2Prog g = World.Add<goalCH2Prog>("prog");
            g.objNo = 1;
            g.obj2 = prog = World.Add<Image>("p2");
            g.obj2Prog = new[] { new Sprite(), done };
            World.Add<ch2>("ch2");
        });
        Host.Frame();
        Assert.Equal((1, 0, 1, 0), (daySetter.day, daySetter.mission1, daySetter.mission2, daySetter.mission3));
        Assert.True(board.m1T.activeSelf && !board.m2T.activeSelf);
        Assert.Same(done, board.m2I.sprite);
        Assert.Same(done, face.sprite);
        Assert.Same(done, prog.sprite);
        // objFinish(2) must set o3f but not aof; objFinish(0) then sets aof.
        ch2.instance.objFinish(2);
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("o3f"), PlayerPrefs.GetInt("aof")));
        ch2.instance.objFinish(0);
        Assert.Equal(1, PlayerPrefs.GetInt("aof"));

        // With DayStarted set, a new daySetter whose dayStart is 0 must keep day at 2.
        ow_clock.DayStarted = true;
        daySetter.day = 2;
        Host.Build("h2ow2", () => World.Add<daySetter>("days2").dayStart = 0);
        Assert.Equal(2, daySetter.day);

        EventStarter main = null, alt = null;
        // Builds an h3s03 scene with the given cash, optionally sets o1f to o3f, adds a
        // conditionEVS choosing between step 30 (main) and 31 (alt), then runs one frame.
        void Condition(bool s3, float cash, bool flags = false)
        {
            World.Scene("h3s03", () =>
            {
                PlayerPrefs.SetFloat("cash", cash);
                foreach (string key in new[] { "o1f", "o2f", "o3f" })
                    if (flags) PlayerPrefs.SetInt(key, 1);
                EventScene.Tracker();
                conditionEVS c = World.Add<conditionEVS>("cond");
                c.s3 = s3;
                c.mainEVS = main = World.Step("30");
                c.altEVS = alt = World.Step("31");
            });
            Host.Frame();
        }
        // With s3 on day 1, 30000 cash starts alt and 12000 starts main; on day 3 with 4000
        // neither starts. Without s3 the flags decide: none set starts nothing, all three set
        // start main.
        daySetter.day = 1;
        Condition(true, 30000f);
        Assert.Equal(31, EventTracker.currentEvent);
        Condition(true, 12000f);
        Assert.Equal(30, EventTracker.currentEvent);
        daySetter.day = 3;
        Condition(true, 4000f);
        Assert.Equal(0, EventTracker.currentEvent);
        Condition(false, 0f);
        Assert.Equal(0, EventTracker.currentEvent);
        Condition(false, 0f, true);
        Assert.Equal(30, EventTracker.currentEvent);
        // day is static, so it is put back to 0 for later facts.
        daySetter.day = 0;
    }

    [Fact]
    public void MissionEndStoresTheClockAndReturnsThroughMef()
    {
        trig_EndArea end = null;
        PlayerS p = null;
        World.Scene("h2m2", () =>
        {
            Reset();
            // Action-scene player, menus, meta and a debug jMetaCont naming h2ow1 and h2day02; the
            // end area reports mission 2, challenge 1, and has a mef on the same object.
            p = PlayScene.Player(sceneDeclare.s.action);
            MenuScene.Basics();
            PlayScene.Meta();
            Clock(simplified: true);
            jMetaCont j = World.Add<jMetaCont>("j");
            j.isDebug = true;
            j.owScene = "h2ow1";
            j.nextDayScene = "h2day02";
            end = World.Add<trig_EndArea>("end");
            end.confirmUI = World.Child("confirm", end, false);
            end.missionID = 2;
            end.challengeID = 1;
            end.waitTime = 0.5f;
            end.m = end.gameObject.AddComponent<mef>();
        });
        Host.Frame();
        ow_clock.hours = 20;
        // With missions 1 and 3 done and hours at 20, entering the end area must mark mission2 and
        // o2f, start the music fade-out, set DayStarted, show confirmUI and block pausing.
        daySetter.mission1 = daySetter.mission3 = 1;
        Host.Send(end.gameObject, "OnTriggerEnter", p.GetComponent<Collider>());
        Assert.True(ow_clock.DayStarted && musicManager.instance.isFadingOut);
        Assert.True(end.confirmUI.activeSelf && metaCont.META.cannotPause);
        Assert.Equal(54, PlayerPrefs.GetInt("OYIZXN"));
        Assert.Equal((1, 1), (daySetter.mission2, PlayerPrefs.GetInt("o2f")));
        // The first click leaves NEXT null; after 30 frames a click sets NEXT to h2s09, cash to
        // 750 and timeMult to 1.8.
        Host.Tap("LMB");
        Assert.Null(transition.instance.NEXT);
        World.Frames(30);
        Host.Tap("LMB");
        Assert.Equal(750f, vars.cash);
        Assert.Equal("h2s09", transition.instance.NEXT);
        Assert.Equal(1.8f, ow_clock.instance.timeMult);

        // With mission1 cleared and hours at 12, returnToOWS2 on the mef component goes back to
        // h2ow1.
        daySetter.mission1 = 0;
        ow_clock.hours = 12;
        end.m.returnToOWS2();
        Assert.Equal("h2ow1", transition.instance.NEXT);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void MiniGameReturnAddsAnHourAndChecksTheQuota()
    {
        mef m = null;
        World.Scene("h3mg", () =>
        {
            Reset();
            MenuScene.Basics();
            Clock(simplified: true);
            World.Add<mgMetaCont>("mg");
            m = World.Add<mef>("mef");
        });
        Host.Frame();
        // At 19 with 12000 cash, returnToOWS3 stores hour 20, one later, goes to h3s16, zeroes
        // cash and clears DayStarted. At 10 it stores 11 and returns to h3ow1; at 19 again, now
        // with cash 0, it goes to h3f1.
        ow_clock.hours = 19;
        PlayerPrefs.SetFloat("cash", 12000f);
        m.returnToOWS3();
        Assert.Equal((20, "h3s16", 0f), (ow_clock.storedH, transition.instance.NEXT, vars.cash));
        Assert.False(ow_clock.DayStarted);
        ow_clock.hours = 10;
        m.returnToOWS3();
        Assert.Equal(("h3ow1", 11), (transition.instance.NEXT, ow_clock.storedH));
        ow_clock.hours = 19;
        m.returnToOWS3();
        Assert.Equal("h3f1", transition.instance.NEXT);
    }

    [Fact]
    public void MissionEntryConnectorsAndFastTravel()
    {
        PlayerS p = null;
        h3_mission mission = null;
        ow_connect connect = null;
        transportArea area = null;
        h3_transportation travel = null;
        DialogOW talk = null;
        World.Scene("h3ow1", () =>
        {
            Reset();
            p = PlayScene.Player(sceneDeclare.s.overworld);
            MenuScene.Basics();
            PlayScene.Meta();
            EventScene.Tracker();
            Clock(simplified: true);
            World.Add<Animator>("tiConnect");
            mission = World.Add<h3_mission>("mission");
            mission.nxScene = "h3m1";
            mission.connectUI = World.Child("missionUI", mission, false);
            connect = World.Add<ow_connect>("connect");
            connect.ct = ow_connect.connectType.transitionScene;
            connect.isOverworld = true;
            connect.nextSceneID = "h3shop";
            talk = EventScene.OverworldDialog("1", "Hey.", "Bye.");
            talk.GetComponent<EventStarter>().isFinal = true;
            area = World.Add<transportArea>("area");
            area.nextArea = World.Point(40f);
            travel = World.Add<h3_transportation>("travel");
            travel.loc = new[] { World.Point(0f), World.Point(50f), World.Point(60f) };
            travel.connectCanv = World.Child("connectCanv", travel, false);
            travel.transportCanv = World.Child("transportCanv", travel, false);
        });
        // Entering the mission area shows connectUI, and LMB sets NEXT to nxScene and stores the
        // current hour, 13.
        World.Frames(15);
        Collider player = p.GetComponent<Collider>();
        Host.Send(mission.gameObject, "OnTriggerEnter", player);
        Assert.True(mission.connectUI.activeSelf);
        ow_clock.hours = 13;
        Host.Tap("LMB");
        Assert.Equal(("h3m1", 13), (transition.instance.NEXT, ow_clock.storedH));
        Host.Send(mission.gameObject, "OnTriggerExit", player);
        // NEXT and inEvent are reset by hand so the next connector's asserts start from a known
        // state.
        transition.instance.NEXT = null;
        PlayerS.inEvent = false;

        // The transitionScene connector shows the tiConnect prompt; LMB is ignored while
        // PlayerS.inEvent is set and, once it is clear, sets NEXT to h3shop and hides the prompt.
        GameObject prompt = GameObject.Find("tiConnect");
        Host.Send(connect.gameObject, "OnTriggerEnter", player);
        Assert.True(prompt.activeSelf);
        PlayerS.inEvent = true;
        Host.Tap("LMB");
        Assert.Null(transition.instance.NEXT);
        PlayerS.inEvent = false;
        Host.Tap("LMB");
        Assert.Equal("h3shop", transition.instance.NEXT);
        Assert.False(prompt.activeSelf);
        // In dialog mode, CONNECT must start the owDialog's conversation and set inEvent.
        connect.ct = ow_connect.connectType.dialog;
        connect.owDialog = talk.GetComponent<EventStarter>();
        PlayerS.inEvent = false;
        connect.CONNECT();
        Assert.True(PlayerS.inEvent && talk.isTalking);
        Host.Tap("ESC");

        // In a transportArea, LMB followed by finishTrans must place the player at nextArea, x 40.
        Host.Send(area.gameObject, "OnTriggerEnter", player);
        Host.Tap("LMB");
        transition.instance.finishTrans();
        Assert.Equal(40f, p.transform.position.x, 3);
        Host.Send(area.gameObject, "OnTriggerExit", player);

        // Fast travel with transportID 0: LMB opens transportCanv, sets timeScale to 0 and sets
        // inEvent; key 1 leaves the canvas open, and RMB closes it, clears inEvent and restores
        // timeScale 1.
        travel.transportID = 0;
        Host.Send(travel.gameObject, "OnTriggerEnter", player);
        Assert.True(travel.connectCanv.activeSelf);
        Host.Tap("LMB");
        Assert.True(travel.transportCanv.activeSelf && Time.timeScale == 0f && PlayerS.inEvent);
        Host.Tap("1");
        Assert.True(travel.transportCanv.activeSelf);
        Host.Tap("RMB");
        Assert.False(travel.transportCanv.activeSelf || PlayerS.inEvent);
        Assert.Equal(1f, Time.timeScale);
        // Reopened, key 3 restores timeScale 1 at once, and finishTrans puts the player at loc[2],
        // x 60.
        Host.Send(travel.gameObject, "OnTriggerEnter", player);
        Host.Tap("LMB");
        Host.Tap("3");
        Assert.Equal(1f, Time.timeScale);
        transition.instance.finishTrans();
        Assert.Equal(60f, p.transform.position.x, 3);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void CharacterPickIdleUiAndOneFortune()
    {
        owh chars = null;
        IdleState idle = null;
        fortuneGiver fortune = null;
        World.Scene("h3ow1", () =>
        {
            chars = World.Add<owh>("owh");
            chars.pCharacters = new[] { new GameObject("a"), new GameObject("b"), new GameObject("c"), new GameObject("d") };
            idle = World.Add<IdleState>("idle");
            idle.timetoIdle = 0.5f;
            idle.idleUI = World.Add<Animator>("idleUI").transform;
            fortune = World.Add<fortuneGiver>("fortune");
            fortune.fortunes = new[] { "Luck.", "Rain." };
            fortune.fortuneText = World.Add<Text>("fortuneText");
            fortune.fortuneObj = World.Child("fortuneObj", fortune, false);
        });
        // cSelect is static: ChangeChar must show only pCharacters[2], and cSelect is put back to
        // 0 afterwards.
        owh.cSelect = 2;
        chars.ChangeChar();
        Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(chars.pCharacters, c => c.activeSelf));
        owh.cSelect = 0;

        // The idle UI is still hidden after 2 frames and must appear within 30 more, with
        // timetoIdle 0.5.
        World.Frames(2);
        Assert.False(idle.idleUI.gameObject.activeSelf);
        World.Frames(30);
        Assert.True(idle.idleUI.gameObject.activeSelf);

        // G shows one fortune from the list; ten more taps must leave the text unchanged, so only
        // one fortune is given.
        Host.Tap("G");
        string first = fortune.fortuneText.text;
        Assert.Contains(first, fortune.fortunes);
        Assert.True(fortune.fortuneObj.activeSelf);
        for (int i = 0; i < 10; i++) Host.Tap("G");
        Assert.Equal(first, fortune.fortuneText.text);
    }
}
