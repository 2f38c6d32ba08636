using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System.Linq;
using System.Collections.Generic;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using JetBrains.Annotations;
using UnityEngine.Rendering;
using UnityEngine.Video;

namespace IFSCL.Cutscenes
{
	public class CutsceneContainer : MegaReceiver
	{
		/// <summary>
		/// Every awakened container adds itself here and is only removed in bulk by
		/// RAZ_FromRestart; lookups by timeline asset scan this list in order and return the first
		/// match.
		/// </summary>
		public static List<CutsceneContainer> liste = new List<CutsceneContainer>();

		public PlayableDirector linkedDirector;

		/// <summary>
		/// Index of this container in its chapter step; the step's task for it is completed when
		/// the cutscene ends.
		/// </summary>
		public int thisContainerNumber;
		/// <summary>
		/// Set on a loading step's cutscene: when it ends, the step's loading check is called back.
		/// </summary>
		public bool onLoadingCheck;
		/// <summary>
		/// Text shown on the end fade (toEndTransitionText); 0 when there is none.
		/// </summary>
		public int toEndHasTransitionText;
		public string toEndTransitionText;
		/// <summary>
		/// Where the game goes when the cutscene ends (see LocationState), and the location it
		/// names for the log.
		/// </summary>
		public LocationState terminateLocationState;
		public LocationProperty terminateLocation;

		/// <summary>
		/// The container of the cutscene that is playing (its director plays), or null.
		/// </summary>
		public static CutsceneContainer GetInstance
		{
			get
			{
				foreach (CutsceneContainer cont in liste) {
					if(cont != null && cont.IsRunning()) return cont;
				}
				return null;
			}
		}

		/// <summary>
		/// True while this container's director plays its timeline.
		/// </summary>
		public bool IsRunning()
		{
			return linkedDirector != null && linkedDirector.playableAsset != null && linkedDirector.state == PlayState.Playing;
		}

		/// <summary>
		/// The container's own end: the characters its spawners made are cleared (as
		/// clearCharaSpawn says) and its hidden child container stays hidden.
		/// </summary>
		public void OnEnded()
		{
			TryClearCharaSpawners();
			DeactivateChildContainer();
		}

		#region methods for cutscene manager
		public static CutsceneContainer GetContainer(TimelineAsset _timelineAsset){
			foreach (CutsceneContainer cont in liste) {
				if(cont.linkedDirector != null && cont.linkedDirector.playableAsset == _timelineAsset) return cont;
			}
			return null;
		}

		public static void RAZ_FromRestart()
		{
			liste.Clear();
		}

		public void DirectPlayRuntime()
		{
			// Only one cutscene can run at a time; the running one is ended and this request is
			// dropped rather than queued.
			if(CutsceneManager.IsPlayingCutscene()){
				MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '"+CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play '" + linkedDirector.playableAsset.name + "' (eventCaller="+name+")");
				CutsceneManager.SkipOrEndCurrent(false, false, true);
				return;
			}

			if(linkedDirector == null) MSG.AffCriticalInfo("cannot findlinkedDirector to play cutscene (cineEvent=" + name + ")");
			else CutsceneManager.SetAndPlayCutscene(linkedDirector.playableAsset as TimelineAsset,DirectorWrapMode.None,true,this,true);
		}

		public void StopTest()
		{
			if(Application.isPlaying){
				GameObject.Find("CutscenePlayer").GetComponent<CutscenePlayer>();
				TryClearCharaSpawners();
				DeactivateChildContainer();
			}
		}
		public void Awake(){
			if(!liste.Contains(this)) liste.Add(this);
			// Light containers must start with no director, while every other container must have
			// one that does not play on awake.
			if(GetType () == typeof(LightCutsceneContainer)){
				if(linkedDirector != null){
					Debug.LogError ("linkedDirector should be null on awake for LightCutscene");
				}
			}else if(linkedDirector.playOnAwake) Debug.LogError("linkedDirector"+name+"shouldn't be set as playable on awake");
			
		}

