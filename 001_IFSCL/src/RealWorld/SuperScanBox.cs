/*
 * Holds the animator and images of one super-scan box. GetFreeBox returns the first inactive box
 * in array order, or null when all are active.
 */
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
	public class SuperscanBox : MonoBehaviour
	{
		public Animator animator;
		public Image portrait;
        public Image lgBody;

        public static SuperscanBox GetFreeBox(SuperscanBox[] boxes)
        {
			foreach (SuperscanBox box in boxes)
            {
				if (!box.gameObject.activeSelf)
					return box;
            }
			return null;
        }

    }
}
