/*
 * Controls one lockable item. Start reads the item's kind and a saved PlayerPrefs flag keyed by
 * the GameObject's name, then sets Item_Status and shows or hides the lock images to match. While
 * the item is locked, Button_Click hands this component to CurrentCash and either spends cost_ or
 * requests a rewarded video. Auto_Unlock_ hides the locks, saves the flag and marks the item
 * unlocked, so the next Start finds it open. The free-coin methods pass the item to CurrentCash in
 * the same way and request a video.
 */
using UnityEngine;
using UnityEngine.UI;

public class Items_ : MonoBehaviour {
    public enum Item_to_Pick {simple,coins,rewarded};
    public Item_to_Pick Items_Value;
    public float cost_;
    public CurrentCash Current_Cash_Instance;
    public GameObject[] LockingChild_Images;
    public bool Item_Status;
    public bool Is_Get_Free_Coins_By_video;
    public float Free_Coins_Amount;

    /// <summary>
    /// Holds this same component once Start has run, and is null before that; it is passed to
    /// CurrentCash.HidingObject_Name before each purchase or video request.
    /// </summary>
    Items_ item;
	// Use this for initialization
	void Start () {
        // GetComponent on this component's own GameObject finds this instance.
        if(gameObject.GetComponent<Items_>()){
            item = gameObject.GetComponent<Items_>();
        }
        switch(Items_Value){
        // Simple items are always unlocked and never read a saved flag.
        case Item_to_Pick.simple:
            foreach (GameObject child in LockingChild_Images)
            {
                if(child != null)
                {
                    child.SetActive(false);
                }
            }
            Item_Status = true;
            break;
        ///////////////
        case Item_to_Pick.coins:
            // GetInt returns 0 for a missing key, so an item that was never unlocked starts
            // locked. Because the key is built from the object's name, renaming the GameObject
            // loses its saved unlock.
            if(PlayerPrefs.GetInt(gameObject.name+"_Item_Cash") == 1){
                foreach (GameObject child in LockingChild_Images)
                {
                    if(child != null)
                    {
                        child.SetActive(false);
                    }
                }
                Item_Status = true;
            }else{
                foreach (GameObject child in LockingChild_Images)
                {
                    if(child != null)
                    {
                        child.SetActive(true);
                    }
                }
                Item_Status = false;
            }
            break;
        ///////////////
        case Item_to_Pick.rewarded:
            // Auto_Unlock_ writes "_Item_Cash" for a rewarded unlock too, so it is read here.
            if(PlayerPrefs.GetInt(gameObject.name+"_Item_Cash") == 1){
                foreach (GameObject child in LockingChild_Images)
                {
                    if(child != null)
                    {
                        child.SetActive(false);
                    }
                }
                Item_Status = true;
            }else{
                foreach (GameObject child in LockingChild_Images)
                {
                    if(child != null)
                    {
                        child.SetActive(true);
                    }
                }
                Item_Status = false;
            }
            break;
        }
        Debug.Log(PlayerPrefs.GetInt(gameObject.name+"_Item_Cash") + "---" +gameObject.name);
	}

    public void Button_Click(){
        // Only locked coin or rewarded items reach the switch, because simple items are set
        // unlocked in Start.
        if(!Item_Status){
            switch(Items_Value){
            case Item_to_Pick.coins:
                Current_Cash_Instance.HidingObject_Name(item);
                if(Current_Cash_Instance){
                    Current_Cash_Instance.UnlockItem(cost_);
                }
                break;
            ///////////////////
            case Item_to_Pick.rewarded:
                Current_Cash_Instance.HidingObject_Name(item);
                if(Current_Cash_Instance){
                    Current_Cash_Instance.Show_Rewarded_VideoAd();
                }
                break;
            }
        }
        // The click sound plays on every click, whether the item is locked or not.
        Current_Cash_Instance.ClickSound();
    }
    public void Auto_Unlock_(){
        foreach (GameObject child in LockingChild_Images)
        {
            if(child != null)
            {
                child.SetActive(false);
            }
        }
        // Writing 1 here matches the check that Start makes for both coin and rewarded items.
        PlayerPrefs.SetInt(gameObject.name+"_Item_Cash",1);
        // Save writes the flag to storage at once, so the unlock persists after the app closes.
        PlayerPrefs.Save();
        Item_Status = true;
    }
    /// <summary>
    /// Requests a video through Show_Rewarded_VideoAd, while GetFree_Coins_Video_simple below uses
    /// WatchRewardedVideo_Ad instead.
    /// </summary>
    public void GetFree_Coins_Video_(){
        Current_Cash_Instance.HidingObject_Name(item);
        if(Current_Cash_Instance){
            Current_Cash_Instance.Show_Rewarded_VideoAd();
        }
    }
    public void GetFree_Coins_Video_simple(){
        Current_Cash_Instance.HidingObject_Name(item);
        if(Current_Cash_Instance){
            Current_Cash_Instance.WatchRewardedVideo_Ad();
        }
    }
}