		public void LateUpdate()
		{
			if(videoPlayer != null){
				// Playback speed follows game speed, so a time scale of 0.5 plays the video at
				// half speed and 0 freezes it.
				videoPlayer.playbackSpeed = Time.timeScale;
				// When the game is paused the video keeps its last frame, so the director time is
				// pinned to the video time to keep timeline and video in step on resume.
				if(Time.timeScale == 0f) linkedDirector.time = videoPlayer.time;
			}
		}
		#endregion
		#region methods for marker
		public void TryClearCharaSpawners()
		{
			CutsceneCharacterSpawner[] charaSpawners = transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);
			foreach (CutsceneCharacterSpawner spaw in charaSpawners) {
				if(!spaw.autoSpawn){
					// Spawners that auto spawn are always kept; others are always cleared outside
					// play mode, but in play mode only when clearCharaSpawn is set.
					if(!Application.isPlaying || (Application.isPlaying && clearCharaSpawn)) spaw.DeleteContent();
				}
			}
		}
		#endregion

		#region handle invisible container

		public void DeactivateChildContainer()
		{
			if(hideContainer != null){
				hideContainer.SetActive(false); 
				// The location list is rebuilt only when the hidden container holds a bounding
				// box, so bounding boxes inside it drop out of the location lookup while hidden.
				if(hideContainer.GetComponentInChildren<LocationBoundingBox>(true) != null) LocationBoundingBox.UpdateList();
			}
		}

		public void ActivateChildContainer()
		{
			if(hideContainer != null){
				try {
					hideContainer.SetActive(true);
					if(hideContainer.GetComponentInChildren<LocationBoundingBox>(true) != null) LocationBoundingBox.UpdateList();
				} catch{
					MSG.AffCriticalInfo("issue on activate HideContainer for CT "+name);
				}
			}
		}
		#endregion
		#region leftover outside of play
		private string ShowInfo(){
			return "";
		}

		public Color GetCompleteEventsColor(){
			if(ShowInfo() == "") return new Color(0.9f, 1.1f, 1.3f);
			return new Color(1f, 0.1f, 0.1f);
		}
		#endregion
		#region assign for testing video
		public void AssignVideoPlayer(){
			if(videoPlayer != null){
				videoPlayer.targetTexture.DiscardContents();
				videoPlayer.targetTexture.Release();
				if(!Application.isPlaying){
					// Outside play mode the singleton is not yet set, so it is found in the scene
					// by object name first.
					CutscenePlayer.Instance = GameObject.Find("CutscenePlayer").GetComponent<CutscenePlayer>();
	
				}
				
				// The render texture is released and then filled with black so an old frame is not
				// shown before the video starts.
				Graphics.Blit(CutscenePlayer.Instance.blackTex,videoPlayer.targetTexture);
				videoPlayer.playbackSpeed = 1;
			}
		}

		private void PrepareCompleted(VideoPlayer vp){
			Debug.Log("VIDEO PrepareCompleted");
		}
		#endregion

		#region checks
		private bool MissingLocationOrigin(){
			if(name.ToLower().Contains("dynamic")) return true;
			if(!IsPrefabInstance()) return true;
			// Returns false when no location was saved, or when the saved origin no longer matches
			// the configured position of the saved property; names containing "dynamic" are always
			// accepted.
			if(locationOriginSaved == Vector3.zero || locationPropertySaved == LocationProperty.none) return false;
			if(locationPropertySaved != LocationProperty.none && locationOriginSaved != LocConfig.Get(locationPropertySaved).crdPOS) return false;
			return true;
		}
		private string MissingLocationOriginAnswer(){
			// Same order of tests as MissingLocationOrigin, giving the reason text for each false
			// result and an empty string otherwise.
			if(locationOriginSaved == Vector3.zero || locationPropertySaved == LocationProperty.none) return "missing location reference";
			if(locationPropertySaved != LocationProperty.none && locationOriginSaved != LocConfig.Get(locationPropertySaved).crdPOS) return "location has moved";
			return "";
		}

		private bool IsPrefabInstance(){
			return gameObject.scene.name != null;
		}


		public bool CheckMarkers()
		{
			// A FadeOut marker on the marker track requires an end fade, either from fadeEnd or
			// from a completion event; light containers are exempt.
			if(!(GetType () == typeof(LightCutsceneContainer)) && !HasFadeEnd_OrOverride ())	
			{
				if( linkedDirector != null && linkedDirector.playableAsset != null){
					TimelineAsset timelineAsset = (TimelineAsset)linkedDirector.playableAsset;
					//flemme de vouloir iterater autres tracks, on laisse ça sur la track 0 cf manuel
					foreach (var item in timelineAsset.markerTrack.GetMarkers()) {
						if (item.GetType() == typeof(CommonMarker)) {
							if((item as CommonMarker).eventType == CommonMarkerEvent.FadeOut) {
								Debug.LogWarning("Cutscene // there's a fadeMarker on " + timelineAsset.name + ", FadeEndType is required");
								return false;
							}
						}
					}
				}
			}
			return true;
		}

