// Riding a level. The level, fail and complete scenes lay out the objects GameManager and
// the screens look up; the bike, rider and effects are prefabs built here.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that ride a level through the engine host. The constructor registers the bike, rider,
/// sound and effect prefabs and the scene loader. Each test loads "Theme1_Level1" with StartRun,
/// builds track pieces at positions, sends them trigger or collision messages with the rear wheel's
/// collider, and then asserts on HUD texts, physics state, saved PlayerPrefs and the loaded scene.
/// Scenes rebuilds each scene as it loads and stores the objects the tests read in fields, so those
/// fields always point at the latest load. Game statics and PlayerPrefs carry progress from one
/// load to the next.
/// </summary>
public class RidingTests : GameTest
{
    GameManager manager;
    GameObject playerPos;
    ControllerTextures controls;
    GUITexture pause, sound;
    GUIText coinText, timeText;
    LevelComplete complete;

    public RidingTests()
    {
        // The bike prefab has a MotorCycleControll on the root and a "body" child with a
        // rigidbody, an audio source and the box collider used as the body collider. "target" sits
        // one unit above the body, and the camera test measures its distance to it. "seat" is the
        // only character position, so the rider is parented to it.
        EngineHost.Prefab("GhostRideBikes/Bike1", bike =>
        {
            var motor = bike.AddComponent<MotorCycleControll>();
            var body = Obj("body", bike);
            body.AddComponent<Rigidbody>();
            body.AddComponent<AudioSource>();
            motor._bodyCollider = body.AddComponent<BoxCollider>();
            Obj("target", body).transform.localPosition = new Vector3(0, 1, 0);
            motor._characterPositions = new[] { Obj("seat", body).transform };
            // The head is a trigger with BodyTirgger on it. Die sends it OnTriggerEnter, and the
            // fail test checks that a collider named "Coin" arriving there does not end the run.
            var head = Obj("head", body);
            head.transform.localPosition = new Vector3(0, 2, 0);
            head.AddComponent<BoxCollider>().isTrigger = true;
            head.AddComponent<BodyTirgger>();
            // There are two wheels, each tagged and given a rigidbody, a collider and a
            // ConfigurableJoint. The fail test expects the rear wheel's joint to be removed one
            // step after a death.
            foreach (var (name, x, tag) in new[] { ("front wheel", 1f, "Frontwheel"), ("rear wheel", -1f, "Rearwheel") })
            {
                var wheel = Obj(name, bike);
                wheel.tag = tag;
                wheel.transform.localPosition = new Vector3(x, -0.5f, 0);
                wheel.AddComponent<Rigidbody>();
                wheel.AddComponent<BoxCollider>();
                wheel.AddComponent<ConfigurableJoint>();
            }
        });
        EngineHost.Prefab("GhostRideCharacters/Character1", rider => rider.AddComponent<MeshRenderer>());
        // The engine clips are registered by name so the riding test can see the body's
        // AudioSource switch from the idle clip to the acceleration clip.
        foreach (var sound in new[] { "bikeIdleInPlayArea", "bikeAccelarationInPlayArea" })
            EngineHost.Register("GhostRideParticle/" + sound, new AudioClip { name = sound });
        // The effect prefabs are empty; tests only look for their "(Clone)" instances by name and
        // check where they were placed.
        foreach (var effect in new[] { "Bullet", "CoinCollect", "LargeBlood" })
            EngineHost.Prefab("GhostRideParticle/" + effect, p => { });
        EngineHost.SceneLoader = Scenes;
        // The menu read the saved progress before any level.
        EngineHost.Build(() => Obj("Unlocks").AddComponent<UnlockSetter>());
        // One step lets the UnlockSetter built just before run its startup before any test loads a
        // level.
        EngineHost.Step();
    }

