/*
 * Camera3D_Manager view that adds a single Animator field and no behaviour of its own.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class SensorMaze3D : Camera3D_Manager
    {
        public Animator animator;
    }
}
