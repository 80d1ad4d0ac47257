/*
 * Drives an ice power-up. The ice follows the mouse x at a fixed height until the left button is
 * released, then falls to the release point. On landing it pauses any scorpion, tornado, flood or
 * drought it finds by clone name. It then drops two tilted icebergs one after another beside that
 * point. Two seconds after the last one lands, it spawns a blast, removes both icebergs, hides its
 * sprite and destroys itself after 6 seconds. Objects tagged scorpion or tornado that enter its
 * trigger are destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IceCrystalScript : MonoBehaviour
{
    //describes how what will eventually fall
    private GameObject ice1,
        ice2,
        ice3,
        icePrototype,
        ClickManager,
        flood,
        drought,
        rows,
        tempScript;

    /// <summary>
    /// The world y at which the ice is held and from which the extra icebergs spawn.
    /// </summary>
    private float topOfScreen;
    /// <summary>
    /// permanentMousePos is the landing point captured on release. tempPermanentMousePos is the
    /// target of whichever extra iceberg is falling, and it is overwritten for each one.
    /// </summary>
    private Vector3 mousePos, permanentMousePos, tempPermanentMousePos;
    private Vector2 mousePos2D,
        permanentMousePos2D;
    /// <summary>
    /// ice2Bool and ice3Bool say which extra iceberg may move, and once limits release handling to
    /// the first release.
    /// </summary>
    private bool startPos,
        falling,
        once,
        ice2Bool,
        ice3Bool;

    private float speed;
    private int counter;
    public GameObject iceBlastPS;

    //adversaries
    public GameObject scorpion;
    public GameObject tornado;
    private ContainerSoundFX csFX;

    // Start is called before the first frame update
    void Start()
    {
        ice1 = (GameObject)Resources.Load("Iceberg", typeof(GameObject));

        csFX = GameObject.Find("Container").GetComponent<ContainerSoundFX>();

        icePrototype = (GameObject)
            Resources.Load("Iceberg2", typeof(GameObject));

        ClickManager = GameObject.Find("ClickManager");

        rows = GameObject.Find("Rows");

        topOfScreen = 7f;

        //on LMB down, set current mouse pos in world space, keep x position, set y to top of screen
        mousePos =
            Camera.main.ScreenToWorldPoint(Input.mousePosition); //row[0] is at this height, which is max height
        startPos = true;
        falling = false;
        permanentMousePos = Vector3.zero;
        // Falling speed in units per second, shared by all three icebergs.
        speed = 20.0f;
        counter = 0;
        ice2 = ice3 = null;
        once = true;
        ice2Bool = ice3Bool = false;
    }

    // Update is called once per frame
    void Update()
    {
        //moving with mouse
        if (startPos)
        {
            mousePos =
                Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos = new Vector3(mousePos.x, topOfScreen, 0); //set y val at top of the screen
            transform.position = mousePos;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("LMB");
        }

        //on LMB up
        if (Input.GetMouseButtonUp(0) && once)
        {
            //disabling mouse movement, enabling falling
            once = false;
            startPos = false;
            falling = true;

            //only reads on LMB up
            permanentMousePos =
                Camera.main.ScreenToWorldPoint(Input.mousePosition); //row[0] is at this height, which is max height

            //fallint ice
            csFX.PlayFX("FallingIce", false, "powerUpFX");
            // Tells the click manager the power-up is no longer being placed once the ice is
            // dropped.
            ClickManager.GetComponent<ClickManagerScript>().SetUsingPowerUp(false);
        }

        //making item fall at y pos where user clicked
        if (falling)
        {
            // MoveTowards lands exactly on the target, so the equality test ends the fall on the
            // frame it arrives.
            transform.position = Vector3.MoveTowards(transform.position, permanentMousePos, speed * Time.deltaTime);
            if (transform.position == permanentMousePos)
            {
                //disabling falling
                falling = false;
                Debug.Log("Done falling");
                ice2Bool = true; //now ice can fall again
                // ice2Bool is already true here, but the ice2 block below waits until this
                // coroutine creates ice2 one second later.
                StartCoroutine("AnotherIceberg");
                // Each adversary is looked up by its clone name, and any that are not present are
                // skipped.
                scorpion = GameObject.Find("scorpion(Clone)");
                if (scorpion != null)
                {
                    Debug.Log("Found Scorpion!");
                    scorpion.GetComponent<Scorpion>().SetPause(true);
                }
                tornado = GameObject.Find("tornado(Clone)");
                if (tornado != null)
                {
                    Debug.Log("Found Tornado!");
                    tornado.GetComponent<Tornado>().SetPause(true);
                }
                flood = GameObject.Find("FloodPS(Clone)");
                if (flood != null)
                {
                    Debug.Log("Found Flood!");
                    flood.GetComponent<Flood>().SetPause(true);
                }
                drought = GameObject.Find("draught(Clone)");
                if (drought != null)
                {
                    Debug.Log("Found Drought!");
                    drought.GetComponent<Draught>().SetPause(true);
                }
            }
        }

        // On arrival, ice2 hands over to ice3 by starting AnotherIceberg again and swapping the
        // flags.
        if (ice2 != null && ice2Bool && ice2.transform.position != tempPermanentMousePos)
        {
            ice2.transform.position = Vector3.MoveTowards(ice2.transform.position, tempPermanentMousePos, speed * Time.deltaTime);
            if (ice2.transform.position == tempPermanentMousePos)
            {
                //making another one but gray to mimic shadow
                StartCoroutine("AnotherIceberg");
                //disabling current move
                ice2Bool = false;
                ice3Bool = true;
            }
        }

        // ice3Bool turns true before ice3 exists, so the null check holds this block until the
        // coroutine spawns ice3.
        if (ice3 != null && ice3Bool && ice3.transform.position != tempPermanentMousePos)
        {
            ice3.transform.position = Vector3.MoveTowards(ice3.transform.position, tempPermanentMousePos, speed * Time.deltaTime);
            if (ice3.transform.position == tempPermanentMousePos)
            {

                StartCoroutine("DestroyIcebergs");
                ice3Bool = false;
            }
        }

    }

    /// <summary>
    /// Whether ice2 exists decides what this makes. The first call makes ice2 with a target 1 unit
    /// right of the landing point. The second makes ice3 with a target 1 unit left. Both spawn
    /// directly above the landing point at topOfScreen.
    /// </summary>
    private IEnumerator AnotherIceberg()
    {
        yield return new WaitForSeconds(1f);
        //falling ice
        csFX.PlayFX("FallingIce", false, "powerUpFX");
        if (ice2 == null)
        {
            Vector3 spawnPosIce2 = new Vector3(permanentMousePos.x, topOfScreen, 0f);
            ice2 = Instantiate(icePrototype, spawnPosIce2, Quaternion.identity);
            //rotating 30 degs
            Vector3 tempRotation = new Vector3(ice2.transform.rotation.x, ice2.transform.rotation.y, ice2.transform.rotation.z - 30);
            ice2.transform.eulerAngles = tempRotation;
            //left sprite
            tempPermanentMousePos = new Vector3(permanentMousePos.x + 1, permanentMousePos.y, permanentMousePos.z);
        }
        else
        {
            Vector3 spawnPosIce3 = new Vector3(permanentMousePos.x, topOfScreen, 0f);
            ice3 = Instantiate(icePrototype, spawnPosIce3, Quaternion.identity);
            Vector3 tempRotation = new Vector3(ice3.transform.rotation.x, ice3.transform.rotation.y, ice3.transform.rotation.z + 30);
            ice3.transform.eulerAngles = tempRotation;
            tempPermanentMousePos = new Vector3(permanentMousePos.x - 1, permanentMousePos.y, permanentMousePos.z);
        }
        
    }

    /// <summary>
    /// The blast appears at this object's landing point. The object lives one second longer than
    /// the blast's 5 second lifetime.
    /// </summary>
    private IEnumerator DestroyIcebergs()
    {
        yield return new WaitForSeconds(2f);
        GameObject iceblast = Instantiate(iceBlastPS, transform.position, Quaternion.identity);
        Destroy(ice2);
        Destroy(ice3);
        //disabling player spirte
        GetComponent<SpriteRenderer>().enabled = false;
        csFX.PlayFX("SnowFlake", false, "powerUpFX");
        Destroy(iceblast, 5f);
        Destroy(gameObject, 6f);
    }

    /// <summary>
    /// Scorpions are removed at once and tornadoes after one second.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(other);
        if (other.gameObject.tag == "scorpion")
        { //scorpion collider
            Debug.Log("Hit Scorpion!");
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "tornado")
        { //tornado collider
            Debug.Log("Hit Tornado!");
            Destroy(other.gameObject, 1f);
        }
    }
}
