/*
 * Lets the player buy a plant on one garden square by pressing the mouse near the square and
 * releasing it there. Pressing shows a preview prefab loaded from Resources by the selected name.
 * Releasing spends 50 points, drops a seed, marks the square occupied and hands the gardener a
 * task through the shared queue. Moving the cursor away removes any preview, and PlantParent frees
 * the square when its plant's health reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.EventSystems;

public class PlantSpaceScript : MonoBehaviour
{
    private GameObject picture;
    private GameObject plantedPicture;
    private GameObject temp;
    private GameObject score;
    private string tempPicture;
    private string tempPlantType;
    private bool draw;
    public GameObject plant;
    public GameObject ClickManagerGO;
    private bool occupied;
    private SpriteRenderer rend;
    private int sortingOrder;
    private float distance;
    public Task tsk;
    public Queue qt;
    public GameObject GOforScript;
    public GameObject seed;
    private Text scoreText;
    private ClickManagerScript cms;
    private int scoreNum;
    //Start is called before the first frame update
    void Start()
    {
        draw = true;
        Physics2D.queriesHitTriggers = true;
        occupied = false;
        sortingOrder = 0;
        distance = 0f;
        qt = ClickManagerGO.GetComponent<ClickManagerScript>().getQueue();
        // Each planting fills this one Task component, on its own new object, and enqueues it
        // again, so every queued entry from this square refers to one object whose fields hold the
        // latest planting's values.
        GOforScript = new GameObject();
        tsk = GOforScript.AddComponent<Task>();
        seed = (GameObject)Resources.Load("seed", typeof(GameObject));
        tempPicture = "";

        // The score text is taken from the sixth child of the object named Canvas, so reordering
        // that hierarchy changes which object is read.
        score = GameObject.Find("Canvas").transform.GetChild(5).gameObject;
        scoreText = score.GetComponent<Text>();
        cms = GameObject.Find("ClickManager").GetComponent<ClickManagerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 mousePos = new Vector2(pos.x, pos.y);
        distance = Vector2.Distance(mousePos, this.transform.position);
        // A press counts only within 0.5 world units of the square's centre, on an empty square,
        // and while draw is true, which limits each visit to one preview spawn.
        if(distance <= 0.5 && draw && !occupied && Input.GetMouseButton(0))
        {
            scoreNum = cms.getPoints();
            if (scoreNum >= 50)
            {
                tempPicture = ClickManagerGO.GetComponent<ClickManagerScript>().getPlant();
                if (tempPicture != "" && tempPicture != "church")
                {
                    // The word Selection and surrounding spaces are stripped, so "rose Selection"
                    // becomes "rose", which must match a prefab name under Resources; a missing
                    // prefab leaves picture null and blocks planting.
                    tempPicture = tempPicture.Replace("Selection", "");
                    tempPicture = tempPicture.Trim();
                    draw = false;
                    temp = (GameObject)Resources.Load(tempPicture, typeof(GameObject));
                    if (temp != null)
                    {
                        picture = Instantiate(temp, this.transform.position, Quaternion.identity);
                        plant = picture;
                        rend = picture.GetComponent<SpriteRenderer>();
                        rend.sortingOrder = sortingOrder;
                    }
                }
            }
        }
        if (Input.GetMouseButtonUp(0) && distance <= 0.5f)
        {
            int tempScore = cms.getPoints();
            // Points are checked again at release because they may have changed since the press;
            // with 120 points the purchase leaves 70.
            if (tempScore >= 50 && tempPicture != "" && tempPicture != "church" && picture != null)
            {
                if (seed == null)
                {
                    seed = (GameObject)Resources.Load("seed", typeof(GameObject));
                }
                seed = Instantiate(seed, this.transform.position, Quaternion.identity);
                occupied = true;
                // The task records the preview's position and uses the cleaned name as both plant
                // type and task text, with neither care need set.
                tsk.setLocation(picture.transform.position);
                tsk.setPlantType(tempPicture);
                tsk.setTask(tempPicture);
                tsk.setSeed(seed);
                tsk.setSquare(gameObject);
                tsk.setNeedWater(false);
                tsk.setNeedFertilizer(false);
                qt.Enqueue(tsk);

                tempScore -= 50;
                cms.setPoints(tempScore);
            }
        }
        if (distance > 0.5f)
        {
            // Leaving the square re-enables previews and destroys any preview, including the one
            // still standing after a planting.
            draw = true;
            if(picture != null)
            {
                Destroy(picture);
                picture = null;
                tempPicture = "";
            }
        }
    }

    public bool getOccupied()
    {
        return this.occupied;
    }

    public void setOccupied(bool val)
    {
        this.occupied = val;
    }

    public void setPlant(GameObject val)
    {
        this.plant = val;
    }

    public GameObject getPlant()
    {
        return this.plant;
    }

}
