/*
 * Drives the player controllers through movement, jumping, aiming, damage, death and interaction,
 * checking positions, velocities, animator parameters and the clips recorded in Host.Sounds. The
 * PlayerS helper resets the static event and look flags, builds the player from PlayScene and can
 * move the starting point before the scene starts. The Taltevio helper builds the platformer, runs
 * one frame and zeroes its velocity so each check starts at rest. The chapter-two test wires a
 * first-person controller with trigger zones and calls OnTriggerEnter/Exit directly through
 * Host.Send instead of moving into the zones.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// The optional callback gets startingPos[0] inside the build, so any change to it applies
    /// before the player spawns.
    /// </summary>
    static PlayerS Player(System.Action<Transform> start = null)
    {
        PlayerS p = null;
        World.Scene("h1", () =>
        {
            // These statics outlive a scene and are cleared on each build.
            PlayerS.inEvent = PlayerS.isLooking = false;
            p = PlayScene.Player(sceneDeclare.s.action);
            start?.Invoke(GameObject.Find("holder").GetComponent<holderPlayer>().startingPos[0]);
            MenuScene.Basics();
            PlayScene.Meta();
            p.switchClip = new AudioClip { name = "switch" };
        });
        return p;
    }

    [Fact]
    public void ThirdPersonPlayerStartsMovesJumpsAimsAndFreezes()
    {
        PlayerS p = Player(start =>
        {
            start.position = new Vector3(3f, 0f, 4f);
            start.rotation = Quaternion.Euler(0f, 90f, 0f);
        });
        // After 15 frames the camera look angle equals the start point's 90° yaw and the player
        // stands at its x = 3.
        World.Frames(15);
        Assert.Equal(90f, FreeLookCam.m_LookAngle, 3);
        Assert.Equal(3f, p.transform.position.x, 3);

        // Walking forward for 25 frames from z = 4 must pass z = 6; it also sets walk, plays the
        // first step clip and keeps the model within 45° of forward.
        Host.SetAxis("Vertical", 1f);
        World.Frames(25);
        Assert.True(p.transform.position.z > 6f);
        Assert.True(p.pAnim.GetBool("walk"));
        Assert.Contains(p.walkClips[0], Host.Sounds);
        Assert.True(Quaternion.Angle(p.pModel.rotation, Quaternion.identity) < 45f);
        Host.SetAxis("Vertical", 0f);
        // Velocity and position are reset so the jump starts from rest at the origin.
        p.GetComponent<Rigidbody>().velocity = Vector3.zero;
        p.transform.position = Vector3.zero;

        // Space sets jmp and plays the jump clip; 20 frames later the player is above y = 1 and
        // falling, and within 60 more frames the landing clip has played.
        Host.Tap("SPC");
        Host.Frame();
        Assert.True(p.pAnim.GetBool("jmp"));
        Assert.Contains(p.jumpClip, Host.Sounds);
        World.Frames(20);
        Assert.True(p.transform.position.y > 1f && p.pAnim.GetBool("fall"));
        World.Frames(60);
        Assert.Contains(p.landClip, Host.Sounds);
        // After a drop from y = 1 the sound list is cleared, so the landing clip found after the
        // next frame comes from snapping back to y = 0.
        p.transform.position = Vector3.up;
        World.Frames(20);
        Host.Sounds.Clear();
        p.GetComponent<Rigidbody>().velocity = Vector3.zero;
        p.transform.position = new Vector3(0f, 0f, 0f);
        Host.Frame();
        Assert.Contains(p.landClip, Host.Sounds);

        World.Frames(15);
        // Holding RMB plays the switch clip and sets s; the Swap message then finishes the switch
        // to the aim camera, crosshair and locked cursor, with the free-look rig off.
        Host.Press("RMB");
        Host.Frame();
        Assert.Contains(p.switchClip, Host.Sounds);
        Assert.True(p.switchUI.GetComponent<Animator>().GetBool("s"));
        Host.Send(World.Add<UISwap>("swapEvent").gameObject, "Swap");
        Host.Frame();
        Assert.True(p.camReal.enabled && !p.camToDisable.activeSelf && p.cursor.activeSelf);
        Assert.False(holderPlayer.camRig.GetComponent<FreeLookCam>().enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        World.Frames(15);
        // Releasing RMB clears isLooking and brings the free camera back.
        Host.Release("RMB");
        Host.Frame();
        Assert.False(PlayerS.isLooking || p.camReal.enabled);
        Assert.True(p.camToDisable.activeSelf);

        // Both inEvent and disableRB keep a forward axis of 1 from moving the player; after
        // enableRB the held axis moves it past z = 0.5 in 10 frames.
        PlayerS.inEvent = true;
        Host.SetAxis("Vertical", 1f);
        World.Frames(10);
        Assert.Equal(0f, p.transform.position.z, 3);
        PlayerS.inEvent = false;
        p.disableRB();
        Assert.True(p.GetComponent<Rigidbody>().isKinematic);
        World.Frames(10);
        Assert.Equal(0f, p.transform.position.z, 3);
        p.enableRB();
        World.Frames(10);
        Assert.True(p.transform.position.z > 0.5f);
        holderPlayer holder = holderPlayer.instance;
        // A second start point turned 180° is added and selected; SetPos moves the player there
        // and the look angle follows.
        holder.startingPos = new[] { holder.startingPos[0], World.Point(1f) };
        holder.startingPos[1].rotation = Quaternion.Euler(0f, 180f, 0f);
        holder.setStartingPos(1);
        holder.SetPos();
        Assert.Equal(180f, FreeLookCam.m_LookAngle, 3);
        Assert.Empty(Host.Exceptions);

        GameObject protag = null;
        // In h0 the protag object is placed exactly on the PlayerStart position.
        World.Scene("h0", () =>
        {
            protag = new GameObject("protag");
            World.Add<PlayerStart>("start").transform.position = new Vector3(7f, 1f, 0f);
        });
        Assert.Equal(new Vector3(7f, 1f, 0f), protag.transform.position);
    }

    [Fact]
    public void HealthTakesHitsBrieflyProtectsAndRunsTheDeath()
    {
        PlayerS p = Player();
        PlayerH h = p.GetComponent<PlayerH>();
        // The death material is set before the first frame.
        h.deathMat = new[] { PlayScene.NewMaterial() };
        Host.Frame();
        Shooting s = p.GetComponent<Shooting>();
        // With ammo at 2, one hit costs a health point, starts both hurt animators and raises ammo
        // to 3.
        s.ammoAMT = 2f;
        h.PDMG(1);
        Assert.Equal(2, h.health);
        Assert.True(h.hurtAnim.GetBool("a") && h.healthHurt.GetBool("a"));
        Assert.Equal(3f, s.ammoAMT, 3);
        // An immediate second hit falls inside the 0.5 s window and changes nothing; the HP text
        // shows 2 after a frame.
        h.PDMG(1);
        Assert.Equal(2, h.health);
        Host.Frame();
        Assert.Equal("2", h.hpInt.text);
        World.Frames(30);
        // After 30 frames a 2-point hit brings health from 2 to 0 and runs the death: pausing
        // blocked, movement disabled, death sound, d animation, kinematic body, music fading and
        // the death material swapped in.
        h.PDMG(2);
        Assert.Equal(0, h.health);
        Host.Frame();
        Assert.True(h.DEAD && metaCont.META.cannotPause && !p.enabled);
        Assert.Contains(soundManager.instance.perfectDeath, Host.Sounds);
        Assert.True(p.pAnim.GetBool("d") && p.GetComponent<Rigidbody>().isKinematic);
        Assert.True(musicManager.instance.isFadingOut);
        Assert.Same(h.deathMat[0], p.mesh.GetComponent<SkinnedMeshRenderer>().materials[0]);
        Assert.False(h.deathUI.activeSelf);
        // The death UI and the cursor appear only after a further 30 frames.
        World.Frames(30);
        Assert.True(h.deathUI.activeSelf && Cursor.visible);

        // On a fresh player in mission mode with a simplified clock, a hit leaves health at 3 and
        // moves the clock from 0 to 30 minutes.
        p = Player();
        h = p.GetComponent<PlayerH>();
        ow_clock clock = World.Add<ow_clock>("clock");
        clock.simplified = true;
        clock.clockT = clock.gameObject.AddComponent<Text>();
        Host.Frame();
        ow_clock.minutes = 0;
        h.MISSION = true;
        h.PDMG(1);
        Assert.Equal((3, 30), (h.health, ow_clock.minutes));
        Assert.Empty(Host.Exceptions);
    }

    static TaltevioPlayer Taltevio()
    {
        TaltevioPlayer t = null;
        World.Scene("t1", () => t = PlayScene.Taltevio());
        Host.Frame();
        // Velocity is zeroed after the first frame so tests start at rest.
        t.RB.velocity = Vector3.zero;
        return t;
    }

    [Fact]
    public void TaltevioPlayerRunsJumpsFallsFastAndTakesHits()
    {
        TaltevioPlayer t = Taltevio();
        Rigidbody rb = t.RB;
        Animator a = t.PlayerModel.GetComponent<Animator>();
        // A right input for 10 frames gives positive x speed with Move set and Falling clear.
        Host.SetAxis("Horizontal", 1f);
        World.Frames(10);
        Assert.True(rb.velocity.x > 0f && a.GetBool("Move") && !a.GetBool("Falling"));
        Host.SetAxis("Horizontal", 0f);
        rb.velocity = Vector3.zero;

        World.Frames(15);
        // A grounded jump sets vertical speed to JumpForce, 5; after 12 frames the model is
        // falling.
        Host.Tap("SPC");
        Host.Frame();
        Assert.Equal(5f, rb.velocity.y, 3);
        World.Frames(12);
        Assert.True(a.GetBool("Falling"));
        // A tap while falling gives another 5 upward; after the third tap JumpInt reads 1.
        Host.Tap("SPC");
        Host.Frame();
        Assert.Equal(5f, rb.velocity.y, 3);
        World.Frames(12);
        Host.Tap("SPC");
        Host.Frame();
        Assert.Equal(1, a.GetInteger("JumpInt"));
        World.Frames(12);
        float before = rb.velocity.y;
        // A further tap in the air lowers vertical speed instead of raising it, and holding LMB
        // for three frames lowers it by more than 3 more.
        Host.Tap("SPC");
        Host.Frame();
        Assert.True(rb.velocity.y < before);
        float slow = rb.velocity.y;
        Host.Press("LMB");
        World.Frames(3);
        Host.Release("LMB");
        Assert.True(rb.velocity.y < slow - 3f);

        t = Taltevio();
        Color normal = t.PlayerModel.GetChild(0).GetComponent<Renderer>().materials[1].color;
        t.invulnColor = Color.red;
        // One hit takes health from 3 to 2 and tints materials[1] with invulnColor; the original
        // colour is back within 55 frames.
        t.TakeDMG();
        Assert.Equal(2, t.health);
        Assert.Equal(Color.red, t.PlayerModel.GetChild(0).GetComponent<Renderer>().materials[1].color);
        World.Frames(55);
        Assert.Equal(normal, t.PlayerModel.GetChild(0).GetComponent<Renderer>().materials[1].color);
        // bounce sets vertical speed to JumpForce, 5.
        t.bounce();
        Assert.Equal(5f, t.RB.velocity.y, 3);
        t.RB.velocity = Vector3.zero;
        // While talking, neither the forward axis nor Space moves the player: forward speed stays
        // 0 and there is no upward speed.
        t.isTalking = true;
        Host.SetAxis("Vertical", 1f);
        Host.Tap("SPC");
        World.Frames(5);
        Assert.Equal(0f, t.RB.velocity.z, 3);
        Assert.True(t.RB.velocity.y <= 0f);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void TaltevioPlayerV2JumpsWithItsFullVerticalSpeed()
    {
        TaltevioPlayerV2 t = null;
        World.Scene("t0", () =>
        {
            GameObject go = new GameObject("PLAYER");
            go.AddComponent<AudioSource>();
            go.AddComponent<Rigidbody>();
            t = go.AddComponent<TaltevioPlayerV2>();
            World.Child("model", t).AddComponent<Animator>();
            t.Camera = new GameObject("camera").transform;
            t.playerFoot = World.Child("foot", t).transform;
            t.ground = 1 << PlayScene.GroundLayer;
            t.rad = 0.2f;
            t.JumpForce = 5f;
            t.jumpCooldown = 0.2f;
            // A very high speed, so that within 10 frames of running right and jumping the player
            // clears 0.5 on both x and y.
            t.OldSpeed = t.MaxSpeed = 300f;
            t.stepFloat = 0.3f;
            PlayScene.Floor();
        });
        World.Frames(15);
        Host.SetAxis("Horizontal", 1f);
        Host.Tap("SPC");
        World.Frames(10);
        Assert.True(t.transform.position.y > 0.5f);
        Assert.True(t.transform.position.x > 0.5f);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void ChapterTwoPlayerFightsTalksAndCarries()
    {
        CH2Controller ch = null;
        TriggerWep wep = null;
        CombatFPS combat = null;
        NPCh2 npc = null;
        PickupObject box = null;
        World.Scene("ch2", () =>
        {
            // All four chapter-two statics are cleared so an earlier test cannot leave them set.
            CH2Controller.actionArea = CH2Controller.talkArea = CH2Controller.pickupArea = CH2Controller.holding = false;
            GameObject go = new GameObject("PLAYERCH2") { tag = "Player" };
            go.AddComponent<CapsuleCollider>();
            go.AddComponent<FirstPersonController>().m_JumpSpeed = 10f;
            go.AddComponent<Camera>();
            go.AddComponent<AudioSource>();
            ch = go.AddComponent<CH2Controller>();
            ch.clips = new[] { new AudioClip { name = "enter" }, new AudioClip { name = "holster" }, new AudioClip { name = "deny" }, new AudioClip { name = "attack" } };
            ch.wepObj = World.Child("weapon", ch).transform;
            ch.wepObj.gameObject.AddComponent<Animator>();
            ch.selectUI = World.Add<Animator>("selectUI").transform;
            ch.holdingPOS = World.Child("hold", ch).transform;
            ch.holdingPOS.localPosition = new Vector3(0f, 0f, 1f);
            ch.r = 3f;
            ch.TimeBetweenAttack = 1f;
            ch.canPickup = true;
            wep = World.Add<TriggerWep>("actionZone");
            combat = World.Add<CombatFPS>("combat");
            combat.WeaponModel = ch.wepObj;
        });
        // Building the scene turns the jump speed of 10 into 0.
        Assert.Equal(0f, ch.GetComponent<FirstPersonController>().m_JumpSpeed);
        Host.Frame();
        Collider player = ch.GetComponent<Collider>();
        // The mouse sits at screen centre for the clicks that follow.
        Host.SetMouse(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));

        var crate = World.Add<BoxCollider>("crate");
        crate.gameObject.AddComponent<Breakable>();
        // The crate sits 2 ahead, inside the 3-unit reach r.
        crate.transform.position = new Vector3(0f, 0f, 2f);
        // Entering the weapon zone sets SetUp and plays the enter clip.
        Host.Send(wep.gameObject, "OnTriggerEnter", player);
        Host.Frame();
        Assert.True(ch.wepObj.GetComponent<Animator>().GetBool("SetUp"));
        Assert.Contains(ch.clips[0], Host.Sounds);
        // Two clicks in a row play the attack clip once, because of the 1 s TimeBetweenAttack; the
        // crate is destroyed, and Unity's null comparison reports it as null.
        Host.Tap("LMB");
        Host.Tap("LMB");
        Assert.Single(Host.Sounds.FindAll(s => s == ch.clips[3]));
        Assert.True(crate == null);
        // Leaving the zone clears SetUp.
        Host.Send(wep.gameObject, "OnTriggerExit", player);
        Host.Frame();
        Assert.False(ch.wepObj.GetComponent<Animator>().GetBool("SetUp"));

        // The NPC stands 4 ahead with a 5-radius trigger sphere and two lines of dialogue.
        npc = World.Add<BoxCollider>("npc").gameObject.AddComponent<NPCh2>();
        npc.transform.position = new Vector3(0f, 0f, 4f);
        npc.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        npc.GetComponent<SphereCollider>().radius = 5f;
        npc.UI = World.Add<Animator>("panel").transform;
        npc.textUI = World.Add<Text>("line");
        npc.dialogueText = new[] { "Hello.", "Bye." };
        npc.timeDelay = 0.1f;
        Host.Frame();
        // A click before entering the trigger starts nothing; after entering, a click starts the
        // talk and sets Confirm on the select UI.
        Host.Tap("LMB");
        Assert.False(npc.isTalking);
        Host.Send(npc.gameObject, "OnTriggerEnter", player);
        Host.Tap("LMB");
        Assert.True(npc.isTalking);
        Assert.True(ch.selectUI.GetComponent<Animator>().GetBool("Confirm"));
        World.Frames(10);
        // After the 0.1 s delay, a click moves to the second line, and one more click ends the
        // talk.
        Host.Tap("LMB");
        Assert.Equal("Bye.", npc.textUI.text);
        World.Frames(10);
        Host.Tap("LMB");
        Assert.False(npc.isTalking);
        Host.Send(npc.gameObject, "OnTriggerExit", player);
        Object.Destroy(npc.gameObject);
        Host.Frame();

        box = World.Add<BoxCollider>("box").gameObject.AddComponent<PickupObject>();
        box.gameObject.AddComponent<Rigidbody>();
        // The box is 3 ahead; the second object at (5, 0, 5) checks that only the targeted object
        // is picked up.
        box.transform.position = new Vector3(0f, 0f, 3f);
        box.player = ch.transform;
        box.moveSpeed = 5f;
        PickupObject other = World.Add<BoxCollider>("other").gameObject.AddComponent<PickupObject>();
        other.player = ch.transform;
        other.moveSpeed = 5f;
        other.transform.position = new Vector3(5f, 0f, 5f);
        Host.Frame();
        // Entering the box trigger and clicking picks it up: holding set, body kinematic, parented
        // to the hold point.
        Host.Send(box.gameObject, "OnTriggerEnter", player);
        Host.Tap("LMB");
        Assert.True(CH2Controller.holding && box.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(ch.holdingPOS, box.transform.parent);
        // After 30 frames the box has moved toward the hold point 1 ahead to below z = 1.5, and
        // the other object has not moved.
        World.Frames(30);
        Assert.True(box.transform.position.z < 1.5f);
        Assert.Equal(new Vector3(5f, 0f, 5f), other.transform.position);
        // A second click throws the box forward and makes it dynamic again.
        Host.Tap("LMB");
        Assert.False(CH2Controller.holding || box.GetComponent<Rigidbody>().isKinematic);
        Assert.True(box.GetComponent<Rigidbody>().velocity.z > 0f);
        Assert.DoesNotContain(ch.clips[2], Host.Sounds);
        // With pickup disabled, a click plays the deny clip, clips[2].
        ch.canPickup = false;
        Host.Tap("LMB");
        Assert.Contains(ch.clips[2], Host.Sounds);
        Assert.Empty(Host.Exceptions);
    }
}
