/*
 * Drives the end-of-level screen. Awake requests an AdMob interstitial. Start first advances the
 * rate-us cycle, then reads the "LevelEnd" string to choose the game-over, game-end or completed
 * layout, and a completion raises a saved progress counter. The navigation buttons show the
 * Loading object before loading Home or GamePlay. Both rate-dialog buttons close the dialog and
 * show the main dialogue, and the yes button also opens the rating link and saves "rate" as 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelCompleteScript : MonoBehaviour {
    public AudioClip clickSound;
    public GameObject homeButton;
    public GameObject RefreshButton;
    public GameObject NextButton;
    public GameObject RateDialog;
    public GameObject RateDialogYesButton;
    public GameObject RateDialogNoButton;

    public GameObject overText;
    public GameObject CompleteText;
    public GameObject dialogue;
    public GameObject TimesUptext;
    public GameObject Loading;
    private void Awake(){
        AdNetwork.showAdMobInterstitial();
    }
    void Start() {
        Manage_Rate_Us();
        // Any value other than "GameOver" or "GameEnd", including an unset key, is treated as a
        // completed level.
        if (PlayerPrefs.GetString("LevelEnd").Equals("GameOver")) {
            overText.SetActive(true);
            CompleteText.SetActive(false);
            NextButton.SetActive(false);
            // TimesUptext is switched on only when timeUp is 1; otherwise it keeps whatever state
            // the scene gave it.
            if(PlayerPrefs.GetInt("timeUp") == 1)
            {
                TimesUptext.SetActive(true);
            }

        }else if(PlayerPrefs.GetString("LevelEnd").Equals("GameEnd")){
            overText.SetActive(true);
            CompleteText.SetActive(false);
            NextButton.SetActive(false);
            TimesUptext.SetActive(false);
        } else {
            overText.SetActive(false);
            TimesUptext.SetActive(false);
            CompleteText.SetActive(true);
            NextButton.SetActive(true);
            // Wins count up to 12, one per mission, and then stop.
            if(PlayerPrefs.GetInt("unlocking_tractor_pref") < 12)
            {
                // Worked example: a stored value of 11 becomes 12, and every later win leaves it
                // at 12.
                PlayerPrefs.SetInt("unlocking_tractor_pref",PlayerPrefs.GetInt("unlocking_tractor_pref") + 1);
                PlayerPrefs.Save();
            }
        }
    }

    //Home Button OnClick listener
    public void homeButton_OnClickListener() {
        Loading.SetActive(true);
        Application.LoadLevel("Home");
    }


    //Refresh Button  OnClick listener
    public void RefreshButton_OnClickListener() {
        Loading.SetActive(true);
        Application.LoadLevel("GamePlay");
    }


    //Next Button OnClick listener
    public void NextButton_OnClickListener() {
        Loading.SetActive(true);
        SceneManager.LoadScene("Home");

    }

    /// <summary>
    /// Waits half a second, then loads the level-selection scene for mode 1 or mode 2; any other
    /// mode loads nothing.
    /// </summary>
    IEnumerator Delay_For_() {
        yield return new WaitForSeconds(0.5f);
        if (PlayerPrefs.GetInt("mode") == 1) {
            SceneManager.LoadScene("LevelSelection3");
           } else if (PlayerPrefs.GetInt("mode") == 2) {
            SceneManager.LoadScene("LevelSelection4");
        }
    }

    //Rate Yes No Buttons
    public void RateDialogYesButton_YesButton_OnClickListener() {
        Application.OpenURL(AdNetwork.rateUsLink());
        PlayerPrefs.SetInt("rate", 1);
        PlayerPrefs.Save();
        RateDialog.SetActive(false);
        dialogue.SetActive(true);

    }

    public void RateDialogNoButton_NoButton_OnClickListener() {
        RateDialog.SetActive(false);
        dialogue.SetActive(true);
    }

    /// <summary>
    /// Cycles a stored counter through 0, 1, 2 and back to 0, one step per visit, so the rate
    /// dialog appears only on visits where the counter reads 0. That is one visit in three: 0 shows
    /// the dialog and stores 1, then 1 stores 2, then 2 resets to 0. Values outside 0 to 2 match no
    /// case and change nothing.
    /// </summary>
    void Manage_Rate_Us() {
        switch (PlayerPrefs.GetInt("Rate_us_bool_manager"))
        {
            case 0:
            RateDialog.SetActive(true);
                dialogue.SetActive(false);
            PlayerPrefs.SetInt("Rate_us_bool_manager", PlayerPrefs.GetInt("Rate_us_bool_manager") + 1);
            break;
            case 1:
            Debug.Log("rate us");
            RateDialog.SetActive(false);
                dialogue.SetActive(true);
            PlayerPrefs.SetInt("Rate_us_bool_manager", PlayerPrefs.GetInt("Rate_us_bool_manager") + 1);
            break;
            case 2:
            PlayerPrefs.SetInt("Rate_us_bool_manager", 0);
            Debug.Log("rate us");
            RateDialog.SetActive(false);
                dialogue.SetActive(true);
            break;
        }
        Debug.Log("rtttt" + PlayerPrefs.GetInt("Rate_us_bool_manager"));
    }
}