    /// <summary>
    /// The engine host calls this with each scene name it loads. Names not listed here load an
    /// empty scene.
    /// </summary>
    void Scenes(string scene)
    {
        if (scene == "Theme1_Level1") Level();
        else if (scene == "LevelFail")
        {
            // Every fail-screen texture starts fully transparent at x 1.5. The fail test expects
            // Levelfailbg at alpha 0.25 and LevelReplay at x 0.42 about 1.2 s after the screen
            // opens.
            var fail = Obj("Levelfail");
            foreach (var name in new[] { "Levelfailbg", "Levelfailbox", "Levelfailtitle", "LevelHome", "LevelMoregames", "LevelReplay" })
                Gui(name, 1.5f, 0.5f, fail).color = new Color(1, 1, 1, 0);
            fail.AddComponent<Levelfail>();
            Button("RETRY", 0.5f, 0.2f);
        }
        else if (scene == "LoadingScene") Obj("Loader").AddComponent<LoadLevel>();
        else if (scene == "LevelComplete")
        {
            // The result fields are wired before the test reads them. Because "complete" is
            // reassigned on every LevelComplete load, it stays null until the first finish.
            complete = Obj("LevelComplete").AddComponent<LevelComplete>();
            complete._yourTime = Text("YourTime");
            complete._bestTime = Text("BestTime");
            complete._totalCoins = Text("TotalCoins");
            complete._coinCount = Text("CoinCount");
            complete._totalLevelCoins = Text("TotalLevelCoins");
            complete._enemyCount = Text("EnemyCount");
            complete._nextLevel = Button("NEXT LEVEL", 0.8f, 0.2f);
        }
    }

    void Level()
    {
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollowCamera>().endTarget = Obj("EndTarget").transform;
        // This respawn point is where the checkpoint test expects the bike after reloading the
        // level.
        Obj("RespawnPos").transform.position = new Vector3(200, 3, 0);
        playerPos = Obj("PlayerPos");
        playerPos.transform.position = new Vector3(0, 3, 0);
        coinText = Text("CoinText");
        timeText = Text("TimeText");
        Obj("LevelPause").AddComponent<LevelPause>();
        // Accel, brake and sound are GUI textures. The tests touch or click their centres and read
        // each one's texture name to see which art is showing.
        controls = Obj("Controls").AddComponent<ControllerTextures>();
        controls.targetAccel = Gui("Accel", 0.9f, 0.1f, controls.gameObject);
        controls.targetBreak = Gui("Brake", 0.1f, 0.1f, controls.gameObject);
        controls.targetSound = sound = Button("SOUND", 0.9f, 0.9f);
        pause = Button("PAUSE", 0.1f, 0.9f);
        // Reflection fills every public Texture field of ControllerTextures with a 1x1 texture
        // named after its field. An assertion such as "_accelDown" then names the art the controls
        // swapped in.
        foreach (var f in typeof(ControllerTextures).GetFields().Where(f => f.FieldType == typeof(Texture)))
            f.SetValue(controls, new Texture2D(1, 1) { name = f.Name });
        controls._coinText = coinText;
        controls._timeText = timeText;
        // The manager's blood effect is expected to be the object tagged "Blood". The fail test
        // checks that it becomes active on death.
        Obj("Blood").tag = "Blood";
        var music = Obj("AudioSource");
        music.tag = "AudioSource";
        music.AddComponent<AudioSource>();
        music.AddComponent<DontDestroySoundSource>();
        // GameManager is added after the spawn points, camera, HUD and tagged objects that the
        // header says it looks up.
        manager = Obj("GameManager").AddComponent<GameManager>();
        manager._playerPos = playerPos.transform;
        manager.MinCamDis = 5;
    }

    /// <summary>
    /// This reads the manager's current motorcycle, so after a reload it refers to the newly
    /// spawned bike.
    /// </summary>
    MotorCycleControll Bike => manager._motorCycle;
    Collider RearWheel => Bike.rearWheel.collider;

    /// <summary>
    /// The 0.1 s run gives the level time to spawn the bike and rider before a test reads them.
    /// </summary>
    void StartRun()
    {
        EngineHost.LoadScene("Theme1_Level1");
        EngineHost.Run(0.1f);
    }

