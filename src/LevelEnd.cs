/*
 * Finish-line trigger. When any collider enters it, every active vehicle in LevelManager.vehicles
 * is frozen by making its Rigidbody kinematic, and then GameController.LevelCompleted is called.
 * The entering object's tag is logged but not checked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelEnd : MonoBehaviour {

    public GameObject Game_Controller_;
    public LevelManager LevelManager;
	// Use this for initialization
	void Start () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        // Inactive vehicles are skipped, and each active one must carry a Rigidbody.
        foreach (GameObject vehicle in LevelManager.vehicles){
            if(vehicle.activeInHierarchy){
                vehicle.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        Game_Controller_.GetComponent<GameController>().LevelCompleted();
        Debug.Log("LevelComplet");
    }

    void OnTriggerExit(Collider other_)
    {
    }
    /// <summary>
    /// Calls LevelCompleted after a zero-second wait, which means the next frame.
    /// </summary>
    IEnumerator Delay_For_LevelEnd(){
        yield return new WaitForSeconds(0f);
        Game_Controller_.GetComponent<GameController>().LevelCompleted();
    }
}
