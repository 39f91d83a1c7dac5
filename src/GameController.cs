using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the mission (won or lost), shows the road message, pauses and resumes the status bar's
/// fill animation, and holds the truck gate, truck jack and bucket top buttons.
/// </summary>
public class GameController : MonoBehaviour {

	public LevelManager levelManager;
	public GameObject message;

	// Update is called once per frame
	void Update () {
		// A full bar ends the mission; three coal loads stop at 99, so mission 9 goes on to its
		// second stage.
		if (levelManager.statusBar.GetComponent<Slider>().value == 100) {
			LevelCompleted ();
		}
	}

	public void LevelCompleted(){
		PlayerPrefs.SetString ("LevelEnd", "LevelComplete");
		PlayerPrefs.Save ();
		SceneManager.LoadScene ("LevelEnd");
	}

	public void LevelFailedStone(){
		PlayerPrefs.SetString ("LevelEnd", "GameEnd");
		PlayerPrefs.Save ();
		SceneManager.LoadScene ("LevelEnd");
	}

	public void showMessage(){
		message.SetActive (true);
	}

	public void pauseSlider(){
		levelManager.statusBar.GetComponent<Animation> ()["SliderIncreaseAnimation"].speed = 0;
	}

	public void resumeSlider(){
		Animation animation = levelManager.statusBar.GetComponent<Animation> ();
		if (!animation.IsPlaying ("SliderIncreaseAnimation")) {
			animation.Play ("SliderIncreaseAnimation");
		}
		animation["SliderIncreaseAnimation"].speed = 1;
	}

	// Each button toggles its pref between 0 and 1; UnLoad, StoneManager and Load read them.
	public void TruckGateButton_OnClickListener(){
		PlayerPrefs.SetInt ("truckGate", 1 - PlayerPrefs.GetInt ("truckGate"));
	}

	public void TruckJackButton_OnClickListener(){
		PlayerPrefs.SetInt ("truckJack", 1 - PlayerPrefs.GetInt ("truckJack"));
	}

	public void BucketMaxButton_OnClickListener(){
		PlayerPrefs.SetInt ("max", 1 - PlayerPrefs.GetInt ("max"));
	}
}
