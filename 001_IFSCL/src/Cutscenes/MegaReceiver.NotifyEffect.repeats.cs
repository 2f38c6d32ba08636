/*
 * Drives character head-look in a cutscene from a timeline control marker. A START_LOOK marker
 * points the player or a scene character at a target and registers the resulting lookAt with
 * CutsceneManager, and a LOOK marker stops that look and unregisters the same lookAt. Non-player
 * characters come from the marker's transform or, failing that, are found by name under the
 * playable director's object. A spawned character is driven through the CharacterModel on its
 * children; otherwise the model sits on the transform itself.
 */
using System.Linq;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;

using UnityEngine.SceneManagement;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Same flow as ApplyLookControl, using the alternative look calls on the model and the
        /// player's DropStartLook on release.
        /// </summary>
        public static void ApplyLookControlAlt(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.START_LOOK:

                    // The player path uses the singleton player parameters, so no transform lookup
                    // happens; the target comes from GetLookTarget and the player's lookAt is
                    // registered after DoLookAt.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetLookTarget(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        //on cherche d'abord le controlFrom
                        Transform fromTransform = control.fromTransform;

                        // An explicit fromTransform on the marker takes priority; the name search
                        // with FindGrandChild only runs when none is set.
                        if (fromTransform == null)
                            fromTransform = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);

                        // Unlike ApplyLookControl, a missing character is reported as critical.
                        if (fromTransform == null)
                        {
                            MSG.AffCriticalInfo("pas de monstres dispo pour harceler" + control.fromCharacter + "\n! Optimize the chunk using the hex table" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            // Leaving the switch here skips both the look change and the
                            // start-look registration, so nothing is added for a character that
                            // cannot be found.
                            break;
                        }

                        //ensuite on s'occupe du controlTo

                        //if player
                        if (control.toPlayer)
                        {
                            global::DebugLogList.LogDialogs("$" + control.fromCharacter + "_TargetLGuide ");
                        }
                        //else si ce n'est pas un transform
                        else if (control.toTransform == null)
                        {
                            //if next object is null
                            if (control.toObject == null)
                            {
                                global::DebugLogList.LogDialogs("killdeer" + control.fromCharacter + " ");
                            }
                            else
                            {
                                global::DebugLogList.LogDialogs("Platform" + control.fromCharacter + "reroute standart front to xanaPocketList" + control.toObject);
                            }
                        }
                        else
                        {
                            global::DebugLogList.LogDialogs("O" + control.fromCharacter + "HumanoidIdle" + control.toTransform.gameObject.name);
                        }


                        var bridgeSpawn = fromTransform.GetComponent<CutsceneCharacterSpawner>();

                        // A spawner holds its CharacterModel on a child, found with
                        // GetComponentInChildren, and that model follows the target with
                        // FollowTransform instead of TurnHeadToward.
                        if (bridgeSpawn != null)
                        {
                            bridgeSpawn.GetComponentInChildren<CharacterModel>().FollowTransform(GetLookTarget(control), true);
                            CutsceneManager.AddStartLook(bridgeSpawn.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            // Without a spawner the CharacterModel is expected directly on the
                            // resolved transform.
                            fromTransform.GetComponent<CharacterModel>().TurnHeadToward(GetLookTarget(control), true);
                            CutsceneManager.AddStartLook(fromTransform.GetComponent<CharacterModel>().lookAt);
                        }
                    }
                    break;

                // LOOK ends a look rather than starting one, undoing what START_LOOK set up.
                case CharacterControlAction.LOOK:
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.StopLookAt();
                        // Removing the same lookAt object that START_LOOK added keeps
                        // CutsceneManager's start-look records matched.
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                    }
                    else
                    {
                        Transform fromTransform = control.fromTransform;

                        if (fromTransform == null)
                            fromTransform = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);

                        if (fromTransform == null)
                        {
                            MSG.AffCriticalInfo("completed" + control.fromCharacter + "tabAnmIdle" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            // As in START_LOOK, a missing character stops here before any reset or
                            // removal.
                            break;
                        }

                        var bridgeSpawn = fromTransform.GetComponent<CutsceneCharacterSpawner>();

                        if (bridgeSpawn != null)
                        {
                            // Spawned characters reset with ResetLook while directly placed models
                            // use ReleaseLookAt, mirroring the two start paths.
                            bridgeSpawn.GetComponentInChildren<CharacterModel>().ResetLook();
                            CutsceneManager.RemoveStartLook(bridgeSpawn.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            fromTransform.GetComponent<CharacterModel>().ReleaseLookAt();
                            CutsceneManager.RemoveStartLook(fromTransform.GetComponent<CharacterModel>().lookAt);
                        }
                    }

                    break;
            }
        }
    }
}
