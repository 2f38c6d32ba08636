/*
 * Describes one entry of a LocDisplayableList, which pairs a LocDisplayable name with a UUID
 * string and a location. Static helpers forward to the list's lookups and differ only in which
 * search they use and whether misses are logged. The instance Show and Hide methods act only in
 * play mode. They look up a live Displayable by the name's string form. When none is found, they
 * record the UUID in Displayable's static active and inactive buffers so the wanted state is kept
 * for later.
 */
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// System.Serializable lets Unity store these entries inline inside LocDisplayableList.content.
	/// </summary>
	[System.Serializable]
	public class LocDisplayableREF
	{
		[SerializeField]
		public LocDisplayable nom;
		[SerializeField]
		public string UUID = "0";
		[SerializeField]
		public LocationProperty loc;
		public bool multipleLoc;

		/// <summary>
		/// Silent lookup through FindByNameF: a missing name gives null with no log, searching the
		/// currently loaded list or LoadAltListE's if none.
		/// </summary>
		public static LocDisplayableREF FindREFByNameA(LocDisplayable _nom)
		{
			return LocDisplayableList.FindByNameF(_nom, true);
		}

		/// <summary>
		/// When no live Displayable is found, the UUID is added to the inactive buffer and removed
		/// from the active one, so it ends up recorded as inactive; the Show methods do the
		/// reverse.
		/// </summary>
		public void HideAltG()
		{
			// Outside play mode nothing happens at all: neither a live object nor the buffers are
			// touched.
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableB(nom.ToString(), false) != null)
				{
					Displayable.FindDisplayableD(nom.ToString(), false).UpdateAltA();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		/// <summary>
		/// Always searches the main DB and logs when the name is missing, because canBeNull keeps
		/// its default of false.
		/// </summary>
		public static LocDisplayableREF GetREFByName(LocDisplayable _nom)
		{
			return LocDisplayableList.GetREFByName(_nom);
		}

		/// <summary>
		/// Show variant: on the fallback path the UUID is removed from the inactive buffer and
		/// added to the active one, so it ends up recorded as active.
		/// </summary>
		public void ShowAltG()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableD(nom.ToString(), true) != null)
				{
					Displayable.FindDisplayableA(nom.ToString(), true).UpdateAltF();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}

		/// <summary>
		/// Same main DB search as GetREFByName, but it returns null silently on a miss.
		/// </summary>
		public static LocDisplayableREF FindREFByNameD(LocDisplayable _nom)
		{
			return LocDisplayableList.GetREFByName(_nom, true);
		}

		public void ShowAltB()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableB(nom.ToString(), true) != null)
				{
					Displayable.FindDisplayableE(nom.ToString(), true).UpdateAltI();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}

		public void ShowAltC()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableE(nom.ToString(), true) != null)
				{
					Displayable.FindDisplayableB(nom.ToString(), false).UpdateAltB();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}

		public void HideAltC()
		{
			if (Application.isPlaying)
			{
				if (Displayable.GetDisplayableByName(nom.ToString(), false) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString(), false).UpdateAltC();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		/// <summary>
		/// Forwards to FindByUUIDG with logging on, so its lazy default is LoadAltListC.
		/// </summary>
		public static LocDisplayableREF FindREFByUUIDD(string _uuid)
		{
			return LocDisplayableList.FindByUUIDG(_uuid);
		}

		/// <summary>
		/// Silent name search through FindByNameG, whose lazy default is LoadAltListB;
		/// FindREFByNameE does the same.
		/// </summary>
		public static LocDisplayableREF FindREFByNameF(LocDisplayable _nom)
		{
			return LocDisplayableList.FindByNameG(_nom, true);
		}

		public void HideAltA()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableA(nom.ToString(), false) != null)
				{
					Displayable.FindDisplayableB(nom.ToString(), true).UpdateAltE();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		public void ShowAltF()
		{
			if (Application.isPlaying)
			{
				if (Displayable.GetDisplayableByName(nom.ToString(), false) != null)
				{
					Displayable.FindDisplayableA(nom.ToString(), false).UpdateAltB();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}

		/// <summary>
		/// Logs on a miss; searches the loaded list or the one from LoadAltListG.
		/// </summary>
		public static LocDisplayableREF FindREFByNameG(LocDisplayable _nom)
		{
			return LocDisplayableList.FindByNameE(_nom);
		}

		public void ShowAltD()
		{
			if (Application.isPlaying)
			{
				if (Displayable.GetDisplayableByName(nom.ToString(), false) != null)
				{
					Displayable.FindDisplayableC(nom.ToString(), true).UpdateAltD();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}

		/// <summary>
		/// Logging name search whose lazy default is LoadAltListB.
		/// </summary>
		public static LocDisplayableREF FindREFByNameC(LocDisplayable _nom)
		{
			return LocDisplayableList.FindByNameC(_nom);
		}

		public void HideAltF()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableC(nom.ToString(), true) != null)
				{
					Displayable.FindDisplayableE(nom.ToString(), true).Hide();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		/// <summary>
		/// Forwards to FindByUUIDE with logging, exactly as FindREFByUUIDA and FindREFByUUIDB do.
		/// </summary>
		public static LocDisplayableREF FindREFByUUIDG(string _uuid)
		{
			return LocDisplayableList.FindByUUIDE(_uuid);
		}

		public static LocDisplayableREF FindREFByUUIDB(string _uuid)
		{
			return LocDisplayableList.FindByUUIDE(_uuid);
		}

		/// <summary>
		/// Plain show: the first lookup only tests for presence, and the object it returns is not
		/// reused.
		/// </summary>
		public void Show()
		{
			if (Application.isPlaying)
			{
				if (Displayable.GetDisplayableByName(nom.ToString(), true) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString(), false).Show();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}

		/// <summary>
		/// Silent UUID search through FindByUUIDI, whose lazy default is LoadAltListC.
		/// </summary>
		public static LocDisplayableREF FindREFByUUIDF(string _uuid)
		{
			return LocDisplayableList.FindByUUIDI(_uuid, true);
		}

		public static LocDisplayableREF FindREFByNameB(LocDisplayable _nom)
		{
			return LocDisplayableList.GetREFByName(_nom);
		}

		public void HideAltD()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableC(nom.ToString(), true) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString(), true).UpdateAltC();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		public void ShowAltE()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableC(nom.ToString(), false) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString(), true).UpdateAltD();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}

		/// <summary>
		/// Silent UUID search through FindByUUIDD, falling back to LoadAltListB when nothing is
		/// loaded.
		/// </summary>
		public static LocDisplayableREF FindREFByUUIDC(string _uuid)
		{
			return LocDisplayableList.FindByUUIDD(_uuid, true);
		}

		/// <summary>
		/// Plain hide: a live Displayable is hidden directly; otherwise the UUID is moved from the
		/// active buffer to the inactive one.
		/// </summary>
		public void Hide()
		{
			if (Application.isPlaying)
			{
				if (Displayable.GetDisplayableByName(nom.ToString(), true) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString(), false).Hide();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		public void HideAltE()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableB(nom.ToString(), false) != null)
				{
					Displayable.FindDisplayableB(nom.ToString(), true).UpdateAltH();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		public void HideAltB()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableD(nom.ToString(), true) != null)
				{
					Displayable.FindDisplayableA(nom.ToString(), false).UpdateAltG();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}

		/// <summary>
		/// Searches the main DB by UUID, reloading it if another list is loaded, and logs when
		/// nothing matches.
		/// </summary>
		public static LocDisplayableREF GetREFByUUID(string _uuid)
		{
			return LocDisplayableList.GetREFByUUID(_uuid);
		}

		public static LocDisplayableREF FindREFByNameE(LocDisplayable _nom)
		{
			return LocDisplayableList.FindByNameG(_nom, true);
		}

		/// <summary>
		/// Logging UUID search through FindByUUIDF and its LoadAltListC default.
		/// </summary>
		public static LocDisplayableREF FindREFByUUIDE(string _uuid)
		{
			return LocDisplayableList.FindByUUIDF(_uuid);
		}

		public static LocDisplayableREF FindREFByUUIDA(string _uuid)
		{
			return LocDisplayableList.FindByUUIDE(_uuid);
		}

		/// <summary>
		/// Like the other Show variants, the fallback leaves the UUID in the active buffer and out
		/// of the inactive one.
		/// </summary>
		public void ShowAltA()
		{
			if (Application.isPlaying)
			{
				if (Displayable.FindDisplayableE(nom.ToString(), false) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString(), false).UpdateAltB();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}
	}
}
