/*
 * Holds a set of cursor textures as a ScriptableObject asset and shares one loaded copy through
 * the static instance field. PRE_LOAD fills that field from Resources, so it must run before any
 * code reads instance.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using IFSCL;
using UnityEngine.SceneManagement;

#pragma warning disable 1591
[Serializable][CreateAssetMenu(fileName = "Cursor Set",menuName="Evdevo/Cursor Set")]
public class CursorData : ScriptableObject
{
    public static CursorData instance;

	public Texture2D menu;
	public Texture2D menu_hold;
	public Texture2D pc_default;
	public Texture2D pc_defaultHold;
	public Texture2D default_Blue;
	public Texture2D default_BlueHold;
	public Texture2D pc_default_Orange;
	public Texture2D default_Orange;

	public Texture2D map;
	public Texture2D mapHold;
	public Texture2D pc_map;
	public Texture2D pc_mapHold;

    public static void PRE_LOAD(){
        if(Application.isEditor && DebugLogList.logBeforeSceneLoad){DirectEditorLoading.Log("PRE_LOAD - CursorData");}

        // The null check keeps the first loaded asset on repeated calls. If nothing is found at
        // the resource path, Load returns null and the next call tries again.
        if(instance == null){
            instance = Resources.Load<CursorData>("BDD/CursorData_DB");
        }	
    }
}
#pragma warning restore 1591
