/*
 * Groups GameObjects under one bounding circle built from a centre and radius.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cell 
{
    public BoundingCircle BCircle;
    public List<GameObject> Members = new List<GameObject>();

    public Cell (Vector3 v3, float r) 
    {
         BCircle = new BoundingCircle(v3, r);
    }
}
