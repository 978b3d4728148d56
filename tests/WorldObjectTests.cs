using StandIn;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

public class WorldObjectTests
{
    /// <summary>
    /// Enter and Leave deliver the trigger message to every component on the zone's game object,
    /// with the given collider as the argument, just as a physics overlap would.
    /// </summary>
    static void Enter(Component zone, Collider who) => Host.Send(zone.gameObject, "OnTriggerEnter", who);
    static void Leave(Component zone, Collider who) => Host.Send(zone.gameObject, "OnTriggerExit", who);

    /// <summary>
    /// Builds the standard player scene and returns its PlayerS. The extra objects from more are
    /// created inside the same build, so they exist before Awake runs.
    /// </summary>
    static PlayerS Player(System.Action more)
    {
        PlayerS p = null;
        World.Scene("h1", () =>
        {
            // These are static and live outside the scene. Clearing both here means each test
            // starts with them false, whatever an earlier test left behind.
            PlayerS.inEvent = PlayerS.isLooking = false;
            p = PlayScene.Player(sceneDeclare.s.story);
            MenuScene.Basics();
            more();
        });
        return p;
    }

    [Fact]
    public void TeleportsAndAreaChangesMoveThePlayer()
    {
        Transform target = null;
        trigger_teleport tp = null;
        trigger_teleportHURT hurt = null;
        trigger_changeArea area = null;
        PlayerS p = Player(() =>
        {
            target = World.Point(10f, 0f, 10f);
            target.rotation = Quaternion.Euler(0f, 180f, 0f);
            tp = World.Add<trigger_teleport>("teleport");
            tp.newPoint = target;
            hurt = World.Add<AudioSource>("hurt").gameObject.AddComponent<trigger_teleportHURT>();
            hurt.tt = World.Point(-5f);
            hurt.tAnim = World.Add<Animator>("hurtAnim").transform;
            hurt.ac = new AudioClip();
            area = World.Add<AudioSource>("area").gameObject.AddComponent<trigger_changeArea>();
            area.tAnim = World.Add<Animator>("prompt").transform;
            area.newArea = World.Point(0f, 0f, 30f);
        });
        World.Frames(2);
        Collider c = p.GetComponent<Collider>();
        // The rock has no Player tag, so the teleport must ignore it. The player's own collider,
        // sent next, is the positive case.
        Enter(tp, World.Add<SphereCollider>("rock"));
        Assert.NotEqual(target.position, p.transform.position);
        Enter(tp, c);
        Assert.Equal(target.position, p.transform.position);
        // The target's 180 degree yaw should also carry over to the static camera look angle, not
        // just to the body.
        Assert.Equal(180f, FreeLookCam.m_LookAngle, 2);
        // Quaternion == is the engine's approximate comparison, so small float drift in the copied
        // rotation still passes.
        Assert.True(p.pModel.rotation == target.rotation);
        // The hurt teleport moves the player to x = -5 and plays its clip at once, with no click
        // needed.
        Enter(hurt, c);
        Assert.Equal(-5f, p.transform.position.x, 3);
        Assert.Contains(hurt.ac, Host.Sounds);
        // A click afterwards must not teleport again or move the player anywhere else.
        Host.Tap("LMB");
        Assert.Equal(-5f, p.transform.position.x, 3);
        Enter(area, c);
        // The prompt's "a" bool is only checked after a frame. Clicking while inside the area then
        // sends the player to z = 30.
        Host.Frame();
        Assert.True(area.tAnim.GetComponent<Animator>().GetBool("a"));
        Host.Tap("LMB");
        Assert.Equal(30f, p.transform.position.z, 3);
        Leave(area, c);
        Host.Frame();
        Assert.False(area.tAnim.GetComponent<Animator>().GetBool("a"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void PadsBounceAndTheCarCarriesItsRider()
    {
        Rigidbody player = null;
        MovingCar car = null;
        World.Scene("t1", () =>
        {
            player = World.Add<Rigidbody>("PLAYER");
            player.tag = "Player";
            player.gameObject.AddComponent<CapsuleCollider>();
            car = World.Add<MovingCar>("car");
            car.speed = 5f;
            car.points = new[] { World.Point(2f), World.Point(2f, 0f, 4f) };
        });
        // The pads are added after the build. A further frame runs before any message reaches
        // them.
        Host.Frame();
        Collider c = player.GetComponent<Collider>();
        Bouncy01 up = World.Add<Bouncy01>("pad");
        up.forceStrength = 7f;
        BouncyL side = World.Add<BouncyL>("padL");
        side.forceStrength = 3f;
        side.playerTrans = player.transform;
        Host.Frame();
        Enter(up, c);
        Enter(side, c);
        // Both pads act on the same rigidbody: the upward pad gives y = 7 and the side pad gives x
        // = -3, which add up to one velocity.
        Assert.Equal(new Vector3(-3f, 7f, 0f), player.velocity);
        // Zeroing velocity and position keeps the bounce from leaking into the car checks below.
        player.velocity = Vector3.zero;
        player.transform.position = Vector3.zero;

        // Ten frames pass with no rider, and the car must still be at the origin although it has a
        // speed and a path.
        World.Frames(10);
        Assert.Equal(Vector3.zero, car.transform.position);
        Enter(car, c);
        Assert.Same(car.transform, player.transform.parent);
        // 100 frames of 0.02 s at speed 5 allow up to 10 units of travel. The path is only 2 units
        // to (2,0,0) plus 4 to (2,0,4), so the car has time to reach and stay at the last point.
        // Its child rider ends up in the same place.
        World.Frames(100);
        Assert.Equal(new Vector3(2f, 0f, 4f), car.transform.position);
        Assert.Equal(new Vector3(2f, 0f, 4f), player.transform.position);
        Leave(car, c);
        // Leaving the car must unparent the rider again.
        Assert.Null(player.transform.parent);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void DoorsOpenAndOneShotTriggersFireOnce()
    {
        doorRot door = null;
        doorRotTrigger doorZone = null;
        Door animDoor = null;
        trigger_door soundDoor = null;
        trigger_release release = null;
        trigger_playAnim anim = null;
        trigger_disableGO hide = null;
        Collider c = null;
        World.Scene("h1", () =>
        {
            c = World.Add<CapsuleCollider>("player");
            c.tag = "Player";
            door = World.Add<AudioSource>("door").gameObject.AddComponent<doorRot>();
            door.rotSpeed = 10f;
            door.directionMultiplier = -3f;
            doorZone = World.Add<doorRotTrigger>("doorZone");
            doorZone.associatedDoor = door;
            animDoor = World.Add<Door>("animDoor");
            World.Child("panel", animDoor).AddComponent<Animator>();
            soundDoor = World.Add<AudioSource>("soundDoor").gameObject.AddComponent<trigger_door>();
            soundDoor.doorOBJ = World.Add<Animator>("slider").transform;
            soundDoor.doorSFX = new[] { new AudioClip { name = "open" }, new AudioClip { name = "shut" } };
            release = World.Add<AudioSource>("release").gameObject.AddComponent<trigger_release>();
            release.releaseObj = World.Add<Rigidbody>("boulder").transform;
            release.releaseObj.GetComponent<Rigidbody>().isKinematic = true;
            anim = World.Add<AudioSource>("playAnim").gameObject.AddComponent<trigger_playAnim>();
            anim.animObj = World.Add<Animator>("bridge").transform;
            hide = World.Add<trigger_disableGO>("hide");
            hide.objToDisable = new GameObject("barrier");
        });
        Host.Frame();
        // A click outside the door zone must leave the door shut.
        Host.Tap("LMB");
        Assert.False(door.open);
        Enter(doorZone, c);
        Host.Tap("LMB");
        World.Frames(60);
        // eulerAngles reports yaw in the 0 to 360 range, so 270 here means the door turned -90
        // degrees.
        Assert.Equal(270f, door.transform.eulerAngles.y, 0);
        Leave(doorZone, c);
        World.Frames(60);
        // After the player leaves, the door turns back to within one degree of its starting
        // rotation.
        Assert.True(Quaternion.Angle(door.transform.rotation, Quaternion.identity) < 1f);

        Animator panel = animDoor.transform.GetChild(0).GetComponent<Animator>();
        // The animated door opens for an untagged crate. It closes when the player leaves, and the
        // check reads the "Open" bool on its child panel.
        Enter(animDoor, World.Add<SphereCollider>("crate"));
        Host.Frame();
        Assert.True(panel.GetBool("Open"));
        Leave(animDoor, c);
        Host.Frame();
        Assert.False(panel.GetBool("Open"));

        Enter(soundDoor, c);
        Host.Frame();
        Assert.True(soundDoor.doorOBJ.GetComponent<Animator>().GetBool("open"));
        // The first clip plays on open and the second on close.
        Assert.Contains(soundDoor.doorSFX[0], Host.Sounds);
        Leave(soundDoor, c);
        Host.Frame();
        Assert.False(soundDoor.doorOBJ.GetComponent<Animator>().GetBool("open"));
        Assert.Contains(soundDoor.doorSFX[1], Host.Sounds);

        Enter(release, c);
        Assert.False(release.releaseObj.GetComponent<Rigidbody>().isKinematic);
        // Making the boulder kinematic again shows whether a second entry releases it. It must
        // not, because the trigger only fires once.
        release.releaseObj.GetComponent<Rigidbody>().isKinematic = true;
        Enter(release, c);
        Assert.True(release.releaseObj.GetComponent<Rigidbody>().isKinematic);
        Enter(anim, c);
        Animator bridge = anim.animObj.GetComponent<Animator>();
        Assert.True(bridge.GetBool("trigger"));
        // The animation trigger is cleared by hand so that a second entry would show up. The bool
        // staying false proves the trigger fires only once.
        bridge.ResetTrigger("trigger");
        Enter(anim, c);
        Assert.False(bridge.GetBool("trigger"));

        Enter(hide, c);
        Host.Tap("LMB");
        Assert.False(hide.objToDisable.activeSelf);
        // The engine overloads == to report destroyed objects as null. Assert.Null would fail here
        // because the C# reference is still set.
        Assert.True(hide == null);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void PickupIsCarriedTurnsWithThePlayerAndIsThrownUntilItHits()
    {
        TaltevioPlayer t = null;
        PickupArea area = null;
        PickupTaltevio box = null;
        World.Scene("t1", () =>
        {
            t = PlayScene.Taltevio();
            t.pickupPos = World.Child("hold", t).transform;
            t.pickupPos.localPosition = new Vector3(0f, 1f, 1f);
            area = World.Add<PickupArea>("area");
            area.playerTransform = t.transform;
            area.pickupSpeed = 50f;
            box = World.Add<SphereCollider>("box").gameObject.AddComponent<PickupTaltevio>();
            box.transform.position = new Vector3(0f, 1f, 3f);
            box.player = t.transform;
            box.AreaPickup = area.transform;
            area.pickup = box.transform;
        });
        Host.Frame();
        // Zeroing the player's velocity means only the throw moves the box later.
        t.RB.velocity = Vector3.zero;
        // Only the player's collider may start a pickup. The rock checks the negative case.
        Host.Send(area.gameObject, "OnTriggerStay", World.Add<SphereCollider>("rock"));
        Assert.False(box.pickupped);
        Host.Send(area.gameObject, "OnTriggerStay", t.GetComponent<Collider>());
        Assert.True(box.pickupped && area.canPickup);
        Assert.Same(t.transform, box.transform.parent);
        // The picked box snaps to the hold point, whose z is 1.
        Assert.Equal(1f, box.transform.position.z, 3);
        t.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Host.Frame();
        // While carried, the box turns with the player.
        Assert.True(box.transform.rotation == t.transform.rotation);
        // The click throws the box. Facing yaw 90 means forward is +x, so the box must move more
        // than 0.5 along x in five frames while z stays put.
        Host.Tap("LMB");
        Assert.Null(box.transform.parent);
        Vector3 thrown = box.transform.position;
        World.Frames(5);
        Assert.True(box.transform.position.x - thrown.x > 0.5f);
        Assert.Equal(thrown.z, box.transform.position.z, 3);
        // The wall hit stops the box dead, so its position is unchanged over the next five frames.
        Host.Send(box.gameObject, "OnCollisionEnter", Host.CollisionWith(World.Add<BoxCollider>("wall")));
        Vector3 stopped = box.transform.position;
        World.Frames(5);
        Assert.Equal(stopped, box.transform.position);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void PropsSpinBlinkSwapFadeAndHide()
    {
        fn_rotate spin = null;
        FuncRotate spinZ = null, spinX = null;
        Blink eyes = null;
        ChangeMat mat = null;
        OutlineFade outline = null;
        GameObject replacement = null, parent = null, self = null, sub = null;
        var open = new Texture();
        var shut = new Texture();
        World.Scene("props", () =>
        {
            // The pref is set before the build so subCheck sees it during startup. The test
            // expects the object to be destroyed.
            PlayerPrefs.SetInt("sub", 1);
            spin = World.Add<fn_rotate>("spin");
            spin.speedY = 90f;
            spin.rotY = true;
            spinZ = World.Add<FuncRotate>("spinZ");
            spinZ.ORIENTATION = FuncRotate.orient.z;
            spinZ.rotSpeed = 90f;
            spinZ.orientDir = -5f;
            spinX = World.Add<FuncRotate>("spinX");
            spinX.rotSpeed = 135f;
            spinX.orientDir = 1f;
            World.Add<CollectableSecret>("secret").dialog = World.Add<Animator>("secretDialog").transform;
            World.Add<decal>("decal");
            eyes = World.Add<SkinnedMeshRenderer>("eyes").gameObject.AddComponent<Blink>();
            eyes.GetComponent<SkinnedMeshRenderer>().materials = new[] { PlayScene.NewMaterial() };
            eyes.blinkTex = new[] { open, shut };
            eyes.blinkRate = 0.5f;
            mat = World.Add<Renderer>("mat").gameObject.AddComponent<Animator>().gameObject.AddComponent<ChangeMat>();
            mat.materials = new[] { PlayScene.NewMaterial(), PlayScene.NewMaterial() };
            mat.object1 = replacement = Host.Prefab("replacement");
            outline = World.Add<SkinnedMeshRenderer>("outline").gameObject.AddComponent<OutlineFade>();
            outline.GetComponent<SkinnedMeshRenderer>().materials = new[] { PlayScene.NewMaterial(), PlayScene.NewMaterial() };
            outline.matID = new[] { 0, 1 };
            outline.distToEnd = 5f;
            outline.changeSpeed = 2f;
            new GameObject("CAM").transform.position = new Vector3(0f, 0f, 2f);
            parent = World.Add<disableAll>("parent").gameObject;
            World.Child("kid", parent.transform);
            self = World.Add<disableSelf>("self").gameObject;
            sub = World.Add<subCheck>("sub").gameObject;
        });
        // Fifty frames of 0.02 s make one second. The spin at 90 per second reaches a yaw of 90,
        // and spinZ is expected at 270 on z.
        World.Frames(50);
        Assert.Equal(90f, spin.transform.eulerAngles.y, 0);
        Assert.Equal(270f, spinZ.transform.eulerAngles.z, 0);
        // A 135 degree x rotation reads back from eulerAngles as (45,180,180), so the check
        // compares rotations by angle instead.
        Assert.True(Quaternion.Angle(spinX.transform.rotation, Quaternion.Euler(135f, 0f, 0f)) < 1f);
        Assert.Equal(0.001f, GameObject.Find("decal").transform.position.z, 5);
        // disableAll stays active itself but switches off its child.
        Assert.True(parent.activeSelf && !parent.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(self.activeSelf);
        Assert.True(sub == null);
        Material eye = eyes.GetComponent<SkinnedMeshRenderer>().materials[0];
        Assert.Same(open, eye.mainTexture);
        World.Frames(10);
        // The eye texture starts on the open frame and has moved to the shut frame ten frames
        // later.
        Assert.Same(shut, eye.mainTexture);
        // The camera object sits 2 units away, inside distToEnd of 5, so the outline alpha on
        // material 1 should be near full.
        Assert.True(outline.GetComponent<SkinnedMeshRenderer>().materials[1].GetColor("_OutlineColor").a > 0.9f);

        Host.Tap("LMB");
        // The first click swaps the renderer to the second material, and the third click sets the
        // animator's "End" bool.
        Assert.Same(mat.materials[1], mat.GetComponent<Renderer>().sharedMaterial);
        Host.Tap("LMB");
        Host.Tap("LMB");
        Assert.True(mat.GetComponent<Animator>().GetBool("End"));
        // End is called directly, in place of an animation event. A frame later the component is
        // gone and the replacement exists under the engine's "(Clone)" name.
        mat.End();
        Host.Frame();
        Assert.True(mat == null);
        Assert.NotNull(GameObject.Find("replacement(Clone)"));
        // Moving the camera 50 units away, beyond distToEnd, should fade the outline almost to
        // zero over 60 frames.
        GameObject.Find("CAM").transform.position = new Vector3(0f, 0f, 50f);
        World.Frames(60);
        Assert.True(outline.GetComponent<SkinnedMeshRenderer>().materials[1].GetColor("_OutlineColor").a < 0.1f);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void MissionZoneSpawnerActorsAndSmallHelpers()
    {
        PlayerS p = Player(() => { });
        // A default-size box centred at y = -0.5 has its top at y = 0, which is where the falling
        // actor at x = 20 is expected to land.
        World.Add<BoxCollider>("ground0").transform.position = new Vector3(20f, -0.5f, 0f);
        mTrigger zone = World.Add<mTrigger>("mission");
        zone.ui = World.Add<Animator>("overlay").transform;
        startCreate spawner = World.Add<startCreate>("spawner");
        spawner.template = Host.Prefab("spawned");
        spawner.template.AddComponent<startCreateSCRIPT>();
        spawner.transform.position = new Vector3(4f, 0f, 0f);
        moveRBactor actor = World.Add<Rigidbody>("actor").gameObject.AddComponent<moveRBactor>();
        actor.transform.position = new Vector3(20f, 5f, 0f);
        actor.newPos = World.Point(1f);
        NavMeshAgent walker = World.Add<NavMeshAgent>("walker");
        moveRigidBodyActorTest nav = World.Add<moveRigidBodyActorTest>("nav");
        nav.Actor = walker.transform;
        nav.newPos = World.Point(0f, 0f, 3f);
        CountDownMultiplier mult = World.Add<CountDownMultiplier>("mult");
        mult.BaseDMG = 1f;
        idleColor colours = World.Add<Image>("idle").gameObject.AddComponent<idleColor>();
        colours.colors = new[] { Color.red, Color.white };
        World.Frames(3);
        // The spawner instantiates its template at its own position.
        Assert.Equal(new Vector3(4f, 0f, 0f), GameObject.Find("spawned(Clone)").transform.position);
        Assert.Equal(0f, actor.transform.position.y, 3);
        Assert.True(actor.transform.position.x > 20f);
        Enter(zone, p.GetComponent<Collider>());
        Host.Frame();
        Assert.True(zone.ui.GetComponent<Animator>().GetBool("Trig"));
        Host.Tap("LMB");
        // Clicking inside the mission zone is expected to set the player's speed to 0.
        Assert.Equal(0f, p.speed);
        Leave(zone, p.GetComponent<Collider>());
        Host.Frame();
        Assert.False(zone.ui.GetComponent<Animator>().GetBool("Trig"));
        World.Frames(60);
        // The nav walker should arrive at the target's z of 3 within 60 frames.
        Assert.Equal(3f, walker.transform.position.z, 3);
        mult.DMG = 2f;
        World.Frames(30);
        // DMG decays from 2 back toward the BaseDMG of 1. It is partway down after 30 frames and
        // at or under 1 after 60.
        Assert.True(mult.DMG < 1.5f && mult.DMG >= 0.98f);
        World.Frames(30);
        Assert.True(mult.DMG <= 1f);
        // altNumber toggles between the two colours, and the first call gives white.
        colours.altNumber();
        Assert.Equal(Color.white, colours.GetComponent<Image>().color);
        colours.altNumber();
        Assert.Equal(Color.red, colours.GetComponent<Image>().color);
        GameObject cash = World.Add<gCashAnimEvent>("cashAnim").gameObject;
        cash.GetComponent<gCashAnimEvent>().finishAnimation();
        Assert.False(cash.activeSelf);
        animation_unlockCursor unlock = World.Add<animation_unlockCursor>("unlock");
        // The UI child is created inactive, so activeSelf being true afterwards shows that
        // unlockCursor switched it on.
        unlock.UI = World.Child("ui", unlock, false);
        unlock.unlockCursor();
        Assert.True(unlock.UI.activeSelf);
        Assert.Empty(Host.Exceptions);
    }
}
