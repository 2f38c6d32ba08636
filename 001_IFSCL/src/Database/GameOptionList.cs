/*
 * Loads the option catalogue asset from Resources path BDD/GameOptionList_DB into the static
 * listeLoaded, which GameOptionREF lookups read. A missing asset leaves it null and logs an error.
 */
using System.Collections.Generic;
using UnityEngine;
using LanvoVo;
using System;

namespace IFSCL.Database{
	[CreateAssetMenu(fileName = "GameOptionList", menuName = "Evdevo/Game Option List")]
    [ExecuteInEditMode]
    [Serializable]
	public class GameOptionList : ScriptableObject{
		[SerializeField] public List<GameOptionREF> content;
		public static GameOptionList listeLoaded;
		
		#region public methods
		public static void PRE_LOAD() {
			if(Application.isEditor) DirectEditorLoading.Log ("PRE_LOAD - List Options");
			listeLoaded=Resources.Load<GameOptionList>("BDD/GameOptionList_DB");
			if(listeLoaded==null) Debug.LogError("list option scriptableObject not found");
		}
		#endregion
	}
}
