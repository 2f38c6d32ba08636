/*
 * Stores settings for each interaction (a duration, restricted characters and a required TP cost)
 * in one asset indexed by RkInteractionType. GetREF loads the asset on first use and returns the
 * first entry whose obj matches. When none matches, it logs an error and returns null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace IFSCL.Database
{
	[System.Serializable]
	[ExecuteInEditMode]
	[CreateAssetMenu(fileName = "RkInteractionList", menuName = "Evdevo/RkInteraction List")]
	public class RkInteractionList : ScriptableObject
	{
		[SerializeField]
		public List<RkInteractionREF> content = new List<RkInteractionREF>();

		public static RkInteractionList listeLoaded;

		public static void PRE_LOAD()
		{
			if (Application.isEditor)
				DirectEditorLoading.Log("PRE_LOAD - List " + nameof(RkInteractionList));
			listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("RkInteractionList_DB") as RkInteractionList;
			if (listeLoaded == null)
				Debug.LogError("list option scriptableObject not found");
		}

		public static RkInteractionREF GetREF(RkInteractionType _obj)
		{
			if (listeLoaded == null)
				PRE_LOAD();

			foreach (RkInteractionREF _list in listeLoaded.content)
				if (_list.obj == _obj)
					return _list;

			Debug.LogError("cannot find REF " + _obj.ToString());
			return null;
		}
		public static RkInteractionREF GetRandom()
		{
			// Unlike GetREF, this does not load the list, so PRE_LOAD or GetREF must have run
			// first.
			return listeLoaded.content[Random.Range(0, listeLoaded.content.Count)];
		}
	}

	[System.Serializable]
	public class RkInteractionREF
	{
		[SerializeField]
		public RkInteractionType obj;
		public float duration = 10;

		public List<CharacterBase> restrictedCharas = new List<CharacterBase>();

		public int requiredTP = 0;

		public void Setup(RkInteractionType _obj)
		{
			obj = _obj;
		}
		public static RkInteractionREF GetByEnum(RkInteractionType _enum)
		{
			return RkInteractionList.GetREF(_enum);
		}

		public Color GetGUIColor()
		{
			// Entries left at a value whose name contains "none" show red.
			return obj.ToString().Contains("none") ? Color.red : Color.white;
		}
		public string GetTextForButton()
		{
			// The none value shows a placeholder; other values use the enum name as the
			// localization key.
			if (obj == RkInteractionType.none)
				return "- missingName -";
			return MSG.GetWord(obj.ToString());
		}
		public int GetRequiredTEP()
		{
			return requiredTP;
		}
	}
}
