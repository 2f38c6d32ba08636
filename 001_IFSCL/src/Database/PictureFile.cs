/*
 * Defines picture assets that appear as files on the in-game desktop. Task_LOAD fills the static
 * liste from Addressables, creates one FolderFileREF per picture keyed by its UUID, then resets
 * those entries through Raz_FromRestart. Per-run state such as needsReading lives on that
 * FolderFileREF, found again by UUID through GetFileRef, not on the asset. Discover places the
 * file in the first recovered-files folder and sets or clears its unread flag. LoadFromGameSave
 * restores those flags from saved UUIDs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.UI;
using System.Threading.Tasks;


namespace IFSCL.Database
{
	[CreateAssetMenu(fileName = "Picture File", menuName = "Evdevo/Picture File")]
	public class PictureFile : ScriptableObject
	{
		public static PictureFile[] liste = new PictureFile[] { };

		public string UUID = "";
		public Sprite sprite;
		public string fileDisplayedName = "";
		public Vector2 windowSize = new Vector2(400, 400);
		public SubFolderType baseSubFolderType;

		private static AsyncOperationHandle<IList<PictureFile>> handle;


		public static void Raz_FromRestart()
		{
			foreach (PictureFile item in liste)
			{
				item.GetFileRef().cyphered = false;
				item.GetFileRef().needsReading = false;
			}
		}
		public static async Task Task_LOAD(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
				DirectEditorLoading.Log("Task_LOAD - " + nameof(PictureFile) + " START");

			handle = await AddressableDb.LoadList<PictureFile>(handle, "pictureFile", nameof(PictureFile),
					result =>
					{
						liste = result.ToArray();
						DirectEditorLoading.Log("Task_LOAD - " + nameof(PictureFile) + " COMPLETE: " + liste.Length);
						foreach (var item in liste)
						{
							FolderFileREF.Create(item.fileDisplayedName, DesktopFileType.picture, item.baseSubFolderType, item.UUID, true, false);
						}

						// Runs only after every FolderFileREF exists, since it reads each one
						// through GetFileRef.
						Raz_FromRestart();
					}, callback);
		}

		public FolderFileREF GetFileRef()
		{
			return FolderFileREF.GetByUUID(UUID);
		}

		public void OnValidate()
		{
			// An empty UUID gets a newly generated one so that GetFileRef can find the matching
			// entry.
			if (UUID == "")
				UUID = LanvoVo.TargetMarker.GenerateUUID();
		}
		public string GetNom()
		{

			return (sprite.name ?? "");
		}
		public static PictureFile GetFile(string _n, bool canBeNull = false)
		{
			foreach (PictureFile item in liste)
				if (item.name == _n)
					return item;

			if (!canBeNull)
				Debug.LogError("PictureFile of name " + _n + " not found");
			return null;
		}
		public static PictureFile GetFileByUUID(string _uuid)
		{
			if (_uuid == "")
				return null;
			foreach (PictureFile item in liste)
				if (item.UUID == _uuid)
					return item;

			MSG.AffDebugInfo("PictureFile of UUID " + _uuid + " not found");
			return null;
		}

		public void Hide()
		{
			GetFileRef().needsReading = false;
		}

		public void Discover(bool withFeedback = false)
		{
			Debug.Log("Discover PictureFile: " + name);
			DesktopFolderDB.GetFirstFolderOfType(FolderType.recupFiles).AddFile(GetFileRef(), autoOpen: false);

			// With feedback, the file is announced and marked unread; without it, the file is
			// marked read. Each branch returns early when the flag already has that value, so the
			// folder event fires only on a change.
			if (withFeedback)
			{
				RealWorldCanvas.instance.DisplayFileRecovered(GetNom());
				if (GetFileRef().needsReading)
					return;
				GetFileRef().needsReading = true;
				Debug.Log("needsReading: true");
			}
			else
			{
				if (!GetFileRef().needsReading)
					return;
				GetFileRef().needsReading = false;
			}
			ProgramsBridge.desktopFolderOnNewFileRead?.Invoke(FolderType.recupFiles);

		}

		public static void LoadFromGameSave(PictureFileData data)
		{

			foreach (string s in data.needsReadingFiles)
			{
				// A UUID with no matching picture or file entry fails inside the try; the failure
				// is reported and the loop moves on to the next UUID.
				try
				{
					GetFileByUUID(s).GetFileRef().needsReading = true;
				}
				catch
				{
					MSG.AffCriticalInfo("couldn't find textDiary (needsReading) to load " + s, null);
				}
			}
		}

		public static PictureFile GetFromFileReference(FolderFileREF _refFile)
		{
			// Linear scan that compares each picture's file entry using ==; returns null when none
			// matches.
			return liste.FirstOrDefault(_file => _file.GetFileRef() == _refFile);
		}
	}
}
