/*
 * Shows electrification by toggling an optional effect object, which starts hidden on Awake; the
 * object's own active state is the electrified status.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
	public class Electrifiable : MonoBehaviour
	{
		public GameObject 					electricVFX;

		void Awake()
		{
			if(electricVFX != null) electricVFX.SetActive(false);
		}

		public void DoElectrify(bool _onOff)
		{
			if(electricVFX != null) electricVFX.SetActive(_onOff);
		}

		public bool IsElectrified()
		{
			return electricVFX && electricVFX.activeSelf == true;
		}
	}
}
