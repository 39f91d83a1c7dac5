/*
 * Trigger zone on the construction road that drives the unloading, flattening, rolling and
 * painting work of each level. Entering and staying both run enterToContructionRoad, which
 * switches on the Level preference and, for the vehicle tag that level uses, sets tire marks and
 * emitters on groundMaterials[3], then resumes or pauses the gameController slider, sound,
 * particles and the truck unload animation depending on whether that vehicle moves. In levels 4, 7
 * and 9 the truck only counts once the truckGate and truckJack preferences are both 1; Start
 * resets them to 0. Leaving the zone stops every effect and restores the follow camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UnLoad : MonoBehaviour {




	public GameController gameController;

	public LevelManager levelManager;


	public GroundMaterialManager groundManager;

	 /// <summary>
	 /// Swapped onto groundMaterials[3] per level: marks [0] in level 4, [3] in 5, [4] in 8, [2] in
	 /// 9, [5] in 10; emitters [0] in levels 5 and 8, [1] in 10.
	 /// </summary>
	 public TireMarksRenderer[] tireMarks;
	 public TireParticleEmitter[] tireParticles;
	 /// <summary>
	 /// Index 0 belongs to the level 4 and 7 truck, index 1 to the level 9 truck; several paths
	 /// stop all of them.
	 /// </summary>
	 public ParticleSystem[] otherParticles;

	/// <summary>
	/// Clip per level: [0] in level 4, [3] in level 9, [4] in levels 5, 8 and 10, [2] in level 11.
	/// </summary>
	public AudioClip[] sounds;
	public AudioSource audioSource;


	/// <summary>
	/// Next spawn point for a Street copy in level 11, seeded from the Street's position in Start
	/// and moved forward after each copy.
	/// </summary>
	float Xposition, Zposition;


	/// <summary>
	/// Arms the one-time start of the unload animation in levels 4 and 9; set on entry and again
	/// whenever gate or jack is missing, cleared once the animation starts.
	/// </summary>
	bool enter;


	// Use this for initialization
	void Start () {
		Xposition = levelManager.Street.transform.position.x;
		Zposition = levelManager.Street.transform.position.z;

		// Both truck preferences start at 0 in every scene, so levels 4, 7 and 9 wait until they
		// are set again; StoneManager reads the same keys.
		PlayerPrefs.SetInt ("truckGate", 0);
		PlayerPrefs.SetInt ("truckJack", 0);
	}

	// Update is called once per frame
	void Update () {



		

	}


	/// <summary>
	/// Runs each physics step for every collider inside, so speed changes pause or resume the work
	/// while a vehicle stays in the zone.
	/// </summary>
	void OnTriggerStay(Collider stay)
	{

		enterToContructionRoad (stay);
	}
	
	/// <summary>
	/// Coroutine: waits the given seconds, then reports completion to gameController.
	/// </summary>
	IEnumerator Count_For_LevelEnd(int time) {
		yield return new WaitForSeconds(time);

		
		gameController.LevelCompleted ();
	}

	void OnTriggerEnter(Collider other){



		Debug.Log ("Enter");
		// Any collider entering switches the second main camera to orbit mode, before any tag
		// check.
		levelManager.MainCams[1].GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.MouseOrbit;






		if (other.gameObject.tag.Equals ("truck")){
			
			if (PlayerPrefs.GetInt ("Level") == 4 || PlayerPrefs.GetInt ("Level") == 7 || PlayerPrefs.GetInt ("Level") == 9) {
			

				levelManager.vCanvas[4].SetActive(true);

				// The "first" preference persists, so the hint under vCanvas[4] is shown on the
				// first truck arrival only, until that key is cleared.
				if(PlayerPrefs.GetInt("first") == 0)
				{
					levelManager.vCanvas[4].transform.GetChild(0).gameObject.SetActive(true);
					PlayerPrefs.SetInt("first",1);
				}
				else
				{
					levelManager.vCanvas[4].transform.GetChild(0).gameObject.SetActive(false);
				
				}

			
			}
			
			
		}

		if (other.gameObject.tag.Equals ("Paint")) {

			gameController.showMessage();


		}

	

		// Arm the one-time unload start before running the shared level logic for this same
		// collider.
		enter = true;



		enterToContructionRoad (other);
		
		
	}



	void OnTriggerExit (Collider other){





		// Any working vehicle leaving stops tire effects on vehicles from index 2, the slider, all
		// particles and both unload animations, and hides vCanvas[4].
		if (other.gameObject.tag.Equals ("truck") || other.gameObject.tag.Equals("Planierraupe")
		    ||other.gameObject.tag.Equals("roller") || other.gameObject.tag.Equals("Paint") ) {


		
			levelManager.MainCams[1].GetComponent<VehicleCameraController>().mode = VehicleCameraController.Mode.SmoothFollow;


			for(int i = 2; i<levelManager.vehicles.Length; i++)
			{

				levelManager.vehicles[i].GetComponent<VehicleTireEffects>().enabled = false;

			}




			gameController.pauseSlider ();
			
			foreach (ParticleSystem particle in otherParticles ) {
				
				particle.Stop ();
			}

			levelManager.vCanvas [4].gameObject.SetActive (false);
			
			// Speed 0 pauses the clip in place, so setting speed back to 1 continues the unloading
			// where it stopped.
			foreach (Transform  thing in levelManager.truckThings[0].transform) {

				thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 0f;

			}

			foreach (Transform  thing in levelManager.truckThings[1].transform) {
				
				thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 0f;
				
			}


		
		}




	
	}




	/// <summary>
	/// Shared by OnTriggerEnter and OnTriggerStay. Each case acts only for the tag of that level's
	/// vehicle; every call then runs the gate and jack checks after the switch, whatever the tag.
	/// </summary>
	public void enterToContructionRoad(Collider other){		


		switch (PlayerPrefs.GetInt ("Level")) {

		case 4:
			// Level 4: the truck, vehicles[2], unloads only once both gate and jack are set.
			if(other.gameObject.tag.Equals ("truck") &&PlayerPrefs.GetInt("truckGate")==1 && PlayerPrefs.GetInt("truckJack")==1)
			{


				// First call after arming: start the clay unload clip on every child of
				// truckThings[0] and its particles, then disarm so later frames only adjust speed.
				if(enter)
				{

					groundManager.groundMaterials[3].marksRenderer = tireMarks[0];
					levelManager.vehicles[2].GetComponent<VehicleTireEffects>().enabled = true;





					otherParticles[0].Play();
					foreach (Transform  thing in levelManager.truckThings[0].transform) {
						
						thing.gameObject.GetComponent<Animation>().Play("UnLoadTruckWithClay");
						
					}
					
					enter = false;
					
				}////////////if(enter)
				
				
				// Zero or negative speed counts as stopped: slider, sound, particles and unload
				// clips pause until the truck moves forward again.
				if(levelManager.vehicles[2].GetComponent<VehicleController>().speed > 0 )
				{
					levelManager.vehicles[2].GetComponent<VehicleTireEffects>().enabled = true;
					
					
					gameController.resumeSlider();
					
					// Stay runs every physics step; the isPlaying check keeps PlayOneShot from
					// stacking a new copy each step.
					if(!audioSource.isPlaying)
					{
						audioSource.PlayOneShot(sounds[0]);
					}
					
					if(!otherParticles[0].isPlaying){
						
						otherParticles[0].Play();
						
					}
					
					
					foreach (Transform  thing in levelManager.truckThings[0].transform) {
						
						thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 1;
					
					}
					
				}////if speed>0
				else
				{

					levelManager.vehicles[2].GetComponent<VehicleTireEffects>().enabled = false;

					
					gameController.pauseSlider();
					audioSource.Stop();
					
					
					foreach (ParticleSystem particle in otherParticles ) {
						
						particle.Stop ();
					}
					
					
					foreach (Transform  thing in levelManager.truckThings[0].transform) {
						
						thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 0;
					}
				}
				
				
			}
			
			
			
			break;/////////case 4
			
		case 5:
			
			
			if(other.gameObject.tag.Equals ("Planierraupe"))
			{
				// Level 5: the Planierraupe, vehicles[4], leaves tireMarks[3] and tireParticles[0]
				// and drives the slider while it moves.
				groundManager.groundMaterials[3].marksRenderer = tireMarks[3];
				groundManager.groundMaterials[3].particleEmitter = tireParticles[0];
				
				
				levelManager.vehicles[4].GetComponent<VehicleTireEffects>().enabled = true;
				if(levelManager.vehicles[4].GetComponent<VehicleController>().speed > 0 )
				{
					
					levelManager.vehicles[4].GetComponent<VehicleTireEffects>().enabled = true;
					
					
					gameController.resumeSlider();
					
					
					if(!audioSource.isPlaying)
					{
						audioSource.PlayOneShot(sounds[4]);
					}
					
					
					
				}
				else
				{
					
					
					levelManager.vehicles[4].GetComponent<VehicleTireEffects>().enabled = false;
					
					gameController.pauseSlider();
					audioSource.Stop();
				}
				
				
				
				
			}
			
			
			
			break;/////////case 5
			
			
		case 7:
			
			
			// Level 7 has no speed check: while the prepared truck stays inside, particles play
			// and the status bar animation runs at seven times speed until the slider reads 100.
			if (other.gameObject.tag.Equals ("truck") &&PlayerPrefs.GetInt("truckGate")==1 && PlayerPrefs.GetInt("truckJack")==1) {
				

					otherParticles[0].Play();
				if(levelManager.statusBar.GetComponent<Slider>().value != 100)
				{


					levelManager.statusBar.GetComponent<Animation>().Play("SliderIncreaseAnimation");
					levelManager.statusBar.GetComponent<Animation>()["SliderIncreaseAnimation"].speed = 7f;
				}
				
				
			}
			
			
			
			break; ///////case 7
			
			
			
		case 8:
			
			
			
			if(other.gameObject.tag.Equals ("roller"))
			{
				
				
				// Level 8: the roller, vehicles[3], uses tireMarks[4] and tireParticles[0];
				// otherwise it works like level 5.
				groundManager.groundMaterials[3].marksRenderer = tireMarks[4];
				groundManager.groundMaterials[3].particleEmitter = tireParticles[0];
				
				
				levelManager.vehicles[3].GetComponent<VehicleTireEffects>().enabled = true;
				if(levelManager.vehicles[3].GetComponent<VehicleController>().speed > 0 )
				{

					levelManager.vehicles[3].GetComponent<VehicleTireEffects>().enabled = true;
					
					
					gameController.resumeSlider();
					
					
					if(!audioSource.isPlaying)
					{
						audioSource.PlayOneShot(sounds[4]);
					}
					
					
					
				}
				else
				{
					
					
					levelManager.vehicles[3].GetComponent<VehicleTireEffects>().enabled = false;
					
					gameController.pauseSlider();
					audioSource.Stop();
				}

			
			}///////if tag == roller
			
			
			break; ////case 8


		case 9:


			// Level 9 mirrors level 4 but uses truckThings[1], otherParticles[1], tireMarks[2] and
			// sounds[3].
			if(other.gameObject.tag.Equals ("truck") && PlayerPrefs.GetInt("truckGate")==1 && PlayerPrefs.GetInt("truckJack")==1)
			{
		

				if(enter)
				{
					groundManager.groundMaterials[3].marksRenderer = tireMarks[2];
					levelManager.vehicles[2].GetComponent<VehicleTireEffects>().enabled = true;
					
					otherParticles[1].Play();
					foreach (Transform  thing in levelManager.truckThings[1].transform) {
						
						thing.gameObject.GetComponent<Animation>().Play("UnLoadTruckWithClay");
						
					}
					
					enter = false;
					
				}////////////if(enter)


				if(levelManager.vehicles[2].GetComponent<VehicleController>().speed > 0 )
				{

					
					levelManager.vehicles[2].GetComponent<VehicleTireEffects>().enabled = true;
					
					
					gameController.resumeSlider();
					
					if(!audioSource.isPlaying)
					{
						audioSource.PlayOneShot(sounds[3]);
					}
					
					if(!otherParticles[1].isPlaying){
						
						otherParticles[1].Play();
						
					}
					
					
					foreach (Transform  thing in levelManager.truckThings[1].transform) {
						
						thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 1;
					
					
					}
					
				}////if speed>0
				else
				{
					levelManager.vehicles[2].GetComponent<VehicleTireEffects>().enabled = false;
					
					gameController.pauseSlider();
					audioSource.Stop();
					
					
					foreach (ParticleSystem particle in otherParticles ) {
						
						particle.Stop ();
					}
					
					
					foreach (Transform  thing in levelManager.truckThings[1].transform) {
						
						thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 0;
					}
				}
				
			
			}
			
			
			
			break;/////////case 9
		case 10:





			if(other.gameObject.tag.Equals ("roller"))
			{
				
				
				// Level 10: the same roller with tireMarks[5] and tireParticles[1].
				groundManager.groundMaterials[3].marksRenderer = tireMarks[5];
				groundManager.groundMaterials[3].particleEmitter = tireParticles[1];
				
				
				levelManager.vehicles[3].GetComponent<VehicleTireEffects>().enabled = true;
				
				if(levelManager.vehicles[3].GetComponent<VehicleController>().speed > 0 )
				{
					
					levelManager.vehicles[3].GetComponent<VehicleTireEffects>().enabled = true;
					
					
					gameController.resumeSlider();
					
					
					if(!audioSource.isPlaying)
					{
						audioSource.PlayOneShot(sounds[4]);
					}
					
					
					
				}
				else
				{
					
					
					levelManager.vehicles[3].GetComponent<VehicleTireEffects>().enabled = false;
					
					gameController.pauseSlider();
					audioSource.Stop();
				}
				
				
				
				
			}
			
			




			break;


		case 11:



			if (other.gameObject.tag.Equals ("Paint")) {

				Debug.Log(Xposition - levelManager.vehicles[5].transform.position.x);
			
				// Copies a piece only while the vehicle moves and sits more than 3 units past
				// Xposition. Example: with Xposition 10 and the vehicle at 13.5 the difference is
				// -3.5, so a piece spawns at 10 and the next spawn point is 10.1.
				if(levelManager.vehicles[5].GetComponent<VehicleController>().speed > 0
				   && Xposition - levelManager.vehicles[5].transform.position.x  < -3)
				{
						
						Instantiate (levelManager.Street, new Vector3 (Xposition, levelManager.Street.transform.position.y, Zposition),
						                                  levelManager.Street.transform.rotation);
						
						Xposition += 0.1f;
						Zposition += 0.0015f;
						
						gameController.resumeSlider ();
						// Each copy also sets the status bar animation to double speed while
						// painting goes on.
						levelManager.statusBar.GetComponent<Animation> ()["SliderIncreaseAnimation"].speed = 2;
					
					
					
					if (!audioSource.isPlaying) {
						audioSource.PlayOneShot (sounds [2]);
					}
					
					
				}
				else
				{
					
					gameController.pauseSlider ();
					
					audioSource.Stop ();
				}
				
				
				
			}
			
			
			



		
			break;
		}/////////switch
		
		
		
		
		// In levels 4 and 9, a missing gate or jack stops every truck effect, whatever collider
		// called in, so unloading can't run half prepared.
		if(PlayerPrefs.GetInt ("truckGate")==0 || PlayerPrefs.GetInt ("truckJack")==0)
		{
			
			if (PlayerPrefs.GetInt ("Level") == 4 || PlayerPrefs.GetInt ("Level") == 9) {
				
				
				for(int i = 2; i<levelManager.vehicles.Length; i++)
				{
					
					levelManager.vehicles[i].GetComponent<VehicleTireEffects>().enabled = false;
					
				}
				
				
				
				
				gameController.pauseSlider();
				
				foreach (ParticleSystem particle in otherParticles ) {
					
					particle.Stop ();
				}
				
				foreach (Transform  thing in levelManager.truckThings[0].transform) {
					
					thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 0f;
					
				}

				foreach (Transform  thing in levelManager.truckThings[1].transform) {
					
					thing.gameObject.GetComponent<Animation>()["UnLoadTruckWithClay"].speed = 0;
					
				}


				// Rearm so the unload clip starts again from Play once gate and jack are both set.
				enter = true;
				
				
				
				
			}
		}///////////if truck gate = 0


		// Under vCanvas[4]'s first child, child 0 is the gate hint and child 1 the jack hint; each
		// is hidden once its preference is 1.
		if(PlayerPrefs.GetInt ("truckGate")==1)
		{

			levelManager.vCanvas[4].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);

		}


		if(PlayerPrefs.GetInt ("truckJack")==1)
		{
	
			levelManager.vCanvas[4].transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(false);

		}



	}








	
}
