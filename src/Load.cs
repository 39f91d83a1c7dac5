/*
 * Handles the trigger contacts of a collider tagged "bucket" for the loading stages of levels 2, 6
 * and 9, updating the map targets, arrows and status bar held by LevelManager. Loads in levels 2
 * and 9 are counted in the "Thing" PlayerPrefs key. A scoop raises the count, and tipping onto the
 * "truckBack" trigger shows truck load child Thing-1. Level 6 instead tracks stones with
 * stoneCount and stoneCondition across Enter, Stay and Exit. In level 9, leaving the truck after
 * the third load calls LevelManager.levelnextObjects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Load : MonoBehaviour {

    public LevelManager lm;
    public GameController gameController;
    public ParticleSystem DustParticle;
    public ParticleSystem SmokeParticle;
    public AudioClip[] sounds;
    private AudioSource audioSource;
    /// <summary>
    /// Set during a stay while the bucket touches a stone and cleared when a stone leaves; it gates
    /// the truck branch of OnTriggerStay.
    /// </summary>
    private bool stoneCondition;

    /// <summary>
    /// The number of stone colliders the bucket currently overlaps; entries add one and exits
    /// remove one, never going below 0.
    /// </summary>
    private int stoneCount;

    // Use this for initialization
    void Start () {
        // Resetting "Thing" at start makes the first scoop bring it to 1, which selects truck load
        // child 0.
        PlayerPrefs.SetInt("Thing", 0);
        stoneCondition = false;
        stoneCount = 0;
        audioSource = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerExit( Collider other)
    {

        // OnTriggerEnter turned every sibling of the touched lump into a trigger; on exit they all
        // become solid again. Each child of that parent must carry a Collider.
        if (other.gameObject.tag.Equals("mud") || other.gameObject.tag.Equals("coal"))
        {
            foreach (Transform child in other.gameObject.transform.parent)
            {
                child.gameObject.GetComponent<Collider>().isTrigger = false;
            }
        }
        if (other.gameObject.tag.Equals("stone") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 6)
        {
            // For example, two stones entering give 2. The first exit leaves 1 and keeps the truck
            // target, and the second exit reaches 0 and points back to the stone pile (target 2).
            if (stoneCount > 0)
            {
                stoneCount--;
            }
            if (stoneCount == 0)
            {
                
                lm.mappoints[3].isActive = false;
                lm.arrows[3].SetActive(false);

                lm.mappoints[2].isActive = true;
                lm.arrows[2].SetActive(true);
            }
            stoneCondition = false;
        }


        // Thing equal to 3 means three coal loads have been tipped into the truck; leaving the
        // truck then moves level 9 to its next stage.
        if (PlayerPrefs.GetInt("Thing") == 3 && other.gameObject.tag.Equals("truckBack") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 9)
        {
            lm.levelnextObjects();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Entering");
        if (other.gameObject.tag.Equals("mud") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 2)
        {
            foreach (Transform child in other.gameObject.transform.parent)
            {
                child.gameObject.GetComponent<Collider>().isTrigger = true;
            }
            // An active excavThings[0] means the bucket is already full, so touching mud again
            // neither counts nor replays effects until the load is tipped out.
            if (!lm.excavThings[0].activeInHierarchy)
            {
                lm.excavThings[0].SetActive(true);
                PlayerPrefs.SetInt("Thing", PlayerPrefs.GetInt("Thing") + 1);
                // Both branches set the same values; stopping first makes a particle system that
                // is still playing restart from the beginning.
                if (DustParticle.isStopped)
                {
                    DustParticle.gravityModifier = 0f;
                    DustParticle.maxParticles = 7;
                    DustParticle.Play();
                }
                else
                {
                    DustParticle.Stop();
                    DustParticle.gravityModifier = 0f;
                    DustParticle.maxParticles = 7;
                    DustParticle.Play();
                }
                // After a scoop the map points to the truck (target 3) instead of the dig site
                // (target 0); the truck branch swaps them back.
                lm.mappoints[3].isActive = true;
                lm.arrows[3].SetActive(true);

                lm.mappoints[0].isActive = false;
                lm.arrows[0].SetActive(false);
                audioSource.PlayOneShot(sounds[0]);
                
               
            }
        }
        else if (other.gameObject.tag.Equals("truckBack") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 2)
        {
            if (lm.excavThings[0].activeInHierarchy)
            {
                lm.excavThings[0].SetActive(false);
                lm.truckThings[0].SetActive(true);

                // Thing-1 picks the load child: after the first scoop Thing is 1, so child 0
                // appears, and after the third scoop child 2 appears. truckThings[0] needs at
                // least as many children as scoops.
                lm.truckThings[0].transform.GetChild(PlayerPrefs.GetInt("Thing") - 1).gameObject.SetActive(true);
                lm.truckThings[0].transform.GetChild(PlayerPrefs.GetInt("Thing") - 1).gameObject.GetComponent<Animation>().Play();
                // The fill animation is played at speed 7 only while the slider is not exactly
                // 100.
                if (lm.statusBar.GetComponent<Slider>().value != 100)
                {
                    lm.statusBar.GetComponent<Animation>().Play("SliderIncreaseAnimation");
                    lm.statusBar.GetComponent<Animation>()["SliderIncreaseAnimation"].speed = 7;
                }
                if (DustParticle.isStopped)
                {
                    // Tipping uses gravity 2 and 20 particles, where scooping used gravity 0 and
                    // 7, so the dust falls when the load is dumped.
                    DustParticle.gravityModifier = 2f;
                    DustParticle.maxParticles = 20;
                    DustParticle.Play();
                }
                else
                {
                    DustParticle.Stop();
                    DustParticle.gravityModifier = 2f;
                   
                    DustParticle.maxParticles = 20;
                    DustParticle.Play();
                }
                
                lm.mappoints[3].isActive = false;
                lm.arrows[3].SetActive(false);

                lm.mappoints[0].isActive = true;
                lm.arrows[0].SetActive(true);

                if (!audioSource.isPlaying)
                {
                    audioSource.PlayOneShot(sounds[0]);
                }
            }
        }
        else if (other.gameObject.tag.Equals("coal") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 9)
        {
            foreach (Transform child in other.gameObject.transform.parent)
            {
                child.gameObject.GetComponent<Collider>().isTrigger = true;
            }
            // Coal in level 9 follows the same scoop-then-tip cycle as mud in level 2, using
            // excavThings[1], SmokeParticle, target 1 and sound 2.
            if (!lm.excavThings[1].activeInHierarchy)
            {
                lm.excavThings[1].SetActive(true);
                PlayerPrefs.SetInt("Thing", PlayerPrefs.GetInt("Thing") + 1);
                if (SmokeParticle.isStopped)
                {
                    SmokeParticle.gravityModifier = 0f;
                    SmokeParticle.maxParticles = 7;
                    SmokeParticle.Play();
                }
                else
                {
                    SmokeParticle.Stop();
                    SmokeParticle.gravityModifier = 0f;
                    SmokeParticle.maxParticles = 7;
                    SmokeParticle.Play();
                }
                lm.mappoints[3].isActive = true;
                lm.arrows[3].SetActive(true);

                lm.mappoints[1].isActive = false;
                lm.arrows[1].SetActive(false);

                if (!audioSource.isPlaying)
                {
                    audioSource.PlayOneShot(sounds[2]);
                }
            }
        }
        else if (other.gameObject.tag.Equals("truckBack") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 9)
        {
            if (lm.excavThings[1].activeInHierarchy)
            {
                lm.excavThings[1].SetActive(false);
                lm.truckThings[1].SetActive(true);

                lm.truckThings[1].transform.GetChild(PlayerPrefs.GetInt("Thing") - 1).gameObject.SetActive(true);
                lm.truckThings[1].transform.GetChild(PlayerPrefs.GetInt("Thing") - 1).gameObject.GetComponent<Animation>().Play();
                // Unlike level 2, progress is added directly: 33 per load, so three loads from 0
                // give 99.
                lm.statusBar.GetComponent<Slider>().value = lm.statusBar.GetComponent<Slider>().value + 33;
                if (SmokeParticle.isStopped)
                {
                    SmokeParticle.gravityModifier = 2f;
                    SmokeParticle.maxParticles = 20;
                    SmokeParticle.Play();
                }
                else
                {
                    SmokeParticle.Stop();
                    SmokeParticle.gravityModifier = 2f;
               
                    SmokeParticle.maxParticles = 20;
                    SmokeParticle.Play();
                }

                lm.mappoints[3].isActive = false;
                lm.arrows[3].SetActive(false);

                lm.mappoints[1].isActive = true;
                lm.arrows[1].SetActive(true);

                if (!audioSource.isPlaying)
                {
                    audioSource.PlayOneShot(sounds[2]);
                }
            }
        }

        else if (other.gameObject.tag.Equals("stone") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 6)
        {
            // Only counts stones here; the marker swap and sound wait for OnTriggerStay.
            stoneCount = stoneCount + 1; 
        }


    }

    void OnTriggerStay(Collider other)
    {
        // stoneCondition makes this run once per contact: the first stay frame swaps the targets
        // and sets the flag, and later frames skip it until a stone exits.
        if (!stoneCondition && other.gameObject.tag.Equals("stone") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 6)
        {
            lm.mappoints[3].isActive = true;
            lm.arrows[3].SetActive(true);

            lm.mappoints[2].isActive = false;
            lm.arrows[2].SetActive(false);

            stoneCondition = true;
            if (!audioSource.isPlaying)
            {
                audioSource.PlayOneShot(sounds[1]);
            }
        }
        // Needs the "max" key to equal 1 and a stone to be held. This check runs on every physics
        // step while the bucket stays in the truck trigger, so truckThings[2] and the slider
        // animation are triggered again each step.
        if (PlayerPrefs.GetInt("max") == 1 && stoneCondition && other.gameObject.tag.Equals("truckBack") && gameObject.tag.Equals("bucket") && PlayerPrefs.GetInt("Level") == 6)
        {


            lm.truckThings[2].SetActive(true);
            if (lm.statusBar.GetComponent<Slider>().value != 100)
            {
                lm.statusBar.GetComponent<Animation>().Play("SliderIncreaseAnimation");
                lm.statusBar.GetComponent<Animation>()["SliderIncreaseAnimation"].speed = 7;
            }
            if (!audioSource.isPlaying)
            {
                audioSource.PlayOneShot(sounds[1]);
            }
        }
    }
}
