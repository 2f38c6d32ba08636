/*
 * Holds one shared DiaryFolder asset in a static Instance, filled by PRE_LOAD from the
 * "DiaryFolder_DB" resource. PRE_LOAD must run before other code reads Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace IFSCL
{
	/// <summary>
	/// This is a SINGLETON.
	/// </summary>

	[System.Serializable][CreateAssetMenu(fileName = "Diary Folder", menuName = "Evdevo/Diary Folder")]	
	public class DiaryFolder : ScriptableObject {
		[System.NonSerialized] public static DiaryFolder Instance;

		public static void PRE_LOAD(){
			if(Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("PRE_LOAD - List DiaryFolder"); //delayed log. 
			// The "as" cast leaves Instance null if the loaded object is not a DiaryFolder.
			Instance = GameSceneData.ResourcesLoadReplacement_DB("DiaryFolder_DB") as DiaryFolder; 
		}
	}
}
