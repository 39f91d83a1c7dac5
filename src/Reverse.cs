/*
 * When an object tagged "car" enters this trigger on level 2 or 9, shows the fail dialogue and
 * freezes each active vehicle by making its rigidbody kinematic; setKinematic releases them again.
 */
using UnityEngine;

public class Reverse : MonoBehaviour
{
    public GameObject FailDialogue;
    public LevelManager levelManager;

    // Use this for initialization
    void Start ()
    {
        // Resets the stored "excavTire" value whenever this component starts.
        PlayerPrefs.SetInt("excavTire", 0);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 9)
        {
            if (other.gameObject.tag.Equals("car"))
            {
                FailDialogue.SetActive(true);
                // Within the dialogue's first child, hides child 1 and shows children 2 and 3, so
                // this depends on that child order.
                FailDialogue.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                FailDialogue.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
                FailDialogue.transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
                foreach (GameObject item in levelManager.vehicles)
                {
                    if (item.activeInHierarchy)
                    {
                        // Kinematic bodies stop responding to physics, so vehicles stay still
                        // behind the dialogue.
                        item.GetComponent<Rigidbody>().isKinematic = true;
                    }
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {

    }


    public void setKinematic()
    {
        foreach (GameObject item in levelManager.vehicles)
        {
            if (item.activeInHierarchy)
            {
                item.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }
}
