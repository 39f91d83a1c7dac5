using UnityEngine;

public class MoveRoller : MonoBehaviour {

    public GameObject getback;
    public GameObject getfront;

    public GameObject[] back;
    public GameObject[] front;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
        foreach(GameObject g in back)
        {
            // Every back part copies the world rotation of getback each frame, and every front
            // part that of getfront.
            g.transform.rotation = getback.transform.rotation;
        }

        foreach (GameObject g in front)
        {
            g.transform.rotation = getfront.transform.rotation;
        }
    }
}
