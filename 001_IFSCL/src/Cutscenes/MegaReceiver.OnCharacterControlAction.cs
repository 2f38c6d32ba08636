/*
 * Turns a timeline character-control marker into a head look on either the player or a cutscene
 * character, and keeps CutsceneManager's set of active looks in step with it. The actor comes from
 * the player singleton, from the marker's own transform, or from a name search under the playing
 * director's object. The target comes from GetHeadTarget. Each look is passed to CutsceneManager
 * only after the model has changed it, and stopping removes that same lookAt object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using CodeStage.AntiCheat.ObscuredTypes;   
using TMPro;
using LyokoAPI;
using Sirenix.OdinInspector;
using IFSCL.RealWorld;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Handles a timeline character-control marker: LOOK starts a head look toward the target
        /// from GetHeadTarget and registers it with CutsceneManager, and every other action
        /// type stops the look and unregisters it.
        /// </summary>
        public static void OnCharacterControlAction(CharacterControlMarker control)
        {
            // STOPLOOK and default share one branch, so any action other than LOOK ends the look.
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK: {

                        if (control.fromPlayer)
                        {
                            // DoLookAt runs first so that the lookAt read on the next line is the
                            // one it just set.
                            RealPlayerParametersV2.instance.DoLookAt(GetHeadTarget(control));
                            CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        }
                        else
                        {
                            // A transform set directly on the marker wins. Only when it is null is
                            // the actor found by the fromCharacter name among the director
                            // object's descendants.
                            Transform fromGameObject = control.fromTransform;
                            if(fromGameObject == null) { fromGameObject = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);}

                            // If no actor is found, a critical message is shown and the method
                            // returns, so nothing is added to CutsceneManager.
                            if (fromGameObject == null)
                            {
                                MSG.AffCriticalInfo($"DOLOOK - cannot find lookActor: {control.fromCharacter} in {CutsceneManager.cutscenePlayer.playableDirector.gameObject.name}"); return;
                            }

                            // These branches only log. With neither toTransform nor toObject set,
                            // the log reads TARGET; the actual target is still whatever
                            // GetHeadTarget resolves.
                            if (control.toPlayer)
                            { DebugLogList.LogDialogs($"LOOK {control.fromCharacter} to player"); }
                            else
                            {
                                if (control.toTransform == null)
                                {
                                    if (control.toObject == null) { DebugLogList.LogDialogs($"LOOK {control.fromCharacter} to TARGET"); }
                                    else { DebugLogList.LogDialogs($"LOOK {control.fromCharacter} to {control.toObject}"); } ;
                                }
                                else { DebugLogList.LogDialogs($"LOOK {control.fromCharacter} to {control.toTransform.gameObject.name}"); }
                            }


                            // A spawner object holds its CharacterModel in a child, so the model
                            // is searched for below it. Without a spawner, the CharacterModel must
                            // sit on the actor object itself.
                            var cutsceneCharacterSpawner = fromGameObject.GetComponent<CutsceneCharacterSpawner>();
                            if (cutsceneCharacterSpawner != null)
                            {
                                
                                cutsceneCharacterSpawner.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetHeadTarget(control), false);
                                // The model is fetched again here, so the lookAt passed in belongs
                                // to the same model that DoLookAtTransform changed.
                                CutsceneManager.AddStartLook(cutsceneCharacterSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                            }
                            else
                            {
                                fromGameObject.GetComponent<CharacterModel>().DoLookAtTransform(GetHeadTarget(control), false);
                                CutsceneManager.AddStartLook(fromGameObject.GetComponent<CharacterModel>().lookAt);
                            }
                        }

                        break;
                    }
                case CharacterControlAction.STOPLOOK:
                default:
                        {
                            // This mirrors the LOOK branch, so a STOPLOOK marker must name the
                            // same actor as its LOOK marker for the matching lookAt to be removed.
                            if (control.fromPlayer)
                            {
                                RealPlayerParametersV2.instance.StopLookAt();
                                CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                            }
                            else
                            {
                                Transform fromGameObject = control.fromTransform;
                                // The actor is found the same way as for LOOK: a transform on the
                                // marker first, then the name search.
                                if(fromGameObject == null) { fromGameObject = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);}
                                if (fromGameObject == null)
                                {
                                    // If the actor is missing, the method returns and nothing is
                                    // removed from CutsceneManager.
                                    MSG.AffCriticalInfo($"STOPLOOK - cannot find lookActor: {control.fromCharacter} in {CutsceneManager.cutscenePlayer.playableDirector.gameObject.name}"); return;
                                }

                                var cutsceneCharacterSpawner = fromGameObject.GetComponent<CutsceneCharacterSpawner>();
                                if (cutsceneCharacterSpawner != null)
                                {
                                    // StopLookAt is called before RemoveStartLook, which uses this
                                    // model's current lookAt.
                                    cutsceneCharacterSpawner.GetComponentInChildren<CharacterModel>().StopLookAt();
                                    CutsceneManager.RemoveStartLook(cutsceneCharacterSpawner.GetComponentInChildren<CharacterModel>().lookAt);
                                }
                                else
                                {
                                    fromGameObject.GetComponent<CharacterModel>().StopLookAt();
                                    CutsceneManager.RemoveStartLook(fromGameObject.GetComponent<CharacterModel>().lookAt);
                                }

                            }

                            break;
                        }
            }
        }
    }
}
