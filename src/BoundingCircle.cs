/*
 * Holds a fixed centre and radius and offers an overlap test. The test is true when the two
 * centres are closer than twice this circle's radius; e.g. with radius 1, centres 1.5 apart
 * overlap and centres 2 apart do not.
 */
using UnityEngine;

public class BoundingCircle
{
    private Vector3 center;
    private float radius;

    // Constructor for the BoundingCircle class. Creates a bounding circle.
    public BoundingCircle(Vector3 v3, float r)
    {
        center = v3;
        radius = r;
    }

    // Test if the current bounding circle of this class overlaps with the other bounding circle.
    public bool isOverlappedWith(BoundingCircle other)
    {
        if (Vector3.Distance(center, other.center) < 2 * radius)
        {
            return true;
        }
        return false;
    }

    // Getter for returning the center of the bounding circle.
    public Vector3 Center()
    {
        return center;
    }

    // Getter for returning the radius of the bounding circle.
    public float Radius()
    {
        return radius;
    }
}