		public bool HasAllParams()
		{
			if(!(GetType () == typeof(LightCutsceneContainer)) && linkedDirector != null && linkedDirector.playableAsset != null)
			{
				TimelineAsset timelineAsset = (TimelineAsset)linkedDirector.playableAsset;
				foreach (var item in timelineAsset.markerTrack.GetMarkers()) {
					if (item.GetType() == typeof(CharacterControlMarker) && !(item as CharacterControlMarker).HasAllParams()) return false;
				}
				foreach (TrackAsset track in timelineAsset.GetOutputTracks()) {
					foreach (var item in track.GetMarkers()) {
						if (item.GetType() == typeof(CharacterControlMarker) && !(item as CharacterControlMarker).HasAllParams()) return false;
					}
				}
			}
			return true;
		}

		public bool AreVolumeOk()
		{
			// Runs the volume check without fixing or messaging, so this only reports and returns
			// true when no volume has priority 0.
			return !CheckVolumes(false, false);
		}
		
		public bool CheckVolumes(bool autoFix = true, bool errorMessage = true)
		{
			bool hasErrors = false;
			//Volume
			foreach (var vol in GetComponentsInChildren<Volume>(true)) {
				if(vol.priority == 0)
				{
					if(errorMessage) MSG.AffCriticalInfo("Volume Component on " + vol.gameObject.name + " inside scene as priority of 0 - That's not enough");
					// A priority of 0 is raised to 100 when auto fix is on; the error is still
					// reported as found.
					if(autoFix) vol.priority = 100;
					hasErrors = true;
				}
			}
			return hasErrors;
		}

		#endregion
		//auto results
		#region auto sauvegarde
		[UsedImplicitly]
		public bool NoAutoSaveStart()
		{
			if(onStartEvents == null) return true;
			return onStartEvents.All(t => t.resultType != EventResult.callAutoSaveDEBUG);
		}
		[UsedImplicitly]
		public bool NoAutoSaveStart2()
		{
			if(onStartEvents == null) return true;
			return onStartEvents.All(t => t.resultType != EventResult.callAutoSavePUBLIC);
		}

		[UsedImplicitly]
		public static bool AutoSaveAreLast(EventResultAction[] er)
		{
			if(er == null) return true;
			//on part du principe qu'il voudrait que le dernier soit sauvegarde lol
			return er.Where((t, a) => !(a == er.Length - 1)).All(t => t.resultType != EventResult.callAutoSaveDEBUG && t.resultType != EventResult.callAutoSavePUBLIC);
		}
		#endregion

		//completeEvent usage validation
		#region FadeType

		public FadeType GetFadeEnd_OrOverride ()
		{
			if (HasEventResultFadingOption())
			{
				return GetEventResultFadingOption ();
			}
			return fadeEnd;
		}
		public bool HasFadeEnd_OrOverride()
		{
			if (HasEventResultFadingOption()) return true;
			// A fade type of 0 means no end fade, so a container with no fading completion event
			// and fadeEnd 0 reports none.
			return fadeEnd != 0;
		}

		private bool HasEventResultFadingOption()
		{
			// Throws if onCompleteEvents is null, unlike the onComplete checks below which treat
			// null as valid.
			return onCompleteEvents.Any(x => x != null && x.fadeType != 0);
		}

		private FadeType GetEventResultFadingOption()
		{
			// Only the first non-null completion event with a fade type counts; later ones with a
			// fade are ignored.
			return onCompleteEvents.First(x => x != null && x.fadeType != 0).fadeType;
		}

		[UsedImplicitly]
		public string GetEventResultFadingOption_Suffix()
		{
			if (HasEventResultFadingOption())
			{
				return "(Overriden)";
			}
			return "";
		}
		#endregion

		#region onComplete checks
		[UsedImplicitly]
        public bool GainItemAreLast()
		{
			if(onCompleteEvents == null) return true;
			// A gained item may only be the last completion event; an empty or null array passes.
			return onCompleteEvents.Where((t, a) => a!=onCompleteEvents.Length-1).All(t => t.resultType != EventResult.gainItem);
		}

		[UsedImplicitly]
		public bool NoTeleportComplete()
		{
			if(onCompleteEvents == null) return true;
			return onCompleteEvents.All(t => t.resultType != EventResult.teleport);
		}
		#endregion

