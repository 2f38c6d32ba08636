/*
 * Holds one public Camera reference, assignable in the inspector.
 */
using UnityEngine;

public class CameraLink : MonoBehaviour
{

    public Camera cam;

}
