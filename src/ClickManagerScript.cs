/*
 * Turns left clicks on the PlantSpace layer into game actions and owns the player's score. A click
 * on a seed button spawns that seed's prefab, which trails the mouse and is removed on release.
 * Clicks on the church, the evil shed or a plant space become Task objects placed on a shared
 * queue that other code reads through getQueue. All clicks are ignored while the prayer panel is
 * open or SetUsingPowerUp has flagged a power-up in use. The score starts at 50 and is shown in a
 * Canvas text that setPoints refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClickManagerScript : MonoBehaviour
{
    private string plantType = ""; //temporary placeholder for plant type, for instantiation
    private string tempPlantType = ""; //temporary placeholder for clicked button's plant type
    private GameObject plant;
    private GameObject plantHolder;
    private int sortingOrder = 1; //used to render order of plants
    private SpriteRenderer rend;
    private float moveSpeed;
    public bool taskSelected;
    public bool tempBool; //temporary, used to tell if we are dragging plants
    /// <summary>
    /// Non-generic queue of Task components, one per accepted click, in click order.
    /// </summary>
    public Queue qt;
    public Task tsk;
    public GameObject GOforScript;
    public GameObject ChurchMenu;
    public GameObject OtherMenu;
    public GameObject CanvasForPanel;
    private PanelOpener panel;
    public bool po;
    public bool usingPowerUp;
    private GameObject score;
    private UnityEngine.UI.Text scoreText;
    private int points;
    // Start is called before the first frame update
    void Awake()
    {
        //initialize variables
        panel = CanvasForPanel.GetComponent<PanelOpener>();
        // Starting score, equal to the 50 points a seed click requires.
        points = 50;
        moveSpeed = 0.5f;
        // Global 2D physics setting: from here on, raycasts also report trigger colliders,
        // including the PlantSpace query in Update.
        Physics2D.queriesHitTriggers = true;
        taskSelected = false;
        qt = new Queue();
        GOforScript = new GameObject();
        tsk = GOforScript.AddComponent<Task>();
        po = false;
        usingPowerUp = false;
        // Child 5 of the Canvas must carry the Text used for the score.
        score = GameObject.Find("Canvas").transform.GetChild(5).gameObject;
        scoreText = score.GetComponent<UnityEngine.UI.Text>();
        scoreText.text = "Score: " + points.ToString();

    }

    // Update is called once per frame
    void Update()
    {
        //checking if mouse is clicked down
        if (Input.GetMouseButtonDown (0) && !panel.getPanelOpen() && !usingPowerUp) {
            //shoots a raycast
        plantType = "";
        Vector3 rayOrigin = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        Vector2 rayOrigin2D = new Vector2(rayOrigin.x, rayOrigin.y);
        // A zero direction makes this a point test at the click position, limited to colliders on
        // the PlantSpace layer.
        var hit = Physics2D.Raycast (rayOrigin2D, Vector2.zero, Mathf.Infinity, LayerMask.GetMask ("PlantSpace"));
        //if the ray hits something
        if (hit.collider != null) {

            tempBool = false;
            Debug.Log (hit.collider);

                //if we click on a plant selection button
            plantType = hit.collider.gameObject.name;
            Debug.Log("button name: " + plantType);
                //find if it is under the plant button
            tempBool = plantType.Contains("Selection");
                //if there are enough points and we selected a seed yet
            if (tempBool == true && points >= 50)
                {
                    //loads prefab based on the button name
                    plantType = plantType.Replace("Selection", "");
                    // The name minus "Selection", with surrounding spaces trimmed, must match a
                    // prefab under Resources; e.g. "Rose Selection" loads "Rose".
                    plantType = plantType.Trim();

                    plant = (GameObject)Resources.Load(plantType, typeof(GameObject));
                    rend = plant.GetComponent<SpriteRenderer>();
                    rend.sortingOrder = sortingOrder;
                    //instantiates that plant at mouse position
                    plantHolder = Instantiate(plant, rayOrigin2D, transform.rotation); //instantiation of the sprite
                    taskSelected = true;
                }

            //checking if a church prayer option
            if (plantType.Contains("church") && !plantType.Contains("evilShed"))
                {
                    // Church click: opens the prayer panel, which blocks further clicks until it
                    // closes, and queues a task at the church's position with no square or seed.
                    panel.OpenPanel();
                    GameObject task = new GameObject();
                    task.name = "TaskGO";
                    Task script = task.AddComponent<Task>();
                    script.setLocation(hit.collider.gameObject.transform.position);
                    script.setPlantType("church");
                    script.setTask("");
                    script.setSeed(null);
                    script.setSquare(null);

                    qt.Enqueue(script);
                    Debug.Log("Enqueue church");
                    StartCoroutine("DestroyTaskGO");
                }

            //if evilShed was selected
            if (plantType.Contains("evilShed") && !plantType.Contains("church"))
                {
                        // Evil shed click: queued with the task string "evilShed" and no square.
                        GameObject task = new GameObject();
                        Task script = task.AddComponent<Task>();
                        task.name = "TaskGO";
                        script.setLocation(hit.collider.gameObject.transform.position);
                        script.setPlantType("evilShed");
                        script.setTask("evilShed");
                        script.setSeed(null);
                        script.setSquare(null);

                        qt.Enqueue(script);
                        Debug.Log("Enqueue evilShed");
                        StartCoroutine("DestroyTaskGO");
                }

            //if a child is clicked that the gardener has planted
            if (!plantType.Contains("church") && !plantType.Contains("evilShed") && !tempBool)
                {
                    // Any other hit that is not a seed button is treated as a plant space, and the
                    // task keeps the clicked object as its square. A seed button clicked with
                    // fewer than 50 points matches no branch and queues nothing.
                    GameObject task = new GameObject();
                    task.name = "TaskGO";
                    Task script = task.AddComponent<Task>();
                    script.setLocation(hit.collider.gameObject.transform.position);
                    script.setPlantType("plantedplant");
                    script.setTask("");
                    script.setSeed(null);
                    script.setSquare(hit.collider.gameObject);

                    qt.Enqueue(script);
                    plantType = "";
                    Debug.Log("Enqueue plantedplant");
                    Debug.Log("Position: " + hit.collider.gameObject.transform.position);
                    StartCoroutine("DestroyTaskGO");
                }

            }
        }

        //if we are using a UI button, we want to display that button, and have it follow the mouse around until mouse button
        //is let go
        if(Input.GetMouseButton(0) && plantHolder != null)
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Lerp with 0.5 moves the held seed halfway to the cursor each frame, so it trails
            // slightly and closes the gap quickly.
            plantHolder.transform.position = Vector2.Lerp(plantHolder.transform.position, mousePosition, moveSpeed);
        }
        //when we let go of mouse button, we want to destroy that plant because we haven't placed it in a plant space
        if(Input.GetMouseButtonUp(0) && plantHolder != null)
        {
            // Once destroyed, plantHolder compares equal to null on later frames, so both drag
            // checks stop.
            Destroy(plantHolder);
            plantType = "";
        }
        

    }

    //getter for knowing what plant we clicked
    public string getPlant()
    {
        // Holds the stripped seed name from the last seed click until a release or a plant-space
        // click clears it; church and shed clicks leave the clicked object's name here.
        return plantType;
    }
    public Queue getQueue()
    {
        return qt;
    }
    public void SetUsingPowerUp(bool val)
    {
        usingPowerUp = val;
    }
    /// <summary>
    /// Sets the score outright rather than adding to it; Defenses reads getPoints, subtracts and
    /// writes the result back.
    /// </summary>
    public void setPoints(int val)
    {
        points = val;
        scoreText.text  = "Score: " + points.ToString();
    }
    public int getPoints()
    {
        return points;
    }


    /// <summary>
    /// Six seconds after each queued click, destroys one object named TaskGO, whichever
    /// GameObject.Find returns, which need not be the one that click created.
    /// </summary>
    IEnumerator DestroyTaskGO()
    {
        yield return new WaitForSeconds(6f);
        Destroy(GameObject.Find("TaskGO"));
    }
}
