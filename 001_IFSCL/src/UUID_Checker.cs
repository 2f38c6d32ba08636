/*
 * Runs in edit mode too, and reports a critical message when the InteractiveElement's UUID no
 * longer equals the one stored by SaveUUID.
 */
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL
{
	[ExecuteInEditMode]
	public class UUID_Checker : MonoBehaviour
	{
		public string savedUUID = "";
		public InteractiveElement ie;

		void Start()
		{
			if (savedUUID != "" && ie.UUID != savedUUID) MSG.AffCriticalInfo ("UUID is broken for " + ie.gameObject.name, this.gameObject);
		}

		public void SaveUUID(InteractiveElement _ie)
		{
			ie = _ie;
			savedUUID = _ie.UUID;
		}
	}
}
