/*
 * Sets up one mission of the scene from the saved "Level" preference. Start shows the level object
 * at index Level-1 and turns off the first main camera. It then calls activeLevel, which picks the
 * vehicle, camera, control canvas, map target and road props, and then activeObject, which writes
 * the objective text. nextObjects and levelnextObjects switch the scene to a later stage of a
 * mission; Load calls levelnextObjects for level 9. All state lives in the scene objects assigned
 * to the public arrays, so each index a level uses must exist in the arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    /// <summary>
    /// Indexed by Level-1 in Start, so levels[8] is the level 9 object; levelnextObjects swaps its
    /// last two children.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// Which vehicle a level uses: 0 for levels 1 and 12, 1 (with 2 placed too) for 2, 6 and 9, 2
    /// for 3, 4 and 7, 3 for 8 and 10, 4 for 5, and 5 for 11.
    /// </summary>
    public GameObject[] vehicles;
    /// <summary>
    /// Canvas 0 goes with vehicles[0] and canvas 1 with vehicles[1]. Canvas 2 serves every vehicle
    /// chosen through VehicleManager, and canvas 3 replaces canvas 1 in nextObjects.
    /// </summary>
    public GameObject[] vCanvas;
    /// <summary>
    /// MainCams[0] follows vehicles[0] in levels 1 and 12; MainCams[1] is shared by every other
    /// vehicle.
    /// </summary>
    public GameObject[] MainCams;

    public GameObject vehicleManger;
    /// <summary>
    /// Its children are spawn transforms: child 0 for level 4, 1 for level 12, 3 for level 6, and 2
    /// and 4 for level 9.
    /// </summary>
    public GameObject vehiclePositions;

    public GameObject objectDialogue;
    public MapCanvasController map;
    public GameObject statusBar;

    public GameObject[] arrows;
    /// <summary>
    /// Paired with arrows by index: setting isActive on a map point goes together with toggling the
    /// arrow of the same index.
    /// </summary>
    public MapMarker[] mappoints;
    public GameObject[] highLightPoints;

    public GameObject[] Things;
    public GameObject[] excavThings;
    public GameObject[] truckThings;

    public GameObject StreetBlack;
    public GameObject Street;
    public GameObject CompleteStreet;

    public GameObject constractionArea;
    public GameObject constractionCollider;

    /// <summary>
    /// The material chosen depends on the level: 0 for level 5, 1 for levels 6 and 7, 2 for level
    /// 8, 3 for level 9 and 4 for level 10.
    /// </summary>
    public Material[] constractionMaterials;

    public GameObject bucketCollider;
    // Use this for initialization
    void Start () {
        // Level must lie between 1 and levels.Length. PlayerPrefs.GetInt returns 0 for a missing
        // key, which would give index -1, so MissionSelection must store the key before this scene
        // loads.
        levels[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
        // The camera is turned off here so that activeLevel can turn it back on only for levels 1
        // and 12; every other level uses MainCams[1].
        MainCams[0].SetActive(false);
        // activeLevel runs before activeObject, so the vehicle and canvas are set up before the
        // objective dialogue opens.
        activeLevel();
        activeObject();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void activeLevel()
    {
        // Each call reads the preference again. A Level outside 1 to 12 matches no case and
        // enables nothing.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                MainCams[0].SetActive(true);
                vehicles[0].SetActive(true);
                vehicles[0].GetComponent<RCCEnterExitCar>().GetIn();
                vCanvas[0].SetActive(true);
                map.playerTransform = vehicles[0].transform;
                break;
            case 2:
            case 6:
            case 9:
                // Both vehicles are enabled, but the camera, the map and the UICont canvas follow
                // only vehicles[1]. vehicles[2] just stands in the scene until levelnextObjects
                // hands control to it in level 9.
                vehicles[1].SetActive(true);
                vehicles[2].SetActive(true);

                MainCams[1].SetActive(true);
                // This relies on the child order of vehicles[1]: the camera target is its
                // second-to-last child, and the fixed position is the first child of its last
                // child.
                MainCams[1].GetComponent<VehicleCameraController>().target = vehicles[1].transform.GetChild(vehicles[1].transform.childCount-2);
                MainCams[1].GetComponent<VehicleCameraController>().targetFixedPosition = vehicles[1].transform.GetChild(vehicles[1].transform.childCount - 1).transform.GetChild(0);
                vCanvas[1].SetActive(true);
                vCanvas[1].GetComponent<UICont>().ControlUIHencock();

                map.playerTransform = vehicles[1].transform;

                if (PlayerPrefs.GetInt("Level") == 2)
                {
                    Things[0].SetActive(true);
                    highLightPoints[0].SetActive(true);
                }
                if (PlayerPrefs.GetInt("Level") == 6)
                {
                    constractionArea.GetComponent<MeshRenderer>().material = constractionMaterials[1];
                    // In level 6, vehicles[2] is moved to spawn child 3 instead of its authored
                    // place.
                    vehicles[2].transform.position =  vehiclePositions.transform.GetChild(3).transform.position;
                    vehicles[2].transform.rotation =  vehiclePositions.transform.GetChild(3).transform.rotation;
                    Things[2].SetActive(true);
                    highLightPoints[6].SetActive(true);
                }
                if (PlayerPrefs.GetInt("Level") == 9)
                {
                    constractionArea.GetComponent<MeshRenderer>().material = constractionMaterials[3];
                    // In level 9 both vehicles are moved: vehicles[2] to child 2 and vehicles[1]
                    // to child 4.
                    vehicles[2].transform.position = vehiclePositions.transform.GetChild(2).transform.position;
                    vehicles[2].transform.rotation = vehiclePositions.transform.GetChild(2).transform.rotation;
                    vehicles[1].transform.position = vehiclePositions.transform.GetChild(4).transform.position;
                    vehicles[1].transform.rotation = vehiclePositions.transform.GetChild(4).transform.rotation;
                    highLightPoints[1].SetActive(true);
                    Things[1].SetActive(true);
                }
                break;
            case 3:
            case 4:
            case 7:
                vehicles[2].SetActive(true);
                MainCams[1].SetActive(true);
                vCanvas[2].SetActive(true);
                // The index given to SelectVehicle is not the vehicles index: 2 goes with
                // vehicles[2], 1 with vehicles[4], 0 with vehicles[3] and 3 with vehicles[5].
                vehicleManger.GetComponent<VehicleManager>().SelectVehicle(2);
                map.playerTransform = vehicles[2].transform;

                if (PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 4)
                {
                    truckThings[0].SetActive(true);
                    // Every child of the load is turned on and set to scale 1, whatever state it
                    // was authored in. Levels 3 and 4 use truckThings[0], and level 7 uses
                    // truckThings[2].
                    for (int i = 0; i < truckThings[0].transform.childCount; i++) {
                        truckThings[0].transform.GetChild(i).gameObject.SetActive(true);
                        truckThings[0].transform.GetChild(i).gameObject.transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                else
                {
                    truckThings[2].SetActive(true);
                    for (int i = 0; i < truckThings[2].transform.childCount; i++)
                    {
                        truckThings[2].transform.GetChild(i).gameObject.SetActive(true);
                        truckThings[2].transform.GetChild(i).gameObject.transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                if (PlayerPrefs.GetInt("Level") == 4)
                {
                    // Only level 4 moves the truck to spawn child 0; level 3 keeps its authored
                    // position.
                    vehicles[2].transform.position = vehiclePositions.transform.GetChild(0).transform.position;
                    vehicles[2].transform.rotation = vehiclePositions.transform.GetChild(0).transform.rotation;

                    // Index 4 of mappoints, arrows and highLightPoints[2] marks the construction
                    // area; every mission with work on the road turns the same set on together
                    // with the status bar and the area collider (mission 3 ends at its finish).
                    mappoints[4].isActive = true;
                    arrows[4].SetActive(true);
                    highLightPoints[2].SetActive(true);
                    statusBar.SetActive(true);
                    constractionCollider.SetActive(true);
                }
                if(PlayerPrefs.GetInt("Level") == 7)
                {
                    // Level 7 turns on the same construction targets as level 4, and also sets the
                    // area material.
                    constractionArea.GetComponent<MeshRenderer>().material = constractionMaterials[1];
                    mappoints[4].isActive = true;
                    arrows[4].SetActive(true);
                    highLightPoints[2].SetActive(true);
                    statusBar.SetActive(true);
                    constractionCollider.SetActive(true);
                }
                break;


            case 5:
                vehicles[4].SetActive(true);
                MainCams[1].SetActive(true);
                vCanvas[2].SetActive(true);
                // Level 5 uses vehicles[4] and swaps the construction area to material 0 before
                // turning on the same construction targets.
                vehicleManger.GetComponent<VehicleManager>().SelectVehicle(1);
                map.playerTransform = vehicles[4].transform;
                constractionArea.GetComponent<MeshRenderer>().material = constractionMaterials[0];
                mappoints[4].isActive = true;
                arrows[4].SetActive(true);
                highLightPoints[2].SetActive(true);
                statusBar.SetActive(true);
                constractionCollider.SetActive(true);

                break;
            case 8:
            case 10:
                // Levels 8 and 10 share vehicles[3] and all targets; they differ only in the area
                // material.
                vehicles[3].SetActive(true);

                MainCams[1].SetActive(true);
                vCanvas[2].SetActive(true);
                vehicleManger.GetComponent<VehicleManager>().SelectVehicle(0);
                map.playerTransform = vehicles[3].transform;

                if (PlayerPrefs.GetInt("Level") == 8)
                {
                    constractionArea.GetComponent<MeshRenderer>().material = constractionMaterials[2];
                }
                if (PlayerPrefs.GetInt("Level") == 10)
                {
                    constractionArea.GetComponent<MeshRenderer>().material = constractionMaterials[4];
                }

                mappoints[4].isActive = true;
                arrows[4].SetActive(true);
                highLightPoints[2].SetActive(true);
                statusBar.SetActive(true);
                constractionCollider.SetActive(true);
                break;
            case 11:
                // Level 11 hides the construction area mesh and shows StreetBlack, then reuses the
                // construction collider as a visible, animated object.
                vehicles[5].SetActive(true);

                MainCams[1].SetActive(true);
                vCanvas[2].SetActive(true);
                vehicleManger.GetComponent<VehicleManager>().SelectVehicle(3);
                map.playerTransform = vehicles[5].transform;
                StreetBlack.SetActive(true);
                constractionArea.SetActive(false);

                mappoints[4].isActive = true;
                arrows[4].SetActive(true);
                highLightPoints[2].SetActive(true);
                statusBar.SetActive(true);
                constractionCollider.SetActive(true);

                constractionCollider.GetComponent<MeshRenderer>().enabled = true;
                // Only y and z are overwritten. For example, a scale of (4, 1, 1) becomes (4, 0.5,
                // 3.2), and the collider is lifted to world height 15.5 with x and z kept.
                constractionCollider.transform.localScale = new Vector3(constractionCollider.transform.localScale.x , 0.5f , 3.2f);
                constractionCollider.transform.position = new Vector3(constractionCollider.transform.position.x, 15.5f, constractionCollider.transform.position.z);
                constractionCollider.GetComponent<Animation>().Play();
                // The collider's first child is hidden, so only the collider's own mesh stays in
                // view for level 11.
                constractionCollider.transform.GetChild(0).gameObject.SetActive(false);
                break;
            case 12:
                // Level 12 uses the same vehicle as level 1, but moves it to spawn child 1 before
                // enabling it.
                vehicles[0].transform.position = vehiclePositions.transform.GetChild(1).transform.position;
                vehicles[0].transform.rotation = vehiclePositions.transform.GetChild(1).transform.rotation;
                MainCams[0].SetActive(true);

                vehicles[0].SetActive(true);
                vehicles[0].GetComponent<RCCEnterExitCar>().GetIn();
                vCanvas[0].SetActive(true);
                map.playerTransform = vehicles[0].transform;

                // Hiding the construction area and showing CompleteStreet gives the finished road
                // for the last level.
                constractionArea.SetActive(false);
                CompleteStreet.SetActive(true);

                break;
        }
    }

    /// <summary>
    /// Acts only for levels 2, 6 and 9; any other level leaves the scene unchanged. Each case
    /// switches the camera to orbit mode and swaps canvas 1 for canvas 3. It also turns on one map
    /// target (0, 2 or 1), turns off another (5, 7 or 6), shows a highlight (3, 5 or 4) and enables
    /// the bucket collider.
    /// </summary>
    public void nextObjects()
    {
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 2:
                // Orbit mode stays set until levelnextObjects changes it back to SmoothFollow in
                // level 9; levels 2 and 6 have no switch back in this class.
                MainCams[1].GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.MouseOrbit;
                vCanvas[3].SetActive(true);
                vCanvas[1].SetActive(false);
                mappoints[0].isActive = true;
                arrows[0].SetActive(true);
                arrows[5].SetActive(false);
                mappoints[5].isActive = false;
                highLightPoints[3].SetActive(true);
                statusBar.SetActive(true);

                // Enabling the bucket collider lets the Load trigger logic react to mud, stone,
                // coal and truckBack contacts.
                bucketCollider.SetActive(true);
                highLightPoints[7].SetActive(true);

                break;
            case 6:
                MainCams[1].GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.MouseOrbit;
                vCanvas[3].SetActive(true);
                vCanvas[1].SetActive(false);
                mappoints[2].isActive = true;
                arrows[2].SetActive(true);
                arrows[7].SetActive(false);
                mappoints[7].isActive = false;
                highLightPoints[5].SetActive(true);
                statusBar.SetActive(true);

                bucketCollider.SetActive(true);
                highLightPoints[7].SetActive(true);
                break;
            case 9:
                MainCams[1].GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.MouseOrbit;
                vCanvas[3].SetActive(true);
                vCanvas[1].SetActive(false);
                mappoints[1].isActive = true;
                arrows[1].SetActive(true);
                arrows[6].SetActive(false);
                mappoints[6].isActive = false;
                highLightPoints[4].SetActive(true);
                statusBar.SetActive(true);

                bucketCollider.SetActive(true);
                highLightPoints[7].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Runs only in level 9. It hands control from vehicles[1] to vehicles[2] for the
    /// coal-spreading part of that level.
    /// </summary>
    public void levelnextObjects()
    {
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            MainCams[1].GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.SmoothFollow;


            objectDialogue.SetActive(true);
            objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Truck To Under-Construction Road\nThen Spread Coal-Tar!!!";

            // The slider is reset to 0 because Load adds 33 to it for each coal load in level 9.
            // Three loads give 99, and this reset restarts it for the spreading stage.
            statusBar.GetComponent<Slider>().value = 0;
            constractionCollider.SetActive(true);
            // Of the level 9 object, the last child is shown and the second-to-last is hidden.
            levels[8].transform.GetChild(levels[8].transform.childCount - 1).gameObject.SetActive(true);
            levels[8].transform.GetChild(levels[8].transform.childCount - 2).gameObject.SetActive(false);
            // StopUIHencock is the counterpart of the ControlUIHencock call activeLevel made on
            // the same canvas for level 9.
            vCanvas[1].GetComponent<UICont>().StopUIHencock();
            vCanvas[3].SetActive(false);
            vehicles[2].SetActive(true);
            map.playerTransform = vehicles[2].transform;
            MainCams[1].SetActive(true);
            vCanvas[2].SetActive(true);
            // The camera target is not reassigned here; VehicleManager.SelectVehicle(2) is the
            // same call activeLevel uses when vehicles[2] is driven in levels 3, 4 and 7.
            vehicleManger.GetComponent<VehicleManager>().SelectVehicle(2);

            truckThings[1].SetActive(true);

            // The dig-site and truck targets (1 and 3) are cleared, and only the construction
            // target 4 with highlight 2 stays active.
            mappoints[1].isActive = false;
            arrows[1].SetActive(false);

            mappoints[3].isActive = false;
            arrows[3].SetActive(false);

            mappoints[4].isActive = true;
            arrows[4].SetActive(true);

            highLightPoints[4].SetActive(false);

            highLightPoints[2].SetActive(true);
        }
   }

    /// <summary>
    /// Opens the objective dialogue and writes into the Text on the second child of its first
    /// child, so that hierarchy must hold. Levels outside 1 to 12 leave the dialogue closed.
    /// </summary>
    public void activeObject()
    {
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Transport Machinery To Construction Site!!!";
              break;
            case 2:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Excavator And Load Clay Into Truck!!!";
                break;
            case 3:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Truck To Under-Construction Road!!!";
                break;
            case 4:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Unload The Clay on Under-Construction Road!!!";
                break;
            case 5:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Bulldozer And Bulldoze the Under-\nConstruction Road Area!!!";
                break;
            case 6:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Excavator And Load Stones Into Truck!!!";
                break;
            case 7:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Truck To Under-Construction Road And\nSpread Stone On Under-Construction Road!!!";
                break;
            case 8:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Roller To Level Under-Construction Road!!!";
                break;
            case 9:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Excavator And Load Coal-Tar Into Truck\nThen Spread It!!!";
                break;
            case 10:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Roller To Compress Coal-Tar At\nUnder-Construction Road Area!!!";
                break;
            case 11:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Drive Vehicle And Take Machinery To Paint The\nRoad!!!";
                break;
            case 12:
                objectDialogue.SetActive(true);
                objectDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "Transport Machinery Back To Base!!!";
                break;
        }
    }
}
