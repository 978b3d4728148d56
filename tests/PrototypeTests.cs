/*
 * Drives player, weapon and camera components with scripted input, then checks the motion,
 * animator flags, sounds and state they leave. Each test builds a scene inside a World.Scene
 * callback and lets one Host.Frame pass. It then feeds axes and button taps through Host and reads
 * rigidbody velocities, transforms and animator parameters. Body and Model share one layout: the
 * Animator sits on child 0, so Model reads what Body built. Every test ends by asserting that
 * Host.Exceptions is empty, which also covers components whose state is never checked.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class PrototypeTests
{
    /// <summary>A body with a Rigidbody, an AudioSource and its model as child 0 with an Animator.</summary>
    static T Body<T>(string name = "player") where T : Component
    {
        var go = new GameObject(name);
        go.AddComponent<Rigidbody>();
        go.AddComponent<AudioSource>();
        World.Child("model", go.transform).AddComponent<Animator>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Relies on the model being the first child; putting any other child ahead of it in Body would
    /// make every Model call read the wrong object.
    /// </summary>
    static Animator Model(Component c) => c.transform.GetChild(0).GetComponent<Animator>();

    /// <summary>
    /// Holds the axis for the given number of frames and then puts it back to zero, so the next
    /// step of a test starts with no input on that axis.
    /// </summary>
    static void Move(string axis, float value, int frames = 10)
    {
        Host.SetAxis(axis, value);
        World.Frames(frames);
        Host.SetAxis(axis, 0f);
    }

    [Fact]
    public void RigidbodyPrototypesWalkAndJump()
    {
        // Locals start as null outside the scene callback so the callback can assign them and the
        // assertions after it can reach them.
        Simple3D_Player s = null;
        BasicPlayerFull b = null;
        Player plain = null;
        World.Scene("proto", () =>
        {
            s = Body<Simple3D_Player>();
            // The chained assignment gives all four fields the value 10.
            s.Speed = s.OldSpeed = s.MaxSpeed = s.TurnSpeed = 10f;
            s.JumpForce = 5f;
            s.playerClips = new[] { new AudioClip { name = "jump" } };
            b = Body<BasicPlayerFull>("full");
            b.JumpForce = 5f;
            b.OldSpeed = b.TurnSpeed = 10f;
            b.playerClips = s.playerClips;
            plain = Body<Player>("plain");
            plain.camera = World.Point(0f);
            plain.groundedSpeed = plain.inAirSpeed = 10f;
            // Only the shared camera is set on this body and no reference is kept, so it is
            // checked only by the final Host.Exceptions assertion.
            Body<overviewPlayer>("top").Camera = plain.camera;
        });
        // One frame passes with no input before any axis is set.
        Host.Frame();
        Move("Vertical", 1f);
        // Forward input is expected to give s a positive z velocity and to set its model's Move
        // flag.
        Assert.True(s.GetComponent<Rigidbody>().velocity.z > 0f && Model(s).GetBool("Move"));
        Assert.True(plain.GetComponent<Rigidbody>().velocity.z > 0f);
        Assert.False(Model(s).GetBool("Falling") || Model(b).GetBool("Falling"));
        // Forward motion is cleared so the sideways step and the jump below start from rest.
        s.GetComponent<Rigidbody>().velocity = b.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Move("Horizontal", 1f);
        // A sideways step on +x is expected to turn each model toward a local yaw of 90, and the
        // range accepts 60 to 90 because the turn may not finish in ten frames.
        foreach (Component c in new Component[] { s, b }) Assert.InRange(Model(c).transform.localEulerAngles.y, 60f, 90f);
        Host.Tap("RMB");
        // The jump should set y velocity to JumpForce, 5, compared to three decimal places.
        Assert.Equal(5f, s.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.True(Model(s).GetBool("Jump"));
        Assert.Contains(s.playerClips[0], Host.Sounds);
        // The same tap leaves b's y velocity at 0. Once level is 2, the next tap gives 5, so the
        // test expects b's jump to depend on level.
        Assert.Equal(0f, b.GetComponent<Rigidbody>().velocity.y);
        b.level = 2;
        b.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Tap("RMB");
        // Left click on b is expected to set the model's Attack flag.
        Host.Tap("LMB");
        Assert.Equal(5f, b.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.True(Model(b).GetBool("Attack"));
        Assert.Empty(Host.Exceptions);

        Player01 p1 = null;
        Player02 p2 = null;
        PlayerCH1 ch1 = null;
        HackNSlashTest hs = null;
        Full3DControllerV1 full = null;
        // A second scene replaces the first, so the bodies built above are no longer used.
        World.Scene("proto", () =>
        {
            p1 = Body<Player01>("p1");
            // p1 gets a pivot under its model with four children c0 to c3.
            Transform pivot = World.Child("pivot", p1.transform.GetChild(0)).transform;
            for (int i = 0; i < 4; i++) World.Child("c" + i, pivot);
            p1.Speed = 10f;
            p1.RotSpeed = 4f;
            p1.JumpSpeed = 5f;
            p2 = Body<Player02>("p2");
            // p2 gets a pivot child with a cam child under it.
            World.Child("cam", World.Child("pivot", p2).transform);
            p2.Speed = 10f;
            p2.JumpForce = 5f;
            p2.dashForce = 8f;
            p2.rotSpeed = 2f;
            ch1 = Body<PlayerCH1>("ch1");
            ch1.camT = World.Point(0f);
            ch1.camT.rotation = Quaternion.Euler(0f, 90f, 0f);
            ch1.canJump = true;
            ch1.jumpForce = 5f;
            ch1.Speed = 1f;
            hs = Body<HackNSlashTest>("hs");
            hs.speed = 5f;
            hs.jumpForce = 5f;
            full = Body<Full3DControllerV1>("full");
            full.playerModel = full.transform.GetChild(0);
            full.camera = World.Point(0f);
            full.camera.rotation = Quaternion.Euler(0f, 90f, 0f);
            full.Speed = 0.1f;
            full.JumpForce = 5f;
            full.TurnSpeed = 1f;
            full.range = 0.2f;
            full.footOffset = 1f;
            full.transform.position = new Vector3(0f, 0.1f, 0f);
            // Shifting 1 by the layer number gives a mask with only that layer's bit; for layer 8
            // this is 256.
            full.ground = 1 << PlayScene.GroundLayer;
            PlayScene.Floor();
        });
        Host.Frame();
        // All three axes are held together for ten frames and then cleared.
        Host.SetAxis("Horizontal", 1f);
        Host.SetAxis("Vertical", 1f);
        Host.SetAxis("Mouse X", 1f);
        World.Frames(10);
        Host.SetAxis("Horizontal", 0f);
        Host.SetAxis("Vertical", 0f);
        Host.SetAxis("Mouse X", 0f);
        Assert.True(p1.transform.eulerAngles.y > 0f && Model(p1).GetBool("Anim"));
        Assert.True(p2.transform.eulerAngles.y > 0f && p2.isMoving);
        Assert.Equal(90f, ch1.transform.eulerAngles.y, 2);
        Assert.True(hs.transform.position.z > 0.5f && hs.transform.position.x > 0.5f);
        Vector3 walked = full.transform.position - new Vector3(0f, 0.1f, 0f);
        Assert.True(Vector3.Angle(walked, new Vector3(1f, 0f, -1f)) < 1f && walked.magnitude > 0.5f && Model(full).GetBool("Movement"));
        // The body's yaw must land between 5 and 135 degrees after turning toward its walk
        // direction.
        Assert.InRange(full.transform.eulerAngles.y, 5f, 135f);
        // Only these three velocities are cleared before the jump. full is still checked for an
        // exact 5 and hs only for a positive y.
        foreach (Rigidbody rb in new[] { p1.GetComponent<Rigidbody>(), p2.GetComponent<Rigidbody>(), ch1.GetComponent<Rigidbody>() })
            rb.velocity = Vector3.zero;
        Host.Tap("RMB");
        Host.Frame();
        Assert.Equal(5f, p1.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.Equal(5f, p2.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.Equal(5f, ch1.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.Equal(5f, full.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.True(hs.GetComponent<Rigidbody>().velocity.y > 0f);
        // A second right click is expected to make p2 dash. With dashForce 8, speed must exceed 6.
        Host.Tap("RMB");
        Assert.True(p2.hasDashed && p2.GetComponent<Rigidbody>().velocity.magnitude > 6f);
        // ch1's velocity is cleared so the x check below measures only the new forward step.
        ch1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Move("Vertical", 1f);
        Assert.True(ch1.GetComponent<Rigidbody>().velocity.x > 0.1f);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void ActionPrototypesPunchDashSlashShootAndAim()
    {
        PlayerCont_CH5 ch5 = null;
        HackNSlashController hs = null;
        Shooter shooter = null;
        Weapon_RailShooter rail = null;
        World.Scene("proto", () =>
        {
            ch5 = Body<PlayerCont_CH5>("ch5");
            ch5.playerModel = ch5.transform.GetChild(0);
            ch5.cam = World.Point(0f);
            ch5.cam.rotation = Quaternion.Euler(0f, 90f, 0f);
            ch5.attackPos = ch5.transform;
            ch5.delay = 0.1f;
            ch5.DashForce = 4f;
            hs = Body<HackNSlashController>("hs");
            hs.playerModel = hs.transform.GetChild(0);
            hs.AttackDelay = 0.1f;
            hs.Speed = 5f;
            hs.TurnSpeed = 10f;
            // Shooter is put on an object with a CharacterController instead of using Body, so it
            // has no model child.
            shooter = World.Add<CharacterController>("shooter").gameObject.AddComponent<Shooter>();
            shooter.Speed = 0.1f;
            shooter.shootPoint = shooter.transform;
            shooter.ShootObj = Host.Prefab("bullet").transform;
            rail = World.Add<Animator>("rail").gameObject.AddComponent<Weapon_RailShooter>();
            rail.gameObject.AddComponent<AudioSource>();
            // rail gets a muzzle child next to its Animator and AudioSource.
            World.Child("muzzle", rail);
            rail.target = World.Point(0f, 0f, 10f);
            rail.LimitX = rail.LimitY = 5f;
            rail.fireRate = 0.2f;
            rail.AmmoCount = 2;
        });
        Host.Frame();
        // The first click starts combo 1 and sets Punch on ch5, and hs's model sets its s flag.
        Host.Tap("LMB");
        Assert.Equal(1, Model(ch5).GetInteger("Combo"));
        Assert.True(Model(ch5).GetBool("Punch") && Model(hs).GetBool("s"));
        // A click straight after the first leaves Combo at 1. After six frames, which are expected
        // to outlast the 0.1 delay, the next click raises it to 2.
        Host.Tap("LMB");
        Assert.Equal(1, Model(ch5).GetInteger("Combo"));
        World.Frames(6);
        Host.Tap("LMB");
        Assert.Equal(2, Model(ch5).GetInteger("Combo"));
        Assert.Equal(0f, shooter.Speed);
        Host.SetAxis("Horizontal", 1f);
        Host.Frame();
        // The camera faces +x, so its right is -z. With horizontal input held, a dash of DashForce
        // 4 gives a z velocity near -4, which is why the bound is -3.9.
        Host.Tap("RMB");
        Assert.True(ch5.GetComponent<Rigidbody>().velocity.z < -3.9f && Model(ch5).GetBool("Walk"));
        Assert.True(Model(hs).GetBool("m") && hs.GetComponent<Rigidbody>().velocity.x > 0.15f);
        Assert.InRange(hs.playerModel.localEulerAngles.y, 25f, 90f);
        Assert.True(shooter.transform.position.x > 0f);
        // Holding horizontal input moves the rail target in x until it stops at LimitX, 5.
        Assert.Equal(5f, rail.target.position.x, 3);
        Assert.True(Vector3.Angle(rail.transform.forward, rail.target.position - rail.transform.position) < 1f);
        Host.SetAxis("Horizontal", 0f);
        // Holding fire for three frames is expected to add three bullets as children of shooter,
        // one per frame.
        int shots = shooter.transform.childCount;
        Host.Press("LMB");
        World.Frames(3);
        Host.Release("LMB");
        Assert.Equal(shots + 3, shooter.transform.childCount);
        Assert.Equal(0f, shooter.Speed);
        // Ammo is reset to 2, and ten frames pass so the first shot is not held back by fireRate.
        rail.AmmoCount = 2;
        World.Frames(10);
        Host.Tap("LMB");
        Assert.Equal(1, rail.AmmoCount);
        Assert.True(rail.GetComponent<Animator>().GetBool("Fire"));
        // A second click straight after the first, inside the 0.2 fireRate, uses no ammo. After
        // ten more frames, the next click takes it from 1 to 0.
        Host.Tap("LMB");
        Assert.Equal(1, rail.AmmoCount);
        World.Frames(10);
        Host.Tap("LMB");
        Assert.Equal(0, rail.AmmoCount);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void TankAndWalkerPrototypesDriveTurnAndFollow()
    {
        FP_Player_Tank tank = null;
        fpCont fp = null;
        PlayerJ walker = null;
        VNPlayer vn = null;
        BirdSeedTest bird = null;
        BasicMoveWithSound side = null;
        Simple3D_Camera follow = null;
        World.Scene("proto", () =>
        {
            tank = Body<FP_Player_Tank>("tank");
            tank.Speed = 5f;
            tank.rotSpeed = 2f;
            fp = World.Add<Rigidbody>("fp").gameObject.AddComponent<fpCont>();
            fp.speed = 100f;
            fp.turnSpeed = 90f;
            // gc is given fp's transform.
            World.Add<gc>("gc").fpObj = fp.transform;
            walker = Body<PlayerJ>("walker");
            walker.Camera = World.Point(0f);
            walker.pLegs = World.Child("legs", walker).transform;
            walker.tSpeed = 5f;
            vn = Body<VNPlayer>("vn");
            vn.RotSpeed = 2f;
            vn.Speed = 10f;
            bird = Body<BirdSeedTest>("bird");
            bird.pivot = World.Add<Rigidbody>("birdPivot").transform;
            bird.flapForce = 3f;
            bird.clamp = 2f;
            side = World.Add<CharacterController>("side").gameObject.AddComponent<BasicMoveWithSound>();
            side.gameObject.AddComponent<AudioSource>();
            World.Child("model", side).AddComponent<Animator>();
            side.speed = 2f;
            follow = World.Add<Simple3D_Camera>("follow");
            follow.transform.position = new Vector3(0f, 5f, -5f);
            follow.target = tank.transform;
        });
        // Before the first frame, the side mover's AudioSource volume is already 0.
        Assert.Equal(0f, side.GetComponent<AudioSource>().volume);
        Host.Frame();
        Assert.False(fp.enabled);
        Host.Tap("G");
        Assert.True(fp.enabled);
        Host.SetAxis("Vertical", 1f);
        Host.SetAxis("Horizontal", 1f);
        World.Frames(10);
        Assert.True(tank.transform.position.magnitude > 0.5f && Model(tank).GetBool("Move"));
        // The tank starts at the origin, so the follow camera is expected to keep its starting
        // offset of (0, 5, -5) from the tank exactly.
        Assert.Equal(tank.transform.position + new Vector3(0f, 5f, -5f), follow.transform.position);
        Assert.True(fp.GetComponent<Rigidbody>().velocity.magnitude > 0f && fp.transform.eulerAngles.y > 1f);
        // fpCont.pos is a static field that must equal fp's current position.
        Assert.Equal(fp.transform.position, fpCont.pos);
        Assert.True(Quaternion.Angle(walker.pLegs.localRotation, Quaternion.identity) > 10f && Model(walker).GetBool("Move"));
        Assert.True(vn.transform.eulerAngles.y > 1f && vn.transform.position.magnitude > 0.1f);
        Assert.True(side.transform.position.x > 0.3f && Model(side).GetBool("Anim"));
        Assert.Equal(0.7f, side.GetComponent<AudioSource>().volume);
        // The bird pivot, not the bird, must sit at y equal to clamp, 2.
        Assert.Equal(2f, bird.pivot.position.y, 3);
        Host.Tap("LMB");
        Assert.True(bird.GetComponent<Rigidbody>().velocity.magnitude > 2f);
        Host.SetAxis("Horizontal", 0f);
        Host.SetAxis("Vertical", -1f);
        Host.Frame();
        Assert.Equal(0f, side.GetComponent<AudioSource>().volume);
        Assert.True(Model(walker).GetBool("Back"));
        // Giving the tank an upward velocity for two frames is expected to set InAir, and zeroing
        // it clears InAir again.
        tank.GetComponent<Rigidbody>().velocity = Vector3.up;
        World.Frames(2);
        Assert.True(Model(tank).GetBool("InAir"));
        tank.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.SetAxis("Vertical", 1f);
        World.Frames(2);
        Assert.False(Model(tank).GetBool("InAir") || Model(walker).GetBool("Back"));
        Host.Tap("G");
        Assert.False(fp.enabled);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SlopeRunnerFindsGroundUnderBothFeetAndRuns()
    {
        Character.Player.PlayerPhysics runner = null;
        World.Scene("runner", () =>
        {
            var go = new GameObject("runner");
            // The runner is 2D: it has a Rigidbody2D and a Collider2D carrying its own
            // PhysicsMaterial2D, so friction changes can be read back.
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<Collider2D>().sharedMaterial = new PhysicsMaterial2D();
            World.Child("model", go.transform).AddComponent<Animator>();
            runner = go.AddComponent<Character.Player.PlayerPhysics>();
            // The ground is a 100-wide BoxCollider at y 2. The runner starts at x 20, well within
            // its width.
            BoxCollider ground = World.Add<BoxCollider>("ground");
            ground.size = new Vector3(100f, 1f, 1f);
            ground.transform.position = new Vector3(0f, 2f, 0f);
            go.transform.position = new Vector3(20f, 2f, 0f);
        });
        Rigidbody2D rb = runner.GetComponent<Rigidbody2D>();
        Animator a = Model(runner);
        Host.Frame();
        Host.SetAxis("Horizontal", 1f);
        Host.Frame();
        Assert.True(rb.velocity.x > 0f && a.GetBool("run"));
        // Friction reads 0 while horizontal input is held.
        Assert.Equal(0f, runner.GetComponent<Collider2D>().sharedMaterial.friction);
        Host.SetAxis("Horizontal", 0f);
        Host.Press("Jump");
        Host.Frame();
        Host.Release("Jump");
        Assert.True(rb.velocity.y > 0f);
        // Friction reads 1 after the input is released and the jump pressed.
        Assert.Equal(1f, runner.GetComponent<Collider2D>().sharedMaterial.friction);
        // Moving the runner 7 units above the ground's centre is expected to leave no ground under
        // its feet, so the jump flag turns on.
        runner.transform.position = new Vector3(20f, 9f, 0f);
        Host.Frame();
        Assert.True(a.GetBool("jump"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void CameraHelpersCopyStepMoveAndSwap()
    {
        CamMatch match = null;
        CameraChangeRotTest rot = null;
        MoveCamAnim mover = null;
        CamSwitchAnimation swap = null;
        trigger_camchange zone = null;
        PlayerS p = null;
        World.Scene("cams", () =>
        {
            // PlayerS flags are static and outlive earlier tests, so they are cleared before the
            // player is built.
            PlayerS.inEvent = PlayerS.isLooking = false;
            p = PlayScene.Player(sceneDeclare.s.story);
            match = World.Add<CamMatch>("match");
            match.cam = World.Point(0f);
            match.cam.rotation = Quaternion.Euler(10f, 20f, 0f);
            rot = World.Add<CameraChangeRotTest>("rot");
            rot.rotPoints = new[] { World.Point(0f, 0f, 5f), World.Point(5f, 0f, 0f) };
            rot.lookAt = World.Point(0f);
            World.Add<Animator>("CAMERA");
            mover = World.Add<MoveCamAnim>("AnimationCamController");
            swap = World.Add<CamSwitchAnimation>("switch");
            zone = World.Add<trigger_camchange>("zone");
            zone.NewCam = new GameObject("zoneCam");
        });
        World.Frames(2);
        Assert.True(match.transform.rotation == match.cam.rotation);
        // After two frames, the look target and the first rotation point are expected to share a
        // position.
        Assert.Equal(rot.rotPoints[0].position, rot.lookAt.position);
        // One click moves on to the second point at (5, 0, 0). After 100 frames, the rig's forward
        // must be within 2 degrees of +x.
        Host.Tap("LMB");
        World.Frames(100);
        Assert.True(Vector3.Angle(rot.transform.forward, Vector3.right) < 2f);
        Host.Tap("LMB");
        Animator cam = GameObject.Find("CAMERA").GetComponent<Animator>();
        Assert.True(cam.GetBool("Move"));
        // SwitchCam and then a right click must clear the Move flag that the previous left click
        // set.
        swap.SwitchCam();
        Host.Tap("RMB");
        Assert.False(cam.GetBool("Move"));

        // The player's current camera is saved so the trigger exit can be checked to re-enable it.
        GameObject old = p.camToDisable;
        Assert.False(zone.NewCam.activeSelf);
        // Entering the zone turns the new camera on and the old one off, sets newAngle, and
        // records the new camera as the one to disable. Exiting reverses all three.
        Host.Send(zone.gameObject, "OnTriggerEnter", p.GetComponent<Collider>());
        Assert.True(zone.NewCam.activeSelf && !old.activeSelf && p.newAngle);
        Assert.Same(zone.NewCam, p.camToDisable);
        Host.Send(zone.gameObject, "OnTriggerExit", p.GetComponent<Collider>());
        Assert.True(old.activeSelf && !zone.NewCam.activeSelf && !p.newAngle);
        Assert.Empty(Host.Exceptions);
    }
}
