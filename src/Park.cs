using UnityEngine;

public class Park : MonoBehaviour {

    /// <summary>
    /// Static, so the flag survives scene loads and is shared by all instances; nothing here sets
    /// it back to false.
    /// </summary>
    public static bool IsParking = false;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void PArk_Bool()
    {
        IsParking = true;
    }

}
