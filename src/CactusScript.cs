using UnityEngine;

public class CactusScript : PlantParent
{
    // Start is called before the first frame update
    new void Start()
    {
        plantType = "cactus";
        base.Start();
    }

    // Update is called once per frame
    new void Update()
    {
        base.Update();
        
    }
}
