// Stand-in for the car controller asset (RCCEnterExitCar) and the minimap asset (MapCanvasController, MapMarker).
using UnityEngine;

public class RCCEnterExitCar : MonoBehaviour
{
    public void GetIn() { Debug.Log("RCC: driver gets in " + gameObject.name); }
}

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}

public class MapMarker : MonoBehaviour
{
    public bool isActive;
}
