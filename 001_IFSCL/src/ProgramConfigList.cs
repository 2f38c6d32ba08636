using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Sirenix.OdinInspector;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace IFSCL {
	[System.Serializable]
	[CreateAssetMenu(fileName = "ProgramConfigList", menuName = "Evdevo/Program Config List")]
	[ExecuteInEditMode]
	public class ProgramConfigList : ScriptableObject {
		public static ProgramConfigList listeLoaded;

		[SerializeField]
		public List<ProgramConfigREF> content;
		
		//GET REF
		

		public static ProgramConfigREF GetREF(ProgramConfigName _refName) {
			if(listeLoaded == null) {
				PRE_LOAD ();
			}

			foreach(ProgramConfigREF test in listeLoaded.content) {
				if(test.nom == _refName) {
					return test;
				}
			}

			Debug.LogError ("cannot find REF " + _refName);
			return null;
		}


		//PRE_LOAD
		public static void PRE_LOAD() {
			if (Application.isEditor) { DirectEditorLoading.Log("PRE_LOAD - List ProgramConfig"); }
			listeLoaded = Resources.Load<ProgramConfigList> ("BDD/ProgramConfigList_DB");
			if(listeLoaded == null) {
				Debug.LogError ("list option scriptableObject not found");
			}
		}
	}
}
