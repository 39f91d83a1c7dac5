/*
 * Drives missions of a vehicle game through scripted frames and trigger messages, and checks what
 * each mission shows and how it ends. Mission(n) gives a game scene whose LevelManager (lm) holds
 * the per-level arrays; level n maps to index n - 1, so Mission(5) activates levels[4].
 * Scenes.Frame advances time and Trigger sends collider messages to a component. Results are read
 * back from active flags, animation state, the global Active scene name and PlayerPrefs keys.
 * Several tests need a fixed order of calls, such as loading before unloading or toggling a button
 * before a contact.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MissionTests
{
    /// <summary>
    /// Reads the objective text from the dialogue's first child, then that child's second child, so
    /// the assertions depend on that hierarchy.
    /// </summary>
    static string Objective(LevelManager lm) => lm.objectDialogue.transform.GetChild(0).GetChild(1).GetComponent<Text>().text;
    /// <summary>
    /// The status bar's Animation component. Tests read the speed of its "SliderIncreaseAnimation"
    /// state to see how fast progress fills: 0 means paused.
    /// </summary>
    static Animation Bar(LevelManager lm) => lm.statusBar.GetComponent<Animation>();
    static GameObject Child(GameObject parent, int index) => parent.transform.GetChild(index).gameObject;

    [Fact]
    public void MissionSetupShowsTheLevelsVehicleAndObjective()
    {
        var lm = Mission(5).lm;
        Assert.True(lm.levels[4].activeInHierarchy);
        // Of the first six vehicles, only index 4 may be active, so any extra active vehicle fails
        // the sequence comparison.
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 6).Where(i => lm.vehicles[i].activeInHierarchy));
        Assert.False(lm.MainCams[0].activeInHierarchy);
        Assert.True(lm.MainCams[1].activeInHierarchy);
        Assert.True(lm.vCanvas[2].activeInHierarchy);
        Assert.Same(lm.vehicles[4].transform, lm.map.playerTransform);
        Assert.True(lm.mappoints[4].isActive && lm.arrows[4].activeInHierarchy && lm.statusBar.activeInHierarchy);
        Assert.Same(lm.constractionMaterials[0], lm.constractionArea.GetComponent<MeshRenderer>().material);
        Assert.Equal("Drive Bulldozer And Bulldoze the Under-\nConstruction Road Area!!!", Objective(lm));

        lm = Mission(11).lm;
        Assert.True(lm.vehicles[5].activeInHierarchy);
        Assert.True(lm.StreetBlack.activeInHierarchy);
        Assert.False(lm.constractionArea.activeInHierarchy);
        var strip = lm.constractionCollider;
        Assert.True(strip.GetComponent<MeshRenderer>().enabled);
        // Tuples compare with exact float equality, so the strip needs scale (10, 0.5, 3.2) and
        // height 15.5 exactly.
        Assert.Equal((10f, 0.5f, 3.2f, 15.5f), (strip.transform.localScale.x, strip.transform.localScale.y, strip.transform.localScale.z, strip.transform.position.y));
        Assert.True(strip.GetComponent<Animation>().isPlaying);
        Assert.False(Child(strip, 0).activeInHierarchy);
        Assert.Equal("Drive Vehicle And Take Machinery To Paint The\nRoad!!!", Objective(lm));

        lm = Mission(6).lm;
        // Mission 6 places vehicle 2 at the fourth child of vehiclePositions, so spawn points are
        // picked per level rather than fixed.
        Assert.Equal(lm.vehiclePositions.transform.GetChild(3).position, lm.vehicles[2].transform.position);
        Assert.True(lm.Things[2].activeInHierarchy);
    }

    [Fact]
    public void TimerCountsTheLevelsMinutesDownToTimeUp()
    {
        var game = Mission(1);
        Scenes.Frame(0.02f);
        // After 0.02 s the display reads "7 : 59", so mission 1 starts near eight minutes and
        // shows minutes and seconds without zero padding.
        Assert.Equal("7 : 59", game.timer.GetComponent<Text>().text);

        game = Mission(4);
        int frames = 0;
        // The 1000-frame cap ends the loop even if the scene never leaves GamePlay, so a broken
        // timer gives a failed count instead of a hang.
        while (Active == "GamePlay" && frames < 1000)
        {
            Scenes.Frame(1);
            frames++;
        }
        // Frames of one second each: 240 of them leave mission 4 exactly when four minutes run
        // out.
        Assert.Equal(240, frames);
        Assert.Equal("0 : 0", game.timer.GetComponent<Text>().text);
        Assert.Equal("LevelEnd", Active);
        // A timeout is written as "GameOver" under "LevelEnd", and "timeUp" is set to 1, which
        // tells it apart from the other endings.
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
        Assert.Equal(1, PlayerPrefs.GetInt("timeUp"));
    }

    [Fact]
    public void ParkingAtTheRightHeadingStartsTheDigStage()
    {
        var game = Mission(2);
        var lm = game.lm;
        var excavator = lm.vehicles[1];
        // Moves every wheel 20 units along -x and to height 0.5, so that only the heading changes
        // between the two checks below.
        foreach (var wheel in game.parking.Allwheels_)
            wheel.transform.position = new Vector3(wheel.transform.position.x - 20, 0.5f, wheel.transform.position.z);
        var prompt = game.parking.parking_animation;

        // At 45 degrees the prompt stays hidden, and at 90 degrees it shows, with the same wheel
        // positions both times.
        excavator.transform.rotation = Quaternion.Euler(0, 45, 0);
        Scenes.Frame(0.02f);
        Assert.False(prompt.gameObject.activeInHierarchy);

        excavator.transform.rotation = Quaternion.Euler(0, 90, 0);
        Scenes.Frame(0.02f);
        Assert.True(prompt.gameObject.activeInHierarchy);
        Assert.True(prompt.IsPlaying("testAnimation"));

        // Confirming the park freezes the excavator, hides the prompt and the parking point, swaps
        // canvas 1 for canvas 3, switches to orbit camera and enables the bucket collider.
        game.park.PArk_Bool();
        Scenes.Frame(0.02f);
        Assert.True(excavator.GetComponent<Rigidbody>().isKinematic);
        Assert.False(prompt.gameObject.activeInHierarchy);
        Assert.False(game.parking.MainPArking_Point.activeInHierarchy);
        Assert.True(lm.vCanvas[3].activeInHierarchy);
        Assert.False(lm.vCanvas[1].activeInHierarchy);
        Assert.Equal(VehicleCameraController.Mode.MouseOrbit, lm.MainCams[1].GetComponent<VehicleCameraController>().mode);
        Assert.True(lm.bucketCollider.activeInHierarchy);
    }

    /// <summary>
    /// Starts level n, calls nextObjects to move past parking, then Scenes.Begin. Tests that load
    /// the bucket need this sequence first.
    /// </summary>
    static GamePlayScene DigStage(int level)
    {
        var game = Mission(level);
        game.lm.nextObjects();
        Scenes.Begin();
        return game;
    }

    [Fact]
    public void ClayScoopFillsTheBucketAndTheDropLoadsTheTruck()
    {
        var game = DigStage(2);
        var lm = game.lm;
        var mud = Child(lm.Things[0], 0);
        // Scooping clay shows the bucket load and sets "Thing" to 1. It also turns every piece
        // under Things[0] into a trigger and moves the active map point from 0 to 3, toward the
        // truck.
        Trigger(game.bucket, mud);
        Assert.True(lm.excavThings[0].activeInHierarchy);
        Assert.Equal(1, PlayerPrefs.GetInt("Thing"));
        Assert.All(lm.Things[0].transform.Cast<Transform>(), piece => Assert.True(piece.GetComponent<Collider>().isTrigger));
        Assert.True(lm.mappoints[3].isActive && !lm.mappoints[0].isActive);

        // A second contact with the same mud leaves "Thing" at 1, so a repeated scoop does not
        // stack.
        Trigger(game.bucket, mud);
        Assert.Equal(1, PlayerPrefs.GetInt("Thing"));

        // Dropping into the truck hides the bucket load and plays only the first truck load. It
        // sets the bar speed to 7 for clay and points the map back at 0 for the next scoop.
        Trigger(game.bucket, game.truckBack.gameObject);
        Assert.False(lm.excavThings[0].activeInHierarchy);
        var load = Child(lm.truckThings[0], 0);
        Assert.True(load.activeInHierarchy && load.GetComponent<Animation>().isPlaying);
        Assert.False(Child(lm.truckThings[0], 1).activeInHierarchy);
        Assert.Equal(7, Bar(lm)["SliderIncreaseAnimation"].speed);
        Assert.True(lm.mappoints[0].isActive && !lm.mappoints[3].isActive);
    }

    [Fact]
    public void ThreeCoalLoadsLeadToStageTwo()
    {
        var game = DigStage(9);
        var lm = game.lm;
        var camera = lm.MainCams[1].GetComponent<VehicleCameraController>();
        for (int i = 0; i < 3; i++)
        {
            Trigger(game.bucket, Child(lm.Things[1], 0));
            Trigger(game.bucket, game.truckBack.gameObject);
            // Leaving the truck after the second load keeps the orbit camera, because the stage
            // only moves on once all three loads are in.
            if (i == 1)
            {
                Trigger(game.bucket, game.truckBack.gameObject, "OnTriggerExit");
                Assert.Equal(VehicleCameraController.Mode.MouseOrbit, camera.mode);
            }
        }
        // Three coal loads bring the slider to 99. The frame after that stays in GamePlay, because
        // 100 is what ends a mission.
        Assert.Equal(99, lm.statusBar.GetComponent<Slider>().value);
        Scenes.Frame(0.02f);
        Assert.Equal("GamePlay", Active);

        // Leaving the truck after the third load starts stage two: the follow camera, a new
        // objective, a reset bar, canvas 2, the truck as map player, and level 9's second child
        // shown in place of its first.
        Trigger(game.bucket, game.truckBack.gameObject, "OnTriggerExit");
        Assert.Equal(VehicleCameraController.Mode.SmoothFollow, camera.mode);
        Assert.Equal("Drive Truck To Under-Construction Road\nThen Spread Coal-Tar!!!", Objective(lm));
        Assert.Equal(0, lm.statusBar.GetComponent<Slider>().value);
        Assert.True(lm.vCanvas[2].activeInHierarchy && !lm.vCanvas[3].activeInHierarchy);
        Assert.Same(lm.vehicles[2].transform, lm.map.playerTransform);
        Assert.True(Child(lm.levels[8], 1).activeInHierarchy && !Child(lm.levels[8], 0).activeInHierarchy);
        Assert.True(lm.mappoints[4].isActive && lm.constractionCollider.activeInHierarchy);
    }

    [Fact]
    public void StonesInTheBucketGoIntoTheTruckOnlyFromTheTop()
    {
        var game = DigStage(6);
        var lm = game.lm;
        var stone = Child(lm.Things[2], 0);
        Trigger(game.bucket, stone);
        // The stone enters and then stays, and that is what moves the map point from 2 to 3.
        Trigger(game.bucket, stone, "OnTriggerStay");
        Assert.True(lm.mappoints[3].isActive && !lm.mappoints[2].isActive);

        // A stay in the truck does not load stones until BucketMaxButton is pressed. After that
        // the same stay shows truckThings[2] and starts the bar.
        Trigger(game.bucket, game.truckBack.gameObject, "OnTriggerStay");
        Assert.False(lm.truckThings[2].activeInHierarchy);
        game.controller.BucketMaxButton_OnClickListener();
        Trigger(game.bucket, game.truckBack.gameObject, "OnTriggerStay");
        Assert.True(lm.truckThings[2].activeInHierarchy);
        Assert.True(Bar(lm).IsPlaying("SliderIncreaseAnimation"));

        // Leaving the stone sends the map back to point 2.
        Trigger(game.bucket, stone, "OnTriggerExit");
        Assert.True(lm.mappoints[2].isActive && !lm.mappoints[3].isActive);
    }

    [Fact]
    public void TruckUnloadsOnlyWithGateAndJackOpenAndWhileMoving()
    {
        var game = Mission(4);
        var lm = game.lm;
        var truck = lm.vehicles[2];
        var hints = Child(lm.vCanvas[4], 0);
        var clay = Child(lm.truckThings[0], 0).GetComponent<Animation>();
        // First entry into the road area shows the hints and sets "first" to 1.
        Trigger(game.road, truck);
        Assert.True(hints.activeInHierarchy);
        Assert.Equal(1, PlayerPrefs.GetInt("first"));

        truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        // With only the gate open, nothing unloads. The first hint hides and the second shows,
        // guiding the player to the jack.
        game.controller.TruckGateButton_OnClickListener();
        Trigger(game.road, truck, "OnTriggerStay");
        Assert.False(clay.IsPlaying("UnLoadTruckWithClay"));
        Assert.False(Child(hints, 0).activeInHierarchy);
        Assert.True(Child(hints, 1).activeInHierarchy);

        // Gate and jack open with the truck moving at 5 units/s along z, so the clay unload plays
        // at speed 1. The bar fills, the sound and particles start, and the ground's fourth
        // material draws the first tire-mark renderer.
        game.controller.TruckJackButton_OnClickListener();
        Trigger(game.road, truck, "OnTriggerStay");
        Assert.True(clay.IsPlaying("UnLoadTruckWithClay"));
        Assert.Equal(1, clay["UnLoadTruckWithClay"].speed);
        Assert.True(Bar(lm).IsPlaying("SliderIncreaseAnimation"));
        Assert.Equal(1, Bar(lm)["SliderIncreaseAnimation"].speed);
        Assert.True(game.road.audioSource.isPlaying && game.road.otherParticles[0].isPlaying);
        Assert.Same(game.road.tireMarks[0], game.road.groundManager.groundMaterials[3].marksRenderer);

        // Stopping the truck sets the animation speeds to 0 rather than stopping them, so
        // unloading resumes where it left off. Only the audio actually stops.
        truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Trigger(game.road, truck, "OnTriggerStay");
        Assert.Equal(0, clay["UnLoadTruckWithClay"].speed);
        Assert.Equal(0, Bar(lm)["SliderIncreaseAnimation"].speed);
        Assert.False(game.road.audioSource.isPlaying);

        // Repeating the plain Trigger call on the road hides the hints again.
        Trigger(game.road, truck);
        Assert.False(hints.activeInHierarchy);
    }

    [Fact]
    public void PaintVehicleCopiesAStreetPieceAndMovesTheNextSpotOn()
    {
        var game = Mission(11);
        var paint = game.lm.vehicles[5];
        // Entering the road with the paint vehicle shows the controller's message.
        Trigger(game.road, paint);
        Assert.True(game.controller.message.activeInHierarchy);

        paint.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
        paint.transform.position = new Vector3(3.5f, 0, 40);
        Trigger(game.road, paint, "OnTriggerStay");
        // The vehicle stands at x 3.5, yet the copied street piece lands at x 0, z 40. The copy
        // keeps the road's line, not the vehicle's x.
        var piece = GameObject.Find("Street(Clone)");
        Assert.Equal((0f, 40f), (piece.transform.position.x, piece.transform.position.z));
        // Painting fills the bar at speed 2.
        Assert.Equal(2, Bar(game.lm)["SliderIncreaseAnimation"].speed);

        // Faster than a tenth of a unit a step: the copies go on behind it.
        paint.transform.position = new Vector3(5, 0, 40);
        Trigger(game.road, paint, "OnTriggerStay");
        Assert.Equal(2, Bar(game.lm)["SliderIncreaseAnimation"].speed);

        // The move from x 5 back to x 3.05 pauses the bar at speed 0.
        paint.transform.position = new Vector3(3.05f, 0, 40);
        Trigger(game.road, paint, "OnTriggerStay");
        Assert.Equal(0, Bar(game.lm)["SliderIncreaseAnimation"].speed);
    }

    [Fact]
    public void StonesSpilledWithTheTruckClosedFailMissionSeven()
    {
        var game = Mission(7);
        var stones = game.lm.truckThings[2].transform.Cast<Transform>().Select(t => t.gameObject).ToList();
        // Every stone first enters the truck bed, so each one counts as being inside it before any
        // exit.
        foreach (var stone in stones) Trigger(game.truckBed, stone);

        // The gate toggles. With it open, a stone leaving the bed is detached from its parent and
        // the sound plays, but the mission goes on.
        game.controller.TruckGateButton_OnClickListener();
        Trigger(game.truckBed, stones[0], "OnTriggerExit");
        Assert.Null(stones[0].transform.parent);
        Assert.True(game.truckBed.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("GamePlay", Active);

        // The second press closes the gate. A stone leaving then ends mission 7 with "GameEnd"
        // rather than "GameOver".
        game.controller.TruckGateButton_OnClickListener();
        Trigger(game.truckBed, stones[1], "OnTriggerExit");
        Assert.Equal("LevelEnd", Active);
        Assert.Equal("GameEnd", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void ReverseZoneFailsOnlyMissionsTwoAndNine()
    {
        var game = Mission(2);
        var panel = Child(game.reverse.FailDialogue, 0);
        // In mission 2 the reverse zone shows the fail dialogue with the third panel child hidden.
        // It freezes vehicles 1 and 2 and leaves vehicle 0 free.
        Trigger(game.reverse, game.lm.vehicles[1]);
        Assert.True(game.reverse.FailDialogue.activeInHierarchy);
        Assert.Equal(new[] { true, false, true, true }, panel.transform.Cast<Transform>().Select(t => t.gameObject.activeInHierarchy));
        Assert.True(game.lm.vehicles[1].GetComponent<Rigidbody>().isKinematic && game.lm.vehicles[2].GetComponent<Rigidbody>().isKinematic);
        Assert.False(game.lm.vehicles[0].GetComponent<Rigidbody>().isKinematic);
        // setKinematic releases vehicle 1 again.
        game.reverse.setKinematic();
        Assert.False(game.lm.vehicles[1].GetComponent<Rigidbody>().isKinematic);

        game = Mission(6);
        // Mission 6 ignores the same zone: there is no dialogue and no freeze.
        Trigger(game.reverse, game.lm.vehicles[1]);
        Assert.False(game.reverse.FailDialogue.activeInHierarchy);
        Assert.False(game.lm.vehicles[1].GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void FinishFreezesTheVehicleAndEndsTheMission()
    {
        var game = Mission(3);
        // In mission 3, a piece of Things[0] reaching the finish freezes vehicle 2 and ends with
        // "LevelComplete".
        Trigger(game.finish, Child(game.lm.Things[0], 0));
        Assert.True(game.lm.vehicles[2].GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("LevelEnd"));
        Assert.Equal("LevelEnd", Active);
    }

    [Fact]
    public void LoaderControlsAndEquipment()
    {
        var lm = Mission(2).lm;
        var ui = lm.vCanvas[1].GetComponent<UICont>();
        var excavator = lm.vehicles[1];
        // StopUIHencock disables driving, both arrows, the lift and the bucket, and silences the
        // engine. ControlUIHencock turns all of them back on.
        ui.StopUIHencock();
        Assert.False(excavator.GetComponent<CarController>().enabled || excavator.GetComponent<RearArron>().enabled
            || excavator.GetComponent<FrontArrow>().enabled || ui.FrontLift.GetComponent<FrontLift>().enabled || ui.FrontBucket.GetComponent<FrontBucket>().enabled);
        Assert.False(excavator.GetComponent<CarController>().audioSourceCar.isPlaying);
        ui.ControlUIHencock();
        Assert.True(excavator.GetComponent<CarController>().enabled && excavator.GetComponent<RearArron>().enabled
            && excavator.GetComponent<FrontArrow>().enabled && ui.FrontLift.GetComponent<FrontLift>().enabled && ui.FrontBucket.GetComponent<FrontBucket>().enabled);
        Assert.True(excavator.GetComponent<CarController>().audioSourceCar.isPlaying);

        bool[] Tools() => new[] { ui.FrontBucket.activeInHierarchy, ui.FrontLift.activeInHierarchy, ui.Forks.activeInHierarchy };
        // Each equipment call shows exactly one tool: C the forks, B the lift, A the bucket.
        ui.Equipment_C();
        Assert.Equal(new[] { false, false, true }, Tools());
        ui.Equipment_B();
        Assert.Equal(new[] { false, true, false }, Tools());
        ui.Equipment_A();
        Assert.Equal(new[] { true, false, false }, Tools());
    }

    [Fact]
    public void RollerPartsCopyTheirDrumsRotations()
    {
        var roller = Mission(8).roller;
        // After one frame, the first back and front parts copy the z rotation of their drums (30
        // and 60), checked to two decimals.
        roller.getback.transform.rotation = Quaternion.Euler(0, 0, 30);
        roller.getfront.transform.rotation = Quaternion.Euler(0, 0, 60);
        Scenes.Frame(0.02f);
        Assert.Equal(30, roller.back[0].transform.rotation.eulerAngles.z, 2);
        Assert.Equal(60, roller.front[0].transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void TracksScrollOnlyAboveATenthOfAUnitPerSecond()
    {
        var tracks = Mission(5).tracks;
        var body = tracks.GetComponentInParent<Rigidbody>();
        // At 0.05 units/s the texture offset stays at 0, below the tenth-of-a-unit threshold.
        body.velocity = new Vector3(0.05f, 0, 0);
        Scenes.Frame(0.02f);
        Assert.Equal(0, tracks.rend.materials[0].GetTextureOffset("_MainTex").x);

        body.velocity = new Vector3(2, 0, 0);
        Scenes.Frame(0.02f);
        // At 2 units/s both track materials scroll to Time.time × 0.5. For example, at Time.time
        // 0.1 the offset is 0.05.
        Assert.Equal(Time.time * 0.5f, tracks.rend.materials[0].GetTextureOffset("_MainTex").x, 4);
        Assert.Equal(Time.time * 0.5f, tracks.rend.materials[1].GetTextureOffset("_MainTex").x, 4);
    }

    [Fact]
    public void PistonTurnsToFaceItsTarget()
    {
        var piston = Mission(2).piston;
        Scenes.Frame(0.02f);
        // After one frame the piston's forward axis points along +x: x is 1 and z is 0 to three
        // decimals.
        var facing = piston.transform.rotation * Vector3.forward;
        Assert.Equal(1, facing.x, 3);
        Assert.Equal(0, facing.z, 3);
    }

    [Fact]
    public void AFullBarEndsTheMissionAndTheButtonsToggleTheirPrefs()
    {
        var game = Mission(4);
        // Each button flips its PlayerPrefs key 0 to 1 and back. Pressing twice returns it to 0,
        // so the full-bar check below runs with every key off.
        foreach (var (press, key) in new (System.Action, string)[] {
            (game.controller.TruckGateButton_OnClickListener, "truckGate"),
            (game.controller.TruckJackButton_OnClickListener, "truckJack"),
            (game.controller.BucketMaxButton_OnClickListener, "max") })
        {
            press();
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            press();
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        }

        // A slider value of 100 makes the next frame end the mission with "LevelComplete".
        game.lm.statusBar.GetComponent<Slider>().value = 100;
        Scenes.Frame(0.02f);
        Assert.Equal("LevelEnd", Active);
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("LevelEnd"));
    }
}
