// Plain members of LocDisplayableREF (its fields, GetREFByName, GetREFByUUID, Show, Hide), moved out of
// LocDisplayableREF.cs, a copy padded with lettered decoy variants (out of the build).
using UnityEngine;

namespace IFSCL
{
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

		public static LocDisplayableREF GetREFByName(LocDisplayable _nom)
		{
			return LocDisplayableList.GetREFByName(_nom);
		}

		public static LocDisplayableREF GetREFByUUID(string _uuid)
		{
			return LocDisplayableList.GetREFByUUID(_uuid);
		}

		/// <summary>
		/// While the game is playing, a displayable found under the text of nom is shown directly.
		/// Otherwise the UUID is moved from the inactive buffer to the active one, so the requested
		/// state is stored under that UUID instead. Outside play mode nothing happens.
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
		/// Mirrors Show. A displayable that is found is hidden directly; otherwise the UUID is
		/// moved into the inactive buffer and out of the active one. Calling Show and then Hide on
		/// an unfound displayable leaves the UUID only in the inactive buffer.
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
	}
}
