using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
public class RoseScript : PlantParent
{
    // Start is called before the first frame update
    new void Start()
    {
        plantType = "rose";
        base.Start();
    }

    // Update is called once per frame
    new void Update()
    {
        base.Update();
        
    }
}
