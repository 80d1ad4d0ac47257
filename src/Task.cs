/*
 * Holds one gardener job: its location, the plant name and task text, the spawned seed, the square
 * that asked for it, and whether water or fertilizer is needed. PlantSpaceScript fills one
 * instance through these setters and enqueues it; no setter checks its value, so whatever is set
 * is returned as is.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.EventSystems;

public class Task : MonoBehaviour
{
    public string plantType = "";
    public Vector3 location;
    public string task = "";
    public GameObject seed;
    public GameObject square;
    /// <summary>
    /// Both care flags start false and are reached only through their accessors, unlike the public
    /// fields above.
    /// </summary>
    private bool needWater;
    private bool needFertilizer;

    public bool getNeedWater()
    {
        return this.needWater;
    }
    public void setNeedWater(bool val)
    {
        this.needWater = val;
    }
    public bool getNeedFertilizer()
    {
        return this.needFertilizer;
    }
    public void setNeedFertilizer(bool val)
    {
        this.needFertilizer = val;
    }
    public string getPlantType()
    {
        return this.plantType;
    }

    public void setPlantType(string str)
    {
        this.plantType = str;
    }

    public Vector3 getLocation() 
    {
        return this.location;
    }

    public void setLocation(Vector3 loc)
    {
        this.location = loc;
    }

    public string getTask()
    {
        return this.task;
    }

    public void setTask(string str)
    {
        this.task = str;
    }

    public void setSeed(GameObject obj)
    {
        this.seed = obj;
    }

    public GameObject getSeed()
    {
        return this.seed;
    }
    public GameObject getSquare()
    {
        return this.square;
    }

    public void setSquare(GameObject sqr)
    {
        this.square = sqr;
    }
}