    /// <summary>
    /// The component is captured inside the Build callback and returned once Build returns. The box
    /// collider is a trigger, so the piece reacts to OnTriggerEnter messages.
    /// </summary>
    static T Piece<T>(string name, Vector3 position) where T : MonoBehaviour
    {
        T piece = null;
        EngineHost.Build(() =>
        {
            var go = Obj(name);
            go.transform.position = position;
            go.AddComponent<BoxCollider>().isTrigger = true;
            piece = go.AddComponent<T>();
        });
        return piece;
    }

    /// <summary>
    /// The renderer lets the coin test check that a collected coin is both hidden and no longer
    /// collidable.
    /// </summary>
    static Coin CoinAt(Vector3 position)
    {
        var coin = Piece<Coin>("Coin", position);
        coin.gameObject.AddComponent<MeshRenderer>();
        return coin;
    }

    /// <summary>
    /// Both sparks start inactive so the test can see the second one switch on. The save-point
    /// texture starts at y -0.4, and the test expects it at 0.1 about 1.1 s after the crossing.
    /// </summary>
    static ReSpawnTrigger CheckpointAt(Vector3 position)
    {
        ReSpawnTrigger checkpoint = null;
        EngineHost.Build(() =>
        {
            checkpoint = Piece<ReSpawnTrigger>("Checkpoint", position);
            checkpoint._skulls = new[] { Obj("Skull1"), Obj("Skull2") };
            checkpoint.particle = new[] { Obj("Sparks1"), Obj("Sparks2") };
            foreach (var p in checkpoint.particle) p.SetActive(false);
            checkpoint._savePoint = Gui("SavePoint", 0.35f, -0.4f);
        });
        return checkpoint;
    }

    /// <summary>
    /// The head is hit by a fresh collider on an object named "Spikes". The fail test shows the
    /// name matters, because a collider named "Coin" in the same place leaves the run going.
    /// </summary>
    void Die() => Bike.body.transform.Find("head").SendMessage("OnTriggerEnter", Thing("Spikes", Vector3.zero).AddComponent<BoxCollider>());

    static GameObject Thing(string name, Vector3 position)
    {
        var go = Obj(name);
        go.transform.position = position;
        return go;
    }

    [Fact]
    public void ARunSpawnsTheBikeAndRiderTheCameraFollowsAndTheHudCounts()
    {
        StartRun();

        Assert.Equal(playerPos.transform.position, Bike.transform.position);
        Assert.Equal("Bike1(Clone)", Bike.name);
        Assert.Equal("Character1(Clone)", Bike._character.name);
        Assert.Same(Bike._characterPositions[0], Bike._character.transform.parent);
        Assert.Equal("0", coinText.text);
        Assert.Equal("0:00", timeText.text);

        // The start trigger begins the run. The 65 s ride then shows as "1:05", which is 1 minute
        // and 5 seconds.
        Piece<StartTrigger>("Start", Vector3.zero).SendMessage("OnTriggerEnter", RearWheel);
        // The bike is moved 50 units at once. The camera must then end up within 8 units of the
        // body's target and face it, with the dot product of the directions above 0.999.
        Bike.transform.position = new Vector3(50, 3, 0);
        EngineHost.Run(65f);
        Transform target = Bike.body.transform.Find("target");
        Transform camera = Camera.main.transform;
        Assert.True(Vector3.Distance(camera.position, target.position) < 8f);
        Assert.True(Vector3.Dot(camera.forward, (target.position - camera.position).normalized) > 0.999f);
        Assert.Equal("1:05", timeText.text);
        NoErrors();
    }

