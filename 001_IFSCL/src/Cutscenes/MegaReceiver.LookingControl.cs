/*
 * Drives where cutscene characters and the real player look, based on CharacterControlMarker data,
 * and works out which transform a look or follow should aim at. Each LookingControl variant
 * handles LOOK by pointing either the player or a character at a target and registering the
 * resulting lookAt with CutsceneManager.AddStartLook; STOPLOOK and every other action stop the
 * look and unregister it. The looker comes from the marker's fromTransform, or failing that from a
 * name search under the active cutscene's PlayableDirector object. A CutsceneCharacterSpawner
 * there redirects to the CharacterModel in its children. The GetFollowTransform variants resolve
 * the target side the same way and return a bone or the plain transform, and the notification
 * methods pass Timeline callbacks on to the class's handlers.
 */
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public partial class MegaReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// Returns root playable 0 of the graph that owns origin, so any playable in a graph leads
        /// to the same root; PlayableGraph.GetRootPlayable expects an index below the graph's root
        /// count.
        /// </summary>
        private static Playable GetRootPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(0);
        }
    
        /// <summary>
        /// Same lookup as GetRootPlayable but takes root index 1, so the graph must have at least
        /// two root playables for this index to be valid.
        /// </summary>
        private static Playable GetRootPlayableCharacter(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(1);
        }
        
        /// <summary>
        /// Applies one look marker. The player is handled through RealPlayerParametersV2.instance,
        /// and anyone else is found by transform or by name. Every successful LOOK adds the
        /// looker's lookAt to CutsceneManager's start-look list, and every successful stop removes
        /// it, so the two cases must stay paired for the same looker.
        /// </summary>
        public static void LookingControlV2(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // fromPlayer takes priority over fromTransform and fromCharacter, and the
                    // break inside this if leaves the whole switch, so none of the character
                    // handling below runs for the player.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetToLookAtTransformV2(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        break;
                    }

                    // An explicit transform wins; only when it is unset is fromCharacter used as a
                    // name to search under the cutscene player's PlayableDirector object through
                    // FindGrandChild.
                    Transform actualLookFrom = control.fromTransform;
                    if (actualLookFrom == null)
                    {
                        actualLookFrom = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    // When neither route finds the looker, a critical message naming the character
                    // and the director object is shown and the marker is dropped; without this
                    // break the GetComponent call below would run on a null transform.
                    if (actualLookFrom == null)
                    {
                        MSG.AffCriticalInfo("picto" + control.fromCharacter + "previousFollowTarget = " + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        break;
                    }
                    // This block only writes dialog log lines describing which target field the
                    // marker uses (player, named object, or transform); it does not change what
                    // happens next.
                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("connexionLyoko" + control.fromCharacter + "navskid");
                    }
                    else
                    {
                        // toTransform is dereferenced in the log only in the else branch, so a
                        // marker that names its target by toObject alone does not fault here.
                        if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub" + control.fromCharacter + "CLOSE STARTED: ");

                            }
                            else
                            {
                                DebugLogList.LogDialogs("rampant" + control.fromCharacter + "engage" + control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("WAIT FOR CONTINUE END CALL MARKER" + control.fromCharacter + "GetIn_Tower_Suite direct: " + control.toTransform.gameObject.name);
                        }
                    }

                    // A looker that carries a CutsceneCharacterSpawner is not itself the model;
                    // the CharacterModel lives among its children, so that child is the one that
                    // looks and whose lookAt is registered.
                    CutsceneCharacterSpawner spawner = actualLookFrom.GetComponent<CutsceneCharacterSpawner>();
                    if (spawner != null)
                    {
                        // forceLookNoDuringAnimAnyway is passed as false here, leaving the model's
                        // own rules about looking during animations in place.
                        spawner.GetComponentInChildren<CharacterModel>().LookAtTransform(GetToLookAtTransform(control), forceLookNoDuringAnimAnyway:false);
                        CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                    }
                    else
                    {
                        // Without a spawner the looker must carry CharacterModel directly; this
                        // path uses LookAtTransformV2 with true and a target from
                        // GetToLookAtTransformV3 rather than the spawner path's target.
                        actualLookFrom.GetComponent<CharacterModel>().LookAtTransformV2(GetToLookAtTransformV3(control), true);
                        CutsceneManager.AddStartLook(actualLookFrom.GetComponent<CharacterModel>().lookAt);
                    }
                    break;
                // STOPLOOK shares its body with default, so any action value other than LOOK is
                // treated as a stop.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        // The player's look is stopped first, and then that same lookAt is removed
                        // from the start-look list with RemoveStartLookV2.
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLookV2(RealPlayerParametersV2.instance.lookAt);
                        break;
                    }
                    else
                    {
                        // The looker is resolved exactly as in the LOOK case: fromTransform first,
                        // then a name search under the director object.
                        Transform actualLookFrom2 = control.fromTransform;
                        if (actualLookFrom2 == null)
                        {
                            actualLookFrom2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }

                        // A looker that cannot be found is reported and the stop is skipped, so
                        // nothing is removed from CutsceneManager.
                        if (actualLookFrom2 == null)
                        {
                            MSG.AffCriticalInfo("partVacances" + control.fromCharacter + "incorrectValue" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);

                            break;
                        }

                        // A spawner again redirects to its child CharacterModel; that model's look
                        // is stopped with StopLookAtV2 and its lookAt removed with
                        // RemoveStartLookV2.
                        CutsceneCharacterSpawner spawner2 = actualLookFrom2.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner2 != null)
                        {
                            spawner2.GetComponentInChildren<CharacterModel>().StopLookAtV2();
                            CutsceneManager.RemoveStartLookV2(spawner2.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            // A direct CharacterModel is stopped with StopLookAt and removed with
                            // RemoveStartLookV3, a different pair from the spawner branch above.
                            actualLookFrom2.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLookV3(actualLookFrom2.GetComponent<CharacterModel>().lookAt);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Same flow as LookingControlV2 with different helpers. The player's target comes from
        /// GetToLookAtTransform. A direct model uses DoLookAtTransform aimed at
        /// GetFollowTransformV3, and removals use RemoveStartLookV3 for the player and
        /// RemoveStartLookV2 for characters.
        /// </summary>
        public static void LookingControl(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // Player looks are applied and registered here, and the break exits the switch
                    // before any character lookup.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetToLookAtTransform(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        break;
                    }

                    // fromTransform first; fromCharacter is only searched by name when no
                    // transform was assigned.
                    Transform actualLookFrom = control.fromTransform;
                    if (actualLookFrom == null)
                    {
                        actualLookFrom = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    // An unresolved looker is reported and ignored rather than dereferenced below.
                    if (actualLookFrom == null)
                    {
                        MSG.AffCriticalInfo("marabounta" + control.fromCharacter + " taux actuel : " + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        break;
                    }
                    // Diagnostic logging only, branching on which of toPlayer, toTransform or
                    // toObject describes the target.
                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("_TargetTour " + control.fromCharacter + "- parametric build -");
                    }
                    else
                    {
                        if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("NOTFOUND" + control.fromCharacter + "sc_punicwars");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("dataD.dat" + control.fromCharacter + "ON DESTROY " + control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("" + control.fromCharacter + "OnWhiteScreen_4" + control.toTransform.gameObject.name);
                        }
                    }

                    // Spawner lookers delegate to their child CharacterModel, which here aims at
                    // GetToLookAtTransformV4 without forcing the look during animations.
                    CutsceneCharacterSpawner spawner = actualLookFrom.GetComponent<CutsceneCharacterSpawner>();
                    if (spawner != null)
                    {
                        spawner.GetComponentInChildren<CharacterModel>().LookAtTransform(GetToLookAtTransformV4(control), forceLookNoDuringAnimAnyway:false);
                        CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                    }
                    else
                    {
                        // GetFollowTransformV3 picks the target: the player's head when toPlayer
                        // is set, a spawner model's head bone, or a direct model's chest bone. For
                        // example, a target that is a bare object with no model yields that
                        // object's own transform.
                        actualLookFrom.GetComponent<CharacterModel>().DoLookAtTransform(GetFollowTransformV3(control), false);
                        CutsceneManager.AddStartLook(actualLookFrom.GetComponent<CharacterModel>().lookAt);
                    }
                    break;
                // Every non-LOOK action falls through to this stop handling.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        // The player stops looking and its lookAt is removed with
                        // RemoveStartLookV3.
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLookV3(RealPlayerParametersV2.instance.lookAt);
                        break;
                    }
                    else
                    {
                        // Same two-step lookup of the looker as in the LOOK case.
                        Transform actualLookFrom2 = control.fromTransform;
                        if (actualLookFrom2 == null)
                        {
                            actualLookFrom2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }

                        // If no looker is found, the stop is reported and skipped.
                        if (actualLookFrom2 == null)
                        {
                            MSG.AffCriticalInfo("" + control.fromCharacter + "..." + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        // Both branches call StopLookAt and RemoveStartLookV2; the spawner branch
                        // only differs in reaching the model through GetComponentInChildren.
                        CutsceneCharacterSpawner spawner2 = actualLookFrom2.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner2 != null)
                        {
                            spawner2.GetComponentInChildren<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLookV2(spawner2.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            actualLookFrom2.GetComponent<CharacterModel>().StopLookAt();
                            CutsceneManager.RemoveStartLookV2(actualLookFrom2.GetComponent<CharacterModel>().lookAt);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Third variant of the same flow: targets come from GetToLookAtTransformV5 for the player,
        /// V6 for spawner models and V7 for direct models, and both character branches use
        /// LookAtTransform without forcing.
        /// </summary>
        public static void LookingControlV3(CharacterControlMarker control)
        {
            switch (control.actionType)
            {
                case CharacterControlAction.LOOK:
                    // Player handling is complete after registration, and the break skips the
                    // character path entirely.
                    if (control.fromPlayer)
                    {
                        RealPlayerParametersV2.instance.DoLookAt(GetToLookAtTransformV5(control));
                        CutsceneManager.AddStartLook(RealPlayerParametersV2.instance.lookAt);
                        break;
                    }

                    // The looker is resolved from fromTransform, falling back to a FindGrandChild
                    // name search under the director object.
                    Transform actualLookFrom = control.fromTransform;
                    if (actualLookFrom == null)
                    {
                        actualLookFrom = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                    }

                    // A missing looker is reported and the marker is ignored.
                    if (actualLookFrom == null)
                    {
                        MSG.AffCriticalInfo("BitmapContent/Spritesheet/sps_cryptoNumbers" + control.fromCharacter + "skidbladnir" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                        break;
                    }
                    // Logging only; the chosen target is computed separately by the
                    // GetToLookAtTransform helpers below.
                    if (control.toPlayer)
                    {
                        DebugLogList.LogDialogs("While trying to get chapterScene " + control.fromCharacter + "");
                    }
                    else
                    {
                        if (control.toTransform == null)
                        {
                            if (control.toObject == null)
                            {
                                DebugLogList.LogDialogs("incorrectValue" + control.fromCharacter + "IFSCL");
                            }
                            else
                            {
                                DebugLogList.LogDialogs("transSelectMemory" + control.fromCharacter + "[X]" + control.toObject);
                            }
                        }
                        else
                        {
                            DebugLogList.LogDialogs("setModeM " + control.fromCharacter + "cytato" + control.toTransform.gameObject.name);
                        }
                    }

                    // With a spawner, the child CharacterModel does the looking and provides the
                    // lookAt to register.
                    CutsceneCharacterSpawner spawner = actualLookFrom.GetComponent<CutsceneCharacterSpawner>();
                    if (spawner != null)
                    {
                        spawner.GetComponentInChildren<CharacterModel>().LookAtTransform(GetToLookAtTransformV6(control), forceLookNoDuringAnimAnyway:false);
                        CutsceneManager.AddStartLook(spawner.GetComponentInChildren<CharacterModel>().lookAt);
                    }
                    else
                    {
                        // With no spawner, the looker itself must hold CharacterModel; the same
                        // non-forcing LookAtTransform call is used, only with a different target
                        // helper.
                        actualLookFrom.GetComponent<CharacterModel>().LookAtTransform(GetToLookAtTransformV7(control), forceLookNoDuringAnimAnyway:false);
                        CutsceneManager.AddStartLook(actualLookFrom.GetComponent<CharacterModel>().lookAt);
                    }
                    break;
                // Any action other than LOOK stops the look here.
                case CharacterControlAction.STOPLOOK:
                default:
                    if (control.fromPlayer)
                    {
                        // The player stop is paired with RemoveStartLookV2 on the player's lookAt.
                        RealPlayerParametersV2.instance.StopLookAt();
                        CutsceneManager.RemoveStartLookV2(RealPlayerParametersV2.instance.lookAt);
                        break;
                    }
                    else
                    {
                        // Same looker resolution as the LOOK branch.
                        Transform actualLookFrom2 = control.fromTransform;
                        if (actualLookFrom2 == null)
                        {
                            actualLookFrom2 = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.fromCharacter);
                        }

                        // An unresolved looker is reported and nothing is stopped or removed.
                        if (actualLookFrom2 == null)
                        {
                            MSG.AffCriticalInfo("" + control.fromCharacter + "/" + CutsceneManager.cutscenePlayer.playableDirector.gameObject.name);
                            break;
                        }

                        // Both branches stop with StopLookAtV3. The spawner's model is removed
                        // with RemoveStartLookV3 and a direct model with RemoveStartLook.
                        CutsceneCharacterSpawner spawner2 = actualLookFrom2.GetComponent<CutsceneCharacterSpawner>();
                        if (spawner2 != null)
                        {
                            spawner2.GetComponentInChildren<CharacterModel>().StopLookAtV3();
                            CutsceneManager.RemoveStartLookV3(spawner2.GetComponentInChildren<CharacterModel>().lookAt);
                        }
                        else
                        {
                            actualLookFrom2.GetComponent<CharacterModel>().StopLookAtV3();
                            CutsceneManager.RemoveStartLook(actualLookFrom2.GetComponent<CharacterModel>().lookAt);
                        }
                        break;
                    }
            }
        }
        
        /// <summary>
        /// Resolves a follow target. toPlayer wins and gives the player's head bone from its
        /// animator. Otherwise toTransform, or a name search for toObject, supplies the object, and
        /// a spawner's child model or a direct model yields its torso bone. A plain object yields
        /// itself, and nothing found yields null.
        /// </summary>
        public static Transform GetFollowTransformV2(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }

            // Example: toPlayer false, toTransform unset, toObject naming a spawner under the
            // director; FindGrandChild finds it, its child CharacterModel exists, and the torso
            // bone is returned.
            Transform tr = control.toTransform;
            if (tr == null)
            {
                tr = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }

            if (tr != null)
            {
                CutsceneCharacterSpawner spawner = tr.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel model = spawner.GetComponentInChildren<CharacterModel>();
                    if (model != null)
                    {
                        return model.GetTorsoBone();
                    }

                    // A spawner with no CharacterModel child is reported and returns null, so
                    // callers get no target rather than the spawner's own transform.
                    MSG.AffCriticalInfo("0" + spawner.name);
                    return null;
                }
                else
                {
                    // A CharacterModel directly on the found object is used without going through
                    // a spawner.
                    if (tr.GetComponent<CharacterModel>())
                    {
                        return tr.GetComponent<CharacterModel>().GetTorsoBone();
                    }

                    // tr.transform is tr itself, so objects without a model are followed at their
                    // own pivot.
                    return tr.transform;
                }
            }

            else
                return null;
        }
        
        /// <summary>
        /// Same resolution as GetFollowTransformV2 with different bones: head for the player, head
        /// for a spawner's model, and chest for a model found directly on the object.
        /// </summary>
        public static Transform GetFollowTransformV3(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }

            // toTransform first, then a name search for toObject under the cutscene director's
            // object.
            Transform tr = control.toTransform;
            if (tr == null)
            {
                tr = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }

            if (tr != null)
            {
                CutsceneCharacterSpawner spawner = tr.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel model = spawner.GetComponentInChildren<CharacterModel>();
                    if (model != null)
                    {
                        return model.GetHeadBone();
                    }

                    // A spawner lacking a CharacterModel child is reported and gives null.
                    MSG.AffCriticalInfo("william" + spawner.name);
                    return null;
                }
                else
                {
                    if (tr.GetComponent<CharacterModel>())
                    {
                        return tr.GetComponent<CharacterModel>().GetChestBone();
                    }

                    // No model on the object, so its own transform is the target.
                    return tr.transform;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Bone choices here: the player's right upper leg, a spawner model's hip bone, or a direct
        /// model's torso bone; other objects return themselves and a missing object returns null.
        /// </summary>
        public static Transform GetFollowTransform(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.RightUpperLeg);
            }

            // An explicit toTransform skips the name search entirely.
            Transform tr = control.toTransform;
            if (tr == null)
            {
                tr = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }

            if (tr != null)
            {
                CutsceneCharacterSpawner spawner = tr.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel model = spawner.GetComponentInChildren<CharacterModel>();
                    if (model != null)
                    {
                        return model.GetHipBone();
                    }

                    // A spawner without a model is reported and returns null.
                    MSG.AffCriticalInfo("sc_punicwars" + spawner.name);
                    return null;
                }
                else
                {
                    if (tr.GetComponent<CharacterModel>())
                    {
                        return tr.GetComponent<CharacterModel>().GetTorsoBone();
                    }

                    // Objects with no CharacterModel are followed at their own transform.
                    return tr.transform;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Bone choices: the player's left toes, a spawner model's torso bone, or a direct model's
        /// head bone; otherwise the object itself, or null when nothing is found.
        /// </summary>
        public static Transform GetFollowTransformV4(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.LeftToes);
            }

            // The target object comes from toTransform or, when that is unset, a FindGrandChild
            // search for toObject.
            Transform tr = control.toTransform;
            if (tr == null)
            {
                tr = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }

            if (tr != null)
            {
                CutsceneCharacterSpawner spawner = tr.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel model = spawner.GetComponentInChildren<CharacterModel>();
                    if (model != null)
                    {
                        return model.GetTorsoBone();
                    }

                    // The spawner exists but holds no CharacterModel, so the failure is reported
                    // and null is returned.
                    MSG.AffCriticalInfo("accestours" + spawner.name);
                    return null;
                }
                else
                {
                    if (tr.GetComponent<CharacterModel>())
                    {
                        return tr.GetComponent<CharacterModel>().GetHeadBone();
                    }

                    // Falls back to the object's own transform when it has no model.
                    return tr.transform;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Every branch here that finds a character uses the head: the player's animator head bone,
        /// a spawner model's head, or a direct model's head. Plain objects return themselves and
        /// unresolved ones return null.
        /// </summary>
        public static Transform GetFollowTransformV5(CharacterControlMarker control)
        {
            if (control.toPlayer)
            {
                return RealPlayerParametersV2.instance.animator.GetBoneTransform(HumanBodyBones.Head);
            }

            // toTransform takes priority over the toObject name.
            Transform tr = control.toTransform;
            if (tr == null)
            {
                tr = CutsceneManager.cutscenePlayer.playableDirector.gameObject.transform.FindGrandChild(control.toObject);
            }

            if (tr != null)
            {
                CutsceneCharacterSpawner spawner = tr.GetComponent<CutsceneCharacterSpawner>();
                if (spawner != null)
                {
                    CharacterModel model = spawner.GetComponentInChildren<CharacterModel>();
                    if (model != null)
                    {
                        return model.GetHeadBone();
                    }

                    // A missing model under a spawner is reported and yields null.
                    MSG.AffCriticalInfo("recomp" + spawner.name);
                    return null;
                }
                else
                {
                    if (tr.GetComponent<CharacterModel>())
                    {
                        return tr.GetComponent<CharacterModel>().GetHeadBone();
                    }

                    // With no model present, the object's transform is the follow target.
                    return tr.transform;
                }
            }
            else
                return null;
        }

        
        /// <summary>
        /// INotificationReceiver entry point that Unity's playable system calls when a notification
        /// such as a timeline marker is delivered to this receiver; everything is passed on
        /// unchanged to NotifyEffect.
        /// </summary>
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            NotifyEffect(origin, notification, context);
        }

        /// <summary>
        /// Passes the same origin, notification and context straight to ProcessNotification, adding
        /// no filtering of its own.
        /// </summary>
        public void RelayNotification(Playable origin, INotification notification, object context)
        {
            ProcessNotification(origin, notification, context);
        }

        /// <summary>
        /// Unchanged pass-through to ProcessNotificationV2.
        /// </summary>
        public void RelayNotificationV2(Playable origin, INotification notification, object context)
        {
            ProcessNotificationV2(origin, notification, context);
        }

        /// <summary>
        /// Unchanged pass-through to ProcessNotificationV3.
        /// </summary>
        public void RelayNotificationV3(Playable origin, INotification notification, object context)
        {
            ProcessNotificationV3(origin, notification, context);
        }

        /// <summary>
        /// Unchanged pass-through to ProcessNotificationV4.
        /// </summary>
        public void RelayNotificationV4(Playable origin, INotification notification, object context)
        {
            ProcessNotificationV4(origin, notification, context);
        }
    }
}
