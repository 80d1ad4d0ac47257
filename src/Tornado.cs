/*
 * Moves an adversary sprite each frame in one of three modes chosen from the evil health bar
 * slider. A low value makes it flee the gardener, a middle value makes it roam to random points,
 * and a high value makes it seek and destroy the nearest planted space. Start swaps the evil bar's
 * image to a tornado sprite and starts a 30-second lifetime. Each mode uses one-shot flags: the
 * mode clears its flag when it commits to a target, and a delayed coroutine sets it again, so a
 * destination is kept across frames. SetPause halts all movement until a 20-second coroutine
 * resumes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tornado : MonoBehaviour
{
    /// <summary>
    /// Destination shared by evade and wander. When the gardener is already 5 or more units away,
    /// evade keeps whatever value is here, such as the origin set in Start or the last wander
    /// point.
    /// </summary>
    public Vector3 location;
    /// <summary>
    /// Units per second passed to Vector3.MoveTowards and scaled by Time.deltaTime; with 0.3 from
    /// Start at 60 frames per second, one frame moves 0.005 units.
    /// </summary>
    public float speed;
    /// <summary>
    /// True means the matching mode may choose a new target on its next call; the mode sets it
    /// false once committed, and a reset method or coroutine sets it true again.
    /// </summary>
    public bool onceE;
    public bool onceW;
    public bool onceA;
    public bool onceCoroutineA;
    public bool onceCoroutineE;
    public bool onceCoroutineW;
    public bool onceFlipA;
    public bool onceFlipE;
    public bool pause;
    public bool oncePause;
    public bool onceFlipW;
    /// <summary>
    /// False during the 10-second cooldown after a plant is destroyed, while attack falls back to
    /// wander.
    /// </summary>
    public bool onceAttack;
    public bool onceProbability;
    public SpriteRenderer mySpriteRenderer;
    public GameObject JAG;
    public GameObject plant;
    public GameObject EvilHBScript;
    public Slider slider;
    public float tempEvilVal;
    public float tempNumber;
    /// <summary>
    /// Name of the mode that ran last; Update compares it so the other modes' flags are reset only
    /// on the frame the mode changes.
    /// </summary>
    public string change;
    public GameObject rows;
    private Transform[] allChildren;
    private Transform[] allChildren1;
    private Transform tempChild;
    private Transform attackTempChild;
    private GameObject EMHealthBarSprite;
    private GameObject container;
    Image image;
    Sprite TornadoText;
    Sprite regularText;
    ContainerSoundFX csFX;
    // Start is called before the first frame update
    void Start()
    {
        pause = false;
        StartCoroutine("DestroySelf");
        container = GameObject.Find("Container");
        csFX = container.GetComponent<ContainerSoundFX>();
        //setting all bools to be true at start so they perform their function once
        csFX.PlayFX("Tornado", true, "adversaryFX");
        location = Vector3.zero;
        speed = 0.3f;
        onceE = onceW = onceA = true;
        onceCoroutineA = onceCoroutineE = onceCoroutineW = true;
        onceFlipA = onceFlipE = onceFlipW = true;
        onceAttack = true;
        onceProbability = true;
        onceCoroutineA = true;
        onceCoroutineE = true;
        onceCoroutineW = true;
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        JAG = GameObject.Find("JAGardener");
        rows = GameObject.Find("Rows");
        // Fixed child indices: child 4 of the Canvas's first child must be the evil health bar
        // with a HealthBarScript, and its child 1 must hold the Image whose sprite is swapped.
        EvilHBScript = GameObject.Find("Canvas").transform.GetChild(0).transform.GetChild(4).gameObject;
        EMHealthBarSprite = EvilHBScript.transform.GetChild(1).gameObject;
        TornadoText = Resources.Load<Sprite>("AdversaryTornadoEM");
        regularText = Resources.Load<Sprite>("healthBar");
        Debug.Log(TornadoText);
        image = EMHealthBarSprite.GetComponent<Image>();
        image.sprite = TornadoText;
        slider = EvilHBScript.GetComponent<HealthBarScript>().GetSlider();
        tempEvilVal = 0;
        tempNumber = 0;
        change = "wander";
        tempChild = null;
        plant = null;
        oncePause = true;
    }

    // decides what has to happen every update state
    void Update()
    {
        //top bool is going to make movement choice NOT work, this a override bool
        if (!pause)
        {
            // Bands: below 33 evades, from 33 up to but not including 60 wanders, and 60 and above
            // attacks; e.g. 32.5 evades, 45 wanders, 60 attacks.
            tempEvilVal = slider.value;
            if (tempEvilVal < 33)
            {
                if (change == "attack" || change == "wander")
                {
                    // Clearing the flags of the modes being left lets each of them choose a fresh
                    // target when re-entered, instead of resuming an old location or plant.
                    resetOnceA();
                    resetOnceW();
                    change = "evade";
                }
                evade(); //sprite will go to random location away from the gardener
            }
            else if (tempEvilVal > 32 && tempEvilVal < 60)
            {
                if (change == "evade" || change == "attack")
                {
                    resetOnceA();
                    resetOnceE();
                    change = "wander";
                }

                wander(); //sprite will go to random location
            }
            else
            {
                if (change == "wander" || change == "evade")
                {
                    resetOnceE();
                    resetOnceW();
                    change = "attack";
                }
                attack(); //sprite will look for plants and go toward them
            }
        }
        if (pause)
        {
            // oncePause keeps the 20-second resume coroutine from being started again on every
            // paused frame.
            if (oncePause)
            {
                oncePause = false;
                StartCoroutine("UnPauseTornado");
            }
        }
       
    }
    //sprite goes after plants and destroys them
    public void attack()
    {
        if (onceA)
        {
            // The target is chosen once and kept until ResetAttack re-arms onceA, or until the
            // tornado reaches a space whose plant has gone; a null result leaves onceA true, so
            // the search repeats next frame while the tornado wanders.
            attackTempChild = findNearestPlant();
            if (attackTempChild != null)
            {
                onceA = false;
                Debug.Log("Found Plant!");

            }
        }
        if (attackTempChild != null && onceAttack)
        {
            transform.position = Vector3.MoveTowards(transform.position, attackTempChild.position, speed * Time.deltaTime);
            // Read every frame, so arrival only destroys a plant that still exists on the space.
            plant = attackTempChild.gameObject.GetComponent<PlantSpaceScript>().getPlant();
            // MoveTowards lands exactly on the target once it is within one step, so this exact
            // equality becomes true on arrival.
            if (transform.position == attackTempChild.position && plant != null)
            {
                Destroy(plant);
                Debug.Log("destroyed plant!");
                // Marking the space free keeps findNearestPlant and DevilAI's plant count from
                // treating it as occupied.
                attackTempChild.gameObject.GetComponent<PlantSpaceScript>().setOccupied(false);
                onceAttack = false;
                StartCoroutine("ResetAttack");
            }
            else if (transform.position == attackTempChild.position)
            {
                // The plant went before the tornado came, so the next call searches again.
                onceA = true;
            }
        }
        else
        {
            // With no target, or during the cooldown, the tornado roams using wander's own flags
            // and location.
            wander();
        }
    }
    //when evil mushroom is low on health, it will find the jag sprite then go a random location away from him so it can regain FIGHT
    public void evade()
    {
        // Redraws random points until one lies more than 5 units from the gardener, but only while
        // the tornado is within 5 units of him and no point has been accepted since the last
        // reset.
        while (Vector3.Distance(JAG.transform.position, transform.position) < 5 && onceE)
        {
            location = selectLocation();
            if (Vector3.Distance(JAG.transform.position, location) > 5)
            {
                onceE = false;
            }
        }
        transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
        // On arrival, a 3-second coroutine re-arms onceE and picks a new random point. Evade then
        // flees again if the gardener is close, and otherwise drifts to that point.
        if(transform.position == location && onceCoroutineE)
        {
            StartCoroutine("ResetLocationEvade");
            onceCoroutineE = false;
        }
    }
    //If the evil mushroom is average strength the sprite will move randomly across gameobject area
    public void wander()
    {
        // One destination per cycle; after arrival, ResetLocationWander waits 3 seconds and
        // re-arms onceW so the next call picks another.
        if (onceW)
        {
            onceW = false;
            location = selectLocation();
        }
        transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
        if (transform.position == location && onceCoroutineW)
        {
            onceCoroutineW = false;
            StartCoroutine("ResetLocationWander");
        }
    }
    public void flipSprite()
    {
        if (location.x > transform.position.x)
        {
            mySpriteRenderer.flipX = true;
        }
        else
        {
            mySpriteRenderer.flipX = false;
        }
    }
    /// <summary>
    /// Random point with x in [-9, 9] and y in [-5, 0] on the z = 0 plane; the float overload of
    /// Random.Range can return either bound.
    /// </summary>
    public Vector3 selectLocation()
    {
        float newXLocation = Random.Range(-9f, 9f);
        float newYLocation = Random.Range(-5f, 0f);
        return new Vector3(newXLocation, newYLocation, 0);
    }
    public void resetOnceA()
    {
        onceA = true;
        onceFlipA = true;
        onceCoroutineA = true;
        onceProbability = true;
    }
    public void resetOnceW()
    {
        onceW = true;
        onceFlipW = true;
        onceCoroutineW = true;
        onceProbability = true;
    }
    public void resetOnceE()
    {
        onceE = true;
        onceFlipE = true;
        onceCoroutineE = true;
        onceProbability = true;
    }
    IEnumerator ResetLocationWander()
    {
        yield return new WaitForSeconds(3);
        onceW = true;
        onceFlipW = true;
        onceCoroutineW = true;
        onceProbability = true;
    }
    IEnumerator ResetLocationEvade()
    {
        yield return new WaitForSeconds(3);
        onceE = true;
        onceFlipE = true;
        onceCoroutineE = true;
        onceProbability = true;
        location = selectLocation();
    }
    /// <summary>
    /// Cooldown after a kill: 10 seconds later attack is allowed again, and the next call searches
    /// for a new nearest plant.
    /// </summary>
    IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(10);
        onceAttack = true;
        onceA = true;
        onceProbability = true;
    }
    IEnumerator ResetLocationAttack()
    {
        yield return new WaitForSeconds(3);
        onceA = true;
        onceFlipA = true;
        onceCoroutineA = true;
        onceProbability = true;
    }
    //goes through all plant spaces in the rows and finds the closest occupied one
    public Transform findNearestPlant()
    {
        // Two passes over the direct children of Rows, each of which needs a PlantSpaceScript. The
        // first pass takes any occupied space as a starting candidate, or returns null when none
        // is occupied. The second pass keeps the closest occupied one, with ties going to the
        // later child because of the <= test; e.g. spaces 2 and 3 units away yield the 2-unit one.
        tempChild = null;
        foreach (Transform child in rows.transform)
        {
            if (child.gameObject.GetComponent<PlantSpaceScript>().getOccupied() == true)
            {
                tempChild = child;
                break;
            }
        }
        if (tempChild == null)
        {
            return null;
        }
        foreach (Transform child in rows.transform)
        {
            if (tempChild != null && child.gameObject.GetComponent<PlantSpaceScript>().getOccupied() == true && (Vector3.Distance(child.position, transform.position) <= Vector3.Distance(tempChild.position, transform.position)))
            {
                tempChild = child;
            }

        }
        return tempChild;
    }
    /// <summary>
    /// Lifetime started from Start: 30 seconds after spawning, the sound is stopped, the evil bar
    /// gets its regular sprite back and the object is destroyed.
    /// </summary>
    IEnumerator DestroySelf()
  {
      yield return new WaitForSeconds(30);
      csFX.StopFX("Tornado", "adversaryFX");
      image.sprite = regularText;
      Destroy(this.gameObject);
  }
  /// <summary>
  /// Also stops the sound and gives the evil bar its regular sprite back when the tornado is
  /// destroyed by something other than DestroySelf.
  /// </summary>
  void OnDestroy()
  {
      csFX.StopFX("Tornado", "adversaryFX");
      image.sprite = regularText;
  }

    //a paused tornado resumes moving after 20 seconds
  IEnumerator UnPauseTornado()
  {
    yield return new WaitForSeconds(20);
    pause = false;
    oncePause = true;
  }
  /// <summary>
  /// Setting true stops all movement in Update; the next paused frame starts UnPauseTornado when
  /// oncePause allows it.
  /// </summary>
  public void SetPause(bool val)
  {
      pause = val;
  }
  
}
