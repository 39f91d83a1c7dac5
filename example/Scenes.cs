using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HomeScene
{
    public MainMenu_ menu;
    public CurrentCash cash;
    public Items_ simple, coins, rewarded, freeCoins;
}

public class GamePlayScene
{
    public LevelManager lm;
    public GameController controller;
    public Timer timer;
    public Load bucket;
    public UnLoad road;
    public StoneManager truckBed;
    public Reverse reverse;
    public LevelEnd finish;
    public WheelDetection parking;
    public Park park;
    public Collider truckBack;
    public MoveRoller roller;
    public TextureOffset tracks;
    public Look_At_Specific piston;
}

/// <summary>
/// Plays Unity's part: builds each scene's objects, wired as the scene files would wire them, and
/// sends the messages (Awake, Start, FixedUpdate, Update, LateUpdate) to the active ones.
/// </summary>
public static class Scenes
{
    static readonly List<GameObject> objects = new List<GameObject>();
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    static string scene;

    static void Open()
    {
        objects.Clear();
        started.Clear();
        scene = SceneManager.GetActiveScene().name;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        if (parent != null) o.transform.parent = parent.transform;
        objects.Add(o);
        return o;
    }

    static GameObject[] Many(string name, int count, GameObject parent = null, bool active = false, string tag = "Untagged") =>
        Enumerable.Range(0, count).Select(i => Make(name + i, parent, active, tag)).ToArray();

    static T[] Parts<T>(string name, int count) where T : Component, new() =>
        Many(name, count, null, true).Select(o => o.AddComponent<T>()).ToArray();

    static GameObject Trigger(string name, Vector3 position, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = Make(name, parent, active, tag);
        o.transform.position = position;
        o.AddComponent<Collider>().isTrigger = true;
        return o;
    }

    static AudioClip[] Clips(int count) => Enumerable.Range(0, count).Select(i => new AudioClip()).ToArray();

    /// <summary>Awake, then Start, to every active object that has not had them yet, including those a Start turns on.</summary>
    public static void Begin()
    {
        List<GameObject> fresh;
        while ((fresh = objects.Where(o => o.activeInHierarchy && !started.Contains(o)).ToList()).Count > 0)
        {
            started.UnionWith(fresh);
            Send(fresh, "Awake");
            Send(fresh, "Start");
        }
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Begin();
        foreach (var message in new[] { "FixedUpdate", "Update", "LateUpdate" })
            Send(objects.Where(o => o.activeInHierarchy).ToList(), message);
    }

    /// <summary>Stops once a script has loaded another scene.</summary>
    static void Send(List<GameObject> targets, string message)
    {
        foreach (var o in targets)
        {
            if (SceneManager.GetActiveScene().name != scene) return;
            o.SendMessage(message);
        }
    }

    public static HomeScene Home()
    {
        Open();
        var s = new HomeScene();
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        s.menu = Make("MainMenu").AddComponent<MainMenu_>();
        s.menu.Loading_ = Make("Loading", active: false);

        s.cash = Make("Shop").AddComponent<CurrentCash>();
        s.cash.Cash_Text = Make("CashText").AddComponent<Text>();
        s.cash.clickSound = new AudioClip();
        s.cash.Rewarded_Video = Make("RewardedVideo").AddComponent<Unity_Ads_RewardedVideo>();
        s.cash.Rewarded_Video.rewarding_Object = s.cash;
        Items_ Item(string name, Items_.Item_to_Pick kind, float cost)
        {
            var item = Make(name).AddComponent<Items_>();
            item.Items_Value = kind;
            item.cost_ = cost;
            item.Current_Cash_Instance = s.cash;
            item.LockingChild_Images = new[] { Make(name + "Lock", item.gameObject) };
            return item;
        }
        s.simple = Item("Truck_Yellow", Items_.Item_to_Pick.simple, 0);
        s.coins = Item("Truck_Red", Items_.Item_to_Pick.coins, 500);
        s.rewarded = Item("Truck_Blue", Items_.Item_to_Pick.rewarded, 0);
        s.freeCoins = Item("Free_Coins", Items_.Item_to_Pick.simple, 0);
        s.freeCoins.Is_Get_Free_Coins_By_video = true;
        s.freeCoins.Free_Coins_Amount = 250;
        return s;
    }

    public static MissionSelection LevelSelection()
    {
        Open();
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        var selection = Make("MissionSelection").AddComponent<MissionSelection>();
        selection.clickSound = new AudioClip();
        selection.loadingImage = Make("Loading", active: false);
        selection.Buttons = Many("Mission", 12, active: true);
        foreach (var button in selection.Buttons) Make("Lock", button);
        return selection;
    }

