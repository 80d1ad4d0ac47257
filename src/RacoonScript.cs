using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
public class RacoonScript : PlantParent
{
    // Start is called before the first frame update
    new void Start()
    {
        plantType = "racoon";
        base.Start();
    }

    // Update is called once per frame
    new void Update()
    {
        base.Update();
        
    }
}
