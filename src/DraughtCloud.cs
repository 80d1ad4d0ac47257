/*
 * Drifts its object back and forth horizontally, 2 units either side of its Start position, at 0.2
 * units per second.
 */
using UnityEngine;

public class DraughtCloud : MonoBehaviour
{
    public Vector3 left;
    public Vector3 right;
    public bool leftCloud;
    public bool start;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        speed = 0.2f;
        right = new Vector3(transform.position.x + 2.0f, transform.position.y, 0);
        left = new Vector3(transform.position.x - 2.0f, transform.position.y, 0);
        start = false;
    }

    // Update is called once per frame
    void Update()
    {
        // leftCloud picks the direction: true moves right and false moves left. Reaching a turn
        // point flips it.
        if (leftCloud)
        {
            transform.position = Vector3.MoveTowards(transform.position, right, speed * Time.deltaTime);
            if (transform.position == right)
            {
                leftCloud = false;
            }

        }
        else if (!leftCloud)
        {
            transform.position = Vector3.MoveTowards(transform.position, left, speed * Time.deltaTime);
            if (transform.position == left)
            {
                leftCloud = true;
            }
        }
    }


}
