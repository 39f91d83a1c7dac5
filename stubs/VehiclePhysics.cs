// Stand-in for the vehicle physics asset: controllers, camera, tire effects and ground materials hold their state only.
using UnityEngine;

public class VehicleController : MonoBehaviour
{
    /// <summary>From the vehicle's Rigidbody.</summary>
    public float speed => GetComponent<Rigidbody>().velocity.magnitude;
}

public class VehicleTireEffects : MonoBehaviour { }

public class VehicleCameraController : MonoBehaviour
{
    public enum Mode { SmoothFollow, MouseOrbit }
    public Mode mode;
    public Transform target;
    public Transform targetFixedPosition;
}

public class VehicleManager : MonoBehaviour
{
    public void SelectVehicle(int index) { }
}

public class TireMarksRenderer : MonoBehaviour { }

public class TireParticleEmitter : MonoBehaviour { }

public class GroundMaterialManager : MonoBehaviour
{
    public GroundMaterial[] groundMaterials;
}

public class GroundMaterial
{
    public TireMarksRenderer marksRenderer;
    public TireParticleEmitter particleEmitter;
}
