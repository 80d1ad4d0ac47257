/*
 * Runs a single vacuum power-up blast at the spot where the mouse is next released. On that
 * release the object moves to the cursor, tells ClickManagerScript the power-up is no longer in
 * use, plays its sound and particles, and removes a nearby tornado and scorpion. Six seconds later
 * it destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VacuumDefenseScript : MonoBehaviour
{
    Vector3 permanentMousePos;
    public List<ParticleCollisionEvent> collisionEvents;
    ParticleSystem ps;
    bool once;
    ContainerSoundFX csFX;
    GameObject ClickManager;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();
        once = true;
        csFX = GameObject.Find("Container").GetComponent<ContainerSoundFX>();
        ClickManager = GameObject.Find("ClickManager");
    }

    // Update is called once per frame
    void Update()
    {
        // The once flag makes the blast fire on the first release only, so later clicks during the
        // six-second wait do nothing.
        if (Input.GetMouseButtonUp(0) && once == true)
        {
            permanentMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = permanentMousePos;
            ClickManager.GetComponent<ClickManagerScript>().SetUsingPowerUp(false);
            csFX.PlayFX("Vacuum", false, "powerUpFX");
            ps.Play();

            // GameObject.Find returns just one object per name, so only one tornado and one
            // scorpion clone are checked; each is destroyed one second later if it lies within 3
            // world units.
            GameObject tornado = GameObject.Find("tornado(Clone)");
            GameObject scorpion = GameObject.Find("scorpion(Clone)");

            if(tornado != null)
            {
                if(Vector2.Distance(tornado.transform.position, this.transform.position) < 3)
                {
                    Destroy(tornado, 1f);
                }
            }
            if(scorpion != null)
            {
                if (Vector2.Distance(scorpion.transform.position, this.transform.position) < 3)
                {
                    Destroy(scorpion, 1f);
                }
            }

            once = false;
            StartCoroutine("DestroyPS");
        }      
    }
    IEnumerator DestroyPS()
    {
        yield return new WaitForSeconds(6);
        Destroy(gameObject);
    }

}
