/*
 * Checks each physics step whether a vehicle stands in a parking bay: rays cast along this
 * object's down direction from the first four wheels in Allwheels_ must all hit colliders tagged
 * WheelCollision. Then a hint animation plays, limited in levels 2, 6 and 9 by the yaw of
 * vehicles[1]. Once the shared Park.IsParking flag is true, the body is frozen, the hint and
 * parking point are hidden, levelManager.nextObjects runs and the checks stop until Park.IsParking
 * turns false again.
 */
using UnityEngine;

public class WheelDetection : MonoBehaviour {

	public Animation parking_animation;
	public GameObject MainPArking_Point;

	public GameObject[] Allwheels_ ;

	RaycastHit hit1;
	RaycastHit hit2;
	RaycastHit hit3;
	RaycastHit hit4;

	
	
	/// <summary>
	/// Latches after a completed park so FixedUpdate skips all raycasts; cleared whenever
	/// Park.IsParking is false.
	/// </summary>
	bool parking_= false ;
	
	
	public LevelManager levelManager;


	// Use this for initialization
	void Start () {
		 parking_ = false ;

		Park.IsParking = false;
	}

	void FixedUpdate()
	{



		if (Park.IsParking == false) 
		{ 
			parking_ = false;
		}



		if (parking_==false)
		{


			Vector3 fwd = transform.TransformDirection(Vector3.down);
			
			for(int i=0; i<Allwheels_.Length; i++)
			{
				if (Physics.Raycast (Allwheels_ [i].gameObject.transform.position, fwd, out hit1)) {


				}
				
			}
			// Needs at least four wheels; if any ray misses, the hint is left as it was.
			if (Physics.Raycast (Allwheels_ [0].gameObject.transform.position, fwd, out hit1) && Physics.Raycast (Allwheels_ [1].gameObject.transform.position, fwd, out hit2) && Physics.Raycast (Allwheels_ [2].gameObject.transform.position, fwd, out hit3) && Physics.Raycast (Allwheels_ [3].gameObject.transform.position, fwd, out hit4)) {
				
				if (hit1.collider.gameObject.tag.Equals ("WheelCollision") && hit2.collider.gameObject.tag.Equals ("WheelCollision") && hit3.collider.gameObject.tag.Equals ("WheelCollision") && hit4.collider.gameObject.tag.Equals ("WheelCollision")) {

					if(levelManager!=null)
					{
						// fix stays false for levels other than 2, 6 and 9, so with a levelManager
						// those levels show no hint; for example, a yaw of 89.5 in level 2 sets
						// it.
						bool fix = false;
						
						float yRot = levelManager.vehicles[1].transform.rotation.eulerAngles.y;
						
						switch(PlayerPrefs.GetInt("Level"))
						{
						case 2:
							
							
							if((yRot >=  -268 && yRot <=  -271) || (yRot >= 88 && yRot <= 91))
							{
								fix = true;
								
							}
							
							
							
							
							break;
						case 6:
						case 9:
							
							if((yRot >= 269 && yRot <= 271) || (yRot >=  -88 && yRot <= -91))
							{
								fix = true;
								
							}
							
							
							
							break;
							
						}
						
						
						if(fix)
						{
							parking_animation.gameObject.SetActive(true);
							parking_animation.Play ("testAnimation");
						}
						
						
						
						
						
						
					}
					else
					{
						parking_animation.gameObject.SetActive(true);
						parking_animation.Play("testAnimation");
					}




					// Completing the park runs only while all four wheels are on the bay and the
					// hint check has run this step.
					if (Park.IsParking) {

						gameObject.GetComponent<Rigidbody> ().isKinematic = true; 
						
						parking_animation.gameObject.SetActive(false);
						
						
						MainPArking_Point.SetActive (false);

						if(levelManager!=null && levelManager.gameObject.activeInHierarchy)
						{
							levelManager.nextObjects();
						}


						parking_= true ;

					}
					
					Debug.Log ("park");

				} else {
					// Any wheel resting on another collider stops and hides the hint.
					parking_animation.Stop ("testAnimation");
					parking_animation.gameObject.SetActive(false);
					Debug.Log ("Not_park");
				}
			}
		}
	}
}
