/*
 * Countdown for a level: Start picks the minutes from the Level preference and clears the LevelEnd
 * and timeUp preferences. Update counts down about one second per 100 hundredths, shows "minutes :
 * seconds" on this object's Text, and at 0 : 0 stores GameOver and timeUp = 1 and loads the
 * LevelEnd scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	float minutes;
	float seconds;
	float hundredths;

	// Use this for initialization
	void Start () {
	
		Time.timeScale = 1;
		PlayerPrefs.SetString ("LevelEnd", string.Empty);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("timeUp", 0);
		PlayerPrefs.Save ();

		switch (PlayerPrefs.GetInt ("Level")) {
		case 1:
			minutes = 8;
			break;
		case 2:
			minutes = 10;
			break;
		case 3:
			minutes = 10;
			break;
		case 4:
			minutes = 4;
			break;
		case 5:
			minutes = 4;
			break;
		case 6:
			minutes = 10;
			break;
		case 7:
			minutes = 10;
			break;
		case 8:
			minutes = 5;
			break;
		case 9:
			minutes = 10;
			break;
		case 10:
			minutes = 5;
			break;
		case 11:
			minutes = 10;
			break;
		case 12:
			minutes = 8;
			break;

		default:
			break;
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Hundredths and seconds start at 0, so the first frame turns 8 : 0 into 7 : 59; each time
		// hundredths runs out, seconds drop by one, and at 0 a minute is borrowed.
		if (hundredths <= 0) {

			if(seconds <= 0)
			{
				minutes--;
				seconds = 59;

			}
			else if(seconds >= 0)
			{
				seconds--;
			}

			hundredths = 100;

		}
		hundredths -= Time.deltaTime*100;

		gameObject.GetComponent <Text>().text  = string.Format ("{0} : {1}", minutes, seconds);

		if (minutes == 0 && seconds == 0) {


			PlayerPrefs.SetString ("LevelEnd", "GameOver");
			PlayerPrefs.SetInt("timeUp",1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("LevelEnd");
		}


	}

	/// <summary>
	/// Coroutine that waits three seconds, then stores GameOver and loads the LevelEnd scene.
	/// </summary>
	IEnumerator TimesUp_Delay(){

		yield return new WaitForSeconds(3f);


		PlayerPrefs.SetString ("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		Application.LoadLevel ("LevelEnd");
		
	}
}
