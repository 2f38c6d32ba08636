/*
 * Defines a Timeline marker that carries one string and one integer value.
 */
using UnityEngine;
using UnityEngine.Timeline;

public class SimpleMarker : Marker
{
    [SerializeField]
    public string testValueX = "";
    public int testValueB;
}
