using UnityEngine;

public class CowboyScript : PlantParent
{
    // Start is called before the first frame update
    void Start()
    {
        plantType = "cowboy";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
