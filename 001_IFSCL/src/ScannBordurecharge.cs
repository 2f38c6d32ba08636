/*
 * Unity component that declares nothing but an empty public constructor.
 */
using UnityEngine;

public class ScannBordurecharge : MonoBehaviour
{
    public ScannBordurecharge() { }
}
