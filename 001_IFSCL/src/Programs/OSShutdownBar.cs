/*
 * An empty MonoBehaviour; it adds no fields or behaviour of its own.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public class OSShutdownBar : MonoBehaviour
	{
	}
}
