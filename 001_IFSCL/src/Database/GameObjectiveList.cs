/*
 * Holds the objective and challenge catalogue as an asset and tracks, through the static
 * listeLoaded, which objective and challenge instances belong to the current game. PRE_LOAD fills
 * listeLoaded. GetREF calls it when needed, but most other static methods read listeLoaded
 * directly, so the asset must be loaded before they run. LoadFromGameSave clears both per-game
 * lists, then rebuilds them from saved key/value pairs and marks the completed ones without
 * feedback. GameObjectiveREF wraps one objective enum with its editor colour, translated name and
 * add/remove helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using IFSCL.Save;
using IFSCL.UI;
using LanvoVo;
using IFSCL;
using System;

namespace IFSCL.Database{
	[CreateAssetMenu(fileName = "GameObjectiveList", menuName = "Evdevo/Game Objective List")]
    [ExecuteInEditMode]
    [Serializable]
	public class GameObjectiveList : ScriptableObject{
		/// <summary>
		/// GetREF and GetRandom search this catalogue; GetREF returns the first entry whose obj
		/// matches, so any later duplicate of the same enum is never returned.
		/// </summary>
		[SerializeField] public List<GameObjectiveREF> content=new List<GameObjectiveREF>();
		/// <summary>
		/// Objective instances of the running game. Raz_FromRestart empties it, and the lookup and
		/// completion methods scan it in list order.
		/// </summary>
		public List<GameObjectiveInstance> objectivesGameListe = new List<GameObjectiveInstance>();
		public List<GameObjectiveInstance> challengesGameListe = new List<GameObjectiveInstance>();
		/// <summary>
		/// Null until PRE_LOAD finds the asset; call PRE_LOAD or GetREF before the other static
		/// methods here.
		/// </summary>
		public static GameObjectiveList listeLoaded;
		#region public methods
		public static void PRE_LOAD() {
			if(Application.isEditor) DirectEditorLoading.Log ("PRE_LOAD - List GameObjectiveList");
			// The as cast leaves listeLoaded null when nothing of this type comes back, which the
			// next line reports.
			listeLoaded=GameSceneData.ResourcesLoadReplacement_DB("GameObjectiveList_DB") as GameObjectiveList;
			if(listeLoaded==null) Debug.LogError("list option scriptableObject not found");
		}
		public static GameObjectiveREF GetREF(GameObjective _obj) {
			if(listeLoaded==null) PRE_LOAD();
			// Returns on the first match; with no match the loop body never runs, so the error is
			// logged and null is returned.
			foreach(var _gb in listeLoaded.content.Where(_gb=>_gb.obj==_obj)){
				return _gb;
			}
			Debug.LogError("cannot find REF "+_obj.ToString());
			return null;
		}
		#endregion
		#region objectives
		/// <summary>
		/// Returns the first instance in list order that is in the current game and not completed,
		/// or null if there is none.
		/// </summary>
		public static GameObjectiveInstance GetLatestUncompletedObjective() {
			foreach(var _gb in listeLoaded.objectivesGameListe){
				if(_gb.IsAddedToCurrentGame(false) && !_gb.completed){
					return _gb;
				}
			}
			return null;
		}
		public static GameObjectiveREF GetRandom() {
			// Random.Range with ints excludes the upper bound, so the index runs from 0 to
			// Count-1. With an empty catalogue it is 0 and the indexer throws.
			return listeLoaded.content[UnityEngine.Random.Range(0,listeLoaded.content.Count)];
		}
		/// <summary>
		/// Completes only the first matching instance; if no instance matches, nothing happens.
		/// </summary>
		public static void CompleteAnObjective(GameObjective _obj,bool _withFeedback=true) {
			foreach(var _gb in listeLoaded.objectivesGameListe){
				if(_gb.objectiveRef.obj==_obj){
					_gb.Complete(_withFeedback);
					return;
				}
			}
		}
		public static void RemoveCompletedObjectives() {
			// Iterating backwards keeps the indices still to be visited valid if RemoveFromGame
			// shortens this list during the loop.
			for (int _index = listeLoaded.objectivesGameListe.Count - 1; _index >= 0; _index--)
			{
				if(listeLoaded.objectivesGameListe[_index]!=null){
					if(listeLoaded.objectivesGameListe[_index].completed){
						listeLoaded.objectivesGameListe[_index].RemoveFromGame();
					}
				}
			}
		}
		public static void RemoveAllObjectives() {
			Debug.Log("RemoveAllObjectives");
			for (int _index = listeLoaded.objectivesGameListe.Count - 1; _index >= 0; _index--)
			{
				if(listeLoaded.objectivesGameListe[_index]!=null){
					listeLoaded.objectivesGameListe[_index].RemoveFromGame();
				}
			}
		}
		/// <summary>
		/// Clears both per-game lists but keeps the catalogue; does nothing before the asset is
		/// loaded.
		/// </summary>
		public static void Raz_FromRestart() {
			if(listeLoaded){
				listeLoaded.objectivesGameListe.Clear();
				listeLoaded.challengesGameListe.Clear();
			}
		}
		/// <summary>
		/// True as soon as one uncompleted instance is found; an empty list, or one holding only
		/// completed instances, gives false.
		/// </summary>
		public static bool HasAnyObjective() {
			if (listeLoaded.objectivesGameListe.Count > 0)
			{
				for (int _index = listeLoaded.objectivesGameListe.Count - 1; _index >= 0; _index--)
				{
					if(!listeLoaded.objectivesGameListe[_index].completed){
						return true;
					}
				}
				return false;
			}
			return false;
		}
		public static void CheckAreOptionalObjective_Completed() {
			if(listeLoaded.objectivesGameListe.Count<=0)return;
			// ToList takes a snapshot, so the loop walks a fixed copy even if the list changes
			// while instances are completed.
			var _list=listeLoaded.objectivesGameListe.Where(x => x.optional).ToList();
			if(_list.Count<=0)return;
			// Skipped while save data loads, so restored objectives aren't completed by these
			// checks mid-load.
			if(SaveGameManager.isLoadingSavedGameData)return;
			foreach(var _o in _list){
				if (_o != null) {
					if (_o.objectiveRef != null) {
						if(!_o.completed){
							// The instance's own test decides; a passing optional objective is
							// completed with feedback.
							if(_o.IACheckOptionalObjectives_TryComplete()){
								_o.Complete(true);
							}	
						}
					}
				}
			}
		}
		#endregion
		#region challenges
		public static void CheckAreChallenges_Completed() {
			if(listeLoaded.challengesGameListe.Count<=0)return;
			if(SaveGameManager.isLoadingSavedGameData)return;
			// Filters run lazily per element: null instances and null refs are dropped first, then
			// completed ones, and only then is the try-complete test run. Each challenge that
			// passes is completed with feedback right away.
			foreach(var _i in listeLoaded.challengesGameListe.Where(_i => _i?.objectiveRef != null).Where(_i => !_i.completed).Where(_i => _i.IACheckChallenge_TryComplete())){
				_i.Complete(true);
			}
		}
		public static void CheckAllChallenges_Completed() {
			if(listeLoaded.challengesGameListe.Count<=0)return;
			if(SaveGameManager.isLoadingSavedGameData)return;
			// Only challenges with a ref are counted. For example, 3 counted and 3 completed calls
			// the manager, while 3 and 2 does not. With none counted, 0 equals 0 and the manager
			// is still called.
			var _listCount=0;
			var _listCountCompleted=0;
			foreach(var _i in listeLoaded.challengesGameListe.Where(_i => _i?.objectiveRef != null)){
				_listCount++;
				if(_i.completed)_listCountCompleted++;
			}
			if(_listCount==_listCountCompleted){
				ChallengeManager.instance.CallAllChallengesComplete();
			}
		}
		#endregion
		#region SaveGame
		public static void LoadFromGameSave(GameObjectiveAndChallengeData data) {
			// Clearing first keeps restored instances from piling onto the previous game's; a null
			// save leaves both lists empty.
			Raz_FromRestart();
			if(data==null)return;
			// Each key is cast back to the enum and each value becomes AddToGame's second
			// argument. The new instance is then completed without feedback, and the ?. skips a
			// null result.
			foreach(var _i in data.addedToGameComplete){
				GameObjectiveREF _f=GameObjectiveREF.GetByEnum((GameObjective)_i.Key);
				//setup optional to false this time
				var _inst=GameObjectiveInstance.AddToGame(_f, _i.Value, false,false);
				_inst?.Complete(false);
			}
			// Incomplete entries are added the same way but left open.
			foreach(var _i in data.addedToGameIncomplete){
				GameObjectiveREF _f=GameObjectiveREF.GetByEnum((GameObjective)_i.Key);
				GameObjectiveInstance.AddToGame(_f, _i.Value, false,false);
			}
		}
		#endregion
	}

	[Serializable]
	public class GameObjectiveREF{
		[SerializeField] public GameObjective obj;
		public ReadmeCat readmeCat;
		public bool isChallenge=false;
		public void Setup(GameObjective _obj){
			obj=_obj;
		}
		public static GameObjectiveREF GetByEnum(GameObjective _enum){
			return GameObjectiveList.GetREF(_enum);
		}
		public Color GetGUIColor(){
			// Cyan marks entries added to the running game; outside play mode every entry is
			// white.
			if(Application.isPlaying && GameObjectiveInstance.IsAddedToCurrentGame(obj,-1,false))return Color.cyan;
			return Color.white;
		}
		public string GetTranslatedName() {
			// none gets a placeholder, o_chooseX_for_vehicleY_X has its [X] token replaced by 1,
			// and every other value uses the text translated from its enum name.
			switch (obj){
				default:
					return MSG.GetObjective(this.obj.ToString());
				case GameObjective.none:
					return "- missingObjectiveName -";
				case GameObjective.o_chooseX_for_vehicleY_X:
					return MSG.GetObjective(this.obj.ToString()).Replace("[X]","1");
			}
		}
		/// <summary>
		/// none is ignored. The add's own feedback is used only when no bubble is given: with
		/// withFeedback true and bt set, AddToGame gets false and the bubble thought is shown
		/// instead.
		/// </summary>
		public static void AddNew(GameObjective _obj,bool withFeedback=true,BubbleT bt=BubbleT.none,bool optional=false){
			if(_obj==GameObjective.none)return;
			GameObjectiveInstance.AddToGame(
				GetByEnum(_obj), -1, (withFeedback && bt==BubbleT.none),optional
			);
			if (bt != BubbleT.none) { 
				IFSCL.UI.BubbleThoughtManager.Call(bt, "", "", "", "", false);
			}
		}
		public static void RemoveIfAdded(GameObjective _obj,int _numValue,bool _excludeIfCompleted) {
			// Fetches and removes the instance only when IsAddedToCurrentGame reports it for the
			// same enum and value.
			if(GameObjectiveInstance.IsAddedToCurrentGame(_obj,_numValue,_excludeIfCompleted)){
				GameObjectiveInstance.Get_ObjectiveInstance(GetByEnum(_obj),_numValue).RemoveFromGame();
			}
		}
	}
}
