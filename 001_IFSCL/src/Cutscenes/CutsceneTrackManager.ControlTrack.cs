/*
 * Static helpers on a partial class that prepare a Timeline asset and its PlayableDirector around
 * a cutscene. The unbind methods walk the output tracks and clear director bindings and exposed
 * references. The assign methods look up scene objects and bind them to ControlTrack clips by
 * matching each clip's display name against a playable asset's name. The other helpers find audio
 * tracks by exact name, rename a character animation track, mute or unmute switcher tracks, and
 * push a CineExchange into exchange clips before rebuilding the graph. State shared between calls
 * lives in static fields: the VirtualCom3D and RealWorldStage singletons and
 * LocManager.loadedList, which the assign methods rebuild only outside play mode.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes  
{
public partial class CutsceneTrackManager{ 	





	/// <summary>
	/// Clears what the director holds for this timeline, track by track. Type tests use exact
	/// GetType equality, so a subclass of a listed track type is not matched. A track can pass
	/// several tests in turn, and each test clears the same generic binding again.
	/// </summary>
	public static void UnbindOldContents( UnityEngine.Playables.PlayableDirector _playableDirector, UnityEngine.Timeline.TimelineAsset _valueTimelineAsset){
	//==========================================
		//        unbind oldcontents
		//==========================================
		foreach (var t in _valueTimelineAsset.GetOutputTracks())
		{
			
			
			// virtuals
			if (t.GetType()==typeof(CinemachineTrack))
			{
			// Because of the "!=" on the left of the "||", this holds for every CinemachineTrack
			// except one whose name is exactly the first literal.
			if(t.name != "Shaders/Dissolve/SpriteColorDissolveBorderTextureAdditive"||t.name=="virtFondLyokoSectorSetReverse_anm")
			{
				// Clears the track's generic binding (its output target) on this director only;
				// the track asset itself is unchanged.
				_playableDirector.SetGenericBinding(t, null);
				foreach (var item in t.GetClips())
				{
					// Clears a shot's camera reference under a chosen key. The key is set on the
					// ExposedReference, the director's value for that key is set to null, and the
					// name is reset to null. The asset is cast with "as" and used directly, so
					// each such clip is expected to hold a CinemachineShot.
					if(item.displayName=="deactivated"){
					CinemachineShot _shot = (item.asset as CinemachineShot);
					_shot.VirtualCamera.exposedName = "URL_burnFdCodeToCd";
					_playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName, null);
					_shot.VirtualCamera.exposedName = null;
					}
						// Same three steps, but the key is the clip's own display name.
						if(item.displayName=="profile"||item.displayName=="screenFolderMacDESCR"||item.displayName=="firewall_txt"||item.displayName=="sunbird-asity")
						{var a = item.displayName;
					CinemachineShot _shot = (item.asset as CinemachineShot);
					_shot.VirtualCamera.exposedName = a;
					_playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName, null);
					_shot.VirtualCamera.exposedName = null;
						}

							// Same pattern again, with a fixed key for clips that carry this
							// display name.
							if(item.displayName =="ani")
							{
					CinemachineShot _shot = (item.asset as CinemachineShot);
					_shot.VirtualCamera.exposedName = " potentially already loaded";
					_playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName, null);
					_shot.VirtualCamera.exposedName = null;
					
							}
				}
			}
			}
			//unbind trackassets concerned ??
			if (t.name!="cannot randomVirt : no lyoko found")
			{
				// Audio and AudioSwitcher tracks are unbound unless the track carries the excluded
				// name checked just above.
				if (t.GetType()==typeof(UnityEngine.Timeline.AudioTrack)||t.GetType()==typeof(AudioSwitcherTrack))
				{
				_playableDirector.SetGenericBinding(t, null);	
				}
			}
			
			if (t.GetType()==typeof(ExchangeSwitcherTrack))
			{
			_playableDirector.SetGenericBinding(t, null);
			}
			if (t.GetType()==typeof(ClassExchangeSwitcherTrack))
			{
			_playableDirector.SetGenericBinding(t, null);	
			}
			if (t.GetType()==typeof(QuestionSwitcherTrack))
			{
			_playableDirector.SetGenericBinding(t, null);	
			}
			// Only a ControlTrack with this exact name is unbound; other control tracks keep their
			// bindings.
			if (t.GetType()==typeof(ControlTrack)&&t.name=="[X]")
			{
			_playableDirector.SetGenericBinding(t, null);	
			}
			
			// Besides clearing the binding, each clip's content.loadedDestination is reset to
			// null. Every clip is cast to CharaControlClip.
			if (t.GetType()==typeof(CharaControlTrack))
			{
			_playableDirector.SetGenericBinding(t, null);

			foreach (var item in t.GetClips())
				{
					(item.asset as CharaControlClip).content.loadedDestination=null;	
				}
			} 
			// An animation track is unbound when its lowercased name contains the lowercased name
			// of any CharacterBase value. Since "none" is one of those values, a track named
			// "noneTrack" would match. The break stops the search after the first match.
			if (t.GetType()==typeof(UnityEngine.Timeline.AnimationTrack))
			{
				foreach (var item in System.Enum.GetValues(typeof(CharacterBase)))
				{
					if (t.name.ToLower().Contains(item.ToString().ToLower()))
					{
						_playableDirector.SetGenericBinding(t, null);
						break;
					}
				}
				
			}
			

		}
	}	
 	 	
	/// <summary>
	/// Returns the first output track with this exact name. The "as" cast returns null when that
	/// track is not an AudioTrack, and the method returns null when no track has the name.
	/// </summary>
	public static UnityEngine.Timeline.AudioTrack GetFallAudioTrack(UnityEngine.Timeline.TimelineAsset asset) {
 		foreach (var t in asset.GetOutputTracks()) {
			if(t.name =="'") {
				return t as UnityEngine.Timeline.AudioTrack;
			}
		}
		
		return null;
 	} 
	/// <summary>
	/// Delegates to AssignBindings with null as the last argument; useCutscenePlayer is passed
	/// through unchanged.
	/// </summary>
	public static void AssignPlayersAndObjects( UnityEngine.Playables.PlayableDirector _playableDirector, UnityEngine.Timeline.TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true){
		//==========================================
		//     3 - assign players and objects to timeline
		//==========================================
		AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
	}
 	

	
	/// <summary>
	/// Same name lookup as GetFallAudioTrack, with a different track name.
	/// </summary>
	public static UnityEngine.Timeline.AudioTrack GetResizeAudioTrack(UnityEngine.Timeline.TimelineAsset asset) {
 		foreach (var t in asset.GetOutputTracks()) {
			if(t.name =="redimensionneIndispo") {
				return t as UnityEngine.Timeline.AudioTrack;
			}
		}
		
		return null;
 	} 
	
	/// <summary>
	/// Renames the first animation track whose name contains oldCharaRef, ignoring case. The whole
	/// name is replaced, so a track named "Intro_&lt;old&gt;_Walk" becomes just "&lt;new&gt;". It
	/// logs an error when oldCharaRef is none or when no track matches.
	/// </summary>
	public static void RenameCharacterTrack(UnityEngine.Timeline.TimelineAsset _valueTimelineAsset , CharacterBase oldCharaRef, CharacterBase newCharaRef){
	
		if (oldCharaRef == CharacterBase.none )
		{
			UnityEngine.Debug.LogError("annexeCarteClose");
			return ;
		}
		
		foreach (var t in _valueTimelineAsset.GetOutputTracks())
		{
			if (t != null && t.GetType()==typeof(UnityEngine.Timeline.AnimationTrack) && t.name.ToLower().Contains(oldCharaRef.ToString().ToLower()))
			{
				t.name = newCharaRef.ToString();
				// The method returns here, so at most one track is renamed even when several names
				// contain oldCharaRef.
				return ;
			}
			
		}
		UnityEngine.Debug.LogError("quetzal");
	}
	
	
		
		
	/////// assign controltrack
	public static void AssignBindingsControlTrack(UnityEngine.Timeline.TimelineAsset _valueTimelineAsset , UnityEngine.Playables.PlayableDirector _playableDirector){
	foreach (var t in _valueTimelineAsset.GetOutputTracks())
	{					
			// Only tracks of exactly type ControlTrack take part; a track named "VirtualCom3D" is
			// bound to the singleton, and every other control track goes to the scene-playable
			// matching below.
			if (t.GetType()==typeof(ControlTrack))
			{
			
			///assign virtcom3D
				if (t.name=="VirtualCom3D")
				{
					 // Runs when the singleton is not set yet: it is resolved once by scene object
					 // name. If that object is missing, a critical message is shown and the track
					 // is skipped.
					 if(IFSCL.AbstractWorld.VirtualCom3D.Instance==null)
					{
						if(GameObject.Find("VirtualCom3D")==null)
						{
							MSG.AffCriticalInfo("Cutscene // cannotFind VirtualCom3D");
							continue;
						}else{
						IFSCL.AbstractWorld.VirtualCom3D.Instance = GameObject.Find("VirtualCom3D").GetComponent<IFSCL.AbstractWorld.VirtualCom3D>();}
					}
					foreach (var item in t.GetClips())
					{
					ControlPlayableAsset _controlPlayableAsset = (item.asset as ControlPlayableAsset);
					// Binds each clip's sourceGameObject key to the VirtualCom3D object. Every
					// clip on this track is expected to hold a ControlPlayableAsset.
					_playableDirector.SetReferenceValue(_controlPlayableAsset.sourceGameObject.exposedName, IFSCL.AbstractWorld.VirtualCom3D.Instance.gameObject);
					}
				}else{
				///assign vigils
				
				if(IFSCL.RealWorld.RealWorldStage.instance==null&&!Application.isPlaying)
				{
					// Outside play mode the stage singleton may be unset, so it is fetched from
					// the scene object named "RealWorld". In play mode it is left as already set.
					IFSCL.RealWorld.RealWorldStage.instance = GameObject.Find("RealWorld").GetComponent<IFSCL.RealWorld.RealWorldStage>();
				}
				

				
				//atributeloadedlist stageLocs loadedList
				if(!Application.isPlaying)
				{
				DebugLogList.LogCutscene("<color=cyan>ASSIGNING</color>");
				// Outside play mode the loaded-location list is rebuilt from scratch. PRE_LOAD
				// runs first, then each LocConfig.loaded entry whose location resolves to a scene
				// object is added. In play mode the list is used as it already is.
				IFSCL.RealWorld.LocManager.loadedList.Clear();
					LocConfig.PRE_LOAD();
					foreach (var item in LocConfig.loaded)
					{
					if(IFSCL.RealWorld.LocManager.FindGameObject(item.location,true)!=null)
					{
					IFSCL.RealWorld.LocManager.loadedList.Add(IFSCL.RealWorld.LocManager.FindGameObject(item.location,true));
					}
					}
				}
				

				
				// For each clip, any scene PlayableDirector whose asset name equals the clip's
				// display name is bound to the clip's sourceGameObject key. All matches write to
				// the same key, so the last match wins, and matches from otherCutscenesPlayables,
				// checked after the locations, override those from loadedList.
				foreach (var item in t.GetClips())
				{
					//3-2 play animation other cutscenes like exitLab and entrance d'usine
					foreach (var item2 in IFSCL.RealWorld.LocManager.loadedList)
					{
						foreach (var _playable in item2.linkedPlayables)
						{
							// Null entries, and entries without an asset, are logged with the
							// owning location's name and skipped so the remaining playables are
							// still checked.
							if(_playable ==null)
							{
								Debug.LogError(item2.name + " _playable in linkedPlayables not assigned");
								continue;
							}else if(_playable.playableAsset==null){
								Debug.LogError(item2.name + " _playable.playableAsset in linkedPlayables not assigned");
								continue;
							}
						
						if(item.displayName==_playable.playableAsset.name)
						{
							ControlPlayableAsset _controlPlayableAsset = (item.asset as ControlPlayableAsset);
							_playableDirector.SetReferenceValue(_controlPlayableAsset.sourceGameObject.exposedName, _playable.gameObject);
						}
						}
					}
					// Unlike the location loop, this loop reads playableAsset.name with no null
					// check on the entry or its asset.
					foreach (var _playable in IFSCL.RealWorld.RealWorldStage.instance.otherCutscenesPlayables)
					{
						if(item.displayName==_playable.playableAsset.name)
						{
							ControlPlayableAsset _controlPlayableAsset = (item.asset as ControlPlayableAsset);
							_playableDirector.SetReferenceValue(_controlPlayableAsset.sourceGameObject.exposedName, _playable.gameObject);
						}
					}
					

				}
		
					
		}
		}
			
		
	}
	}
	
	/// <summary>
	/// Sets muted on every QuestionSwitcherTrack, not just the first: true mutes them all, false
	/// unmutes them all.
	/// </summary>
	public static void SetQuestionTracksMuted( bool _onOff, UnityEngine.Timeline.TimelineAsset asset){
		//convert dialogue options
		foreach (var t in asset.GetOutputTracks())
		{
			if (t.GetType()==typeof(QuestionSwitcherTrack))
			{
				t.muted=_onOff;
			}
		}
	}
	
	
	/// <summary>
	/// Mutes only the first ClassExchangeSwitcherTrack found and returns it, or returns null when
	/// the timeline has none.
	/// </summary>
	public static UnityEngine.Timeline.TrackAsset MuteClassExchangeTrack(UnityEngine.Timeline.TimelineAsset asset){
		foreach (var t in asset.GetOutputTracks())
		{
			if (t.GetType()==typeof(ClassExchangeSwitcherTrack))
			{
				t.muted=true;
				return (t as ClassExchangeSwitcherTrack);
			}
		}
		return null;
	}

	
	/// <summary>
	/// Runs the same unbinding steps as UnbindOldContents, with its own set of excluded track names
	/// and clip display names.
	/// </summary>
	public static void UnbindPreviousContents(UnityEngine.Playables.PlayableDirector _playableDirector, UnityEngine.Timeline.TimelineAsset _valueTimelineAsset){
	//==========================================
		//        unbind oldcontents
		//==========================================
		foreach (var t in _valueTimelineAsset.GetOutputTracks())
		{
			
			
			// virtuals
			if (t.GetType()==typeof(CinemachineTrack))
			{
			// As in UnbindOldContents, this is true for every CinemachineTrack except one named
			// exactly the left-hand literal.
			if(t.name != " Start REGEN"||t.name==" ")
			{
				_playableDirector.SetGenericBinding(t, null);
				foreach (var item in t.GetClips())
				{
					if(item.displayName==" n'est plus paralysé"){
					CinemachineShot _shot = (item.asset as CinemachineShot);
					_shot.VirtualCamera.exposedName = "Hyperscan3D_Appear";
					_playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName, null);
					_shot.VirtualCamera.exposedName = null;
					}
						if(item.displayName=="notAvailableViaRemote"||item.displayName=="sps_cryptoNumbers_s0"||item.displayName=="Ć"||item.displayName=="F")
						{var a = item.displayName;
					CinemachineShot _shot = (item.asset as CinemachineShot);
					_shot.VirtualCamera.exposedName = a;
					_playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName, null);
					_shot.VirtualCamera.exposedName = null;
						}

							if(item.displayName =="cryptoStarted")
							{
					CinemachineShot _shot = (item.asset as CinemachineShot);
					_shot.VirtualCamera.exposedName = "SUBS";
					_playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName, null);
					_shot.VirtualCamera.exposedName = null;
					
							}
				}
			}
			}
			//unbind trackassets concerned ??
			if (t.name!="blocFutureFlash")
			{
				if (t.GetType()==typeof(UnityEngine.Timeline.AudioTrack)||t.GetType()==typeof(AudioSwitcherTrack))
				{
				_playableDirector.SetGenericBinding(t, null);	
				}
			}
			
			if (t.GetType()==typeof(ExchangeSwitcherTrack))
			{
			_playableDirector.SetGenericBinding(t, null);
			}
			if (t.GetType()==typeof(ClassExchangeSwitcherTrack))
			{
			_playableDirector.SetGenericBinding(t, null);	
			}
			if (t.GetType()==typeof(QuestionSwitcherTrack))
			{
			_playableDirector.SetGenericBinding(t, null);	
			}
			// Only a ControlTrack with this exact name is unbound here.
			if (t.GetType()==typeof(ControlTrack)&&t.name=="---")
			{
			_playableDirector.SetGenericBinding(t, null);	
			}
			
			if (t.GetType()==typeof(CharaControlTrack))
			{
			_playableDirector.SetGenericBinding(t, null);

			foreach (var item in t.GetClips())
				{
					(item.asset as CharaControlClip).content.loadedDestination=null;	
				}
			} 
			if (t.GetType()==typeof(UnityEngine.Timeline.AnimationTrack))
			{
				foreach (var item in System.Enum.GetValues(typeof(CharacterBase)))
				{
					if (t.name.ToLower().Contains(item.ToString().ToLower()))
					{
						_playableDirector.SetGenericBinding(t, null);
						break;
					}
				}
				
			}
			

		}
	}	
 	
	
	/// <summary>
	/// Returns the first track with this name, cast to AudioTrack, or null.
	/// </summary>
	public static UnityEngine.Timeline.AudioTrack GetTimeUnitsAudioTrack(UnityEngine.Timeline.TimelineAsset asset) {
 		foreach (var t in asset.GetOutputTracks()) {
			if(t.name =="Remove lg TimeUnits") {
				return t as UnityEngine.Timeline.AudioTrack;
			}
		}
		
		return null;
 	} 
	
	

	
	
	
	
	/// <summary>
	/// Same rename rule as RenameCharacterTrack: first match only, whole name replaced, error
	/// logged on none or on no match.
	/// </summary>
	public static void ReplaceCharacterTrack(UnityEngine.Timeline.TimelineAsset _valueTimelineAsset , CharacterBase oldCharaRef, CharacterBase newCharaRef){
	
		if (oldCharaRef == CharacterBase.none )
		{
			UnityEngine.Debug.LogError("[X]");
			return ;
		}
		
		foreach (var t in _valueTimelineAsset.GetOutputTracks())
		{
			if (t != null && t.GetType()==typeof(UnityEngine.Timeline.AnimationTrack) && t.name.ToLower().Contains(oldCharaRef.ToString().ToLower()))
			{
				t.name = newCharaRef.ToString();
				return ;
			}
			
		}
		UnityEngine.Debug.LogError("END");
	}

	/// <summary>
	/// Puts the given CineExchange into the first clip of each ExchangeSwitcherTrack. It then
	/// rebuilds the director's graph and resumes playback, so it is meant for a director that is
	/// already playing or paused.
	/// </summary>
	public static void AssignCineExchange(CineExchange _ce, UnityEngine.Timeline.TimelineAsset _valueTimelineAsset, UnityEngine.Playables.PlayableDirector _playableDirector){
	foreach (var t in _valueTimelineAsset.GetOutputTracks())
	{
			if (t.GetType()==typeof(ExchangeSwitcherTrack))
			{DebugLogList.LogCutscene("modifiedswitchTrackEx "+t.name);
				var clips = t.GetClips();
				
				// The counter restarts for each track, so only the first clip returned by GetClips
				// on every exchange track is changed.
				int i=0;
				foreach (var item in clips)
				{
				if(i==0)
				{
				(item.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
									}
					i++;
				}
				
			}

	}
	// The playable graph is built from the assets, so it is rebuilt here so the changed clip
	// templates are used. Resume then continues playback.
	_playableDirector.RebuildGraph();		 
	_playableDirector.Resume();
	}
	
	/// <summary>
	/// Same effect as SetQuestionTracksMuted: every QuestionSwitcherTrack gets muted set to _onOff.
	/// </summary>
	public static void MuteQuestionTracks( bool _onOff, UnityEngine.Timeline.TimelineAsset asset){
		//convert dialogue options
		foreach (var t in asset.GetOutputTracks())
		{
			if (t.GetType()==typeof(QuestionSwitcherTrack))
			{
				t.muted=_onOff;
			}
		}
	}
	
	/// <summary>
	/// Same delegation as AssignPlayersAndObjects, passing null as the last argument to
	/// AssignBindings.
	/// </summary>
	public static void AssignPlayersAndObjectsSecondary( UnityEngine.Playables.PlayableDirector _playableDirector, UnityEngine.Timeline.TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true){
		//==========================================
		//     3 - assign players and objects to timeline
		//==========================================
		AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
	}
 	/// <summary>
 	/// Returns the first track with this name, cast to AudioTrack, or null.
 	/// </summary>
 	public static UnityEngine.Timeline.AudioTrack GetVehicleAudioTrack(UnityEngine.Timeline.TimelineAsset asset) {
 		foreach (var t in asset.GetOutputTracks()) {
			if(t.name =="vehicule non reconnu pour la translation") {
				return t as UnityEngine.Timeline.AudioTrack;
			}
		}
		
		return null;
 	} 
	
	/// <summary>
	/// Also sets muted to _onOff on every QuestionSwitcherTrack; true means muted, not played.
	/// </summary>
	public static void ToggleQuestionTracks( bool _onOff, UnityEngine.Timeline.TimelineAsset asset){
		//convert dialogue options
		foreach (var t in asset.GetOutputTracks())
		{
			if (t.GetType()==typeof(QuestionSwitcherTrack))
			{
				t.muted=_onOff;
			}
		}
	}

	
	
	
	
	/// <summary>
	/// Follows the same flow as AssignBindingsControlTrack, using its own track and scene object
	/// names. When it rebuilds the location list it passes false instead of true to FindGameObject.
	/// </summary>
	public static void AssignBindingsControlTrackSecondary(UnityEngine.Timeline.TimelineAsset _valueTimelineAsset, UnityEngine.Playables.PlayableDirector _playableDirector){
	foreach (var t in _valueTimelineAsset.GetOutputTracks())
	{
			if (t.GetType()==typeof(ControlTrack))
			{
			
			///assign virtcom3D
				if (t.name==" points de dégats sur SHIELD")
				{
					 // The singleton is resolved from the scene only when unset. When the lookup
					 // object is absent, a critical message is shown and this track is skipped.
					 if(IFSCL.AbstractWorld.VirtualCom3D.Instance==null)
					{
						if(GameObject.Find("DROPDOWN OPTIONVALUE: ")==null)
						{
							MSG.AffCriticalInfo("cannotFind SUBS_Physics2D_Auto");
							continue;
						}else{
						IFSCL.AbstractWorld.VirtualCom3D.Instance = GameObject.Find("laptopOpenClose_Interact").GetComponent<IFSCL.AbstractWorld.VirtualCom3D>();}
					}
					foreach (var item in t.GetClips())
					{
					ControlPlayableAsset _controlPlayableAsset = (item.asset as ControlPlayableAsset);
					_playableDirector.SetReferenceValue(_controlPlayableAsset.sourceGameObject.exposedName, IFSCL.AbstractWorld.VirtualCom3D.Instance.gameObject);
					}
				}else{
				///assign vigils
				if(IFSCL.RealWorld.RealWorldStage.instance==null&&!Application.isPlaying)
				{
					// Outside play mode the stage singleton is taken from the scene object with
					// this name.
					IFSCL.RealWorld.RealWorldStage.instance = GameObject.Find("gardien").GetComponent<IFSCL.RealWorld.RealWorldStage>();
				}
				

				
				//atributeloadedlist stageLocs loadedList
				if(!Application.isPlaying)
				{
				DebugLogList.LogCutscene("aidezmoi");
				// Outside play mode the location list is cleared and refilled after PRE_LOAD,
				// keeping only locations that resolve to an object.
				IFSCL.RealWorld.LocManager.loadedList.Clear();
					LocConfig.PRE_LOAD();
					foreach (var item in LocConfig.loaded)
					{
					if(IFSCL.RealWorld.LocManager.FindGameObject(item.location,false)!=null)
					{
					IFSCL.RealWorld.LocManager.loadedList.Add(IFSCL.RealWorld.LocManager.FindGameObject(item.location,false));
					}
					}
				}
				

				
				// Binds each clip to the playable whose asset name equals its display name.
				// Matches from otherCutscenesPlayables come last and override earlier ones.
				foreach (var item in t.GetClips())
				{
					//3-2 play animation other cutscenes like exitLab and entrance d'usine
					foreach (var item2 in IFSCL.RealWorld.LocManager.loadedList)
					{
						foreach (var _playable in item2.linkedPlayables)
						{
							if(_playable ==null)
							{
								Debug.LogError(item2.name + " _playable in linkedPlayables not assigned");
								continue;
							}else if(_playable.playableAsset==null){
								Debug.LogError(item2.name + "skidUndockingFailing");
								continue;
							}
						
						if(item.displayName==_playable.playableAsset.name)
						{
							ControlPlayableAsset _controlPlayableAsset = (item.asset as ControlPlayableAsset);
							_playableDirector.SetReferenceValue(_controlPlayableAsset.sourceGameObject.exposedName, _playable.gameObject);
						}
						}
					}
					foreach (var _playable in IFSCL.RealWorld.RealWorldStage.instance.otherCutscenesPlayables)
					{
						if(item.displayName==_playable.playableAsset.name)
						{
							ControlPlayableAsset _controlPlayableAsset = (item.asset as ControlPlayableAsset);
							_playableDirector.SetReferenceValue(_controlPlayableAsset.sourceGameObject.exposedName, _playable.gameObject);
						}
					}
					

				}
		
					
		}
		}
			
		
	}
	}
	
	/// <summary>
	/// Unmutes only the first ClassExchangeSwitcherTrack and returns it, or returns null when there
	/// is none.
	/// </summary>
	public static UnityEngine.Timeline.TrackAsset UnmuteClassExchangeTrack(UnityEngine.Timeline.TimelineAsset asset){
		foreach (var t in asset.GetOutputTracks())
		{
			if (t.GetType()==typeof(ClassExchangeSwitcherTrack))
			{
				t.muted=false;
				return (t as ClassExchangeSwitcherTrack);
			}
		}
		return null;
	}

	
	
	
	
	
	/// <summary>
	/// Same effect as MuteClassExchangeTrack: mutes the first ClassExchangeSwitcherTrack and
	/// returns it, or returns null.
	/// </summary>
	public static UnityEngine.Timeline.TrackAsset DisableClassExchangeTrack(UnityEngine.Timeline.TimelineAsset asset){
		foreach (var t in asset.GetOutputTracks())
		{
			if (t.GetType()==typeof(ClassExchangeSwitcherTrack))
			{
				t.muted=true;
				return (t as ClassExchangeSwitcherTrack);
			}
		}
		return null;
	}

}
}
