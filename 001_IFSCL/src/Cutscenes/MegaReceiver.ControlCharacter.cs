/*
 * Turns cutscene character-control markers into look-at and stop-look calls, either on the real
 * player rig or on cutscene character models, and registers or unregisters each resulting look
 * target with CutsceneManager. Timeline notifications arrive through OnNotify and go on to
 * NotifyEffect; ControlCharacter handles one marker at a time. A look source or target is resolved
 * in one fixed order: the player flag, then an explicit Transform, then a named descendant of the
 * playable director's GameObject found by FindGrandChild. When the resolved object is a
 * CutsceneCharacterSpawner, its CharacterModel is taken from its children. The three Get…Target
 * and GetTransformLook resolvers share this path and differ only in which transform they return.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using System.Linq;
using Cinemachine;
using IFSCL.RealWorld;
using UnityEngine.SceneManagement;
using UnityEngine.Timeline;
using IFSCL.AbstractWorld;
using Beebyte.Obfuscator;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Timeline calls this for markers on tracks bound to this receiver, and it passes all
        /// three arguments unchanged to NotifyEffect.
        /// </summary>
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            NotifyEffect(origin, notification, context);
        }

        /// <summary>
        /// Static, so a single value is shared by every MegaReceiver and survives between cutscenes
        /// for as long as the domain lives.
        /// </summary>
        public static string latestExchangeMarker = "";
        /// <summary>
        /// Static and shared like latestExchangeMarker, starting as true.
        /// </summary>
        public static bool forceRetimeOnHighSpeeds = true;

        /// <summary>
        /// LOOK starts a look and every other action value, STOPLOOK included, stops one. Each
        /// branch returns right after calling CutsceneManager.AddStartLook or RemoveStartLook, so
        /// every handled marker reports exactly one look change.
        /// </summary>
        public static void ControlCharacter(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // The player takes its target from GetHeadTarget, while cutscene characters
                    // below use GetTransformLook. Its lookAt is read only after DoLookAt, so the
                    // value registered is the one DoLookAt left behind.
                    if (control.fromPlayer)
                    { 
                        RealPlayerParametersV2.instance.DoLookAt(GetHeadTarget(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }
                    // An explicit fromTransform always wins, and the name search under the
                    // director runs only when it is null.
                    Transform from = control.fromTransform;
                    if (from == null)
                    {
                        from = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }
                    
                    // If neither lookup finds the looker, a debug message naming the director
                    // object is shown and the marker changes nothing.
                    if (from == null)
                    {
                        MSG.AffDebugInfo("riflebird" + control.fromCharacter + "BitmapContent/Spritesheet/sps_AelitaPapers" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }
                    // These branches only write a dialog log line describing the target and do not
                    // affect which target is chosen.
                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("cartescann - doEmptyAnm" + control.fromCharacter + "$presetDefault");
                    }
                    else
                    {
                        if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("Screenshots" + control.fromCharacter + "</color>");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("="+control.fromCharacter+"' called during diaryWriting, discarded"+control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("CutscenePlayer" + control.fromCharacter + " has terrainSurvol component so should have the same named layer mask" + control.toTransform.gameObject.name);
                        }
                    }
                    // A spawner holds its model in its children. Otherwise the CharacterModel is
                    // expected on the resolved transform itself.
                    var q = from.GetComponent<CutsceneCharacterSpawner>();
                    if (q != null)
                    {
                        // lookAt is read after DoLookAtTransform, so the registered value is the
                        // one that call produced.
                        q.GetComponentInChildren<CharacterModel>().DoLookAtTransform(GetTransformLook(control), false);
                        CutsceneManager.AddStartLook(q.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    from.GetComponent<CharacterModel>().DoLookAtTransform(GetTransformLook(control), false);
                    CutsceneManager.AddStartLook(from.GetComponent<CharacterModel>().lookAt);
                    return;


                // Sharing the default label means unknown action values behave as STOPLOOK.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        // The player's lookAt goes to RemoveStartLook, the counterpart of the
                        // AddStartLook call in the LOOK branch.
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLook(RealPlayerParametersV2.instance.lookAt);
                        return;
                    }

                    // The looker is resolved in the same order as in the LOOK branch, with the
                    // same debug message and early return on failure.
                    Transform from2 = control.fromTransform;
                    if (from2 == null)
                    {
                        from2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    if (from2 == null)
                    {
                        MSG.AffDebugInfo("skid"+control.fromCharacter+">> "+ CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        return;
                    }

                    var q2 = from2.GetComponent<CutsceneCharacterSpawner>();
                    if (q2 != null)
                    {
                        // The lookAt passed to RemoveStartLook is read after StopLookAt has run.
                        q2.GetComponentInChildren<CharacterModel>().StopLookAt();
                        CutsceneManager.RemoveStartLook(q2.GetComponentInChildren<CharacterModel>().lookAt);
                        return;
                    }
                    from2.GetComponent<CharacterModel>().StopLookAt();
                    CutsceneManager.RemoveStartLook(from2.GetComponent<CharacterModel>().lookAt);
                    return;
            }
        }

        /// <summary>
        /// For toPlayer it returns the player's Head bone from the humanoid animator. A spawner
        /// target yields its model's head bone, a bare CharacterModel yields GetLookingHand, and
        /// any other object yields its own transform.
        /// </summary>
        public static Transform GetHeadTarget(CharacterControlMarker control)
        {

            if (control.toPlayer)
            { 
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }
            Transform to = control.toTransform;
            if(to == null)
            {
                to = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }
            if(to != null)
            {
                var q = to.GetComponent<CutsceneCharacterSpawner>();
                if(q != null)
                {
                    // A spawner without a CharacterModel child only logs its name and falls
                    // through to null.
                    var c = q.GetComponentInChildren<CharacterModel>();
                    if (c != null)
                    {
                        return c.GetHeadBone();
                    }
                    else
                    {
                        MSG.AffDebugInfo("_UN" + q.name);
                    }
                }
                else
                {
                    if (to.GetComponent<CharacterModel>())
                    {
                        return to.GetComponent<CharacterModel>().GetLookingHand();
                    }
                    return to.transform;
                }
                
            }
            // Null is returned when no target transform is found by either lookup, or when a
            // spawner has no model.
            return null;
        }

        /// <summary>
        /// Resolution is the same as in GetHeadTarget, but the player bone is chosen by casting a
        /// raw value to HumanBodyBones, and both spawner and bare models return GetLookingHand.
        /// </summary>
        public static Transform GetHandTarget(CharacterControlMarker control)
        {

            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform((HumanBodyBones)90);
            }
            Transform to = control.toTransform;
            if (to == null)
            {
                to = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }
            if (to != null)
            {
                var q = to.GetComponent<CutsceneCharacterSpawner>();
                if (q != null)
                {
                    var c = q.GetComponentInChildren<CharacterModel>();
                    if (c != null)
                    {
                        return c.GetLookingHand();
                    }
                    else
                    {
                        // Only the spawner's name is logged, and the method then falls through to
                        // null.
                        MSG.AffDebugInfo("#4683BC20" + q.name);
                    }
                }
                
                else
                {
                    if (to.GetComponent<CharacterModel>())
                    {
                        return to.GetComponent<CharacterModel>().GetLookingHand();
                    }
                    return to.transform;
                }

            }
            return null;
        }

        /// <summary>
        /// This differs from GetHeadTarget only for a bare CharacterModel, which here returns its
        /// head bone. ControlCharacter uses it to aim every non-player looker.
        /// </summary>
        public static Transform GetTransformLook(CharacterControlMarker control)
        {

            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }
            Transform to = control.toTransform;
            if (to == null)
            {
                to = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }
            if (to != null)
            {
                var q = to.GetComponent<CutsceneCharacterSpawner>();
                if (q != null)
                {
                    var c = q.GetComponentInChildren<CharacterModel>();
                    if (c != null)
                    {
                        return c.GetHeadBone();
                    }
                    else
                    {
                        MSG.AffDebugInfo("phoneGuideAppear" + q.name);
                    }
                }

                else
                {
                    if (to.GetComponent<CharacterModel>())
                    {
                        return to.GetComponent<CharacterModel>().GetHeadBone();
                    }
                    // An object without a model is aimed at directly, so props and empty markers
                    // can serve as look targets.
                    return to.transform;
                }

            }
            // The caller passes this null straight to DoLookAtTransform without checking it.
            return null;
        }



        

    }


}