    [Fact]
    public void ARunAfterACheckpointStartsThereWithTheCarriedTimeAndCoins()
    {
        StartRun();
        EngineHost.Run(30f);
        var checkpoint = CheckpointAt(new Vector3(200, 0, 0));
        var coin = CoinAt(new Vector3(210, 1, 0));
        // One step runs the new pieces' startup before they are sent any messages.
        EngineHost.Step();
        checkpoint.SendMessage("OnTriggerEnter", RearWheel);
        coin.SendMessage("OnTriggerEnter", RearWheel);
        Die();
        EngineHost.Run(2f);
        Assert.Equal("LevelFail", Application.loadedLevelName);

        EngineHost.LoadScene("Theme1_Level1");
        EngineHost.Run(0.1f);
        // After the reload the bike stands at RespawnPos, and the HUD shows the coins and time
        // carried from before the death.
        Assert.Equal(new Vector3(200, 3, 0), Bike.transform.position);
        Assert.Equal("5", coinText.text);
        Assert.Equal("0:30", timeText.text);

        // A second death keeps what the first one carried.
        coin = CoinAt(new Vector3(210, 1, 0));
        EngineHost.Step();
        coin.SendMessage("OnTriggerEnter", RearWheel);
        EngineHost.Run(10f);
        Die();
        EngineHost.Run(2f);
        EngineHost.LoadScene("Theme1_Level1");
        EngineHost.Run(0.1f);
        // The coin and the 10 s ridden after the respawn are not carried. The screen still shows
        // the checkpoint's 5 and 0:30, not 10 and 0:40.
        Assert.Equal("5", coinText.text);
        Assert.Equal("0:30", timeText.text);
        NoErrors();
    }

    [Fact]
    public void TouchesAndTiltDriveTheBikeAndChangeTheButtonArt()
    {
        StartRun();
        Piece<StartTrigger>("Start", Vector3.zero).SendMessage("OnTriggerEnter", RearWheel);
        // The ground is placed 1.1 units below the rear wheel, under the wheel.
        EngineHost.Build(() => Thing("Ground", Bike.rearWheel.position + new Vector3(0, -1.1f, 0)).AddComponent<BoxCollider>());
        Rigidbody body = Bike.body;

        EngineHost.SetTouches(new Touch { position = Centre(controls.targetAccel), phase = TouchPhase.Stationary });
        // The first step only swaps the art. The velocity change is measured across the following
        // step.
        EngineHost.Step();
        Assert.Equal("_accelDown", controls.targetAccel.texture.name);
        Vector3 before = body.velocity;
        EngineHost.Step();
        // A held throttle must change the body's velocity by exactly (0.2, -16, 0) in one step.
        Assert.Equal(before + new Vector3(0.2f, -16f, 0), body.velocity);

        // The throttle lifted while the brake is held: only the brake stays on.
        EngineHost.SetTouches(new Touch { position = Centre(controls.targetAccel), phase = TouchPhase.Ended }, new Touch { position = Centre(controls.targetBreak), phase = TouchPhase.Stationary });
        EngineHost.Step();
        Assert.Equal("_accelUp", controls.targetAccel.texture.name);
        Assert.Equal("_breakDown", controls.targetBreak.texture.name);

        EngineHost.SetTouches();
        // With no touches, a tilt of -0.5 on x must give an angular velocity of (0, 0, 1) and
        // raise the vertical velocity by 2 in one step.
        EngineHost.SetAcceleration(new Vector3(-0.5f, 0, 0));
        EngineHost.Step();
        Assert.Equal("_accelUp", controls.targetAccel.texture.name);
        before = body.velocity;
        EngineHost.Step();
        Assert.Equal(new Vector3(0, 0, 1), body.angularVelocity);
        Assert.Equal(before.y + 2f, body.velocity.y, 3);

        EngineHost.SetAcceleration(Vector3.zero);
        EngineHost.SetTouches(new Touch { position = Centre(controls.targetBreak), phase = TouchPhase.Began });
        EngineHost.Step();
        Assert.Equal("_breakDown", controls.targetBreak.texture.name);
        body.velocity = new Vector3(8, 0, 0);
        EngineHost.Step();
        // One braking step takes 8 down to 7.5, a total loss of 0.5 split as 0.1 and 0.4, and it
        // freezes the rear wheel's rotation.
        Assert.Equal(8f - 0.1f - 0.4f, body.velocity.x, 3);
        Assert.True(Bike.rearWheel.rigidbody.freezeRotation);

        // In a DontStop stretch the brake held below 10 turns the throttle back on.
        var stretch = Piece<DontStop>("DontStop", Vector3.zero);
        stretch.canNotStop = true;
        stretch.SendMessage("OnTriggerEnter", RearWheel);
        // A speed of 6 is below 10, so the held brake has to give way to the same throttle change
        // checked above.
        body.velocity = new Vector3(6, 0, 0);
        EngineHost.Step();
        before = body.velocity;
        EngineHost.Step();
        Assert.Equal(before + new Vector3(0.2f, -16f, 0), body.velocity);

        AudioSource engine = body.GetComponent<AudioSource>();
        Assert.Equal("bikeIdleInPlayArea", engine.clip.name);
        Assert.True(engine.isPlaying);
        // At a rear-wheel speed of 12, 0.04 s is enough for the engine to switch to the
        // acceleration clip.
        Bike.rearWheel.rigidbody.velocity = new Vector3(12, 0, 0);
        EngineHost.Run(0.04f);
        Assert.Equal("bikeAccelarationInPlayArea", engine.clip.name);
        NoErrors();
    }

