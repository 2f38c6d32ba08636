/*
 * A Timeline clip that aims a character's gaze, with the same class also used to blend the clips
 * on its track. Each clip names a target as the player, a character, an object name or a
 * transform, and its resolved model or object is kept in the loaded fields. At play time, every
 * input clip with weight above zero turns either the real player or the track's bound character
 * model toward that target. The last target sent is remembered, so a look call is made only when
 * the target changes. The look is stopped once, when the clips' total weight falls to zero.
 */
namespace IFSCL.Cutscenes
{
    using System;
    using UnityEngine;
    using UnityEngine.Playables;
    using UnityEngine.Timeline;
    
    [Serializable]
    [CustomStyleAttribute("CharacterControl")]
    [System.ComponentModel.DisplayNameAttribute("IFSCL/CharaControlBehaviour")]
    public class CharaControlBehaviour : PlayableBehaviour
    {
        
        /// <summary>
        /// Target character; CharacterBase.none means no character is chosen.
        /// </summary>
        public CharacterBase toCharaBase;
        
        public bool toPlayer;
        
        /// <summary>
        /// Target picked in the editor; AssignFromTransformName turns it into toCharaBase or
        /// toObject and then clears it.
        /// </summary>
        public UnityEngine.Transform toTransform;
        public string toObject = "";
        
        /// <summary>
        /// Resolved targets: ProcessFrame looks at loadedDestination when it is set, otherwise at
        /// loadedDestinationObject.
        /// </summary>
        public RealWorld.CharacterModel loadedDestination;
        public GameObject loadedDestinationObject;
        /// <summary>
        /// Key of the last look sent, which stops the same look being sent again every frame; empty
        /// means none is active.
        /// </summary>
        private string latestDestinationObjectName = "";
        [HideInInspector()]
        public CharaControlTrack track;
        [HideInInspector()]
        public RealWorld.CharacterModel trackBindingObserver;
        /// <summary>
        /// Largest input weight seen in the previous frame, used to notice the moment all clips
        /// have faded out.
        /// </summary>
        private float previousWeight;
        
