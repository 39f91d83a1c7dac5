using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's cash, kept in the float pref "Cash". Items_ hands over the item it stands for
/// before a purchase or a rewarded video, and this unlocks it when paid for or rewarded.
/// </summary>
public class CurrentCash : MonoBehaviour {
    public Text Cash_Text;
    public Unity_Ads_RewardedVideo Rewarded_Video;
    public AudioClip clickSound;

    Items_ item;
	// Use this for initialization
	void Start () {
        Cash_Text.text = PlayerPrefs.GetFloat("Cash").ToString();
	}

    public void HidingObject_Name(Items_ item_){
        item = item_;
    }

    public void UnlockItem(float cost){
        if(PlayerPrefs.GetFloat("Cash") >= cost){
            PlayerPrefs.SetFloat("Cash", PlayerPrefs.GetFloat("Cash") - cost);
            PlayerPrefs.Save();
            item.Auto_Unlock_();
            Cash_Text.text = PlayerPrefs.GetFloat("Cash").ToString();
        }else{
            Debug.Log("Not enough cash for " + item.gameObject.name);
        }
    }

    public void Show_Rewarded_VideoAd(){
        Rewarded_Video.Show_RewardedVideo_Unity();
    }

    public void WatchRewardedVideo_Ad(){
        Show_Rewarded_VideoAd();
    }

    /// <summary>
    /// A free-coins item adds its coins; any other item is unlocked.
    /// </summary>
    public void Rewarding_Player(bool rewarded){
        if(!rewarded){
            return;
        }
        if(item.Is_Get_Free_Coins_By_video){
            PlayerPrefs.SetFloat("Cash", PlayerPrefs.GetFloat("Cash") + item.Free_Coins_Amount);
            PlayerPrefs.Save();
            Cash_Text.text = PlayerPrefs.GetFloat("Cash").ToString();
        }else{
            item.Auto_Unlock_();
        }
    }

    public void ClickSound(){
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
    }
}
