/*
 * Drives the gardener avatar. Each frame it takes at most one Task from the queue it shares with
 * ClickManagerScript, copies out the task's location, plant type, seed image and square, and
 * starts a walking coroutine chosen by the plant-type string. The `once` flag gates the queue: a
 * new task is dequeued only after the running coroutine sets it back to true, or at once for empty
 * or PlantSpace types. The church walk waits until PanelOpener hands over "water" or "fertilizer"
 * through setWaterOrSoil, which shows one of two child icons for 60 seconds. A later walk to a
 * planted plant restores that plant's health and adds 50 points when the icon matches what the
 * plant needs. Separately, a self-restarting coroutine spawns a random adversary and lowers four
 * virtue values by 20 each cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JAGardener : MonoBehaviour {
    public float speed = 1.5f;
    public bool facingRight = true;
    /// <summary>
    /// Seconds StartAdversary waits before each roll; Start sets it to 60, which overrides any
    /// value set in the inspector.
    /// </summary>
    public float timer;
    /// <summary>
    /// Extra seconds after each roll before the next cycle begins; Start sets it to 30, so with
    /// both defaults an adversary appears every 90 seconds.
    /// </summary>
    public float adversaryTimer;
    private Vector3 target;
    //variables used for avatar movement and functionality

    public bool panelClosed;
    public bool plantNeedWater;
    public bool plantNeedFertilizer;

    private SpriteRenderer mySpriteRenderer;
    public GameObject ClickManagerGO; //used to have access to the ClickManagerScript
    // variables used to reference this avatar

    private string plantType = "";
    private string waterOrSoil = "";
    private string tempPlantType = "";
    /// <summary>
    /// Queue owned by ClickManagerScript, obtained in Start; every item is cast to Task when it is
    /// dequeued.
    /// </summary>
    private ClickManagerScript cms;
    private Queue queue; //used to hold plantTypes
    /// <summary>
    /// Start gives this the Task component on a new host GameObject. Update then replaces it with
    /// each dequeued Task and destroys that component once its values are copied.
    /// </summary>
    private Task tsk;
    private Vector3 location; //contains location of planting spot
    /// <summary>
    /// True when the avatar is idle and may dequeue; each walking coroutine sets it back to true
    /// when it finishes.
    /// </summary>
    private bool once; //used to facilitate planting one plant at a time

    private bool scoreOnce;
    private bool oncePrevSquare;

    public ParticleSystem ps;  //used to show Gardener planting the plant
    public ParticleSystem PartSys;

    //variables used for avatar health
    public int maxHealth = 100;
    public int currentHealth;
    public int kindnessHealth;
    public int perserveranceHealth;
    public int gratitudeHealth;
    public int humilityHealth;

    //healthbars
    public HealthBarScript healthBar;
    public HealthBarScript perseveranceHB;
    public HealthBarScript humilityHB;
    public HealthBarScript patienceHB;
    public HealthBarScript obedienceHB;
    public HealthBarScript kindnessHB;
    public HealthBarScript gratitudeHB;


    private GameObject GOForScript;
    private GameObject GOS;
    private GameObject seedPicture;
    private GameObject temp;
    private GameObject kkk;

    /// <summary>
    /// Plant space of the latest task; a task without a square leaves the previous one in place.
    /// </summary>
    private GameObject square;
    private GameObject childSoil;
    private GameObject childWater;
    private GameObject tempTornado;
    private PanelOpener panel;
    public GameObject CanvasForPanel;
    private ContainerSoundFX csFX;
    private AudioSource asFX = null;
    private GameObject waterdropIcon;
    private GameObject fertilizerIcon;

    private GameObject tempDrought;
    private GameObject Drought;
    private GameObject Sea;
    private GameObject Tornado;
    private GameObject scorpion;
    private GameObject tempScorpion;

    private GameObject tempSea;
    
    private GameObject previousSquare;
    // Start is called before the first frame update
    void Start()
    {

        oncePrevSquare = true;
        previousSquare = null;
        scoreOnce = true;

        //timers
        timer = 60;
        adversaryTimer = 30;

        //adversaries
        Sea = (GameObject)Resources.Load("FloodPS", typeof(GameObject));
        Tornado = (GameObject)Resources.Load("tornado", typeof(GameObject));
        scorpion = (GameObject)Resources.Load("scorpion", typeof(GameObject));
        Drought = (GameObject)Resources.Load("draught", typeof(GameObject));

        //icons for health
        waterdropIcon = transform.GetChild(0).gameObject;
        fertilizerIcon = transform.GetChild(1).gameObject;

        //get sprite renderer
        mySpriteRenderer = GetComponent<SpriteRenderer>();

        //set health
        healthBar.SetMaxHealth(maxHealth);
        perseveranceHB.SetMaxHealth(maxHealth);
        humilityHB.SetMaxHealth(maxHealth);
        gratitudeHB.SetMaxHealth(maxHealth);

        //access clickmanager script
        cms = ClickManagerGO.GetComponent<ClickManagerScript>(); // get access to the ClickManager
        queue = cms.getQueue(); // get access to the queue object in the ClickManager

        once = true;

        //access Task script
        GOForScript = new GameObject();
        tsk = GOForScript.AddComponent<Task>();
        seedPicture = null; //image of seed
        PartSys = null; //particle system

        //set avatars health
        currentHealth = maxHealth;
        kindnessHealth = maxHealth;
        perserveranceHealth = maxHealth;
        gratitudeHealth = maxHealth;
        humilityHealth = maxHealth;
        panel = CanvasForPanel.GetComponent<PanelOpener>();
        panelClosed = true;
        waterOrSoil = "";

        //sound
        csFX = GameObject.Find("Container").GetComponent<ContainerSoundFX>();
        asFX = csFX.getAudioSource();
        
        // Starts the adversary loop once; the coroutine restarts itself after each cycle.
        StartCoroutine("StartAdversary");
    }

    // Update is called once per frame
    void Update()
    {
        // At most one task per frame, and only while idle, so clicks queued during a walk wait
        // their turn.
        if (queue.Count != 0 && once)
        {
            //used to determine items in queue determining what avatar should do
            plantType = "";
            tsk = (Task)queue.Dequeue();
            once = false;
            location = Vector3.zero;
            location = tsk.getLocation();
            Debug.Log("location: " + location);
            plantType = tsk.getPlantType();
            seedPicture = tsk.getSeed();
            if(tsk.getSquare() != null)
            {
                square = tsk.getSquare();
            }
            Destroy(tsk);
            Debug.Log("Dequeue: " + plantType);
            // Removes the word "Selection" and trims the result, e.g. "cactus Selection" becomes
            // "cactus".
            if (plantType.Contains("Selection"))
            {
                plantType = plantType.Replace("Selection", "");
                plantType = plantType.Trim();
            }

            // Any remaining non-empty type that is not a church, shed, plant space or planted
            // plant is treated as the name of a prefab to plant.
            if (!plantType.Contains("church") && !plantType.Contains("evilShed") && plantType != "" && !plantType.Contains("PlantSpace") 
                    && !plantType.Contains("Selection") && !plantType.Contains("plantedplant"))
            {
                csFX.PlayFX("OneFootStep", true, "standardFX");
                Debug.Log("In WalkToPlant coroutine");
                StartCoroutine("WalkToPlant");
            }

            if (plantType.Contains("church") && !plantType.Contains("evilShed"))
            {
                csFX.PlayFX("Clapping", false, "standardFX");
                Debug.Log("In WalkToChurch coroutine");
                StartCoroutine("WalkToChurch");
            }

            if (plantType.Contains("evilShed") && !plantType.Contains("church"))
            {
                Debug.Log("In WatkToShed coroutine");
                StartCoroutine("WalkToShed");
            }

            // An exact "plantedplant" means an existing plant was clicked; the footstep sound
            // starts only if nothing is already playing.
            if (plantType == "plantedplant")
            {
                if(asFX != null && !asFX.isPlaying)
                {
                    csFX.PlayFX("OneFootStep", true, "standardFX");
                }
                Debug.Log("In WalkToLocaion coroutine");
                StartCoroutine("WalkToLocation");
            }

            // No coroutine is started for these types, so the flag is reset here; otherwise the
            // queue would never be read again.
            if (plantType == "" || plantType.Contains("PlantSpace"))
            {
                once = true;
            }

            // Faces the sprite toward the target by flipping it when the target lies to the right.
            if (location.x > transform.position.x)
            {
                mySpriteRenderer.flipX = true;
            }
            else
            {
                mySpriteRenderer.flipX = false;
            }
        }

        // Pressing Space applies the same 20-point damage as an adversary.
        if (Input.GetKeyDown(KeyCode.Space)) {
            TakeDamage(20);
        }
    }

    /// <summary>
    /// Lowers the four virtue values and pushes them to their bars, with no lower clamp, e.g. 10 -
    /// 20 = -10. kindnessHealth drives healthBar. The patience, obedience and kindness bars are not
    /// touched.
    /// </summary>
    private void TakeDamage(int damage) {
        humilityHealth -= damage;
        kindnessHealth -= damage;
        perserveranceHealth -= damage;
        gratitudeHealth -= damage;
        
        humilityHB.SetHealth(humilityHealth);
        healthBar.SetHealth(kindnessHealth);
        perseveranceHB.SetHealth(perserveranceHealth);
        gratitudeHB.SetHealth(gratitudeHealth);
    }

    /// <summary>
    /// Same effect as TakeDamage, but public so other objects can call it.
    /// </summary>
    public void ScorpionDamage(int damage)
    {
        kindnessHealth -= damage;
        perserveranceHealth -= damage;
        gratitudeHealth -= damage;
        humilityHealth -= damage;
        healthBar.SetHealth(kindnessHealth);
        perseveranceHB.SetHealth(perserveranceHealth);
        gratitudeHB.SetHealth(gratitudeHealth);
        humilityHB.SetHealth(humilityHealth);
    }

    /// <summary>
    /// Raises the four values with no upper clamp, e.g. 90 + 20 = 110, above maxHealth.
    /// </summary>
    public void AddHealth(int val)
    {
        kindnessHealth += val;
        perserveranceHealth += val;
        gratitudeHealth += val;
        humilityHealth += val;
        healthBar.SetHealth(kindnessHealth);
        perseveranceHB.SetHealth(perserveranceHealth);
        gratitudeHB.SetHealth(gratitudeHealth);
        humilityHB.SetHealth(humilityHealth);
    }

    /// <summary>
    /// Moves at speed units per second until the position equals location. MoveTowards lands
    /// exactly on the target on the last step, so the loop ends. It then shows particles, plays
    /// planting sounds for 5 seconds, and spawns the plant.
    /// </summary>
    private IEnumerator WalkToPlant() {
        while (transform.position != location) {
            transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
            yield return null;
        }
        csFX.StopFX("OneFootStep", "standardFX");
        PartSys = Instantiate(ps, transform.position, Quaternion.identity);
        csFX.PlayFX("PlantingSounds", true, "standardFX");
        yield return new WaitForSeconds(5);
        csFX.StopFX("PlantingSounds", "standardFX");
        if (seedPicture != null)
        {
            Destroy(seedPicture);
        }
        Destroy(PartSys.gameObject);
        // plantType must match a prefab name under Resources, e.g. "cactus".
        GameObject pt = (GameObject)Resources.Load(plantType, typeof(GameObject));
        temp = Instantiate(pt, transform.position, Quaternion.identity);
        // Links the plant and its square in both directions, so WalkToLocation can later find the
        // plant through the square.
        temp.GetComponent<PlantParent>().setPlantSquare(square);
        square.GetComponent<PlantSpaceScript>().setPlant(temp);
        once = true;
    }

    private IEnumerator WalkToChurch() {
        // Keeps looping after arrival until the panel supplies waterOrSoil, so the avatar waits at
        // the church while the player picks a verse.
        while (transform.position != location || waterOrSoil == "") {
            transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
            yield return null;
        }
        csFX.StopFX("Clapping", "standardFX");
        // Fetched again here because the timers null these fields after hiding them.
        childWater = gameObject.transform.GetChild(0).gameObject;
        childSoil = gameObject.transform.GetChild(1).gameObject;

        // Acts only if the icon is not already showing, so a repeat choice does not start a second
        // timer.
        if (waterOrSoil == "water" && !childWater.activeSelf) { //if player clicked on church and selects water
            childWater.SetActive(true);
            childSoil.SetActive(false);
            StartCoroutine("WaterTimer");
        }

        if (waterOrSoil == "fertilizer" && !childSoil.activeSelf) {
            childSoil.SetActive(true);
            childWater.SetActive(false);
            StartCoroutine("SoilTimer");
        }
        // Clears the choice so the next church visit waits for a new one. "noSelectionMade" from
        // the panel ends the wait without matching either branch.
        waterOrSoil = "";
        once = true;
    }

    private IEnumerator WalkToShed() {
        while (transform.position != location) {
            transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
            yield return null;
        }
        once = true;
    }

    private IEnumerator WalkToLocation() {
        while(transform.position != location) {
            transform.position = Vector3.MoveTowards(transform.position, location, speed * Time.deltaTime);
            yield return null;
        }
        csFX.StopFX("OneFootStep", "standardFX");
        if (square != null)
        {
            PlantSpaceScript pss = square.GetComponent<PlantSpaceScript>();

            if (pss != null)
            {
                GameObject plant = pss.getPlant();
                if (plant != null)
                {
                    PlantParent pp = plant.GetComponent<PlantParent>();
                    if (pp != null)
                    {
                        int points = cms.getPoints();
                        // Heals to full and adds 50 points only when the plant is below max, the
                        // water icon is showing and the plant reports it needs water.
                        if (pp.getHealth() < pp.maxHealth && waterdropIcon.activeSelf && pp.returnWater())
                        {
                            pp.setHealth(pp.maxHealth);
                            pp.setOnce(true);
                            points += 50;
                            cms.setPoints(points);
                        }

                        // Fertilizer counterpart: needs the fertilizer icon showing and returnSoil
                        // to be true.
                        if (pp.getHealth() < pp.maxHealth && fertilizerIcon.activeSelf && pp.returnSoil())
                        {
                            pp.setHealth(pp.maxHealth);
                            pp.setOnce(true);
                            points += 50;
                            cms.setPoints(points);
                        }
                    }
                }
            }
        }

        // Pauses 2 seconds at the plant before the next task can be dequeued.
        yield return new WaitForSeconds(2);
        once = true;

    }

    private IEnumerator WhiteSupremacy() {
        yield return new WaitForSeconds(600);
        kkk = Instantiate(kkk, kkk.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Hides the fertilizer icon after 60 seconds and drops the reference; WalkToChurch looks it up
    /// again before using it.
    /// </summary>
    private IEnumerator SoilTimer() {
        yield return new WaitForSeconds(60);
        if(childSoil.activeSelf) {
            childSoil.SetActive(false);
            childSoil = null;
        }
    }

    /// <summary>
    /// Water counterpart of SoilTimer, with the same 60-second lifetime.
    /// </summary>
    private IEnumerator WaterTimer() {
        yield return new WaitForSeconds(60);
        if(childWater.activeSelf) {
            childWater.SetActive(false);
            childWater = null;
        }
    }

    /// <summary>
    /// Rolls a number from 0 to 100 after timer seconds. Up to 25 spawns the flood, up to 50 the
    /// tornado, up to 75 the scorpion, and above that the drought at the avatar. E.g. a roll of
    /// 62.3 spawns the scorpion at (0,-2,0). Every branch deals 20 damage.
    /// </summary>
    private IEnumerator StartAdversary() {
        yield return new WaitForSeconds(timer);

        float roll = Random.Range(0f, 100f);

        if(roll <= 25f && roll >= 0f) {
            tempSea = Instantiate(Sea, new Vector3(-0.3f, 5.52f, 0f), Sea.transform.rotation);
            TakeDamage(20);
        }

        else if (roll <= 50f && roll > 25f)
        {
            tempTornado = Instantiate(Tornado, new Vector3(0f, 0f, 0f), Quaternion.identity);
            TakeDamage(20);
        }

        else if (roll <= 75f && roll > 50f)
        {
            tempScorpion = Instantiate(scorpion, new Vector3(0f, -2f, 0f), Quaternion.identity);
            TakeDamage(20);
        }

        else if (roll <= 100f && roll > 75f)
        {
            tempDrought = Instantiate(Drought, transform.position, Quaternion.identity);
            TakeDamage(20);
        }
        
        yield return new WaitForSeconds(adversaryTimer);
        // Each cycle starts a fresh coroutine instead of looping, so the waits add up: 60 + 30
        // seconds with the defaults.
        StartCoroutine("StartAdversary");
    }

    /// <summary>
    /// Called by PanelOpener when it closes the church panel.
    /// </summary>
    public void setPanelClosed(bool val) {
        panelClosed = val;
    }

    /// <summary>
    /// Called by PanelOpener with "water", "fertilizer", "noSelectionMade" or an empty string; only
    /// the first three end the wait in WalkToChurch.
    /// </summary>
    public void setWaterOrSoil(string val) {
        waterOrSoil = val;
    }
}
