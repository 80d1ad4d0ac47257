using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelSelectionScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadForest () {
        SceneManager.LoadScene("GardenScene");
    }

    public void LoadMountain () {
        SceneManager.LoadScene("GardenScene");
    }
    public void LoadDesert () {
        SceneManager.LoadScene("MinidokaScene");
    }
    public void LoadOcean () {
        SceneManager.LoadScene("GardenScene");
    }
}
