/*
 * Counts stone-tagged colliders inside this trigger, drops the count as each stone leaves,
 * detaches it and plays a sound, and reports a stone failure in level 7.
 */
using UnityEngine;

public class StoneManager : MonoBehaviour {

	int stoneCount ;

	public GameController gameController;

	// Use this for initialization
	void Start () {
	
		PlayerPrefs.SetInt ("excavTire", 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag.Equals ("stone")) {

			stoneCount ++;		
		
		}


	}

	void OnTriggerExit(Collider other ){

		if (other.gameObject.tag.Equals ("stone")) {
			
			if(stoneCount> 0)
				stoneCount--;

			other.gameObject.transform.parent = null;

			gameObject.GetComponent<AudioSource>().Play();

			// Level 7 fails once 11 or fewer stones remain while the truck gate and jack
			// preferences are both still 0.
			if (stoneCount <= 11 && PlayerPrefs.GetInt("truckGate")==0 && PlayerPrefs.GetInt("truckJack")==0 &&  PlayerPrefs.GetInt("Level")==7) {
				
				gameController.LevelFailedStone();
			
			}


			
		}

	}

}
