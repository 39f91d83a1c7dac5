using UnityEngine;

public class Look_At_Specific : MonoBehaviour {
    public GameObject To_Look_At;

	// Use this for initialization
	void Start () {
	}	// Update is called once per frame
	void LateUpdate ()
    {
        // Uses Vector3.forward as the up hint, so the object rolls about the world z axis rather
        // than world up.
        transform.LookAt(To_Look_At.transform, Vector3.forward);
    }
}
