using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Utility;

/// <summary>The third-person player as the play scenes have it, with the HUD it looks up.</summary>
public static class PlayScene
{
    /// <summary>
    /// Both players' ground masks are 1 &lt;&lt; 8 = 256, and Floor puts its collider on layer 8,
    /// so their ground checks can hit it.
    /// </summary>
    public const int GroundLayer = 8;

    /// <summary>
    /// Each call returns a new material, which lets tests use Assert.Same to check that one
    /// particular material was assigned.
    /// </summary>
    public static Material NewMaterial() => new Material(new Shader());

    static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>Builds the player and what it needs; call inside a Host.Build.</summary>
    public static PlayerS Player(sceneDeclare.s type)
    {
        // sceneDeclare is created first and given the scene type that PauseTests uses to switch
        // the HUD and combat on or off.
        sceneDeclare declare = World.Add<sceneDeclare>("sceneDeclare");
        declare.sceneType = type;
        combatCont combat = Add<combatCont>(declare.gameObject);
        combat.perfectUI = World.Child("perfect", combat);
        Add<Animator>(combat.perfectUI);
        combat.pfTXT = Add<Text>(combat.perfectUI);
        // Only these two are kept on sceneDeclare; ti_info and rayGunModern are found by name.
        declare.tiInfoAmmo = new GameObject("ti_info_AMMO");
        declare.timeInfo = new GameObject("timeInfo");
        new GameObject("ti_info");
        new GameObject("rayGunModern");
        World.Add<Image>("pLine");
        World.Add<Image>("pulse");

        // Ten outfit slots, indices 0 to 9, each with a named texture and a mesh renderer holding
        // a named mesh.
        outfitTexHolder outfits = World.Add<outfitTexHolder>("outfits");
        outfits.outfitTex = new Texture[10];
        outfits.outfitMesh = new SkinnedMeshRenderer[10];
        for (int i = 0; i < 10; i++)
        {
            outfits.outfitTex[i] = new Texture { name = "outfit" + i };
            outfits.outfitMesh[i] = Add<SkinnedMeshRenderer>(World.Child("outfitMesh" + i, outfits));
            outfits.outfitMesh[i].sharedMesh = new Mesh { name = "mesh" + i };
        }

        holderPlayer holder = World.Add<holderPlayer>("holder");
        // One starting point at World.Point(0f); PlayerTests moves it or replaces the array to add
        // a second one.
        holder.startingPos = new[] { World.Point(0f) };
        // The camera rig must stay the holder's first child, since p.Camera below is taken with
        // GetChild(0).
        Add<FreeLookCam>(World.Child("camRig", holder));
        GameObject go = World.Child("PLAYER", holder);
        go.tag = "Player";
        Add<CapsuleCollider>(go);
        Add<Rigidbody>(go);
        Add<AudioSource>(go);
        PlayerS p = Add<PlayerS>(go);
        GameObject model = World.Child("model", p);
        Add<Animator>(model);
        GameObject aim = World.Child("aim", model.transform);
        Add<SimpleMouseRotator>(aim);
        Add<SphereCollider>(aim).isTrigger = true;
        // The aim object carries a trigger sphere with trig_Alert, whose alert UI starts inactive.
        Add<trig_Alert>(aim).alertUI = World.Child("alertUI", aim.transform, false);

        p.mesh = World.Child("mesh", p).transform;
        SkinnedMeshRenderer body = Add<SkinnedMeshRenderer>(p.mesh.gameObject);
        // The body gets three materials; the death test checks that slot 0 receives the death
        // material.
        body.materials = new[] { NewMaterial(), NewMaterial(), NewMaterial() };
        p.switchUI = World.Child("switchUI", p).transform;
        Add<Animator>(p.switchUI.gameObject);
        p.cursor = World.Child("crosshair", p, false);
        p.camReal = Add<Camera>(World.Child("aimCamera", p));
        Add<AudioListener>(p.camReal.gameObject);
        p.camToDisable = World.Child("freeCamera", p);
        Add<AudioListener>(p.camToDisable);
        p.Camera = holder.transform.GetChild(0);
        p.ground = 1 << GroundLayer;
        p.sRadius = 0.1f;
        p.speed = p.pSpeed = 5f;
        p.tSpeed = 10f;
        p.jumpForce = 6f;
        p.delay = 0.2f;
        p.step = 0.3f;
        p.jTime = 0.2f;
        p.grav = 10f;
        // Two walk clips; the movement test looks for walkClips[0] among the played sounds.
        p.walkClips = new[] { new AudioClip { name = "step0" }, new AudioClip { name = "step1" } };
        p.jumpClip = new AudioClip { name = "jump" };
        p.landClip = new AudioClip { name = "land" };

        PlayerH h = Add<PlayerH>(go);
        // Three health and a 0.5 s invulnerability window, which the health test relies on when a
        // second hit right after the first is ignored.
        h.maxHealth = 3;
        h.iTime = 0.5f;
        h.hpInt = World.Add<Text>("hp");
        h.hurtAnim = World.Add<Animator>("hurt");
        h.healthHurt = World.Add<Animator>("healthHurt");
        h.deathUI = World.Child("deathUI", h, false);

        Shooting s = Add<Shooting>(go);
        // The ammo slider spans 0 to 4, the same as maxAmmo.
        s.slide = World.Slider(0f, 4f);
        s.maxAmmo = 4f;
        s.maxInt = 2;
        s.interval = 0.2f;
        s.sPoint = World.Child("muzzle", p).transform;
        s.weaponModel = World.Child("weapon", p).transform;
        Add<Animator>(s.weaponModel.gameObject);
        World.Child("frame", s.weaponModel);
        Add<SkinnedMeshRenderer>(World.Child("gun", s.weaponModel)).sharedMaterial = NewMaterial();
        s.tex = new[] { new Texture(), new Texture(), new Texture() };
        // Three projectile prefabs, matching the three textures above.
        s.projectile = new[] { Host.Prefab("impact0"), Host.Prefab("impact1"), Host.Prefab("impact2") };
        s.alertArea = Host.Prefab("alertArea");
        s.alertArea.AddComponent<alertArea>();

        Floor();
        return p;
    }

