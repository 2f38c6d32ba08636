/*
 * An empty MonoBehaviour component with no fields or behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL {
	public class Survol : MonoBehaviour  {

	}
}
