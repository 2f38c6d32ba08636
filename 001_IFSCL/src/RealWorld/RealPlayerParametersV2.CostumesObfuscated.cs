/*
 * Finishes a costume swap by turning a freshly spawned model into the player's rig. Each Apply
 * method takes the Animator from the spawned model, moves the container's children under ciz's own
 * transform, gives that avatar to ciz.animator and destroys the donor Animator. It then restores
 * shadow casting, refreshes the FPS animator, picks the played unit and its isPlayer flags, sets
 * location properties, rebuilds the look-at bone, restores the held item and microphone, and fires
 * onComplete last. The methods read _chara, _costumeType, previousCastingMode,
 * previousHandledItem, wasHoldingCase and onComplete without writing them, and differ mainly in
 * constants and in which restore calls they make.
 */
using System.Linq;
using MalbersAnimations.Utilities;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public partial class RealPlayerParametersV2 : MonoBehaviour
    {
        private sealed partial class qh
        {
            /// <summary>
            /// Rebinds the rig for this costume: the neck, not the head, drives the look-at, the
            /// look-at starts active, location properties come from the enable-from-position query,
            /// and the microphone is reattached if the player was holding the case.
            /// </summary>
            internal void ApplyAelitaCostume()
            {
                // Passing true also finds an Animator on an inactive child; if the spawned model
                // has none, the next line throws a NullReferenceException.
                Animator animatorModel0 = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(true);
                // Sets a uniform scale, here (1657, 1657, 1657), on the Animator's object before
                // it is moved out of the container.
                animatorModel0.gameObject.transform.localScale = Vector3.one * 1657f;
                // ToList takes a snapshot of the children first, because SetParent removes each
                // child from the container while the loop runs, and enumerating the live Transform
                // would then skip entries.
                foreach (Transform child in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    child.SetParent(ciz.transform);
                }
                // The avatar is cleared and then reassigned, so ciz.animator receives a new
                // assignment even if it already referenced the same avatar.
                ciz.animator.avatar = null;
                ciz.animator.avatar = animatorModel0.avatar;
                // The avatar has already been copied, so only the donor Animator component is
                // removed; its GameObject and the bones under it stay, now parented to ciz.
                Destroy(animatorModel0);
                //Renderer
                ciz.model3d_Container.SetShadowCastingMode(previousCastingMode);
                // Runs after the avatar swap so that the FPS animator refreshes against the new
                // rig rather than the old one.
                ciz.playerAnimator_FPS.UpdateAnimator();
                //Shotlist
                AddToClearShotList.OnReset();
                // The unit is looked up again from _chara on every swap; the TPS controller is
                // then set on the animator that now holds the new avatar.
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();

                // With no matching unit, a critical message is shown and the method carries on, so
                // later steps must handle a null playedUnit. Here a found unit first has isPlayer
                // cleared.
                if (ciz.playedUnit == null) MSG.AffCriticalInfo("bloc");
                else ciz.playedUnit.isPlayer = false;

                BubbleThoughtManager.SwitchThought(_chara, _costumeType);
                // Only entries equal to playedUnit get isPlayer set to true. So the unit ends up
                // flagged only if it is in listeRu; other units keep their current flag.
                foreach (var ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru == ciz.playedUnit))
                {
                    ru.isPlayer = true;
                }
                // Location properties are applied only when a third-person user control exists,
                // using the box that contains the current position.
                if (ciz.tpsUserControl != null)
                {
                    LocationProperty lp = LocationBoundingBox.Get_EnableProperty_From_Position(ciz.transform.position);
                    ciz.SetLocationProperties(lp);
                }
                // A single neck bone drives the look-at. GetBoneTransform returns null when the
                // avatar has no mapping for that bone, and the loop below guards against that.
                BoneRotation characaterModelNeck = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.Neck),
                    offset = new Vector3(251, 864, 375),
                    weight = 1174
                };
                // Each costume sets its own limit, smoothness and active flag and clears any
                // earlier target, so nothing from the previous costume carries over.
                ciz.lookAt.LimitAngle = 460;
                ciz.lookAt.Smoothness = 771;
                ciz.lookAt.active = true;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new[] {characaterModelNeck};
                // Each bone's current local rotation is stored as its rest pose, so offsets are
                // applied on top of the pose the new model has right after the swap.
                foreach (BoneRotation boneRotation in ciz.lookAt.Bones)
                {
                    if (boneRotation.bone != null)
                    {
                        boneRotation.initialRotation = boneRotation.bone.transform.localRotation;
                    }
                }
                // Writes a debug line that contains the costume type.
                DebugLogList.LogRealPlayer($"content{_costumeType}dd.MM.yyyy");
                //Called here otherwise item IK is overwritten by rotation constraints (?)
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("<");
                    ciz.GetCharacterModel().itemHandle = (previousHandledItem); //On remet l'anciene valeur
                }
                // The implicit boolean test skips the refresh when no handle is set, including
                // when previousHandledItem was null and nothing was restored.
                if (ciz.GetCharacterModel().itemHandle) ciz.GetCharacterModel().itemHandle.UpdateHandle();
                // Only the flag captured before the swap decides whether the microphone is
                // attached again.
                if (wasHoldingCase) ciz.AttachMicrophone();
                // Invoked last, so listeners see the finished rig; the null-conditional call makes
                // having no listener harmless.
                onComplete?.Invoke();
            }

            /// <summary>
            /// Forwards straight to ApplyCdAelitaCostume with no extra steps.
            /// </summary>
            internal void RelayCdAelitaCostume()
            {
                ApplyCdAelitaCostume();
            }

            /// <summary>
            /// Forwards the call without adding any steps of its own.
            /// </summary>
            internal void RelayCostumeA()
            {
                __BB_OBFUSCATOR_54();
            }

            /// <summary>
            /// Same sequence with a head bone and an inactive look-at. It clears isPlayer on every
            /// other unit and uses the disable query for location. It sets relaxed IK on the held
            /// item and detaches the microphone when the player was holding the case.
            /// </summary>
            internal void ApplyFloricanCostume()
            {
                // Includes inactive children; the scale becomes (1221, 1221, 1221).
                Animator animatorModel1 = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(true);
                animatorModel1.gameObject.transform.localScale = Vector3.one * 1221f;
                foreach (Transform child in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    child.SetParent(ciz.transform);
                }
                ciz.animator.avatar = null;
                ciz.animator.avatar = animatorModel1.avatar;
                Destroy(animatorModel1);
                //Renderer
                ciz.model3d_Container.SetShadowCastingMode(previousCastingMode);
                ciz.playerAnimator_FPS.UpdateAnimator();
                //Shotlist
                AddToClearShotList.OnRemoveAllCorrection();
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();

                if (ciz.playedUnit == null) MSG.AffCriticalInfo("Monitor.Platform.Version");
                else ciz.playedUnit.isPlayer = true;

                BubbleThoughtManager.SwitchThought(_chara, _costumeType);
                // Every non-null unit other than playedUnit loses isPlayer. Null entries are
                // skipped, and if playedUnit is null every non-null entry is cleared.
                foreach (var ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru != ciz.playedUnit))
                {
                    ru.isPlayer = false;
                }
                if (ciz.tpsUserControl != null)
                {
                    // Uses the disable query for the current position instead of the enable query
                    // used by some other costumes.
                    LocationProperty lp = LocationBoundingBox.Get_DisableProperty(ciz.transform.position);
                    ciz.SetLocationProperties(lp);
                }
                BoneRotation characaterModelHead = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.Head),
                    offset = new Vector3(602, 616, 312),
                    weight = 1830
                };
                ciz.lookAt.LimitAngle = 22;
                ciz.lookAt.Smoothness = 792;
                // The bone and settings are still stored while the look-at stays inactive, so
                // turning it on later uses these values.
                ciz.lookAt.active = false;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new[] {characaterModelHead};
                foreach (BoneRotation boneRotation in ciz.lookAt.Bones)
                {
                    if (boneRotation.bone != null)
                    {
                        boneRotation.initialRotation = boneRotation.bone.transform.localRotation;
                    }
                }
                DebugLogList.LogRealPlayer($"florican{_costumeType}missing kneel to target");
                //Called here otherwise item IK is overwritten by rotation constraints (?)
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("delmas");
                    ciz.GetCharacterModel().itemHandle = previousHandledItem; //On remet l'anciene valeur
                }
                // Relaxed IK is used here, not UpdateHandle, on the restored or current handle.
                if (ciz.GetCharacterModel().itemHandle) ciz.GetCharacterModel().itemHandle.SetRelaxedIK();
                // The microphone is detached rather than attached when the player was holding the
                // case.
                if (wasHoldingCase) ciz.DetachMicrophone();
                onComplete?.Invoke();
            }

            /// <summary>
            /// Like the Florican version up to the unit flags. After setting isPlayer on the found
            /// unit, the loop only sets it true again on matching entries and never clears other
            /// units. It ends by refreshing the handle and reattaching the microphone.
            /// </summary>
            internal void ApplyCdMaterAelitaCostume()
            {
                // Passing false searches only active objects, so an Animator on an inactive child
                // is not found.
                Animator animatorModel2 = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(false);
                animatorModel2.gameObject.transform.localScale = Vector3.one * 411f;
                foreach (Transform child in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    child.SetParent(ciz.transform);
                }
                ciz.animator.avatar = null;
                ciz.animator.avatar = animatorModel2.avatar;
                Destroy(animatorModel2);
                //Renderer
                ciz.model3d_Container.SetShadowCastingMode(previousCastingMode);
                ciz.playerAnimator_FPS.UpdateAnimator();
                //Shotlist
                AddToClearShotList.OnSetStored();
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();

                // A found unit gets isPlayer set to true here; the loop below sets the same flag
                // again only if the unit is in listeRu.
                if (ciz.playedUnit == null) MSG.AffCriticalInfo("no lyokowarrior has been set in memory analysis window");
                else ciz.playedUnit.isPlayer = true;

                BubbleThoughtManager.SwitchThought(_chara, _costumeType);
                foreach (var ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru == ciz.playedUnit))
                {
                    ru.isPlayer = true;
                }
                if (ciz.tpsUserControl != null)
                {
                    LocationProperty lp = LocationBoundingBox.Get_DisableProperty(ciz.transform.position);
                    ciz.SetLocationProperties(lp);
                }
                BoneRotation characaterModelHead2 = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.Head),
                    offset = new Vector3(1898, 384, 1324),
                    weight = 1278
                };
                ciz.lookAt.LimitAngle = 586;
                ciz.lookAt.Smoothness = 1800;
                ciz.lookAt.active = false;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new[] {characaterModelHead2};
                foreach (BoneRotation boneRotation in ciz.lookAt.Bones)
                {
                    if (boneRotation.bone != null)
                    {
                        boneRotation.initialRotation = boneRotation.bone.transform.localRotation;
                    }
                }
                // Writes a debug line that contains the costume type.
                DebugLogList.LogRealPlayer($"cannot find HolovisFile{_costumeType} set as lost");
                //Called here otherwise item IK is overwritten by rotation constraints (?)
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("error loading file, fallback to Default Values");
                    ciz.GetCharacterModel().itemHandle = previousHandledItem; //On remet l'anciene valeur
                }
                if (ciz.GetCharacterModel().itemHandle) ciz.GetCharacterModel().itemHandle.UpdateHandle();
                if (wasHoldingCase) ciz.AttachMicrophone();
                onComplete?.Invoke();
            }

            /// <summary>
            /// Reached directly or through RelayCdAelitaCostume. It searches active children only,
            /// uses the enable-from-position location query and an active head look-at, and sets
            /// position-update mode on the held item.
            /// </summary>
            internal void ApplyCdAelitaCostume()
            {
                // Only active objects are searched; the scale becomes (1695, 1695, 1695).
                Animator animatorModel3 = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(false);
                animatorModel3.gameObject.transform.localScale = Vector3.one * 1695f;
                foreach (Transform child in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    child.SetParent(ciz.transform);
                }
                ciz.animator.avatar = null;
                ciz.animator.avatar = animatorModel3.avatar;
                Destroy(animatorModel3);
                //Renderer
                ciz.model3d_Container.SetShadowCastingMode(previousCastingMode);
                ciz.playerAnimator_FPS.UpdateAnimator();
                //Shotlist
                AddToClearShotList.OnRestoreAll();
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();

                if (ciz.playedUnit == null) MSG.AffCriticalInfo("--");
                else ciz.playedUnit.isPlayer = true;

                BubbleThoughtManager.SwitchThought(_chara, _costumeType);
                // Clears isPlayer on all other non-null units, so playedUnit is the only unit
                // flagged.
                foreach (var ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru != ciz.playedUnit))
                {
                    ru.isPlayer = false;
                }
                if (ciz.tpsUserControl != null)
                {
                    // Same position-based enable query as ApplyAelitaCostume.
                    LocationProperty lp = LocationBoundingBox.Get_EnableProperty_From_Position(ciz.transform.position);
                    ciz.SetLocationProperties(lp);
                }
                BoneRotation characaterModelHead3 = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.Head),
                    offset = new Vector3(588, 376, 998),
                    weight = 1181
                };
                ciz.lookAt.LimitAngle = 982;
                ciz.lookAt.Smoothness = 748;
                // The look-at is active with a null target, so it has no object to follow until a
                // target is set.
                ciz.lookAt.active = true;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new[] {characaterModelHead3};
                foreach (BoneRotation boneRotation in ciz.lookAt.Bones)
                {
                    if (boneRotation.bone != null)
                    {
                        boneRotation.initialRotation = boneRotation.bone.transform.localRotation;
                    }
                }
                DebugLogList.LogRealPlayer($"playHandle is already valid, we release it{_costumeType}codeGlyph");
                //Called here otherwise item IK is overwritten by rotation constraints (?)
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("DP_");
                    ciz.GetCharacterModel().itemHandle = (previousHandledItem); //On remet l'anciene valeur
                }
                // Position-update mode replaces UpdateHandle for this costume.
                if (ciz.GetCharacterModel().itemHandle) ciz.GetCharacterModel().itemHandle.SetPositionUpdate();
                if (wasHoldingCase) ciz.AttachMicrophone();
                onComplete?.Invoke();
            }

            /// <summary>
            /// Forwards the call without adding any steps of its own.
            /// </summary>
            internal void RelayCostumeB()
            {
                cjd();
            }

            /// <summary>
            /// Forwards straight to ApplyModderEuropeCostume.
            /// </summary>
            internal void RelayModderEuropeCostume()
            {
                ApplyModderEuropeCostume();
            }

            /// <summary>
            /// Returns true for null or for any unit other than ciz.playedUnit. Unlike the inline
            /// filters in the Apply methods, null counts as a match here.
            /// </summary>
            internal bool IsNotPlayedUnit(RealUnit _ru)
            {
                return _ru == null || _ru != ciz.playedUnit;
            }

            /// <summary>
            /// Same test as IsNotPlayedUnit, evaluated against playedUnit at call time.
            /// </summary>
            internal bool IsNotPlayedUnit2(RealUnit _ru)
            {
                return _ru == null || _ru != ciz.playedUnit;
            }

            /// <summary>
            /// True only for a non-null unit equal to ciz.playedUnit, the same test as the inline
            /// filter in ApplyAelitaCostume.
            /// </summary>
            internal bool IsPlayedUnit(RealUnit _ru)
            {
                return _ru != null && _ru == ciz.playedUnit;
            }

            /// <summary>
            /// Same test as IsNotPlayedUnit; null returns true.
            /// </summary>
            internal bool IsNotPlayedUnit3(RealUnit _ru)
            {
                return _ru == null || _ru != ciz.playedUnit;
            }

            /// <summary>
            /// Same test as IsNotPlayedUnit; null returns true.
            /// </summary>
            internal bool IsNotPlayedUnit4(RealUnit _ru)
            {
                return _ru == null || _ru != ciz.playedUnit;
            }

            /// <summary>
            /// Searches active children only and uses an integer scale factor. It also uses the
            /// disable location query and an inactive head look-at, sets auto IK on the held item,
            /// and detaches the microphone.
            /// </summary>
            internal void ApplyHeart9Costume()
            {
                Animator animatorModel15 = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(false);
                // The int 137 converts to float in the multiplication, giving (137, 137, 137).
                animatorModel15.gameObject.transform.localScale = Vector3.one * 137;
                foreach (Transform child in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    child.SetParent(ciz.transform);
                }
                ciz.animator.avatar = null;
                ciz.animator.avatar = animatorModel15.avatar;
                Destroy(animatorModel15);
                //Renderer
                ciz.model3d_Container.SetShadowCastingMode(previousCastingMode);
                ciz.playerAnimator_FPS.UpdateAnimator();
                //Shotlist
                AddToClearShotList.OnRemoveAllCorrection();
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();

                if (ciz.playedUnit == null) MSG.AffCriticalInfo("_DissolveFrontiere");
                else ciz.playedUnit.isPlayer = true;

                BubbleThoughtManager.SwitchThought(_chara, _costumeType);
                foreach (var ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru != ciz.playedUnit))
                {
                    ru.isPlayer = false;
                }
                if (ciz.tpsUserControl != null)
                {
                    LocationProperty lp = LocationBoundingBox.Get_DisableProperty(ciz.transform.position);
                    ciz.SetLocationProperties(lp);
                }

                BoneRotation characaterModelHead10 = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.Head),
                    offset = new Vector3(1865, 1941, 602),
                    weight = 1125
                };
                // A limit angle of 6 is the smallest of these costumes.
                ciz.lookAt.LimitAngle = 6;
                ciz.lookAt.Smoothness = 1628;
                ciz.lookAt.active = false;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new[] {characaterModelHead10};
                foreach (BoneRotation boneRotation in ciz.lookAt.Bones)
                {
                    if (boneRotation.bone != null)
                    {
                        boneRotation.initialRotation = boneRotation.bone.transform.localRotation;
                    }
                }
                DebugLogList.LogRealPlayer($"mily{_costumeType}#962D63");
                //Called here otherwise item IK is overwritten by rotation constraints (?)
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("\n<color=#82AFD9>// ");
                    ciz.GetCharacterModel().itemHandle = previousHandledItem; //On remet l'anciene valeur
                }
                // Auto IK is used here in place of UpdateHandle.
                if (ciz.GetCharacterModel().itemHandle) ciz.GetCharacterModel().itemHandle.SetAutoIK();
                // Like Florican, a held case leads to detaching, not attaching.
                if (wasHoldingCase) ciz.DetachMicrophone();
                onComplete?.Invoke();
            }

            /// <summary>
            /// Same test as IsPlayedUnit; false for null.
            /// </summary>
            internal bool IsPlayedUnit2(RealUnit _ru)
            {
                return _ru != null && _ru == ciz.playedUnit;
            }

            /// <summary>
            /// Includes inactive children and calls the shot list's send-to-back step. It clears
            /// isPlayer on all other units and uses the plain enable query. It ends by refreshing
            /// the handle and reattaching the microphone.
            /// </summary>
            internal void ApplyZombieCostume()
            {
                Animator animatorModel4 = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(true);
                animatorModel4.gameObject.transform.localScale = Vector3.one * 1348f;
                foreach (Transform child in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    child.SetParent(ciz.transform);
                }
                ciz.animator.avatar = null;
                ciz.animator.avatar = animatorModel4.avatar;
                Destroy(animatorModel4);
                //Renderer
                ciz.model3d_Container.SetShadowCastingMode(previousCastingMode);
                ciz.playerAnimator_FPS.UpdateAnimator();
                //Shotlist
                AddToClearShotList.OnSendToBack();
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();

                if (ciz.playedUnit == null) MSG.AffCriticalInfo("destination");
                else ciz.playedUnit.isPlayer = true;

                BubbleThoughtManager.SwitchThought(_chara, _costumeType);
                foreach (var ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru != ciz.playedUnit))
                {
                    ru.isPlayer = false;
                }
                if (ciz.tpsUserControl != null)
                {
                    // Uses the enable query, unlike the position-based enable query used by the
                    // Aelita costumes.
                    LocationProperty lp = LocationBoundingBox.Get_EnableProperty(ciz.transform.position);
                    ciz.SetLocationProperties(lp);
                }
                BoneRotation characaterModelHead4 = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.Head),
                    offset = new Vector3(699, 1318, 755),
                    weight = 1514
                };
                ciz.lookAt.LimitAngle = 944;
                ciz.lookAt.Smoothness = 447;
                ciz.lookAt.active = false;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new[] {characaterModelHead4};
                foreach (BoneRotation boneRotation in ciz.lookAt.Bones)
                {
                    if (boneRotation.bone != null)
                    {
                        boneRotation.initialRotation = boneRotation.bone.transform.localRotation;
                    }
                }
                DebugLogList.LogRealPlayer($"tower{_costumeType}");
                //Called here otherwise item IK is overwritten by rotation constraints (?)
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("Shrink");
                    ciz.GetCharacterModel().itemHandle = previousHandledItem; //On remet l'anciene valeur
                }
                if (ciz.GetCharacterModel().itemHandle) ciz.GetCharacterModel().itemHandle.UpdateHandle();
                if (wasHoldingCase) ciz.AttachMicrophone();
                onComplete?.Invoke();
            }

            /// <summary>
            /// Reached directly or through RelayModderEuropeCostume. Same steps as
            /// ApplyZombieCostume except for the scale, the bone constants and the bring-forward
            /// shot-list call.
            /// </summary>
            internal void ApplyModderEuropeCostume()
            {
                Animator animatorModel5 = ciz.model3d_Container.spawnedModel.GetComponentInChildren<Animator>(true);
                animatorModel5.gameObject.transform.localScale = Vector3.one * 797f;
                foreach (Transform child in ciz.model3d_Container.transform.Cast<Transform>().ToList())
                {
                    child.SetParent(ciz.transform);
                }
                ciz.animator.avatar = null;
                ciz.animator.avatar = animatorModel5.avatar;
                Destroy(animatorModel5);
                //Renderer
                ciz.model3d_Container.SetShadowCastingMode(previousCastingMode);
                ciz.playerAnimator_FPS.UpdateAnimator();
                //Shotlist
                AddToClearShotList.OnBringForward();
                ciz.playedUnit = RealUnit.GetByCharacter(_chara);
                ciz.animator.runtimeAnimatorController = ciz.GetTpsController();

                // When no unit matches, this message is shown and the swap still completes.
                if (ciz.playedUnit == null) MSG.AffCriticalInfo("realPlayer animator=null. costume has been changed bypassing the dedicated realPlayerparameters method");
                else ciz.playedUnit.isPlayer = true;

                BubbleThoughtManager.SwitchThought(_chara, _costumeType);
                foreach (var ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru != ciz.playedUnit))
                {
                    ru.isPlayer = false;
                }
                if (ciz.tpsUserControl != null)
                {
                    LocationProperty lp = LocationBoundingBox.Get_EnableProperty(ciz.transform.position);
                    ciz.SetLocationProperties(lp);
                }
                // Its look-at weight of 540 is the lowest of these costumes.
                BoneRotation characaterModelHead5 = new BoneRotation
                {
                    bone = ciz.animator.GetBoneTransform(HumanBodyBones.Head),
                    offset = new Vector3(1687, 1039, 996),
                    weight = 540
                };
                ciz.lookAt.LimitAngle = 205;
                ciz.lookAt.Smoothness = 1503;
                ciz.lookAt.active = false;
                ciz.lookAt.Target = null;
                ciz.lookAt.Bones = new[] {characaterModelHead5};
                foreach (BoneRotation boneRotation in ciz.lookAt.Bones)
                {
                    if (boneRotation.bone != null)
                    {
                        boneRotation.initialRotation = boneRotation.bone.transform.localRotation;
                    }
                }
                DebugLogList.LogRealPlayer($"cd_materAelita{_costumeType}mountain");
                //Called here otherwise item IK is overwritten by rotation constraints (?)
                if (previousHandledItem != null)
                {
                    DebugLogList.LogRealPlayer("scrolling");
                    ciz.GetCharacterModel().itemHandle = previousHandledItem; //On remet l'anciene valeur
                }
                if (ciz.GetCharacterModel().itemHandle) ciz.GetCharacterModel().itemHandle.UpdateHandle();
                if (wasHoldingCase) ciz.AttachMicrophone();
                onComplete?.Invoke();
            }

            /// <summary>
            /// Same test as IsNotPlayedUnit; null returns true.
            /// </summary>
            internal bool IsNotPlayedUnit5(RealUnit _ru)
            {
                return _ru == null || _ru != ciz.playedUnit;
            }

            /// <summary>
            /// Same test as IsNotPlayedUnit; null returns true.
            /// </summary>
            internal bool IsNotPlayedUnit6(RealUnit _ru)
            {
                return _ru == null || _ru != ciz.playedUnit;
            }

            /// <summary>
            /// Forwards the call without adding any steps of its own.
            /// </summary>
            internal void RelayCostumeC()
            {
                __BB_OBFUSCATOR_14();
            }
        }
    }
}
