/*
 * Describes one story asset whose paragraphs come from localized text, and tracks which of these
 * assets the player has found during the run. Task_LOAD fills the static liste from Addressables,
 * and GetFile and GetByUUID search that array, so they find nothing before loading completes.
 * Paragraph text is fetched on demand: MSG.GetDynamic_Exchange with sheet "JimS" and refNom yields
 * line names, and MSG.GetJimStory translates each name. Found files are kept as UUIDs in the
 * shared discovered list, which Raz_FromRestart empties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;


namespace IFSCL.Database
{
	[CreateAssetMenu(fileName = "Jim Story File", menuName = "Evdevo/Jim Story File")]
	public class JimStoryFile : ScriptableObject
	{
		[SerializeField]
		public string UUID = "";
		public string refNom;

		public Sprite[] pictures;

		/// <summary>
		/// Kept between loads: the previous handle is passed into AddressableDb.LoadList and the
		/// returned one is stored back.
		/// </summary>
		private static AsyncOperationHandle<IList<JimStoryFile>> handle;

		public static JimStoryFile[] liste = new JimStoryFile[] { };
		/// <summary>
		/// Discover adds a UUID only when it is absent, and Undiscover removes it when it is
		/// present.
		/// </summary>
		public static List<string> discovered = new List<string>();


		public void EditorUpdate()
		{
			// Gives the asset the same "jims_" name that GetNom rebuilds and GetFile matches on;
			// for example, refNom "a" yields "jims_a".
			name = "jims_" + refNom;
		}
		public int GetTotalParagraphes()
		{
			return GetLineNames("JimS", refNom).Length;
		}
		public static string[] GetLineNames(string _sheetOrigin, string _exchangeName)
		{
			return MSG.GetDynamic_Exchange(_sheetOrigin, _exchangeName);
		}



		public static void Raz_FromRestart()
		{
			discovered.Clear();
		}

		public static async Task Task_LOAD(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
				DirectEditorLoading.Log("Task_LOAD - List " + nameof(JimStoryFile));

			handle = await AddressableDb.LoadList<JimStoryFile>(handle, "jimStory", nameof(JimStoryFile),
					result =>
					{
						#region DEFINIR FUNCTION
						liste = result.ToArray();

						DirectEditorLoading.Log("Task_LOAD - JimStoryFile COMPLETE: " + liste.Length);
						#endregion
					}, callback);
		}
		public string GetParagraphTranslated(int a)
		{
			// Indexes at or past the paragraph count return an empty string; with 3 line names, a
			// = 3 gives "".
			if (a >= GetTotalParagraphes())
				return "";
			return MSG.GetJimStory(MSG.GetDynamic_Exchange("JimS", refNom)[a]);
		}
		public string[] GetAllParagraphs()
		{
			List<string> allParagraphes = new List<string> { };
			for (int a = 0; a < GetTotalParagraphes(); a++)
				allParagraphes.Add(MSG.GetJimStory(MSG.GetDynamic_Exchange("JimS", refNom)[a]));
			return allParagraphes.ToArray();
		}
		public string GetNom()
		{

			return ("jims_" + refNom);
		}
		public static JimStoryFile GetFile(string _n, bool canBeNull = false)
		{
			foreach (JimStoryFile item in liste)
				if (item.name == _n)
					return item;

			if (!canBeNull)
				Debug.LogError("JimStoryFile of name " + _n + " not found");
			return null;
		}
		public static JimStoryFile GetByUUID(string _uuid)
		{
			// An empty UUID returns null with no warning, while a non-empty UUID that is not found
			// logs a warning.
			if (_uuid == "")
				return null;
			foreach (JimStoryFile item in liste)
				if (item.UUID == _uuid)
					return item;

			Debug.LogWarning("JimStoryFile of UUID " + _uuid + " not found");
			return null;
		}
		public void Undiscover()
		{
			if (discovered.Contains(UUID))
				discovered.Remove(UUID);
		}
		public void Discover(bool withFeedback = false)
		{
			if (discovered.Contains(UUID))
				return;

			Debug.Log("Discover JimStoryFile: " + name);
			discovered.Add(UUID);


		}

	}
}
