/*
 * Keeps the latest awakened instance in a static field, then runs the base Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.AbstractWorld
{
	public class ComputerShape3D : Camera3D_Manager
	{
		public static ComputerShape3D instance;

        public override void Awake()
        {
			instance = this;
            base.Awake();
        }
    }
}
