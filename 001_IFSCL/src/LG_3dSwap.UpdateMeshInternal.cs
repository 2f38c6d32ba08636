/*
 * Swaps the skinned character model under LGModel_skinnedContainer. It clones loadingMesh into
 * that container, records the clone and its direct children in createdChildren, and gives the
 * container's layer to the container's children and grandchildren. When a different animator
 * controller is passed in, it reads one bool from the clone's current Animator, installs the new
 * controller and writes a bool back, so a flag can carry across the swap. It then stores
 * costumeType in currentCostume and runs the optional callback before returning. costumeType does
 * not choose the prefab: every branch clones loadingMesh and repeats the same steps, with its own
 * exemption layers, parameter names and fallback bool.
 */
using IFSCL;
using PathCreation;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        /// <summary>
        /// Everything happens in this one call, with no waiting: clone, layer pass, controller
        /// swap, state update and callback all finish before it returns. loadingMesh,
        /// LGModel_skinnedContainer and createdChildren must already be assigned. Passing a null
        /// controller keeps whatever controller the prefab carries.
        /// </summary>
        private void UpdateMesh_Internal(CostumeType costumeType, RuntimeAnimatorController controller, UnityAction callback)
        {
            // Each case body runs the same sequence of steps, so a change to that sequence has to
            // be made in every case. That includes default, which catches any CostumeType value
            // that has no case of its own.
            switch (costumeType)
            {
                case CostumeType.Grey:
                    // The two-argument Instantiate parents the clone to the container and keeps
                    // the prefab's local position, rotation and scale relative to it. spawnedModel
                    // is overwritten with the new clone, and any earlier clone is not touched
                    // here.
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    // Enumerating a Transform yields only its direct children, so deeper bones or
                    // meshes of the clone are not added to createdChildren.
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    // The layer pass walks the whole container, not just the new clone, so any
                    // other objects already parented there also get the container's layer. It
                    // reaches two levels only, with a separate exemption value per level; an
                    // object whose layer equals that level's value keeps its layer.
                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != -82)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        // Example: the container is on layer 8, and the clone root and its mesh
                        // child are both on 0. Both move to 8 unless they match the level's
                        // exemption value, while a bone three levels below the container stays on
                        // 0.
                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -35)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    // The root transform goes in after its direct children, so createdChildren
                    // grows by the clone's child count plus one on every call. Nothing in this
                    // method clears it.
                    createdChildren.Add(spawnedModel.transform);

                    // A null controller short-circuits before any Animator lookup, and a matching
                    // controller skips the swap, so no bool is carried over.
                    // GetComponentInChildren checks the root and then active descendants. A
                    // non-null controller therefore needs an active Animator in the clone, or the
                    // lookup returns null and the property access throws.
                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // useOtherState keeps this starting value of false when the HasParameter
                        // check fails, and that false is what gets written after the swap.
                        bool useOtherState = false;
                        // This read has to come before the controller assignment below. It queries
                        // the controller the clone was instantiated with, whereas afterwards the
                        // Animator answers from the new controller.
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("Elevator_boxTrapClose")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("yellow");
                        // Each GetComponentInChildren call searches the hierarchy again. They all
                        // find the same Animator because nothing between them changes the
                        // hierarchy.
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        // The parameter written here has a different name from the one read, so
                        // the value moves from one parameter of the old controller to another on
                        // the new one.
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("/", useOtherState);
                    }

                    // currentCostume is set before the callback, so code run by the callback
                    // already sees the new costume.
                    currentCostume = costumeType;
                    // The null-conditional call skips a missing callback. When present, it runs
                    // synchronously, with the clone and controller already in place.
                    callback?.Invoke();
                    break;
                // Same steps as the Grey branch, with its own exemption layers and parameter
                // names; the carried bool falls back to true here.
                case CostumeType.MegaLOD:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        // The same first-level exemption value appears in the Referenced branch,
                        // but the second-level values of the two branches differ.
                        if (child.gameObject.layer != -71)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -90)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Starting at true means that when the HasParameter check fails, true is
                        // written to the new controller, the opposite of the Grey branch.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("2")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("puzzleHook_");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("Fx_EnterHub_Prefab", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence again, with this branch's own exemption layers and parameter
                // names.
                case CostumeType.XANAFY:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != -16)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -17)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // The fallback here is true, so the new controller receives true unless
                        // the old controller's value is read and is false.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter(">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("UnitSlot");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("RealWorldCanvas.instance is NULL", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence; this branch and Grey both fall back to false for the carried
                // bool.
                case CostumeType.VehiculeFP:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != -80)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -37)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // With false as the starting value, the bool written after the swap is
                        // true only if the check passes and the read returns true.
                        bool useOtherState = false;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("stop")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool(" - PrintVelocity: ");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence; both exemption values here differ from every other branch.
                case CostumeType.LOD0:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != 96)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -118)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback true: for example, if the check fails, the new controller's
                        // parameter is set to true even though nothing was read.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("ShinySSR")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("on");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("dateTime_StartNextStatus ", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence with this branch's exemption layers and parameter names.
                case CostumeType.OG:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != -112)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -68)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback true, as in most branches; only Grey, VehiculeFP, Metallic,
                        // And2261 and Referenced start at false.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("es");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("obj_none", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence; the first-level exemption value here is positive, the
                // second-level one negative.
                case CostumeType.Fashion:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != 66)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -113)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // The value read uses a different name from the one written, and the
                        // starting value is true, which is what is written when the check fails.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("vcam_FPS_CAM")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("Show", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence; this branch's exemption values for the two levels are close but
                // not equal.
                case CostumeType.Metallic:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != 55)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != 51)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback false, so a failed check writes false to the new controller.
                        bool useOtherState = false;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("yes");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("navskidS", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence; this is the one branch that reads and writes the same parameter
                // name.
                case CostumeType.And2261:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        // Both levels share one exemption value here, so children and
                        // grandchildren on that layer keep it, and every other layer becomes the
                        // container's.
                        if (child.gameObject.layer != 21)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != 21)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        bool useOtherState = false;
                        // Example: if HoldingCase is true on the old controller, it is read as
                        // true and written as true on the new one, so the flag keeps its value
                        // across the swap. If the check fails, HoldingCase is set to false on the
                        // new controller.
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("HoldingCase")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("HoldingCase");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("HoldingCase", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence as the other branches, with its own parameter names.
                case CostumeType.Referenced:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != -71)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != -43)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback false; the bool is read from one parameter name and written
                        // under another.
                        bool useOtherState = false;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("painted-snipe")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("/100");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("_DissolveAmount", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence; the second-level exemption value here is larger than the first.
                case CostumeType.Beast:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != 30)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != 112)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback true, so true is written unless the value read from the old
                        // controller is false.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("Open")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("setCamControl to false");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool(" to help", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence with this branch's exemption layers and parameter names.
                case CostumeType.ALT1:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != 40)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != 56)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback true; the read and written parameter names differ, as in most
                        // branches.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("Volume Component on ")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("{0:00}");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool(" (", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Same sequence; the first-level exemption value is negative and the second
                // positive.
                case CostumeType.White:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != -111)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != 54)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback true, so a failed check writes true to the new controller.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("onMouseOverC")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("\n", useOtherState);
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
                // Any costume value without its own case lands here and still clones loadingMesh
                // and runs the full sequence, so an unlisted value never skips the swap or the
                // callback.
                default:
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform child in spawnedModel.transform)
                    {
                        createdChildren.Add(child);
                    }

                    foreach (Transform child in LGModel_skinnedContainer.transform)
                    {
                        if (child.gameObject.layer != -15)
                        {
                            child.gameObject.layer = LGModel_skinnedContainer.layer;
                        }

                        foreach (Transform child2 in child)
                        {
                            if (child2.gameObject.layer != 65)
                            {
                                child2.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        // Fallback true for unlisted costumes, matching most named branches.
                        bool useOtherState = true;
                        if (spawnedModel.GetComponentInChildren<Animator>()
                            .HasParameter("antpitta")) useOtherState = spawnedModel.GetComponentInChildren<Animator>().GetBool("S");
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("{0:0000} | {1:0000}", useOtherState);
                    }

                    // An unlisted value is stored as is, so currentCostume can hold a value that
                    // has no case of its own.
                    currentCostume = costumeType;
                    callback?.Invoke();
                    break;
            }
        }
    }
}
