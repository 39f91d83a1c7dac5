/*
 * Lets UI buttons hand control of the Hencock vehicle on or off and pick which attachment it
 * shows. The enabled flag of its CarController is the shared state: SoundMy starts or stops the
 * engine audio from it, and Dop_ObHencock switches the arrow and attachment scripts to match it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICont : MonoBehaviour {

	public GameObject Hencock, FrontBucket, FrontLift, Forks; 
	
	/// <summary>
	/// The controller is enabled first so the calls below read it as on.
	/// </summary>
	public void ControlUIHencock() {
		Hencock.GetComponent<CarController> ().enabled = true;
		SoundMy ();
		Dop_ObTruck ();
		Dop_ObHencock ();
    }
	public void StopUIHencock(){
		Hencock.GetComponent<CarController> ().enabled = false;
		SoundMy ();
		Dop_ObHencock ();
	}
	/// <summary>
	/// No flag changes here, so sound and scripts are reapplied for the current state.
	/// </summary>
	public void ControlUiTruck(){
		SoundMy ();
		Dop_ObTruck ();
		Dop_ObHencock ();
	}
	public void SoundMy(){
		if (Hencock.GetComponent<CarController> ().enabled) {
			Hencock.GetComponent<CarController> ().audioSourceCar.Play ();
		} else if (!Hencock.GetComponent<CarController> ().enabled) {
			Hencock.GetComponent<CarController> ().audioSourceCar.Stop ();
		}
	}
	public void Dop_ObHencock(){
		if (Hencock.GetComponent<CarController> ().enabled) {
			Hencock.GetComponent<RearArron>().enabled = true;
			Hencock.GetComponent<FrontArrow> ().enabled = true;
			// These scripts sit on the attachment objects rather than on Hencock.
			FrontLift.GetComponent<FrontLift>().enabled = true;
			FrontBucket.GetComponent<FrontBucket>().enabled = true;
		} else if (!Hencock.GetComponent<CarController> ().enabled) {
			Hencock.GetComponent<RearArron>().enabled = false;
			Hencock.GetComponent<FrontArrow>().enabled = false;
			FrontLift.GetComponent<FrontLift>().enabled = false;
			FrontBucket.GetComponent<FrontBucket>().enabled = false;
		}
	}
	public void Dop_ObTruck(){
	}

	public void MenuKey(){
	}

	/// <summary>
	/// Each Equipment method shows one attachment and hides the other two.
	/// </summary>
	public void Equipment_A(){
		FrontBucket.SetActive (true);
		FrontLift.SetActive (false);
		Forks.SetActive (false);
	}
	public void Equipment_B(){
		FrontLift.SetActive (true);
		FrontBucket.SetActive (false);
		Forks.SetActive (false);
	}
	public void Equipment_C(){
      Forks.SetActive (true);
		FrontBucket.SetActive (false);
		FrontLift.SetActive (false);
	}
	public void ControlMenu(){
	}
}
