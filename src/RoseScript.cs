using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
public class RoseScript : PlantParent
{
    // Start is called before the first frame update
    void Start()
    {
        plantType = "rose";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
