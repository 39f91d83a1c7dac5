/*
 * Drives the main menu. Awake restores normal time and Start shows an interstitial ad through
 * AdNetwork. The button handlers either show the loading overlay and load the LevelSelection
 * scene, or open external links and mail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu_ : MonoBehaviour {

    public GameObject Loading_;

	
	void Awake()
	{
		// Setting the time scale here lets the menu run at normal speed even when the previous
		// scene left the game paused.
		Time.timeScale = 1;
	}

	void Start ()
	{
        AdNetwork.Chartboost_Interstitial_Show();
    }
	public void PlayButton_OnClickListener()
	{
        Loading_.SetActive(true);
        AdNetwork.Game_Over_Pause_Ads();
        SceneManager.LoadScene("LevelSelection");
    }
	public void MoreButton_OnClickListener()
	{
		Application.OpenURL(AdNetwork.moreAppsLink());
	}
	public void PrivacyButton_OnClickListener()
	{
        Application.OpenURL("http://lansavio.example/privacy.html");
    }

    IEnumerator Delay_For_Ad()
    {
        // A zero-second wait resumes on a later frame; after that it does the same as
        // PlayButton_OnClickListener, without the loading overlay.
        yield return new WaitForSeconds(0);
        AdNetwork.Game_Over_Pause_Ads();
        SceneManager.LoadScene("LevelSelection");
    }
    public void SendFeedbackMail()
    {
        Application.OpenURL("mailto:feedback@lansavio.example?subject=Feedback");
    }
	public void RateDialogYesButton_YesButton_OnClickListener()
	{
		Application.OpenURL (AdNetwork.rateUsLink ());
	}

    public void Privacy_YesButton_OnClickListener()
    {
        Application.OpenURL("http://lansavio.example/privacy.html");
    }

}
