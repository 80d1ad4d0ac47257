using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
public class SunFlowerScript : PlantParent
{
    // Start is called before the first frame update
    void Start()
    {
        plantType = "sunflower";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
