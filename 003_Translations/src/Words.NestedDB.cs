/*
 * Holds the single Words instance, built once by NestedDB's static field.
 */
using UnityEngine;

namespace Translations {
	public sealed partial class Words : DB 
	{
		private class NestedDB {
			internal static readonly Words instance = new Words ();
		}
	}
}