    public static LevelCompleteScript LevelEnd()
    {
        Open();
        var end = Make("LevelComplete").AddComponent<LevelCompleteScript>();
        end.clickSound = new AudioClip();
        end.homeButton = Make("HomeButton");
        end.RefreshButton = Make("RetryButton");
        end.NextButton = Make("NextButton");
        end.dialogue = Make("Dialogue");
        end.overText = Make("LevelFailedText", end.dialogue);
        end.CompleteText = Make("LevelCompleteText", end.dialogue);
        end.TimesUptext = Make("TimesUpText", end.dialogue, false);
        end.RateDialog = Make("RateDialog", active: false);
        end.RateDialogYesButton = Make("RateYes", end.RateDialog);
        end.RateDialogNoButton = Make("RateNo", end.RateDialog);
        end.Loading = Make("Loading", active: false);
        return end;
    }

    public static GamePlayScene GamePlay()
    {
        Open();
        var s = new GamePlayScene();
        var lm = s.lm = Make("LevelManager").AddComponent<LevelManager>();
        lm.levels = Many("Level", 12);
        Make("Stage1", lm.levels[8]);
        Make("Stage2", lm.levels[8], false);

        GameObject Vehicle(string name, string tag)
        {
            var v = Make(name, active: false, tag: tag);
            v.AddComponent<Rigidbody>();
            v.AddComponent<Collider>();
            v.AddComponent<VehicleController>();
            v.AddComponent<VehicleTireEffects>();
            v.AddComponent<AudioSource>();
            return v;
        }
        var transporter = Vehicle("Transporter", "car");
        transporter.AddComponent<RCCEnterExitCar>();
        var excavator = Vehicle("Excavator", "car");
        var truck = Vehicle("Truck", "truck");
        var roller = Vehicle("Roller", "roller");
        var dozer = Vehicle("Bulldozer", "Planierraupe");
        lm.vehicles = new[] { transporter, excavator, truck, roller, dozer, Vehicle("PaintVehicle", "Paint") };

        // The excavator: four wheels, the loader arm, then the camera's orbit target and fixed view.
        excavator.transform.position = new Vector3(20, 1, 0);
        excavator.AddComponent<CarController>().audioSourceCar = excavator.GetComponent<AudioSource>();
        excavator.AddComponent<RearArron>();
        excavator.AddComponent<FrontArrow>();
        var wheels = Many("Wheel", 4, excavator, true);
        for (int i = 0; i < 4; i++) wheels[i].transform.position = new Vector3(i < 2 ? 19 : 21, 0.5f, i % 2 == 0 ? -1 : 1);
        var lift = Make("FrontLift", excavator);
        lift.AddComponent<FrontLift>();
        var frontBucket = Make("FrontBucket", excavator);
        frontBucket.AddComponent<FrontBucket>();
        frontBucket.transform.position = new Vector3(23, 2, 0);
        var forks = Make("Forks", excavator, false);
        s.piston = Make("Piston", excavator).AddComponent<Look_At_Specific>();
        s.piston.transform.position = new Vector3(21, 2, 0);
        s.piston.To_Look_At = frontBucket;
        Make("CameraTarget", excavator);
        Make("FixedPoint", Make("FixedView", excavator));

        var spot = Trigger("ParkingPoint", new Vector3(0, 0, 0), tag: "WheelCollision");
        spot.transform.localScale = new Vector3(4, 0.2f, 4);
        s.parking = excavator.AddComponent<WheelDetection>();
        s.parking.parking_animation = Make("ParkPrompt", active: false).AddComponent<Animation>();
        s.parking.MainPArking_Point = spot;
        s.parking.Allwheels_ = wheels;
        s.parking.levelManager = lm;
        s.park = Make("ParkButton").AddComponent<Park>();

        // The truck: its back (where the bucket unloads), its bed and its three loads.
        s.truckBack = Trigger("TruckBack", new Vector3(-10, 2, 0), truck, tag: "truckBack").GetComponent<Collider>();
        lm.truckThings = new[] { Make("ClayLoad", truck, false), Make("CoalLoad", truck, false), Make("StoneLoad", truck, false) };
        for (int i = 0; i < 2; i++)
            foreach (var load in Many(lm.truckThings[i].name, 3, lm.truckThings[i])) load.AddComponent<Animation>();
        foreach (var stone in Many("Stone", 12, lm.truckThings[2], tag: "stone")) stone.AddComponent<Collider>();
        var bed = Trigger("TruckBed", new Vector3(-10, 1, 0), truck);
        bed.AddComponent<AudioSource>();
        s.truckBed = bed.AddComponent<StoneManager>();

        var back = Make("BackDrum", roller);
        var front = Make("FrontDrum", roller);
        s.roller = roller.AddComponent<MoveRoller>();
        s.roller.getback = back;
        s.roller.getfront = front;
        s.roller.back = new[] { Make("BackFrame", roller) };
        s.roller.front = new[] { Make("FrontFrame", roller) };
        var tracks = Make("Tracks", dozer);
        tracks.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
        s.tracks = tracks.AddComponent<TextureOffset>();

        var orbitCamera = Make("VehicleCamera", active: false);
        orbitCamera.AddComponent<VehicleCameraController>();
        lm.MainCams = new[] { Make("TransporterCamera"), orbitCamera };
        lm.vCanvas = Many("Canvas", 5);
        var ui = lm.vCanvas[1].AddComponent<UICont>();
        ui.Hencock = excavator;
        ui.FrontBucket = frontBucket;
        ui.FrontLift = lift;
        ui.Forks = forks;
        var hints = Make("TruckHints", lm.vCanvas[4], false);
        Make("GateHint", hints);
        Make("JackHint", hints);

        lm.vehicleManger = Make("VehicleManager");
        lm.vehicleManger.AddComponent<VehicleManager>();
        lm.vehiclePositions = Make("VehiclePositions");
        var slots = Many("Slot", 5, lm.vehiclePositions, true);
        for (int i = 0; i < 5; i++) slots[i].transform.position = new Vector3(i * 5, 1, -20);
        lm.objectDialogue = Make("ObjectiveDialogue", active: false);
        Make("Title", Make("Panel", lm.objectDialogue));
        Make("Objective", lm.objectDialogue.transform.GetChild(0).gameObject).AddComponent<Text>();
        lm.map = Make("MiniMap").AddComponent<MapCanvasController>();
        lm.statusBar = Make("StatusBar", active: false);
        lm.statusBar.AddComponent<Slider>().maxValue = 100;
        lm.statusBar.AddComponent<Animation>();
        lm.arrows = Many("Arrow", 8);
        lm.mappoints = Parts<MapMarker>("MapPoint", 8);
        lm.highLightPoints = Many("HighLight", 8);

        lm.Things = new[] { Make("ClayPile", active: false), Make("CoalPile", active: false), Make("StonePile", active: false) };
        string[] pieces = { "mud", "coal", "stone" };
        for (int i = 0; i < 3; i++)
            foreach (var piece in Many(pieces[i], 3, lm.Things[i], true, pieces[i])) piece.AddComponent<Collider>();
        lm.StreetBlack = Make("StreetBlack", active: false);
        lm.Street = Make("Street");
        lm.Street.transform.position = new Vector3(0, 0.01f, 40);
        lm.CompleteStreet = Make("CompleteStreet", active: false);
        lm.constractionArea = Make("ConstructionArea");
        lm.constractionArea.AddComponent<MeshRenderer>();
        lm.constractionMaterials = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();

        var controller = Make("GameController");
        s.controller = controller.AddComponent<GameController>();
        s.controller.levelManager = lm;
        s.controller.message = Make("PaintMessage", active: false);
        s.truckBed.gameController = s.controller;
        var timer = Make("Timer");
        timer.AddComponent<Text>();
        s.timer = timer.AddComponent<Timer>();

        // The bucket's trigger, with the clay and coal it carries.
        lm.bucketCollider = Trigger("Bucket", new Vector3(23, 2, 0), active: false, tag: "bucket");
        lm.excavThings = new[] { Make("BucketClay", lm.bucketCollider, false), Make("BucketCoal", lm.bucketCollider, false) };
        lm.bucketCollider.AddComponent<AudioSource>();
        s.bucket = lm.bucketCollider.AddComponent<Load>();
        s.bucket.lm = lm;
        s.bucket.gameController = s.controller;
        s.bucket.DustParticle = Make("Dust").AddComponent<ParticleSystem>();
        s.bucket.SmokeParticle = Make("Smoke").AddComponent<ParticleSystem>();
        s.bucket.sounds = Clips(3);

        // The road under construction: its collider is the trigger that UnLoad watches.
        var road = lm.constractionCollider = Trigger("ConstructionCollider", new Vector3(0, 0, 50), active: false);
        road.transform.localScale = new Vector3(10, 1, 20);
        road.AddComponent<MeshRenderer>().enabled = false;
        road.AddComponent<Animation>();
        Make("Barrier", road);
        s.road = road.AddComponent<UnLoad>();
        s.road.gameController = s.controller;
        s.road.levelManager = lm;
        s.road.groundManager = Make("GroundMaterials").AddComponent<GroundMaterialManager>();
        s.road.groundManager.groundMaterials = Enumerable.Range(0, 4).Select(i => new GroundMaterial()).ToArray();
        s.road.tireMarks = Parts<TireMarksRenderer>("TireMarks", 6);
        s.road.tireParticles = Parts<TireParticleEmitter>("TireParticles", 2);
        s.road.otherParticles = Parts<ParticleSystem>("UnloadParticles", 2);
        s.road.sounds = Clips(5);
        s.road.audioSource = road.AddComponent<AudioSource>();

        s.reverse = Trigger("ReverseZone", new Vector3(0, 0, -30)).AddComponent<Reverse>();
        s.reverse.levelManager = lm;
        s.reverse.FailDialogue = Make("FailDialogue", active: false);
        var parts = Many("Part", 4, Make("Panel", s.reverse.FailDialogue));
        parts[0].SetActive(true);
        parts[1].SetActive(true);
        s.finish = Trigger("Finish", new Vector3(0, 0, 100)).AddComponent<LevelEnd>();
        s.finish.Game_Controller_ = controller;
        s.finish.LevelManager = lm;
        return s;
    }
}
