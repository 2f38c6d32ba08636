/*
 * Unity component whose Start and Update hooks run with empty bodies.
 */
using UnityEngine;

public class OSShutdownBar : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
