/*
 * Holds the gameplay alert catalogue as an asset loaded into the static listeLoaded, with lookup
 * by alert type and a random pick. GetREF loads the asset on first use and returns the first entry
 * of that type, or logs an error and returns null. GetRandom needs the asset loaded already and
 * throws on an empty catalogue. GameplayAlertREF carries one alert's type, readme category and
 * time-limit flag, plus an editor colour and a translated name.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using IFSCL.UI;
using LanvoVo;
using IFSCL;
using System;

namespace IFSCL.Database{
	[CreateAssetMenu(fileName = "GameplayAlertList", menuName = "Evdevo/GameplayAlert List")]
    [ExecuteInEditMode]
    [Serializable]
	public class GameplayAlertList : ScriptableObject{
		public static GameplayAlertList listeLoaded;
		[SerializeField] public List<GameplayAlertREF> content=new List<GameplayAlertREF>();
			
		#region public methods
		public static void PRE_LOAD() {
			if(Application.isEditor) DirectEditorLoading.Log ("PRE_LOAD - List GameplayAlertList");
			listeLoaded=GameSceneData.ResourcesLoadReplacement_DB("GameplayAlertList_DB") as GameplayAlertList;
			if(listeLoaded==null) Debug.LogError("list option scriptableObject not found");
		}
		public static GameplayAlertREF GetREF(GameplayAlertType _obj) {
			if(listeLoaded==null) PRE_LOAD();
			foreach(var _gb in listeLoaded.content){
				if(_gb.obj==_obj){
					return _gb;
				}
			}
			Debug.LogError("cannot find REF "+_obj.ToString());
			return null;
		}
		#endregion
		#region tools
		public static GameplayAlertREF GetRandom() {
			return listeLoaded.content[UnityEngine.Random.Range(0,listeLoaded.content.Count)];
		}
		#endregion
	}

	[Serializable]
	public class GameplayAlertREF{
		[SerializeField] public GameplayAlertType obj;
		public ReadmeCat readmeCat;
		public bool timeLimit=false;
		public void Setup(GameplayAlertType _obj){
			obj=_obj;
		}
		public static GameplayAlertREF GetByEnum(GameplayAlertType _enum){
			return GameplayAlertList.GetREF(_enum);
		}
		public Color GetGUIColor(){

			// Red marks any entry whose enum name contains "none", not only the none value itself.
			if(obj.ToString().Contains("none"))return Color.red;
			return Color.white;
		}
		public string GetTranslatedName() {
			// none shows a placeholder; every other type uses the sentence translated from its
			// enum name.
			if (obj ==GameplayAlertType.none)return "- missingGameAlertName -";
			return MSG.GetSentence(obj.ToString());
		}
	}
}