    [Fact]
    public void PauseFreezesTheRunAndResumesItAndSoundTogglesVolumeAndArt()
    {
        StartRun();
        // The controls object is kept in a variable first. GameObject.Find only returns active
        // objects and could not find it while it is hidden.
        GameObject controlsObject = controls.gameObject;
        ClickOn(pause);
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.Find("LevelPause").activeInHierarchy);
        Assert.False(controlsObject.activeInHierarchy);
        float frozen = Time.time;
        // Time.time must not move during a 1 s run while timeScale is 0.
        EngineHost.Run(1f);
        Assert.Equal(frozen, Time.time);

        ClickOn(pause);
        Assert.Equal(1, Time.timeScale);
        // Find skipping inactive objects makes Null here mean that the pause object was switched
        // off, not destroyed.
        Assert.Null(GameObject.Find("LevelPause"));
        Assert.True(controlsObject.activeInHierarchy);

        Assert.Equal("_soundUp", sound.texture.name);
        ClickOn(sound);
        // The sound button mutes and unmutes globally through AudioListener.volume and swaps its
        // art each time.
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("_soundDown", sound.texture.name);
        ClickOn(sound);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("_soundUp", sound.texture.name);
        NoErrors();
    }

    [Fact]
    public void CoinsCheckpointAndZombiesAreCountedOnce()
    {
        StartRun();
        var coin = CoinAt(new Vector3(10, 1, 0));
        var checkpoint = CheckpointAt(new Vector3(20, 0, 0));
        TriggerToMove gate = null;
        GameObject zombie = null, door = null;
        EngineHost.Build(() =>
        {
            gate = Piece<TriggerToMove>("ZombieGate", new Vector3(30, 0, 0));
            gate._targetObj = door = Thing("Door", new Vector3(32, 0, 0));
            gate.moveDis = 4;
            gate.moveTime = 1;
            var shot = Obj("ZombieTrigger", gate.gameObject);
            shot.AddComponent<BoxCollider>().isTrigger = true;
            var trigger = shot.AddComponent<ZombieeTrigger>();
            trigger._zombiee = zombie = Thing("Zombie", new Vector3(34, 1, 0));
            zombie.AddComponent<MeshRenderer>();
            trigger._textures = new Texture[] { new Texture2D(1, 1) };
            trigger._particle = EngineHost.Prefab("Hit", p => { });
        });
        EngineHost.Step();

        coin.SendMessage("OnTriggerEnter", RearWheel);
        EngineHost.Step();
        // One coin is worth 5 on the HUD.
        Assert.Equal("5", coinText.text);
        Assert.False(coin.renderer.enabled || coin.collider.enabled);
        Assert.Equal(coin.transform.position, GameObject.Find("CoinCollect(Clone)").transform.position);

        checkpoint.SendMessage("OnTriggerEnter", RearWheel);
        // A crossed checkpoint sets the shared static flag and disables its own collider, so it
        // cannot be crossed a second time.
        Assert.True(StaticVariables.checkPointCrossed);
        Assert.False(checkpoint.collider.enabled);
        Assert.True(checkpoint.particle[1].activeInHierarchy);
        EngineHost.Run(1.1f);
        Assert.Equal(0.1f, checkpoint._savePoint.transform.position.y, 3);

        gate.SendMessage("OnTriggerEnter", RearWheel);
        // The gate turns off its collider and hides the zombie, and the zombie count goes up only
        // once.
        Assert.False(gate.collider.enabled);
        Assert.False(zombie.activeInHierarchy);
        Assert.Equal(1, StaticVariables.zombieCount);
        EngineHost.Run(1.1f);
        // The door rises by moveDis, 4, over moveTime, 1 s, so it is at y 4 after 1.1 s. The
        // Bullet effect appears where the zombie stood.
        Assert.Equal(4f, door.transform.position.y, 3);
        Assert.Equal(zombie.transform.position, GameObject.Find("Bullet(Clone)").transform.position);
        NoErrors();
    }

    [Fact]
    public void ObstaclesMoveWhenTheBikeReachesThem()
    {
        StartRun();
        FallingBricks brick = null, loose = null;
        TriggerToRotate turner = null;
        FallingRigidBodies drop = null;
        Bridge bridge = null;
        Rotatetrack track = null;
        Rotatethistrack plank = null;
        GameObject flap = null, block = null;
        EngineHost.Build(() =>
        {
            brick = Thing("Brick", new Vector3(10, 5, 0)).AddComponent<FallingBricks>();
            brick.moveDis = 3;
            loose = Thing("LooseBrick", new Vector3(12, 5, 0)).AddComponent<FallingBricks>();
            loose.rigidBodyEffect = true;
            turner = Piece<TriggerToRotate>("RotateTrigger", new Vector3(20, 0, 0));
            turner._targetObj = flap = Thing("Flap", new Vector3(22, 0, 0));
            turner.rotVal = 90;
            turner.moveTime = 1;
            turner.zDir = true;
            drop = Piece<FallingRigidBodies>("DropTrigger", new Vector3(30, 0, 0));
            block = Thing("Block", new Vector3(32, 6, 0));
            block.AddComponent<Rigidbody>().useGravity = false;
            drop._rigidBodies = new[] { block };
            bridge = Thing("Bridge", new Vector3(40, 0, 0)).AddComponent<Bridge>();
            var bridgeBody = bridge.gameObject.AddComponent<Rigidbody>();
            bridgeBody.isKinematic = true;
            bridgeBody.useGravity = false;
            bridge.effect = Thing("BridgeEffect", new Vector3(40, 1, 0));
            bridge.Blast = EngineHost.Prefab("Blast", p => { });
            track = Thing("Track", new Vector3(50, 0, 0)).AddComponent<Rotatetrack>();
            track.parent = Thing("TrackPieces", new Vector3(50, 0, 0)).transform;
            Obj("Piece1", track.parent.gameObject).transform.eulerAngles = new Vector3(0, 0, 10);
            Obj("Piece2", track.parent.gameObject).transform.eulerAngles = new Vector3(0, 0, 20);
            (track.axisname, track.rotationvalue, track.tweentime) = ("z", 45, 1);
            plank = Thing("Plank", new Vector3(60, 0, 0)).AddComponent<Rotatethistrack>();
            (plank.axisname, plank.rotationvalue, plank.tweentime) = ("z", 30, 1);
        });
        EngineHost.Step();
        GameObject[] turning = { track.gameObject, plank.gameObject };
        // The tracks are entered and left once at the start. The later re-entry then falls within
        // ten seconds of this exit.
        foreach (var piece in turning) EngineHost.Collide(piece, RearWheel, "OnCollisionEnter");
        foreach (var piece in turning) EngineHost.Collide(piece, RearWheel, "OnCollisionExit");

        EngineHost.Collide(brick.gameObject, RearWheel, "OnCollisionEnter");
        EngineHost.Collide(loose.gameObject, RearWheel, "OnCollisionEnter");
        turner.SendMessage("OnTriggerEnter", RearWheel);
        drop.SendMessage("OnTriggerEnter", RearWheel);
        EngineHost.Collide(bridge.gameObject, RearWheel, "OnCollisionExit");
        EngineHost.Run(1.1f);
        // A brick with rigidBodyEffect is given a Rigidbody when hit.
        Assert.NotNull(loose.rigidbody);
        // TriggerToRotate turns the flap to rotVal, 90, about z within moveTime.
        Assert.Equal(90f, flap.transform.eulerAngles.z, 3);
        Assert.True(block.rigidbody.useGravity);
        // The bridge reacts when the wheel leaves it. It stops being kinematic, falls under
        // gravity and spawns Blast at its effect's position.
        Assert.True(bridge.rigidbody.useGravity && !bridge.rigidbody.isKinematic);
        Assert.Equal(new Vector3(40, 1, 0), GameObject.Find("Blast(Clone)").transform.position);
        // Tracks turn under the rear wheel; back on them within ten seconds, they stay turned.
        EngineHost.Run(4f);
        foreach (var piece in turning) EngineHost.Collide(piece, RearWheel, "OnCollisionEnter");
        EngineHost.Run(20f);
        // The plain brick drops by moveDis, 3, from y 5 to 2.
        Assert.Equal(2f, brick.transform.position.y, 3);
        Assert.Equal(30f, plank.transform.eulerAngles.z, 3);
        Assert.All(track.parent.Cast<Transform>(), piece => Assert.Equal(45f, piece.eulerAngles.z, 3));

        // Ten seconds after the wheel leaves, each piece is back at its own start.
        foreach (var piece in turning) EngineHost.Collide(piece, RearWheel, "OnCollisionExit");
        EngineHost.Run(10.1f);
        Assert.Equal(0f, plank.transform.eulerAngles.z, 3);
        Assert.Collection(track.parent.Cast<Transform>(),
            piece => Assert.Equal(10f, piece.eulerAngles.z, 3), piece => Assert.Equal(20f, piece.eulerAngles.z, 3));
        NoErrors();
    }

    [Fact]
    public void ABodyHitEndsTheRunAndTheFailScreenShows()
    {
        StartRun();
        GameObject blood = manager._bloodEffect;
        Transform head = Bike.body.transform.Find("head");
        // Only a collider the head treats as deadly ends the run. One on an object named "Coin"
        // leaves the state short of GameEnd.
        head.SendMessage("OnTriggerEnter", Thing("Coin", Vector3.zero).AddComponent<BoxCollider>());
        Assert.NotEqual(GameStates.GameEnd, manager._gameState);

        Die();
        Assert.Equal(GameStates.GameEnd, manager._gameState);
        Assert.True(blood.activeInHierarchy);
        Assert.False(Bike._character.activeInHierarchy);
        Assert.True(Bike._bodyCollider.enabled);
        // A death throws the body upward and pushes the wheels apart: the front goes forward and
        // the rear goes back.
        Assert.True(Bike.body.velocity.y > 0);
        Assert.True(Bike.frontWheel.rigidbody.velocity.x > 0 && Bike.rearWheel.rigidbody.velocity.x < 0);
        EngineHost.Step();
        Assert.Null(Bike.rearWheel.GetComponent<ConfigurableJoint>());
        Assert.NotNull(GameObject.Find("LargeBlood(Clone)"));

        EngineHost.Run(1.5f);
        // The fail scene loads within 1.5 s of the death and stops time once its textures have
        // faded in.
        Assert.Equal("LevelFail", Application.loadedLevelName);
        EngineHost.Run(1.2f);
        Assert.Equal(0.25f, GameObject.Find("Levelfailbg").guiTexture.color.a, 3);
        Assert.Equal(0.42f, GameObject.Find("LevelReplay").transform.position.x, 3);
        Assert.Equal(0, Time.timeScale);

        // RETRY goes through the loading scene back into the level, with time running again.
        StaticVariables.menuLoaded = true;
        ClickOn(GameObject.Find("RETRY").guiTexture);
        // After RETRY, 2.1 s through the loading scene brings the level back.
        EngineHost.Run(2.1f);
        Assert.Equal("Theme1_Level1", Application.loadedLevelName);
        NoErrors();
    }

    [Fact]
    public void TheEndStopsTheBikeAndLevelCompleteSavesCoinsBestTimeAndTheNextLevel()
    {
        // The saved total starts at 100, so the 5 from this run's coin must bring it to 105.
        PlayerPrefs.SetInt("TotalCoins", 100);
        StartRun();
        EngineHost.Run(42f);
        var coin = CoinAt(new Vector3(10, 1, 0));
        EngineHost.Step();
        coin.SendMessage("OnTriggerEnter", RearWheel);
        var end = Piece<EndTrigger>("End", new Vector3(300, 0, 0));
        end.stopBike = true;
        end.SendMessage("OnTriggerEnter", RearWheel);
        // With stopBike set, the end trigger makes the body and the rear wheel kinematic and takes
        // control away from the player.
        Assert.True(Bike.body.isKinematic && Bike.rearWheel.rigidbody.isKinematic);
        Assert.False(Bike.isControllable);

        EngineHost.Run(3f);
        Assert.Equal("LevelComplete", Application.loadedLevelName);
        EngineHost.Run(1f);
        Assert.Equal(105, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("105", complete._totalCoins.text);
        Assert.Equal("005", complete._coinCount.text);
        Assert.Equal("000", complete._enemyCount.text);
        // 0:45 matches the 0.1 + 42 + 3 s from the start until the LevelComplete load, in whole
        // seconds. As the first time saved, it is also the best time.
        Assert.Equal("0:45", complete._bestTime.text);
        Assert.Equal("0:45", complete._yourTime.text);
        // The first entry of the saved best times becomes 45, and the second level of the first
        // theme opens.
        Assert.StartsWith("45_0_", PlayerPrefs.GetString("BestTime"));
        Assert.StartsWith("1_1_0_", PlayerPrefs.GetString("UnlockedLevels"));
        Assert.True(complete._nextLevel.enabled);
        NoErrors();
    }

    [Fact]
    public void TheLastLevelOfAThemeOpensTheNextThemeAndAFasterBestTimeStays()
    {
        PlayerPrefs.SetString("BestTime", "0_0_0_0_30_0_0_0_0_0_0_0_0_0_0_");
        // The constructor's UnlockSetter ran before this test saved the best times, so a second
        // one is built to read them into the statics.
        EngineHost.Build(() => Obj("Unlocks").AddComponent<UnlockSetter>());
        EngineHost.Step();
        // The level number is set to 4, the fifth level of a theme in the rows of five that
        // SavedProgressTests reads.
        StaticVariables.levelNumber = 4;
        StartRun();
        EngineHost.Run(40f);
        var end = Piece<EndTrigger>("End", new Vector3(300, 0, 0));
        end.stopBike = true;
        end.SendMessage("OnTriggerEnter", RearWheel);
        EngineHost.Run(4f);

        Assert.Equal("0:30", complete._bestTime.text);
        Assert.Equal("0:43", complete._yourTime.text);
        // 43 s is slower than the saved 30, so the best-time string is left unchanged.
        Assert.Equal("0_0_0_0_30_0_0_0_0_0_0_0_0_0_0_", PlayerPrefs.GetString("BestTime"));
        // The sixth entry, the first level of the second theme, opens, and the next-level button
        // is disabled.
        Assert.Equal("1_0_0_0_0_1_0_0_0_0_0_0_0_0_0_", PlayerPrefs.GetString("UnlockedLevels"));
        Assert.False(complete._nextLevel.enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        NoErrors();
    }
}
