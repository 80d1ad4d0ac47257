/*
 * Runs a timed scorpion adversary that picks its behaviour from the evil meter slider each frame:
 * evade below 33, wander from 33 to 59, and attack otherwise. Every mode heads for a point from
 * selectLocation and, once there, waits 3 seconds before allowing a new pick. The change field
 * records the current mode, and switching re-arms the per-mode flags of the other two modes.
 * Attack also chases the gardener within 5 units and deals damage on contact, then cools down for
 * 20 seconds. A pause stops all movement for 10 seconds. After 30 seconds the object destroys
 * itself, and OnDestroy stops its sound and restores the meter sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scorpion : MonoBehaviour
{

    public Vector3 location;
    public float speed;
    /// <summary>
    /// onceA, onceW and onceE each allow one new target pick in their mode. The onceCoroutine flags
    /// let each 3 second reset start once per arrival. onceAttack gates both the chase and the
    /// contact damage.
    /// </summary>
    public bool onceE, onceW, onceA, onceCoroutineA, oncePause, onceCoroutineE, onceCoroutineW, onceFlipA, onceFlipE, onceFlipW, onceAttack, onceProbability;
    public SpriteRenderer mySpriteRenderer;
    public GameObject JAG;
    public GameObject EvilHBScript;
    public Slider slider;
    public float tempEvilVal, tempNumber;
    /// <summary>
    /// Holds the current mode, "wander", "evade" or "attack", and starts as "wander".
    /// </summary>
    public string change;
    private GameObject EMHealthBarSprite;
    private GameObject container;
    private Image image;
    private Sprite ScorpionText;
    private Sprite regularText;
    private ContainerSoundFX csFX;
    private bool pause;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("DestroySelf");
        container = GameObject.Find("Container");
        csFX = container.GetComponent<ContainerSoundFX>();
        csFX.PlayFX("scorpion", true, "adversaryFX");
        //making scorpion for now
        location = Vector3.zero;
        speed = 1.0f;
        onceE = onceW = onceA = oncePause = true;
        onceCoroutineA = onceCoroutineE = onceCoroutineW = true;
        onceFlipA = onceFlipE = onceFlipW = true;
        onceAttack = true;
        onceProbability = true;
        onceCoroutineA = true;
        onceCoroutineE = true;
        onceCoroutineW = true;
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        JAG = GameObject.Find("JAGardener");
        EvilHBScript = GameObject.Find("Canvas").transform.GetChild(0).GetChild(4).gameObject;
        EMHealthBarSprite = EvilHBScript.transform.GetChild(1).gameObject;
        ScorpionText = Resources.Load<Sprite>("AdversaryScorpionEM");
        regularText = Resources.Load<Sprite>("healthBar");
        Debug.Log(ScorpionText);
        image = EMHealthBarSprite.GetComponent<Image>();
        image.sprite = ScorpionText;
        slider = EvilHBScript.GetComponent<HealthBarScript>().GetSlider();
        tempEvilVal = tempNumber = 0.0f;
        change = "wander";
        pause = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (!pause)
        {
            tempEvilVal = slider.value;
            //low evil meter value
            if (tempEvilVal < 33)
            {
                if (change == "attack" || change == "wander")
                {
                    resetOnceA();
                    resetOnceW();
                    change = "evade";
                }
                evade();
            }
            //middle of the road evil meter value
            else if (tempEvilVal > 32 && tempEvilVal < 60)
            {
                if (change == "evade" || change == "attack")
                {
                    resetOnceA();
                    resetOnceE();
                    change = "wander";
                }
                wander();
            }
            //high evil meter value
            else
            {
                if (change == "wander" || change == "evade")
                {
                    resetOnceE();
                    resetOnceW();
                    change = "attack";
                }
                attack();
            }
        }
        if (pause && oncePause)
        {
            oncePause = false;
            StartCoroutine("UnPauseScorpion");
        }
        
    }

    public void attack()
    {
        // Chases only while the gardener is within 5 units and no cooldown is running. Otherwise
        // it roams between random points the way wander does.
        if (Vector3.Distance(JAG.transform.position, transform.position) < 5.0 && onceAttack)
        {
            mySpriteRenderer.flipX = JAG.transform.position.x > transform.position.x;
            onceFlipA = false;
            transform.position = Vector3.MoveTowards(transform.position, JAG.transform.position, speed * Time.deltaTime);
        }
        else
        {
            if (onceA)
            {
                location = selectLocation();
                onceA = false;
                flipSprite();
                onceFlipA = false;
            }
            transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
        }

        // Contact means reaching the gardener's exact position. After a hit, onceAttack stays
        // false until ResetAttack restores it 20 seconds later, which also switches off the chase
        // branch above.
        if (transform.position == JAG.transform.position && onceAttack)
        {
            JAG.GetComponent<JAGardener>().ScorpionDamage(30); //60/2
            onceAttack = false;
            onceFlipA = true;
            csFX.PlayFX("scorpionAttack", false, "standardFX");
            StartCoroutine("ResetAttack");
        }
        if (transform.position == location && onceCoroutineA)
        {
            StartCoroutine("ResetLocationAttack");
            onceCoroutineA = false;
            onceFlipA = true;
        }
    }

    public void evade()
    {
        // Keeps picking random points in the same frame until one lies more than 5 units from the
        // gardener. The 18 by 5 unit pick area always contains such a point. If the gardener is
        // farther than 5 units away, nothing is picked and the scorpion keeps heading to its old
        // point.
        while (Vector3.Distance(JAG.transform.position, transform.position) < 5.0 && onceE)
        {
            location = selectLocation();
            if (Vector3.Distance(JAG.transform.position, location) > 5.0)
            {
                flipSprite();
                onceFlipE = false;
                onceE = false;
            }


        }
        transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);

        // ResetLocationEvade also picks a fresh point, so the scorpion keeps moving even when the
        // gardener stays far away.
        if (transform.position == location && onceCoroutineE)
        {
            StartCoroutine("ResetLocationEvade");
            onceCoroutineE = false;
        }
    }

    public void wander()
    {
        //makes wandering smooth sim to evade
        if (onceW)
        {
            location = selectLocation();
            flipSprite();
            onceW = false;
        }
        transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);      
        // Arriving starts ResetLocationWander, which re-arms onceW after 3 seconds so the next
        // call picks a new point.
        if (transform.position == location && onceCoroutineW)
        {
            StartCoroutine("ResetLocationWander");
            onceCoroutineW = false;
        }
    }

    /// <summary>
    /// flipX is true when the target lies to the right.
    /// </summary>
    public void flipSprite()
    {

        //flipping sprite towards direction it's moving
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
    /// Returns a random point with x in [-9, 9], y in [-5, 0] and z 0. Either end of each float
    /// range can be returned.
    /// </summary>
    public Vector3 selectLocation()
    {
        float x = Random.Range(-9.0f, 9.0f);
        float y = Random.Range(-5.0f, 0.0f);

        return new Vector3(x, y, 0);
    }

    /// <summary>
    /// Each reset helper re-arms one mode's flags so its next call picks a fresh target.
    /// </summary>
    public void resetOnceA() {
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

    private IEnumerator ResetLocationWander()
    {
        yield return new WaitForSeconds(3f);
        onceW = true;
        onceFlipW = true;
        onceCoroutineW = true;
        onceProbability = true;
    }

    private IEnumerator ResetLocationEvade()
    {
        yield return new WaitForSeconds(3f);
        onceE = true;
        onceFlipE = true;
        onceCoroutineE = true;
        onceProbability = true;
        //super eglacy bug fix
        location = selectLocation();
    }

    private IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(20f);
        onceAttack = true;
        onceProbability = true;
    }

    private IEnumerator ResetLocationAttack()
    {
        yield return new WaitForSeconds(3f);
        onceA = true;
        onceFlipA = true;
        onceCoroutineA = true;
        onceProbability = true;
    }


    private IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(30f);
        csFX.StopFX("scorpion", "adversaryFX");
        //resetting healtbar at end of level
        image.sprite = regularText;
        Destroy(gameObject);
    }

    private IEnumerator UnPauseScorpion()
    {
        yield return new WaitForSeconds(10f);
        pause = false;
        oncePause = true;
    }

    /// <summary>
    /// Runs on any destruction, including the 30 second timer and a hit from the ice power-up, so
    /// the sound and sprite are reset in both cases.
    /// </summary>
    private void OnDestroy()
    {
        csFX.StopFX("scorpion", "adversaryFX");
        image.sprite = regularText;
    }

    /// <summary>
    /// The ice power-up calls this with true. Update then starts the 10 second UnPauseScorpion
    /// timer once.
    /// </summary>
    public void SetPause(bool val)
    {
        pause = val;
    }
}