		#region editor stuff leftover
		[UsedImplicitly]
		private bool ShowRepopObject(){
			return repositionPlayer && repopOnPupitre == PupitreType.NONE;
		}
		[UsedImplicitly]
		private bool ShowRepopOnPupitre(){
			return repositionPlayer && repositionObject == null;
		}

		private bool CheckRepoObject(){
			if(repositionPlayer && repositionObject != null){
				// Repositioning onto a spawner or character model is rejected; the tooltip asks
				// for the character rather than its container instead.
				if(repositionObject.GetType() == typeof(CutsceneCharacterSpawner) || repositionObject.GetType() == typeof(CharacterModel)) return false;
			}
			return true;
		}

		[TooltipAttribute("Désaffiche les alliés pendant la cinématique")]
		public bool hideRealUnits;
		#endregion

		#region options editor menu
		[TooltipAttribute("Désaffiche le joueur pendant la cinématique")]
		public bool hidePlayer = true; //désaffiche le joueur pendant la cinemato (optin):fonctionne uniquement avec le jeu normal
		public bool shutMusicDown; //coupe la musique pour l'event (optin) PREND EN COMPTE MUTETRACK && gestion transition fondu de 1 sec incluse
		public bool shutSfxDown; //coupe les sfx pour l'event PREND EN COMPTE DIRECTOR-GROUP (optin)
		public bool cutElevator = true; 
		public bool clearCharaSpawn = true;
		#endregion
		#region event results
		//gestion des status pour events start et complete (optin$)
		public EventResultAction[] onStartEvents; 
		[TooltipAttribute("@ShowInfo()")]public EventResultAction[] onCompleteEvents;
		public void AddCustomOnCompleteEventResult(EventResultAction ERA){
			// Appends to the container currently held by CutsceneManager, not to this instance, by
			// copying the array into a list and back.
			List<EventResultAction> ers = CutsceneManager.CONTAINER.onCompleteEvents.ToList();
			ers.Add(ERA);
			CutsceneManager.CONTAINER.onCompleteEvents = ers.ToArray();
		}
		#endregion
		#region fade
		public FadeType fadeStart;//fondu début : ecran noir à l'instant T0
		public FadeType fadeEnd;//fondu fin : libère ecran noir à la fin de la séquence
		/// <summary>Seconds of each fade of the transition after the cutscene (0: none); RealPlayerParametersV2.OnCutsceneEnded waits for it.</summary>
		public float endTransitionDuration;

		/// <summary>The end transition's fade out and fade in together, in milliseconds.</summary>
		public float GetFadeInFadeOutDuration()
		{
			return endTransitionDuration * 2f * 1000f;
		}
		#endregion
		#region repositioning
		[TooltipAttribute("Repositionne le joueur à la place de l'objet désigné, ATTENTION: ne pas désigner un objet de la custcene qui est en mouveent car on peux skipper sans que le mouvement soit terminé!")]
		public bool repositionPlayer; //permet de repositionner le joueur au moment T0 (optin), se base sur le container ET PAS sur la transform
		[TooltipAttribute("Garde le joueur sur le pupitre si il y était au début de la cutscene")]
		public bool stayOnPupitre; //permet de repositionner le joueur au moment T0 (optin), se base sur le container ET PAS sur la transform
		[TooltipAttribute("Repop le joueur sur un pupitre obligatoirement")]
		public PupitreType repopOnPupitre; //permet de repositionner le joueur au moment T0 (optin), se base sur le container ET PAS sur la transform
		[TooltipAttribute("Selectionne le perso plutôt que son container pour ne pas avoir d'incohérences de rotation")]
		public GameObject repositionObject; //position final pour reposition player: peut ne pas etre choisi (optin)
		#endregion
		#region Containers
		public GameObject hideContainer; //permet de désafficher un conteneur pour la durée de la cinemato
		public VideoPlayer videoPlayer; //permet de definir le vidéoplayer pour le virtuel
		#endregion
		#region location tracker
		public LocationProperty locationPropertySaved;
		public Vector3 locationOriginSaved = Vector3.zero;
		#endregion
	}

	/// <summary>
	/// What ending a cutscene restores: the real world (or sandbox) in place, or everything (back
	/// to the title, or the chapter's next step in story mode).
	/// </summary>
	public enum LocationState
	{
		RealWorld_or_Sandbox,
		Everything
	}
}
