/*
 * Keeps a shared history of time and value pairs. Creating an instance is how an entry is added,
 * because the constructor appends itself to the static statusAtList. Every static method here
 * empties that same list.
 */
using System;
using System.Collections.Generic;

namespace IFSCL.UI
{
	public class VitalityStatusAt
	{
		public DateTime dateTime;

		public int currentValue;

		/// <summary>
		/// Shared by all instances; within this class, only the clearing methods remove entries, so
		/// the list grows by one per recorded change.
		/// </summary>
		public static List<VitalityStatusAt> statusAtList = new List<VitalityStatusAt>();

		public static void Raz_FromRestart()
		{
			statusAtList.Clear();
		}

		public static void ClearOnLoad()
		{
			statusAtList.Clear();
		}

		public static void ClearOnQuit()
		{
			statusAtList.Clear();
		}

		public static void ClearOnMenu()
		{
			statusAtList.Clear();
		}

		public static void ClearOnNewGame()
		{
			statusAtList.Clear();
		}

		public static void ClearOnSceneChange()
		{
			statusAtList.Clear();
		}

		public static void ClearOnTimeJump()
		{
			statusAtList.Clear();
		}

		public static void ClearOnReset()
		{
			statusAtList.Clear();
		}

		public static void ClearOnDeath()
		{
			statusAtList.Clear();
		}

		public static void ClearOnContinue()
		{
			statusAtList.Clear();
		}

		public static void ClearOnRewind()
		{
			statusAtList.Clear();
		}

		public static void ClearOnEpisodeEnd()
		{
			statusAtList.Clear();
		}

		public static void ClearOnSave()
		{
			statusAtList.Clear();
		}

		public static void ClearOnPause()
		{
			statusAtList.Clear();
		}

		public static void ClearOnUnload()
		{
			statusAtList.Clear();
		}

		public static void ClearHistory()
		{
			statusAtList.Clear();
		}

		public VitalityStatusAt(DateTime _fictionalDateTime, int _vitalityValue)
		{
			dateTime = _fictionalDateTime;
			currentValue = _vitalityValue;
			// Because of this add, an instance whose reference the caller discards still stays
			// reachable through the list.
			statusAtList.Add(this);
		}
	}
}
