using UnityEngine;

public class CowboyScript : PlantParent
{
    // Start is called before the first frame update
    new void Start()
    {
        plantType = "cowboy";
        base.Start();
    }

    // Update is called once per frame
    new void Update()
    {
        base.Update();
        
    }
}
