/*
 * An empty MonoBehaviour component with no fields or behaviour.
 */
using Translations;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL
{
	public class MoveToLocation : MonoBehaviour
	{
	}
}
