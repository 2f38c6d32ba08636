/*
 * A MonoBehaviour whose Start and Update methods have empty bodies.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace IFSCL.UI
{
	public class ButtonLineSubMenuHL : MonoBehaviour
	{
		private void Start()
		{
		}

		private void Update()
		{
		}
	}
}
