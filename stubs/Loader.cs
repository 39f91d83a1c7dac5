// Stand-in for the loader asset: the controller and arm scripts are switched on and off, nothing moves.
using UnityEngine;

public class CarController : MonoBehaviour
{
    public AudioSource audioSourceCar;
}

public class RearArron : MonoBehaviour { }

public class FrontArrow : MonoBehaviour { }

public class FrontLift : MonoBehaviour { }

public class FrontBucket : MonoBehaviour { }
