/*
 * Runs a timed drought adversary. It slides down from above the screen to a point near the top
 * centre, then reads the evil meter slider every frame and sorts its value into a low, medium or
 * high band. Each band shows its own clouds and starts a one-second coroutine that passes 1, 5 or
 * 10 to every occupied plant under Rows. Each coroutine re-arms onceCoroutine, so the value is
 * re-sent about once a second. While paused, 0 is sent once and the bands are skipped until a 20
 * second timer clears the pause. After 30 seconds it sends 1, stops its sound, restores the meter
 * sprite and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Draught : MonoBehaviour
{
    public float speed;
    //values are harcoded for now, since Drought will be spawned on first update
    public float tempEvilVal;
    /// <summary>
    /// Stays false while the object is still descending to location, and every band waits for it to
    /// be true.
    /// </summary>
    public bool travel;
    /// <summary>
    /// Lets a band spawn its clouds a single time. It is set back to true only when the band
    /// changes.
    /// </summary>
    public bool once;
    /// <summary>
    /// True when no damage coroutine is waiting. Each coroutine sets it back after its one-second
    /// wait, which is what makes the damage repeat.
    /// </summary>
    public bool onceCoroutine;
    /// <summary>
    /// Makes the pause branch in Update start its two timers only once per pause.
    /// </summary>
    public bool oncePause;

    //Test vars
    public Vector3 location;

    public GameObject EvilHBScript;
    public Slider slider;
    private GameObject cloud1;
    private GameObject cloud2;
    private GameObject rows;
    public Vector3 startLocation;
    /// <summary>
    /// The last band entered, compared against to detect a band change. first holds "start" until
    /// the first medium entry, so that entry resets the flags even though state already begins as
    /// "medium".
    /// </summary>
    private string state;
    private string first;
    private GameObject EMHealthBarSprite;
    private GameObject container;
    private Image image;
    private Sprite DroughtText;
    private Sprite regularText;
    private ContainerSoundFX csFX;
    private bool pause;

    // Start is called before the first frame update
    private void Start()
    {
        pause = false;
        oncePause = true;
        StartCoroutine("DestroySelf");
        container = GameObject.Find("Container");
        csFX = container.GetComponent<ContainerSoundFX>();
        csFX.PlayFX("Drought", true, "adversaryFX");
        // The meter is found by its place in the hierarchy: the fifth child of Canvas's first
        // child. Its second child holds the Image whose sprite is swapped.
        EvilHBScript = GameObject.Find("Canvas").transform.GetChild(0).GetChild(4).gameObject;
        EMHealthBarSprite = EvilHBScript.transform.GetChild(1).gameObject;
        DroughtText = Resources.Load<Sprite>("AdversaryDroughtEM");
        regularText = Resources.Load<Sprite>("healthBar");
        Debug.Log(DroughtText);
        image = EMHealthBarSprite.GetComponent<Image>();
        image.sprite = DroughtText;
        travel = false;
        //setting drought to center top of screen
        location = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.8f, Camera.main.nearClipPlane));
        // Starting 8 units above the target makes the drought visibly descend into place.
        transform.position = location + new Vector3(0, 8, 0);
        speed = 2f;
        slider = EvilHBScript.GetComponent<HealthBarScript>().GetSlider();
        // Ends up as an offset from this object. Instantiate places a cloud at this world
        // position, then SetParent with worldPositionStays false keeps the same values as the
        // cloud's local position.
        startLocation = new Vector3(.01f, -1.12f, 0);
        once = true;
        state = "medium";
        first = "start";
        rows = GameObject.Find("Rows");
        onceCoroutine = true;
    }

    // Update is called once per frame
    private void Update()
    {
        if (!pause)
        {
            tempEvilVal = slider.value;
            // Bands: below 33 is low, above 32 and below 60 is medium, and above 59 up to 100 is
            // high. For example, 32.5 counts as low and 59.5 counts as medium.
            if (tempEvilVal < 33 && travel)
            {
                if (onceCoroutine)
                {
                    StartCoroutine("LowDecrease");
                    onceCoroutine = false;
                }
                // Entering low from another band re-arms onceCoroutine, so the low coroutine can
                // start on the next frame, and re-arms once, so missing clouds can be spawned.
                if (state == "high" || state == "medium")
                {
                    once = true;
                    onceCoroutine = true;
                    Debug.Log("in low...");
                }
                state = "low";
                if ((cloud1 == null && once) || (cloud2 == null && once))
                {
                    once = false;
                    if (cloud1 == null)
                    {
                        cloud1 = (GameObject)Resources.Load("cloud2", typeof(GameObject));
                        cloud1 = Instantiate(cloud1, startLocation, Quaternion.identity);
                        cloud1.transform.SetParent(gameObject.transform, false);
                    }
                    if (cloud2 == null)
                    {
                        cloud2 = (GameObject)Resources.Load("cloud3", typeof(GameObject));
                        cloud2 = Instantiate(cloud2, startLocation, Quaternion.identity);
                        cloud2.transform.SetParent(gameObject.transform, false);
                    }
                }
            }
            else if (tempEvilVal > 32 && tempEvilVal < 60 && travel)
            {
                if (onceCoroutine)
                {
                    StartCoroutine("MediumDecrease");
                    onceCoroutine = false;
                }
                if (state == "high" || state == "low" || first == "start")
                {
                    once = true;
                    onceCoroutine = true;
                    state = "medium";
                    first = "";
                }
                //only sets once
                if (cloud1 == null && once)
                {
                    once = false;
                    cloud1 = (GameObject)Resources.Load("cloud2", typeof(GameObject));
                    cloud1 = Instantiate(cloud1, startLocation, Quaternion.identity);
                    cloud1.transform.SetParent(gameObject.transform, false);
                }
                // Medium shows only one cloud, so the second is removed when coming down from low.
                if (cloud2 != null)
                {
                    Destroy(cloud2);
                }
            }
            else if (tempEvilVal > 59 && tempEvilVal <= 100 && travel)
            {
                if (onceCoroutine)
                {
                    StartCoroutine("HighDecrease");
                    onceCoroutine = false;
                }
                // Entering high re-arms only onceCoroutine, because this band spawns nothing.
                if (state == "low" || state == "medium")
                {
                    state = "high";
                    onceCoroutine = true;
                }
                //destorys both clouds
                if (cloud1 != null)
                {
                    Destroy(cloud1);
                }
                if (cloud2 != null)
                {
                    Destroy(cloud2);
                }
            }
        }


        // The descent sits outside the pause check, so it runs even while paused. MoveTowards
        // lands exactly on location, which turns travel on.
        if (!travel)
        {
            transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
        }
        if (transform.position == location && !travel)
        {
            travel = true;
        }
        if (pause && oncePause)
        {
            oncePause = false;
            StartCoroutine("UnPauseDrought");
            StartCoroutine("NoDecrease");
        }
    }

    private IEnumerator NoDecrease()
    {
        yield return new WaitForSeconds(1f);
        setDroughtDamage(0);
        onceCoroutine = true;
    }

    private IEnumerator LowDecrease()
    {
        yield return new WaitForSeconds(1f);
        setDroughtDamage(1);
        onceCoroutine = true;
    }

    private IEnumerator MediumDecrease()
    {
        yield return new WaitForSeconds(1f);
        setDroughtDamage(5);
        onceCoroutine = true;
    }

    private IEnumerator HighDecrease()
    {
        yield return new WaitForSeconds(1f);
        setDroughtDamage(10);
        onceCoroutine = true;
    }

    //destos as prefab after 30(ish) seconds if JAG does not win
    private IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(30f);
        //resetting healtbar at end of level
        setDroughtDamage(1);
        csFX.StopFX("Drought", "adversaryFX");
        image.sprite = regularText;
        Destroy(gameObject);
    }

    private IEnumerator UnPauseDrought()
    {
        yield return new WaitForSeconds(20f);
        pause = false;
        oncePause = true;
    }

    public void SetPause(bool val)
    {
        pause = val;
    }

    /// <summary>
    /// Visits each direct child of Rows, and every child is expected to carry a PlantSpaceScript.
    /// Only spaces that report occupied and return a plant get val passed to that plant's
    /// PlantParent.setDamage.
    /// </summary>
    public void setDroughtDamage(int val)
    {
        foreach (Transform child in rows.transform)
        {
            var occupied = child.gameObject.GetComponent<PlantSpaceScript>().getOccupied();
            var plant = child.gameObject.GetComponent<PlantSpaceScript>().getPlant();
            if (occupied && plant != null)
            {
                plant.GetComponent<PlantParent>().setDamage(val);
            }
        }
    }
}
