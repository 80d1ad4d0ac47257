using UnityEngine;

public class CactusScript : PlantParent
{
    // Start is called before the first frame update
    void Start()
    {
        plantType = "cactus";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
