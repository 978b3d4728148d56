/*
 * Drives the combat scripts: the colour gun and its combo counter, grunt AI, enemy waves and
 * clusters, chasing and leaping enemies, turrets, rockets, homing shots, mines, alert UI,
 * breakables and the maze. Fight builds the shared action scene, limits Shooting's layer mask to
 * HitLayer, runs the caller's extra setup and steps 15 frames before returning the player. Grunt
 * assembles an enemy with a fixed child order that tests index into. Tests shoot by holding RMB,
 * setting PlayerS.isLooking and tapping LMB, then step frames and assert on health, animator
 * flags, sounds and spawned clones.
 */
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CombatTests
{
    /// <summary>Counts the copies of a prefab that the game spawns.</summary>
    class Spawned : MonoBehaviour
    {
        /// <summary>
        /// A static count, so the turret test zeroes it after adding Spawned to the prefab; only
        /// clones created later are counted.
        /// </summary>
        public static int count;
        void Awake() => count++;
    }

    /// <summary>
    /// Fight sets shootingLayer to 1 &lt;&lt; 9 = 512, a mask selecting only this layer. Hit boxes
    /// and the wall target are put on it.
    /// </summary>
    const int HitLayer = 9;

    static void Enter(Component zone, Collider who) => Host.Send(zone.gameObject, "OnTriggerEnter", who);

    /// <summary>A grunt as the action scenes have it: agent, animator, alert sphere, mesh (child 0),
    /// hit box (child 1) and the object its death removes (child 2).</summary>
    static EHealth Grunt(string name, EHealth.ec colour, Vector3 at, int health = 2)
    {
        var go = new GameObject(name) { tag = "Enemy" };
        go.transform.position = at;
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        go.AddComponent<SphereCollider>().isTrigger = true;
        var mesh = World.Child("mesh", go.transform).AddComponent<SkinnedMeshRenderer>();
        // Four materials, because the tests read the hurt colour from index 2.
        mesh.materials = new[] { PlayScene.NewMaterial(), PlayScene.NewMaterial(), PlayScene.NewMaterial(), PlayScene.NewMaterial() };
        EHealth h = go.AddComponent<EHealth>();
        GameObject box = World.Child("hitBox", go.transform);
        box.layer = HitLayer;
        box.AddComponent<BoxCollider>();
        hitBox hb = box.AddComponent<hitBox>();
        hb.h = h;
        hb.isColor = true;
        World.Child("extra", go.transform);
        h.EnemyColor = colour;
        h.startingHealth = health;
        h.timeToDestroy = 0.5f;
        h.hurtColors = new[] { Color.red, Color.red, Color.red };
        h.deathMaterial = h.perfectDeathMaterial = new[] { PlayScene.NewMaterial() };
        gruntAI ai = go.AddComponent<gruntAI>();
        // These are the alert sphere radii the AI test expects when calm (2) and when alerted (4).
        ai.radMin = 2f;
        ai.radMax = 4f;
        ai.attackRad = 0.75f;
        // Created after extra, so alert is child 3 and the first three children keep the order
        // given in the summary.
        ai.alertObj = World.Child("alert", go.transform, false);
        ai.swing = new AudioClip { name = "swing" };
        return h;
    }

    static PlayerS Fight(System.Action more)
    {
        PlayerS p = null;
        World.Scene("h1a", () =>
        {
            // These statics persist between tests, so they are cleared here.
            PlayerS.inEvent = PlayerS.isLooking = false;
            combatCont.perfectCounter = 0;
            p = PlayScene.Player(sceneDeclare.s.action);
            MenuScene.Basics();
            PlayScene.Meta();
            Shooting s = p.GetComponent<Shooting>();
            s.shootingLayer = 1 << HitLayer;
            s.sYellow = Color.white;
            s.weaponFire = new AudioClip { name = "fire" };
            s.weaponSwitch = new AudioClip { name = "switch" };
            s.weaponNoAmmo = new AudioClip { name = "empty" };
            more();
        });
        World.Frames(15);
        return p;
    }

    [Fact]
    public void ColourGunKillsMatchingEnemiesHurtsOthersAndKeepsTheCombo()
    {
        EHealth green = null, purple = null;
        PlayerS p = Fight(() =>
        {
            green = Grunt("green", EHealth.ec.green, new Vector3(0f, 0f, 5f));
            purple = Grunt("purple", EHealth.ec.purple, new Vector3(3f, 0f, 5f));
        });
        Shooting s = p.GetComponent<Shooting>();
        // Key 2 is expected to switch to texture 1, colour the pulse with sYellow (white here) and
        // play the switch sound.
        Host.Tap("2");
        Assert.Equal(Color.white, s.pulse.color);
        Assert.Same(s.tex[1], s.mesh.sharedMaterial.mainTexture);
        Assert.Contains(s.weaponSwitch, Host.Sounds);
        // Scroll +1, -1, -1 nets one step back from texture 1, and texture 0 is expected. The axis
        // is then zeroed so later frames stop scrolling.
        Host.SetAxis("Mouse ScrollWheel", 1f);
        Host.Frame();
        Host.SetAxis("Mouse ScrollWheel", -1f);
        Host.Frame();
        Host.SetAxis("Mouse ScrollWheel", -1f);
        Host.Frame();
        Host.SetAxis("Mouse ScrollWheel", 0f);
        Assert.Same(s.tex[0], s.mesh.sharedMaterial.mainTexture);

        Host.Press("RMB");
        PlayerS.isLooking = true;
        // One aimed shot at the green grunt ahead should leave about 3 ammo (checked to one
        // decimal place). It should also count one perfect kill, stop the grunt's agent, set d and
        // spawn an alertArea clone.
        Host.Tap("LMB");
        Assert.Equal(3f, s.ammoAMT, 1);
        Assert.True(s.weaponModel.GetComponent<Animator>().GetBool("fire"));
        Assert.Contains(s.weaponFire, Host.Sounds);
        Assert.Equal(1, combatCont.perfectCounter);
        Assert.False(green.GetComponent<NavMeshAgent>().enabled);
        Assert.True(green.GetComponent<Animator>().GetBool("d"));
        Assert.NotNull(GameObject.Find("alertArea(Clone)"));
        // After 30 frames the grunt (timeToDestroy 0.5) and the alert area are expected gone.
        World.Frames(30);
        Assert.True(green == null);
        Assert.Null(GameObject.Find("alertArea(Clone)"));

        // Aiming from x = 3 hits purple. The first hit takes health from 2 to 1 and turns material
        // 2 the hurt red, and the kill after it resets the combo to 0.
        s.sPoint.position = new Vector3(3f, 0f, 0f);
        Host.Tap("LMB");
        Assert.Equal(1, purple.health);
        Assert.Equal(Color.red, purple.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials[2].color);
        World.Frames(15);
        Host.Tap("LMB");
        Assert.Equal(0, combatCont.perfectCounter);
        Assert.False(purple.GetComponent<NavMeshAgent>().enabled);

        s.sPoint.position = new Vector3(-20f, 0f, 0f);
        World.Add<BoxCollider>("wall").gameObject.layer = HitLayer;
        GameObject.Find("wall").transform.position = new Vector3(-20f, 0f, 5f);
        World.Frames(15);
        // A shot at the HitLayer wall leaves an impact0 clone, gone within 55 frames.
        Host.Tap("LMB");
        Assert.NotNull(GameObject.Find("impact0(Clone)"));
        World.Frames(55);
        Assert.Null(GameObject.Find("impact0(Clone)"));
        s.ammoAMT = 0.5f;
        // With 0.5 ammo the shot plays the no-ammo sound. Ammo then refills above 0.5 and the
        // slider matches it.
        Host.Tap("LMB");
        Assert.Contains(s.weaponNoAmmo, Host.Sounds);
        World.Frames(10);
        Assert.True(s.ammoAMT > 0.5f);
        Assert.Equal(s.ammoAMT, s.slide.value);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void PerfectKillsRaiseTheComboAmmoAndReportTheirKills()
    {
        EHealth a = null;
        hitBox lever = null;
        GameObject door = null;
        trig_enemyWave wave = null;
        quotaHandler quota = null;
        PlayerS p = Fight(() =>
        {
            a = Grunt("a", EHealth.ec.orange, new Vector3(0f, 0f, 5f), 1);
            a.quotaTied = true;
            quota = World.Add<quotaHandler>("quota");
            quota.maxEnemies = 4;
            quota.quotaLine = 100;
            wave = World.Add<trig_enemyWave>("wave");
            wave.enemies = new[] { a.gameObject, new GameObject("b") };
            wave.areaBarrier = new GameObject[0];
            a.waveEvent = wave;
            lever = World.Add<EHealth>("lever").gameObject.AddComponent<hitBox>();
            lever.gameObject.AddComponent<BoxCollider>();
            lever.isStatic = lever.isInteractable = lever.GetComponent<EHealth>().isStatic = true;
            lever.GetComponent<EHealth>().EnemyColor = EHealth.ec.purple;
            lever.obj = door = new GameObject("door");
            door.SetActive(false);
        });
        combatCont.perfectCounter = 1;
        // From a combo of 1, onHitBoxEnter(2) on the one-health grunt's hit box (child 1) raises
        // it to 2. With maxEnemies 4, the quota rises by 100 / 4 = 25. After a frame, maxAmmo
        // reads 6 and the perfect UI shows.
        a.GetComponent<EHealth>().transform.GetChild(1).GetComponent<hitBox>().onHitBoxEnter(2);
        Assert.Equal(2, combatCont.perfectCounter);
        Assert.Equal(25, quota.currQuota);
        Host.Frame();
        Shooting s = p.GetComponent<Shooting>();
        Assert.Equal(6f, s.maxAmmo);
        Assert.True(sceneDeclare.instance.GetComponent<combatCont>().perfectUI.activeSelf);
        // For this purple lever, argument 0 leaves the door hidden and argument 1 shows it.
        lever.onHitBoxEnter(0);
        Assert.False(door.activeSelf);
        lever.onHitBoxEnter(1);
        Assert.True(door.activeSelf);
        // The wave still lists b, so one death is expected not to destroy it.
        Assert.NotNull(wave);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void GruntAlertsChasesAttacksAndCalmsDown()
    {
        EHealth g = null;
        PlayerS p = Fight(() =>
        {
            g = Grunt("grunt", EHealth.ec.green, new Vector3(0f, 0f, 6f));
            g.GetComponent<NavMeshAgent>().speed = 10f;
            g.GetComponent<gruntAI>().returnPoint = World.Point(0f, 0f, 20f);
        });
        gruntAI ai = g.GetComponent<gruntAI>();
        SphereCollider rock = World.Add<SphereCollider>("rock");
        // The rock entering does not alert the grunt. The player entering does, and the rock
        // leaving does not undo it.
        Enter(ai, rock);
        Host.Frame();
        Assert.False(ai.alertObj.activeSelf);
        Enter(ai, p.GetComponent<Collider>());
        Host.Send(ai.gameObject, "OnTriggerExit", rock);
        // Alerted, the grunt sets w and widens to radius 4. Within 50 frames at speed 10 it
        // attacks, plays swing, takes player health below 3 and ends beyond z = 10.
        World.Frames(4);
        Assert.True(ai.alertObj.activeSelf && g.GetComponent<Animator>().GetBool("w"));
        Assert.Equal(4f, g.GetComponent<SphereCollider>().radius);
        World.Frames(50);
        Assert.True(g.GetComponent<Animator>().GetBool("a"));
        Assert.Contains(ai.swing, Host.Sounds);
        Assert.True(PlayerH.instance.health < 3);
        Assert.True(g.transform.position.z > 10f);
        // Once the player leaves, 30 frames calm it: alert hidden and radius back to 2.
        Host.Send(ai.gameObject, "OnTriggerExit", p.GetComponent<Collider>());
        World.Frames(30);
        Assert.False(ai.alertObj.activeSelf);
        Assert.Equal(2f, g.GetComponent<SphereCollider>().radius);

        GameObject area = World.Add<alertArea>("alertArea").gameObject;
        // The area receives both the hit box collider and the body collider. The grunt is alerted,
        // and the area removes itself within 15 frames.
        Host.Send(area, "OnTriggerEnter", g.transform.GetChild(1).GetComponent<Collider>());
        Host.Send(area, "OnTriggerEnter", g.GetComponent<Collider>());
        Host.Frame();
        Assert.True(ai.alertObj.activeSelf);
        World.Frames(15);
        Assert.True(area == null);
        int health = PlayerH.instance.health;
        // A dead grunt standing on the player must neither deal damage nor set a over 40 frames.
        ai.isDead = true;
        g.transform.position = p.transform.position;
        g.GetComponent<Animator>().ResetTrigger("a");
        World.Frames(40);
        Assert.Equal(health, PlayerH.instance.health);
        Assert.False(g.GetComponent<Animator>().GetBool("a"));
        // Alive again with no returnPoint, it is expected to swing exactly once in 10 frames.
        ai.isDead = false;
        ai.returnPoint = null;
        Host.Sounds.Clear();
        World.Frames(10);
        Assert.Single(Host.Sounds.FindAll(s => s == ai.swing));
    }

    [Fact]
    public void WavesAndClustersTurnOnAndWavesEndWhenCleared()
    {
        trig_enemyWave wave = null;
        GameObject[] enemies = null, barriers = null;
        enemyCluster cluster = null;
        trigger_enableCluster ambush = null;
        Collider c = null;
        World.Scene("h1a", () =>
        {
            MenuScene.Basics();
            c = World.Add<CapsuleCollider>("player");
            c.tag = "Player";
            wave = World.Add<trig_enemyWave>("wave");
            wave.enemies = enemies = new[] { World.Child("e1", wave, false), World.Child("e2", wave, false) };
            wave.areaBarrier = barriers = new[] { new GameObject("wall") };
            barriers[0].SetActive(false);
            cluster = World.Add<AudioSource>("cluster").gameObject.AddComponent<enemyCluster>();
            cluster.alert = new AudioClip { name = "alert" };
            cluster.gameObject.SetActive(false);
            ambush = World.Add<trigger_enableCluster>("ambush");
            ambush.eCluster = cluster.gameObject;
            ambush.anim = World.Add<Animator>("ambushAnim");
        });
        // Entering shows both enemies and the barrier and plays the wave sting. The barrier stays
        // after one defeat and drops after the second, when the wave is destroyed.
        Enter(wave, c);
        Assert.True(enemies[0].activeSelf && enemies[1].activeSelf && barriers[0].activeSelf);
        Assert.Contains(soundManager.instance.waveSting, Host.Sounds);
        wave.onEnemyDefeated();
        Host.Frame();
        Assert.True(barriers[0].activeSelf);
        wave.onEnemyDefeated();
        Host.Frame();
        Assert.False(barriers[0].activeSelf);
        Assert.True(wave == null);

        Enter(ambush, c);
        Assert.True(cluster.gameObject.activeSelf && ambush.anim.GetBool("a"));
        // Disabling and re-enabling the cluster is expected to play alert again, giving two in
        // total.
        cluster.gameObject.SetActive(false);
        cluster.gameObject.SetActive(true);
        Assert.Equal(2, Host.Sounds.FindAll(s => s == cluster.alert).Count);
    }

    [Fact]
    public void ChasersFollowLeapShuttleAndFightThePlatformer()
    {
        TaltevioPlayer t = null;
        chaseAI chase = null;
        followAI follow = null;
        follow_taltevio followT = null;
        leaperAI leaper = null;
        EnemyBasic basic = null;
        BasicEnemy shuttle = null;
        enemyActCoroutine act = null;
        // The mesh child at index 0 holds the Animator, which the chaser check reads. Agents move
        // at speed 5.
        T Enemy<T>(string name, Vector3 at) where T : Component
        {
            var go = new GameObject(name);
            go.transform.position = at;
            go.AddComponent<NavMeshAgent>().speed = 5f;
            go.AddComponent<SphereCollider>();
            go.AddComponent<AudioSource>();
            go.AddComponent<Rigidbody>();
            World.Child("mesh", go.transform).AddComponent<Animator>();
            return go.AddComponent<T>();
        }
        World.Scene("t1", () =>
        {
            t = PlayScene.Taltevio();
            chase = Enemy<chaseAI>("chaser", new Vector3(0f, 0f, 8f));
            World.Child("alertZone", chase).AddComponent<enemyAlertTrigger>();
            follow = Enemy<followAI>("follower", new Vector3(8f, 0f, 0f));
            follow.player = t.transform;
            follow.radMin = 1f;
            follow.radMax = 3f;
            follow.endTime = 0.2f;
            followT = Enemy<follow_taltevio>("followerT", new Vector3(-8f, 0f, 0f));
            followT.player = t.transform;
            followT.alertSound = new AudioClip();
            leaper = Enemy<leaperAI>("leaper", new Vector3(0f, 0f, -3f));
            leaper.player = t.transform;
            leaper.distLeap = 2f;
            leaper.leapForce = 4f;
            basic = Enemy<EnemyBasic>("basic", new Vector3(10f, 0f, 10f));
            shuttle = World.Add<BasicEnemy>("shuttle");
            shuttle.pos = new[] { World.Point(0f, 5f), World.Point(4f, 5f) };
            shuttle.speed = 10f;
            act = World.Add<Animator>("actor").gameObject.AddComponent<enemyActCoroutine>();
            act.nuPlace = World.Point(0f, 0f, 50f);
            act.time = 0.2f;
        });
        Host.Frame();
        t.RB.velocity = Vector3.zero;
        Collider c = t.GetComponent<Collider>();
        // The alert zone is child 1. Entering it sets s on the mesh animator at once, while
        // isAlert only turns true over the following frames.
        Host.Send(chase.transform.GetChild(1).gameObject, "OnTriggerEnter", c);
        Assert.True(chase.transform.GetChild(0).GetComponent<Animator>().GetBool("s"));
        Assert.False(chase.isAlert);
        Enter(follow, c);
        Enter(followT, c);
        Enter(leaper, c);
        Host.Send(basic.gameObject, "OnTriggerStay", c);
        World.Frames(20);
        Assert.True(chase.isAlert && chase.transform.position.z < 7.5f);
        Assert.True(follow.transform.position.x < 7.5f && followT.transform.position.x > -7.5f);
        // Alerted, the follower widens to radMax 3, the other chasers close in, and the leaper has
        // a positive y velocity.
        Assert.Equal(3f, follow.GetComponent<SphereCollider>().radius);
        Assert.Contains(followT.alertSound, Host.Sounds);
        Assert.True(leaper.GetComponent<Rigidbody>().velocity.y > 0f);
        Assert.True(basic.transform.position.x < 10f);
        // The actor has moved to nuPlace (z = 50) with a set. The shuttle at speed 10 is past x =
        // 3.9 within 20 frames and back below 0.1 after 60 more.
        Assert.Equal(new Vector3(0f, 0f, 50f), act.transform.position);
        Assert.True(act.GetComponent<Animator>().GetBool("a"));
        Assert.True(shuttle.transform.position.x > 3.9f);
        World.Frames(60);
        Assert.True(shuttle.transform.position.x < 0.1f);

        // After the player leaves, the follower's destination tracks the player's position.
        // Fifteen frames later it stops updating and the radius is back to radMin 1.
        Host.Send(follow.gameObject, "OnTriggerExit", c);
        t.transform.position = new Vector3(0f, 0f, -20f);
        Host.Frame();
        Vector3 chasing = follow.GetComponent<NavMeshAgent>().destination;
        Assert.Equal(t.transform.position, chasing);
        World.Frames(15);
        t.transform.position = new Vector3(0f, 0f, 20f);
        World.Frames(2);
        Assert.Equal(chasing, follow.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(1f, follow.GetComponent<SphereCollider>().radius);

        t.transform.position = Vector3.zero;
        t.RB.velocity = Vector3.zero;
        World.Frames(2);
        // A collision with the player on the ground costs one health (leaving 2) and sets y
        // velocity to 5. With the player 3 units up it costs nothing and disables the chaser's
        // agent and collider.
        Host.Send(chase.gameObject, "OnCollisionEnter", Host.CollisionWith(c));
        Assert.Equal((2, 5f), (t.health, t.RB.velocity.y));
        t.transform.position = new Vector3(0f, 3f, 0f);
        World.Frames(2);
        Host.Send(chase.gameObject, "OnCollisionEnter", Host.CollisionWith(c));
        Assert.Equal(2, t.health);
        Assert.False(chase.GetComponent<NavMeshAgent>().enabled || chase.GetComponent<Collider>().enabled);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void TurretRocketEnemyAndProjectiles()
    {
        PlayerS p = null;
        turret tur = null, bare = null;
        Enemy01 chaser = null;
        rocketAI launcher = null;
        GameObject rocket = null;
        T Launcher<T>(string name, Vector3 at) where T : Component
        {
            var go = new GameObject(name);
            go.transform.position = at;
            go.AddComponent<AudioSource>();
            World.Child("model", go.transform).AddComponent<Animator>();
            World.Child("firePoint", go.transform);
            return go.AddComponent<T>();
        }
        p = Fight(() =>
        {
            rocket = Host.Prefab("rocket");
            rocket.AddComponent<ProjectileA>().pSPEED = 10f;
            rocket.GetComponent<ProjectileA>().lifeTime = 0.5f;
            tur = Launcher<turret>("turret", new Vector3(5f, 0f, 5f));
            tur.model = tur.transform.GetChild(0);
            tur.rFirePoint = tur.transform.GetChild(1);
            tur.range = 10f;
            tur.rocketFireDelay = 0.5f;
            tur.rocket = rocket;
            tur.warn = new AudioClip { name = "warn" };
            // bare has no model assigned, yet it is expected to turn toward the player with no
            // exception logged.
            bare = Launcher<turret>("bare", new Vector3(0f, 0f, 5f));
            bare.rFirePoint = bare.transform.GetChild(1);
            bare.range = 10f;
            bare.rocketFireDelay = 0.5f;
            bare.rocket = rocket;
            chaser = Launcher<Enemy01>("enemy01", new Vector3(0f, 0f, 20f));
            chaser.gameObject.AddComponent<NavMeshAgent>();
            chaser.isAlert = true;
            launcher = Launcher<rocketAI>("launcher", new Vector3(-5f, 0f, 5f));
            launcher.model = launcher.transform.GetChild(0);
            launcher.rFirePoint = launcher.transform.GetChild(1);
            launcher.range = 10f;
            launcher.rocketFireDelay = 0.5f;
            launcher.backToIdle = 0.4f;
            launcher.rocket = Host.Prefab("slowRocket");
            launcher.rocket.AddComponent<Spawned>();
            Spawned.count = 0;
        });
        // With the player at z = -3 and at rest, one frame should play the warning once and turn
        // all three launchers to within 1 degree of the player, with the rocketAI model in state
        // 1.
        p.transform.position = new Vector3(0f, 0f, -3f);
        p.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Frame();
        Assert.Contains(tur.warn, Host.Sounds);
        Assert.Single(Host.Sounds.FindAll(s => s == tur.warn));
        Assert.True(Vector3.Angle(tur.transform.forward, p.transform.position - tur.transform.position) < 1f);
        Assert.True(Vector3.Angle(bare.transform.forward, p.transform.position - bare.transform.position) < 1f);
        Assert.True(Vector3.Angle(launcher.transform.forward, p.transform.position - launcher.transform.position) < 1f);
        Assert.Equal(1, launcher.model.GetComponent<Animator>().GetInteger("a"));
        // By 15 frames the launcher has spawned one rocket and is firing, Enemy01 moves and the
        // turret sets f. State 2 follows two frames later, then aiming after 20 more, and a second
        // spawn after another 30.
        World.Frames(15);
        Assert.Equal(1, Spawned.count);
        Assert.True(chaser.GetComponent<NavMeshAgent>().speed > 0f);
        Assert.True(tur.model.GetComponent<Animator>().GetBool("f"));
        Assert.Equal(rocketAI.rStates.firing, launcher.r);
        World.Frames(2);
        Assert.Equal(2, launcher.model.GetComponent<Animator>().GetInteger("a"));
        World.Frames(20);
        Assert.Equal(rocketAI.rStates.aiming, launcher.r);
        Assert.Equal(1, Spawned.count);
        World.Frames(30);
        Assert.Equal(2, Spawned.count);
        // At pSPEED 10 the rocket clone moves more than 0.1 in a frame and is removed after
        // hitting the player.
        GameObject shot = GameObject.Find("rocket(Clone)");
        Vector3 from = shot.transform.position;
        Host.Frame();
        Assert.True(Vector3.Distance(from, shot.transform.position) > 0.1f);
        Host.Send(shot, "OnCollisionEnter", Host.CollisionWith(p.GetComponent<Collider>()));
        Host.Frame();
        Assert.True(shot == null);

        // Starting at z = 3 with speed 10, the homing shot is expected to be gone within 40
        // frames, leaving player health at 2 with dmg 1.
        homingProj homing = World.Add<homingProj>("homing");
        homing.transform.position = new Vector3(0f, 0f, 3f);
        homing.speed = 10f;
        homing.distExplosion = 0.5f;
        homing.dmg = 1;
        World.Frames(40);
        Assert.True(homing == null);
        Assert.Equal(2, PlayerH.instance.health);

        // The mine first moves at force[0] = 3 along z. At rest over ground (mask 1 <<
        // GroundLayer, radius 0.2) it sets grounded. A rigidbody entering it gets y velocity
        // force[1] = 6, and the mine turns kinematic.
        mine m = World.Add<Rigidbody>("mine").gameObject.AddComponent<Animator>().gameObject.AddComponent<mine>();
        m.force = new[] { 3f, 6f };
        m.ground = 1 << PlayScene.GroundLayer;
        m.sRadius = 0.2f;
        Host.Frame();
        Assert.Equal(3f, m.GetComponent<Rigidbody>().velocity.z, 3);
        m.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Frame();
        Assert.True(m.GetComponent<Animator>().GetBool("grounded"));
        Rigidbody crate = World.Add<Rigidbody>("crate");
        Host.Send(m.gameObject, "OnTriggerEnter", crate.gameObject.AddComponent<BoxCollider>());
        Assert.Equal(6f, crate.velocity.y, 3);
        Assert.True(m.GetComponent<Rigidbody>().isKinematic);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void AlertUiTargetsAndTheMaze()
    {
        PlayerS p = Fight(() => { });
        // trig_Alert sits on child 0 of the player's child 0.
        trig_Alert alert = p.transform.GetChild(0).GetChild(0).GetComponent<trig_Alert>();
        var enemy = World.Add<SphereCollider>("enemy");
        enemy.tag = "Enemy";
        // An Enemy-tagged collider staying in range shows the alert UI only while
        // PlayerS.isLooking is set, and leaving hides it.
        Host.Send(alert.gameObject, "OnTriggerStay", enemy);
        Assert.False(alert.alertUI.activeSelf);
        PlayerS.isLooking = true;
        Host.Send(alert.gameObject, "OnTriggerStay", enemy);
        Assert.True(alert.alertUI.activeSelf);
        Host.Send(alert.gameObject, "OnTriggerExit", enemy);
        Assert.False(alert.alertUI.activeSelf);
        PlayerS.isLooking = false;

        Breakable crate = World.Add<Breakable>("crate");
        crate.health = 1f;
        Target_Destructible target = World.Add<BoxCollider>("target").gameObject.AddComponent<Animator>().gameObject.AddComponent<Target_Destructible>();
        // At health 1 the crate survives two frames. At 0 it is destroyed, and a target at 0
        // health sets Die and loses its BoxCollider.
        World.Frames(2);
        Assert.NotNull(crate);
        crate.health = 0f;
        target.Health = 0f;
        World.Frames(2);
        Assert.True(crate == null);
        Assert.True(target.GetComponent<Animator>().GetBool("Die"));
        Assert.Null(target.GetComponent<BoxCollider>());

        // The MazeGame flags are statics, so they are cleared here and isFinished is cleared again
        // at the end.
        MazeGame.isFinished = MazeGame.isDead = false;
        MazeGame maze = World.Add<MazeGame>("maze");
        maze.winObj = World.Add<Animator>("win").transform;
        maze.player = Host.Prefab("mazePlayer");
        maze.playerPos = World.Point(2f);
        Host.Frame();
        // Entering the WinTrigger finishes the maze. With isDead set, LMB is expected to put a
        // mazePlayer clone at playerPos (2, 0, 0) and clear isDead.
        Host.Send(World.Add<WinTrigger>("goal").gameObject, "OnTriggerEnter", p.GetComponent<Collider>());
        Assert.True(MazeGame.isFinished);
        MazeGame.isDead = true;
        Host.Tap("LMB");
        Assert.Equal(new Vector3(2f, 0f, 0f), GameObject.Find("mazePlayer(Clone)").transform.position);
        Assert.False(MazeGame.isDead);
        MazeGame.isFinished = false;
    }
}