        /// <summary>
        /// Returns false only when none of the four target kinds is set.
        /// </summary>
        public bool HasAllParams()
        {
            if (((((this.toPlayer != true) 
                        && (this.toCharaBase == CharacterBase.none)) 
                        && (this.toObject.Length == 0)) 
                        && (this.toTransform == null))) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Looks for a CutsceneContainer on the bound model's parent, and failing that up to three
        /// levels higher. It then returns the first descendant transform, inactive ones included,
        /// whose name matches objectName ignoring case. It logs and returns null if the track or
        /// binding is missing, or if no name matches.
        /// </summary>
        public UnityEngine.Transform GetTarget(string objectName)
        {
            if ((track == null)) {
                MSG.AffCriticalInfo("cannot find charaControl target track is NULL");
                return null;
            }
            if ((trackBindingObserver == null)) {
                MSG.AffCriticalInfo("cannot find charaControl target trackbinding is NULL");
                return null;
            }
            CutsceneContainer container = trackBindingObserver.transform.parent.GetComponent<CutsceneContainer>();
            if (((container == null) 
                        && trackBindingObserver.transform.parent.parent.GetComponent<CutsceneContainer>())) {
                container = trackBindingObserver.transform.parent.parent.GetComponent<CutsceneContainer>();
            }
            if (((container == null) 
                        && trackBindingObserver.transform.parent.parent.parent.GetComponent<CutsceneContainer>())) {
                container = trackBindingObserver.transform.parent.parent.parent.GetComponent<CutsceneContainer>();
            }
            if (((container == null) 
                        && trackBindingObserver.transform.parent.parent.parent.parent.GetComponent<CutsceneContainer>())) {
                container = trackBindingObserver.transform.parent.parent.parent.parent.GetComponent<CutsceneContainer>();
            }
            Transform[] components = container.GetComponentsInChildren<Transform>(true);
            foreach (var item in components) {
                if ((item.name.ToLower() == objectName.ToLower())) {
                    return item;
                }
            }
            MSG.AffCriticalInfo((("transform " + objectName) + " not found"));
            return null;
        }
        
        /// <summary>
        /// An object name takes priority over a character: with toObject "Door" and a character
        /// also set, "Door" is returned. An empty string means there is nothing to load.
        /// </summary>
        public string GetDestinationNameToLoadIt()
        {
            if ((this.toObject.Length > 0)) {
                return this.toObject;
            }
            if ((this.toCharaBase != CharacterBase.none)) {
                return this.toCharaBase.ToString();
            }
            return "";
        }
        
        /// <summary>
        /// White while the target is unresolved, cyan once it is loaded.
        /// </summary>
        private UnityEngine.Color GetColor()
        {
            if ((this.loadedDestination == null)) {
                return Color.white;
            }
            return Color.cyan;
        }
        
        private UnityEngine.Color GetColor2()
        {
            if ((this.loadedDestinationObject == null)) {
                return Color.white;
            }
            return Color.cyan;
        }
        
        /// <summary>
        /// Clears both resolved targets, so they are resolved again from the new settings.
        /// </summary>
        public void Reassign()
        {
            this.loadedDestination = null;
            this.loadedDestinationObject = null;
        }
        
        /// <summary>
        /// The first CharacterBase value whose name appears inside the transform's name, ignoring
        /// case, becomes the target. If no value matches, the transform's name is stored as
        /// toObject instead. Either way, the other target kinds are cleared.
        /// </summary>
        public void AssignFromTransformName()
        {
            if ((this.toTransform != null)) {
                foreach (CharacterBase ch in Enum.GetValues(typeof(CharacterBase)))
                {
                    if (this.toTransform.gameObject.name.ToLower().Contains(ch.ToString().ToLower())) {
                        this.toCharaBase = ch;
                        this.toObject = "";
                        this.toTransform = null;
                        this.toPlayer = false;
                        this.Reassign();
                        return;
                    }
                }
                this.toCharaBase = CharacterBase.none;
                this.toObject = this.toTransform.name;
                this.toTransform = null;
                this.toPlayer = false;
                this.Reassign();
            }
        }
        
        public override void ProcessFrame(UnityEngine.Playables.Playable playable, FrameData info, object playerData)
        {
            // Stored before the play-mode check, so GetTarget also has a binding in the editor.
            this.trackBindingObserver = (playerData as IFSCL.RealWorld.CharacterModel);
            if (Application.isPlaying == false) {
                return;
            }
            float maxValueInFrame = 0F;
            int inputCount = playable.GetInputCount();
            int i = 0;
            // Every input is cast to this same behaviour type, so each clip's own target settings
            // are read from its input.
            for (    ; (i < inputCount); i = (i + 1)) {
                float inputWeight = playable.GetInputWeight(i);
                ScriptPlayable<CharaControlBehaviour> inputPlayable = ((ScriptPlayable<CharaControlBehaviour>)(playable.GetInput(i)));
                CharaControlBehaviour input = inputPlayable.GetBehaviour();
                // Use the above variables to process each frame
                if ((inputWeight > 0F)) {
                    // On a player track, the player's own look is driven. Targeting the player
                    // here is reported as an error.
                    if (this.track.isPlayer) {
                        if (input.toPlayer) {
                            MSG.AffCriticalInfo((("on track " + this.track.name) 
                                            + " player look is targetting player"));
                        }
                        else {
                            // The name of the object is the key, so a clip with the same target as
                            // the one before sends no new look.
                            if ((this.latestDestinationObjectName != input.loadedDestinationObject.name)) {
                                if ((input.loadedDestination == null)) {
                                    RealWorld.RealPlayerParametersV2.instance.DoLookAt(input.loadedDestinationObject.transform);
                                }
                                else {
                                    RealWorld.RealPlayerParametersV2.instance.DoLookAt(input.loadedDestination);
                                }
                                this.latestDestinationObjectName = input.loadedDestinationObject.name;
                            }
                        }
                    }
                    else {
                        if (input.toPlayer) {
                            // If the character is already looking at the player, only the key is
                            // reset.
                            if (((trackBindingObserver != null) 
                                        && (trackBindingObserver.isLookingAtPlayer == false))) {
                                // When the player object is inactive, the character looks at the
                                // player's character model instead.
                                if (RealWorld.RealPlayerParametersV2.instance.gameObject.activeSelf) {
                                    trackBindingObserver.DoLookAtPlayer();
                                }
                                else {
                                    trackBindingObserver.DoLookChara(RealWorld.RealPlayerParametersV2.instance.GetCharacterModel());
                                }
                                // Resetting the key makes the next object target send its look
                                // again, even if it matches the one before.
                                this.latestDestinationObjectName = "";
                            }
                            else {
                                this.latestDestinationObjectName = "";
                            }
                        }
                        else {
                            // Here the key is the object's ToString() rather than its name as on
                            // the player branch, and the check works the same way.
                            if ((this.latestDestinationObjectName != input.loadedDestinationObject.ToString())) {
                                if ((input.loadedDestination == null)) {
                                    trackBindingObserver.DoLookObject(input.loadedDestinationObject);
                                }
                                else {
                                    trackBindingObserver.DoLookChara(input.loadedDestination);
                                }
                                this.latestDestinationObjectName = input.loadedDestinationObject.ToString();
                            }
                        }
                    }
                }
                // Tracks the highest weight across all inputs, active or not.
                if ((inputWeight > maxValueInFrame)) {
                    maxValueInFrame = inputWeight;
                }
            }
            // This runs only on the frame the weight drops: a previous weight of 1 and a current
            // one of 0 call StopLookAt once. On the next frame the previous weight is 0, so the
            // stop is not repeated.
            if (((this.previousWeight > 0F) 
                        && (maxValueInFrame <= 0F))) {
                if (this.track.isPlayer) {
                    RealWorld.RealPlayerParametersV2.instance.StopLookAt();
                }
                else {
                    if ((this.trackBindingObserver != null)) {
                        this.trackBindingObserver.StopLookAt();
                    }
                }
                this.latestDestinationObjectName = "";
            }
            this.previousWeight = maxValueInFrame;
        }
        
        /// <summary>
        /// Clears all four target kinds, which makes HasAllParams return false.
        /// </summary>
        public void DeleteTo()
        {
            this.toPlayer = false;
            this.toObject = "";
            this.toTransform = null;
            this.toCharaBase = CharacterBase.none;
        }
        
        public override void OnPlayableCreate(UnityEngine.Playables.Playable playable)
        {
            // New clips default to a length of about 0.2 seconds; the value is the float 0.2
            // widened to double.
            playable.SetDuration(0.20000000298023224);
        }
    }
}
