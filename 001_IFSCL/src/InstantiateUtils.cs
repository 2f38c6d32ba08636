/*
 * Declares an empty public class in the IFSCL namespace, with no members.
 */
using UnityEngine;

namespace IFSCL
{
	public class InstantiateUtils
	{
	}
}
