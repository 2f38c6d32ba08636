/*
 * Keeps a serialized table that links each LocDisplayable value to a UUID and a location, loaded
 * from Resources into LocDisplayableList.listeLoaded. Every static getter loads the table first if
 * it is not yet loaded, so callers need no set-up call. LocDisplayableREF Show and Hide act on the
 * scene Displayable with the same name when one exists. Otherwise they record the wanted state by
 * UUID in Displayable's active and inactive buffers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using IFSCL.RealWorld;

namespace IFSCL.Database
{
	[System.Serializable]
	[ExecuteInEditMode]
	[CreateAssetMenu(fileName = "LocDisplayableList", menuName = "Evdevo/LocDisplayableList_DB")]
	public class LocDisplayableList : ScriptableObject
	{
		[SerializeField]
		public List<LocDisplayableREF> content = new List<LocDisplayableREF>();

		public static LocDisplayableList listeLoaded;
		public static void ListUponGeneration()
		{
			if (Application.isEditor)
				DirectEditorLoading.Log("List " + nameof(LocDisplayableList));

			listeLoaded = Resources.Load<LocDisplayableList>("BDD/LocDisplayableList_DB");
			if (listeLoaded == null)
				Debug.LogError("list LocDisplayableList scriptableObject not found");
			if (listeLoaded.content == null)
				Debug.LogError("listeLoaded.content not found");
		}

		public static List<LocDisplayable> GetListNames()
		{
			if (listeLoaded == null)
				ListUponGeneration();
			List<LocDisplayable> names = new List<LocDisplayable> { };
			int index = 0;
			foreach (LocDisplayableREF c in listeLoaded.content)
			{
				// Null entries become LocDisplayable.none, so the result has one item per content
				// slot, in the same order.
				if (c == null)
					names.Add(LocDisplayable.none);
				else
					names.Add(c.nom);

				index++;
			}
			return names;
		}
		public static List<LocDisplayableREF> GetList()
		{
			if (listeLoaded == null)
				ListUponGeneration();
			return listeLoaded.content;
		}

		public static LocDisplayableREF GetREFByUUID(string _uuid, bool canBeNull = false)
		{
			if (listeLoaded == null)
				ListUponGeneration();
			// Null entries are skipped and the first match wins; canBeNull only silences the error
			// log.
			foreach (LocDisplayableREF _list in listeLoaded.content)
				if (_list != null && _list.UUID == _uuid)
					return _list;

			if (!canBeNull)
				Debug.LogError("cannot find LocDisplayableREF " + _uuid);
			return null;
		}
		public static LocDisplayableREF GetREFByName(LocDisplayable _nom, bool canBeNull = false)
		{
			if (listeLoaded == null)
				ListUponGeneration();
			// Same search as GetREFByUUID, keyed on nom.
			foreach (LocDisplayableREF _list in listeLoaded.content)
				if (_list != null && _list.nom == _nom)
					return _list;

			if (!canBeNull)
				Debug.LogError("cannot find LocDisplayableREF " + _nom);
			return null;
		}
	}

	[System.Serializable]
	public class LocDisplayableREF
	{
		[SerializeField]
		public string UUID = "0";
		[SerializeField]
		public LocDisplayable nom;
		[SerializeField]
		public LocationProperty loc;
		public bool multipleLoc = false;

		/// <summary>
		/// These wrappers pass canBeNull as false, so a missing entry is logged as an error.
		/// </summary>
		public static LocDisplayableREF GetREFByUUID(string _uuid)
		{
			return LocDisplayableList.GetREFByUUID(_uuid);
		}

		public static LocDisplayableREF GetREFByName(LocDisplayable _nom)
		{
			return LocDisplayableList.GetREFByName(_nom);
		}


		public void Show()
		{
			if (Application.isPlaying)
			{
				// The lookup passes true so that an absent displayable yields null instead of an
				// error.
				if (Displayable.GetDisplayableByName(nom.ToString(), true) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString()).Show();
				}
				else
				{
					// Moves the UUID from the inactive buffer to the active one; Hide moves it
					// back.
					Displayable.bufferLoadedAsInactive.Remove(UUID);
					Displayable.bufferLoadedAsActive.Add(UUID);
				}
			}
		}
		public void Hide()
		{
			if (Application.isPlaying)
			{
				if (Displayable.GetDisplayableByName(nom.ToString(), true) != null)
				{
					Displayable.GetDisplayableByName(nom.ToString()).Hide();
				}
				else
				{
					Displayable.bufferLoadedAsInactive.Add(UUID);
					Displayable.bufferLoadedAsActive.Remove(UUID);
				}
			}
		}
	}
}