    /// <summary>The Taltevio platformer player, named PLAYER, on a floor of the ground layer.</summary>
    public static TaltevioPlayer Taltevio()
    {
        // A bare platformer player tagged Player, with model, camera and foot set up for ground
        // checks.
        GameObject go = new GameObject("PLAYER") { tag = "Player" };
        Add<AudioSource>(go);
        Add<Rigidbody>(go);
        Add<CapsuleCollider>(go);
        TaltevioPlayer t = Add<TaltevioPlayer>(go);
        GameObject model = World.Child("model", t);
        Add<Animator>(model);
        // Two body materials; the invulnerability test reads and tints materials[1].
        Add<Renderer>(World.Child("body", model.transform)).materials = new[] { NewMaterial(), NewMaterial() };
        t.Camera = World.Add<Camera>("camera").transform;
        t.playerFoot = World.Child("foot", t).transform;
        // The foot sits 0.1 above the player origin, and the ground check radius is 0.2.
        t.playerFoot.localPosition = new Vector3(0f, 0.1f, 0f);
        t.ground = 1 << GroundLayer;
        t.rad = 0.2f;
        t.OldSpeed = 10f;
        t.MaxSpeed = 8f;
        t.JumpForce = 5f;
        t.GravityForce = 20f;
        t.MaxJumpInt = 1;
        t.jumpCooldown = 0.2f;
        t.stepFloat = 0.3f;
        // Health and maximum both start at 3.
        t.MaxHealth = t.health = 3;
        t.healthText = World.Add<Text>("health");
        Floor();
        return t;
    }

    public static void Floor()
    {
        // A 100 by 1 by 100 box centred at y = -0.5, so its top face lies at y = 0.
        BoxCollider floor = World.Add<BoxCollider>("floor");
        floor.gameObject.layer = GroundLayer;
        floor.size = new Vector3(100f, 1f, 100f);
        floor.transform.position = new Vector3(0f, -0.5f, 0f);
    }

    /// <summary>metaCont with menuButtons on one object, and the HUD objects it finds by name.</summary>
    public static metaCont Meta()
    {
        // pauseUI, idleUI and combatHUDv2 exist before META is added so the controller can find
        // them by name.
        World.Add<Animator>("pauseUI");
        World.Add<Animator>("idleUI");
        new GameObject("combatHUDv2");
        var go = new GameObject("META");
        go.AddComponent<AudioSource>();
        // menuButtons sits on the same object, disabled.
        go.AddComponent<menuButtons>().enabled = false;
        metaCont meta = go.AddComponent<metaCont>();
        meta.confirmObj = World.Child("confirm", meta, false);
        // A 30 s idle timeout; the idle test lowers it to 0.5.
        meta.timetoIdle = 30f;
        return meta;
    }
}
