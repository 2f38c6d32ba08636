using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs
{
	/// <summary>
	/// Registry of desktop file references, keyed by UUID and held in a static list that outlives a
	/// single game.
	/// </summary>
	public class FolderFileREF
	{
		public string nom;

		public DesktopFileType fileType;

		public SubFolderType subFolderType;

		public string UUID;

		public bool needsReading;

		private static readonly List<FolderFileREF> liste = new List<FolderFileREF>();

		public bool cyphered = true;

		/// <summary>
		/// Image and audio refs may only be made once GamePreInit has fully loaded; every
		/// other type only before that, except in the editor. A rule breach logs and returns null.
		/// </summary>
		public static FolderFileREF Create(string _nom, DesktopFileType _fileType, SubFolderType _subFolderType, string _UUID, bool _cyphered = true, bool _needsReading = false)
		{
			if (IsGeneratedPostInit(_fileType))
			{
				if (!GamePreInit.fullyLoaded)
				{
					MSG.AffCriticalInfo(_nom + " fileREF can only be created after GamePreInit, as its saved");
					return null;
				}
			}
			else if (GamePreInit.fullyLoaded && !Application.isEditor)
			{
				MSG.AffCriticalInfo(_nom + " fileREF can only be created during TaskLoad, not saved, kept through games");
				return null;
			}
			try
			{
				using IEnumerator<FolderFileREF> enumerator = (from fileRef in liste
					where fileRef.UUID == _UUID
					select fileRef).GetEnumerator();
				// A matching UUID returns the existing ref unchanged, so a second call with other
				// arguments does not update name, type or flags.
				if (enumerator.MoveNext())
				{
					FolderFileREF current = enumerator.Current;
					return current;
				}
				// The constructor registers the new instance in the list itself.
				return new FolderFileREF(_nom, _fileType, _subFolderType, _UUID, _cyphered, _needsReading);
			}
			catch (Exception ex)
			{
				Debug.LogError("error creating FolderFileREF " + ex);
				return null;
			}
		}

		/// <summary>
		/// Drops only post-init refs on restart; refs made during loading stay for the next game.
		/// </summary>
		public static void RAZ_FromRestart()
		{
			liste.RemoveAll((FolderFileREF VARIABLE) => IsGeneratedPostInit(VARIABLE.fileType));
		}

		private FolderFileREF(string _nom, DesktopFileType _fileType, SubFolderType _subFolderType, string _UUID, bool _cyphered, bool _needsReading)
		{
			// Underscores become spaces for display, so nom can differ from the name passed to
			// Create.
			nom = _nom.Replace("_", " ");
			fileType = _fileType;
			subFolderType = _subFolderType;
			UUID = _UUID;
			cyphered = _cyphered;
			needsReading = _needsReading;
			liste.Add(this);
		}

		public static FolderFileREF GetByUUID(string _uuid)
		{
			// Returns null when no ref has this UUID.
			return liste.FirstOrDefault((FolderFileREF x) => x.UUID == _uuid);
		}

		public static IEnumerable<FolderFileREF> GetList()
		{
			// Hands out the live list; it changes as refs are created or cleared.
			return liste;
		}

		public static bool IsGeneratedPostInit(DesktopFileType fileType)
		{
			// Not text: the text diaries' refs are made during the preload (TextDiaryFile.Task_LOAD), kept through
			// games (reset by TextDiaryFile.Raz_FromRestart) and their state saved by TextDiaryData.
			if (fileType == DesktopFileType.image || fileType == DesktopFileType.audio)
			{
				return true;
			}
			return false;
		}
	}
}
