/*
 * Coroutine that sets hlScanPass for half a second, then clears it.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace IFSCL.Programs {
	public partial class FMonoscanPrefab : FContentPrefab {
		IEnumerator BlipColorOverride() {
			hlScanPass = true;
			// Uses scaled time; if the coroutine is stopped during this wait, hlScanPass stays
			// true.
			yield return new WaitForSeconds(0.5f);
			hlScanPass = false;
		}
	}
}
