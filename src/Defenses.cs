/*
 * Sells three power-ups for 100 score points each: a healing ointment effect on the gardener, plus
 * iceberg and electric explosion prefabs spawned above the play area. Start must run first, since
 * it finds the gardener, the sound container and the click manager and loads both prefabs from
 * Resources.
 */
using UnityEngine;

public class Defenses : MonoBehaviour
{
    private ParticleSystem ps;
    private GameObject JAG;
    Component[] children;
    private GameObject iceberg;
    private GameObject temp;
    private GameObject vacuumPS;
    private GameObject container;
    private GameObject ClickManager;
    private ContainerSoundFX csFX;
    private int scorePoints;
    private ClickManagerScript cms;

    // Start is called before the first frame update
    void Start()
    {
        JAG = GameObject.Find("JAGardener");
        container = GameObject.Find("Container");
        csFX = container.GetComponent<ContainerSoundFX>();
        children = JAG.GetComponentsInChildren<ParticleSystem>();
        ps = GetSystem("OintmentPE");
        iceberg = (GameObject)Resources.Load("Iceberg", typeof(GameObject));
        vacuumPS = (GameObject)Resources.Load("PS_Electric_Explosion", typeof(GameObject));
        ClickManager = GameObject.Find("ClickManager");
        cms = ClickManager.GetComponent<ClickManagerScript>();
    }
    public void PlayOintmentPE()
    {
        scorePoints = cms.getPoints();
        // Below 100 points nothing happens. With OintmentPE found, 150 points become 50 and the
        // gardener gains 20 health, and the exclamation sound is stopped after 5 seconds.
        if (scorePoints >= 100)
        {
            scorePoints -= 100;
            cms.setPoints(scorePoints);
            if (ps != null)
            {
                //if the ps is not null, we will play the ps and make the JAG heal, but we will make him heal for x amount of time
                ps.Play();
                csFX.PlayFX("ExclamationYes", false, "powerUpFX");
                JAG.GetComponent<JAGardener>().AddHealth(20);
                Invoke("StopOintmentFX", 5);
            }
        }
    }
    /// <summary>
    /// Returns the first of the gardener's child particle systems with this name, or null when none
    /// matches.
    /// </summary>
    private ParticleSystem GetSystem(string systemName)
    {
        foreach (ParticleSystem ps in children)
        {
            if (ps.name == systemName)
            {
                return ps;
            }
        }
        return null;
    }

    public void CreateIceberg()
    {
        scorePoints = cms.getPoints();
        if (scorePoints >= 100)
        {
            scorePoints -= 100;
            cms.setPoints(scorePoints);
            temp = GameObject.Instantiate(iceberg, new Vector3(0, 8, 0), Quaternion.identity);
            // Flags the click manager as busy, so plant clicks are ignored until the flag is
            // cleared again.
            ClickManager.GetComponent<ClickManagerScript>().SetUsingPowerUp(true);

        }
    }

    public void CreateVacuumPS()
    {
        scorePoints = cms.getPoints();
        if (scorePoints >= 100)
        {
            scorePoints -= 100;
            cms.setPoints(scorePoints);
            GameObject.Instantiate(vacuumPS, new Vector3(0, 8, 0), Quaternion.identity);
            ClickManager.GetComponent<ClickManagerScript>().SetUsingPowerUp(true);
        }
    }
    public void StopOintmentFX()
    {
        csFX.StopFX("ExclamationYes", "powerUpFX");
    }
}
