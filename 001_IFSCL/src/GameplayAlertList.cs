/*
 * Holds a serialized list of alert references and gives static lookups over one shared loaded
 * instance. PRE_LOAD fills listeLoaded; GetREF loads it on first use, while GetRandom expects it
 * already loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
	[System.Serializable]
	[CreateAssetMenu(fileName = "GameplayAlertList", menuName = "Evdevo/GameplayAlert List")]
	[ExecuteInEditMode]
	public class GameplayAlertList : ScriptableObject
	{
		[SerializeField]
		public List<GameplayAlertREF> content = new List<GameplayAlertREF>();

		public static GameplayAlertList listeLoaded;

		[SerializeField]
		public static List<GameplayAlertType> currentGameListe = new List<GameplayAlertType>();

		public static void PRE_LOAD()
		{
			if (Application.isEditor)
			{
				global::DirectEditorLoading.Log("PRE_LOAD - List GameplayAlertList");
			}

			GameplayAlertList.listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("GameplayAlertList_DB") as GameplayAlertList;

			if (GameplayAlertList.listeLoaded == null)
			{
				Debug.LogError("list option scriptableObject not found");
			}
		}

		public static GameplayAlertREF GetRandom()
		{
			// Integer Random.Range excludes its upper bound, so with 3 entries the index is 0, 1
			// or 2; an empty list makes the indexer throw.
			return GameplayAlertList.listeLoaded.content[UnityEngine.Random.Range(0, GameplayAlertList.listeLoaded.content.Count)];
		}

		public static GameplayAlertREF GetREF(GameplayAlertType _obj)
		{
			if (GameplayAlertList.listeLoaded == null)
			{
				GameplayAlertList.PRE_LOAD();
			}

			// A linear scan returns the first matching entry, so later duplicates are never
			// reached.
			foreach (GameplayAlertREF alertRef in GameplayAlertList.listeLoaded.content)
			{
				if (alertRef.obj == _obj)
				{
					return alertRef;
				}
			}

			Debug.LogError("cannot find REF " + _obj.ToString());
			// No match gives null, so callers must check the result.
			return null;
		}
	}
}
