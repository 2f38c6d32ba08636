/*
 * Records the local positions of the listed objects, in list order, and hands out copies of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManualGrid : MonoBehaviour
{
    public List<GameObject> objects;
    public List<Vector3> v3_localPositions = new List<Vector3>();

    public void Generate()
    {
        // Clearing first keeps repeated calls from piling up duplicate positions.
        v3_localPositions.Clear();
        foreach (GameObject o in objects)
        {
            v3_localPositions.Add(o.transform.localPosition);
        }
    }

    public List<Vector3> GetAllVector3Copy()
    {
        return new List<Vector3>(v3_localPositions);
    }
}
