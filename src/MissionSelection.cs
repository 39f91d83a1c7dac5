/*
 * Runs the level selection screen. The number of unlocked levels is kept in
 * "unlocking_tractor_pref"; on first run it is set to 1 and "Level" to 1. The first that-many
 * buttons have their lock overlay (child 0) hidden. Picking an unlocked button stores "Level" for
 * LevelManager and loads GameHelp the first time, then GamePlay on later picks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MissionSelection : MonoBehaviour
{
    public AudioClip clickSound;

    RaycastHit hit;
    Ray myRay;
    public GameObject[] Buttons;
    public int unlocking_no;
    public GameObject loadingImage;
    int levelNum = 1;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("unlocking_tractor_pref") == 0)
        {
            PlayerPrefs.SetInt("unlocking_tractor_pref", 1);
            PlayerPrefs.SetInt("Level", 1);
            unlocking_no = PlayerPrefs.GetInt("unlocking_tractor_pref");
        }
        else
        {
            unlocking_no = PlayerPrefs.GetInt("unlocking_tractor_pref");
        }

        unlockLevels(unlocking_no);
        Debug.Log("mode on level is" + PlayerPrefs.GetInt("mode"));
    }

    public void Back_Butten()
    {
        SceneManager.LoadScene("Home");
    }

    public void myBtnUpFunctions(int btn)
    {

        // btn counts from 1: with 3 levels unlocked, buttons 1 to 3 respond and higher ones do
        // nothing.
        if (PlayerPrefs.GetInt("unlocking_tractor_pref") >= btn)
        {
            Debug.Log("ffffff");
            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
            PlayerPrefs.SetInt("Level", btn);
            // Saving before the scene load writes "Level" to disk before the next scene reads it.
            PlayerPrefs.Save();
            loadingImage.SetActive(true);

            if (PlayerPrefs.GetInt("tutorial") == 0)
            {
                PlayerPrefs.SetInt("tutorial", 1);
                SceneManager.LoadScene("GameHelp");
            }
            else
            {
                SceneManager.LoadScene("GamePlay");
            }

            Debug.Log("Button---Level_No." + btn);
        }
    }

    void myBtnDownFunctions(RaycastHit mhit)
    {
    }

    void levelSelect(int level)
    {
        levelNum = level + 1;
        Debug.Log("(levelSelect)Level Number " + levelNum + " is Clicked ");
    }

    void unlockLevels(int num)
    {
        // Buttons must hold at least num entries, since the loop indexes from 0 up to num-1.
        for (int i = 0; i < num; i++)
        {
            Buttons[i].transform.GetChild(0).gameObject .SetActive(false);
        }
    }

    public void BackButton_OnClickListener()
    {
         loadingImage.SetActive(true);
         SceneManager.LoadScene("Home");
    }
}
