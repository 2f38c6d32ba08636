using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// This class sits on the player. It follows which interactive objects are in reach as a stack
    /// with a matching collider list, sets the one shown in the prompt, and watches the elevator,
    /// location and teleport trigger zones.
    /// </summary>
    public class RealPlayerTpsCollider : MonoBehaviour
    {
        /// <summary>
        /// This is the element currently shown in the prompt. It can be null while the stack still
        /// holds entries, until a fallback call runs.
        /// </summary>
        public InteractiveElement tpsHoveredObject;
        public Collider tpsHoveredCollider;
        
        

        public void _OnCollisionEnter(Collider col)

        {

            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer) return;

            // The teleport and view switches only fire while the body is physics-driven.
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == "PRE_LOAD - LayerMaskSet")
                {
                    RealPlayerParametersV2.instance.ChangeFPS(false);
                }

                if (col.gameObject.name == "ResultsScene")
                {
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.None, true, CableType.none);
                }
            }

            if (col.name.Contains("indent")
                || col.name.Contains("")
            )
            {
                // The talk pointer is only shown in third-person view.
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.Talk, "{0:00}/{1:00}/{2:0000}", true);
                }

                InteractiveElement _itrElem = GetInteractiveElementFromCollider_v2(col);

                if (_itrElem != null)
                {
                    ClearObjectList(_itrElem, col);
                }
            }
        }
        
        public void ReUpdatePrevious()
        {
            // The entry at index 0 is the oldest one still in the stack, not the latest. After a
            // removal the hover falls back to the first entry left, as long as it exists and is
            // active in the scene.
            if (stack_tpsHoveredObject.Count > 0 && stack_tpsHoveredObject[0] != null
                && stack_tpsHoveredObject[0].gameObject.activeInHierarchy)
            {
                // The two lists are read at the same index, so they must stay the same length and
                // order. The guard only checks the element list, so an empty collider list at this
                // point would throw.
                SetTpsHoveredObject(stack_tpsHoveredObject[0], stack_tpsHoveredObjectColliders[0]);
            }
        }

        /// <summary>
        /// These are parallel lists, with the element at index i matched to the collider at index
        /// i. Adds skip duplicates separately in each list. If one element is reached through two
        /// colliders, only the second collider is added, and the pairing from then on depends on
        /// insertion order.
        /// </summary>
        public List<InteractiveElement> stack_tpsHoveredObject = new List<InteractiveElement>();
        public List<Collider> stack_tpsHoveredObjectColliders = new List<Collider>();
        
        
        public void OnTriggerEnter(Collider col)
        {
            // A kinematic body means the player is not moving under physics, so trigger entries
            // are ignored completely. The exit handler only skips its elevator and teleport part
            // for this case and still clears the hover.
            if (GetComponent<Rigidbody>().isKinematic)
            {
                return;
            }
            // Colliders on the post-processing layer are volumes, not gameplay objects, and are
            // ignored on every path.
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }

            // Cannot check for an interactive element, if we are currently doing something with a specific character
            if (RealPlayerParametersV2.instance.currentChair != null)
            {
                // While the player sits in a chair, nothing new can become hovered or change the
                // zone. Exits are not blocked by this check, so hovers can still be removed.
                return;
            }


            if (col.name.Contains("tps") || col.name.Contains("CTALK_"))
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    SetTpsHoveredObject(GetInteractiveElementFromCollider(col), col);

                    if (tpsHoveredObject != null)
                    {
                        // The hovered object is read back after the setter runs. The setter can
                        // refuse a blocked element and leave the previous value, so this may push
                        // the old hover rather than the one just touched.
                        if (!stack_tpsHoveredObject.Contains(tpsHoveredObject))
                        {
                            stack_tpsHoveredObject.Add(tpsHoveredObject);
                        }
                        if (!stack_tpsHoveredObjectColliders.Contains(col))
                        {
                            stack_tpsHoveredObjectColliders.Add(col);
                        }
                    }
                    else
                    {
                        // A null here means either no InteractiveElement was found on or above the
                        // collider, or the setter refused it. Either way the stack is left
                        // unchanged.
                        Debug.Log("onCollide, tpsHoveredObject is Null (most probably because blocked by an Override with RemoveINTERACTIVITY)");
                    }
                    // This returns early, so a hoverable collider is never also checked as an
                    // elevator or location trigger in the same call.
                    return;
                }
            }

            if (col.gameObject.name == "insideElevatorTrigger")
            {
                // The inside flag is set before the location check below on purpose. That check
                // reads isInsideElevator, so a location box touched while inside the elevator does
                // not overwrite the current floor.
                RealPlayerParametersV2.instance.SetInsideElevator(true);

                // The camera only snaps to the elevator position once the doors are closed or
                // nearly closed. Entering through open doors leaves the camera alone.
                if (Elevator3D.Instance.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(Elevator3D.Instance.positionIndex, true);
                }
            }

            
            // Location bounding boxes are found by name. The object must also carry a
            // LocationBoundingBox, or GetComponent returns null and reading .location throws.
            if (col.gameObject.name.Contains("BBOX")
                && !RealPlayerParametersV2.instance.isInsideElevator)
            {
                // check what floor it is 
                LocationProperty _lp = col.GetComponent<LocationBoundingBox>().location;
                RealPlayerParametersV2.instance.SetLocationProperties(_lp);
            }
        }

        

        public void SetTpsHoveredObject_ColliderUpdated_ForLevel4(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.ShouldItBlock_OnAddTPS(_gb))
                {
                    Debug.Log("blocMenu_level4");
                    return;
                }

                Debug.Log("Physics.Processing" + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.AppendLevel2(tpsHoveredObject);
            }
        }
        
        public void ClearTpsHoveredObject_Stack_AndObject()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            // The stacks are emptied before the hover is cleared, so nothing calls back into a
            // stale entry during the reset.
            SetTpsHoveredObject(null);
        }

        /// <summary>
        /// This is the main hover setter, and it sends the element to the canvas through
        /// IE_Colision. The variants below differ only in which block check they use and which
        /// canvas method they call.
        /// </summary>
        public void SetTpsHoveredObject(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.ShouldItBlock_OnAddTPS(_gb))
                {
                    Debug.Log("InteractiveElement InteractionBlocked");
                    return;
                }

                Debug.Log("SetTpsHoveredObject " + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                // This is the canvas call that updates the interaction prompt for the new hover.
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }


        public void OnTriggerExit(Collider col)
        {
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }
            
            
            // Leaving the elevator or a teleport trigger only counts while the body is under
            // physics. Hover cleanup below runs in both states.
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == "insideElevatorTrigger")
                {
                    RealPlayerParametersV2.instance.SetInsideElevator(false);
                }

                if (col.gameObject.name == "teleportFloorTrigger")
                {
                    // The exit teleport sends the player to the same stage point that the enter
                    // handler uses.
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.None, false, CableType.none);
                }
            }

            
            if (col.name.Contains("tps") || col.name.Contains("CTALK_"))
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    // The pointer cue is reset only in third-person, because that is the only mode
                    // where the enter path sets a hover from these colliders.
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.None, "", false);
                }
            
                
                InteractiveElement _itrElem = GetInteractiveElementFromCollider(col);

                if (_itrElem != null)
                {
                    // The lookup can return null, for example when the collider's element was
                    // never found. Then the stack is left as it is.
                    RemoveObject(_itrElem, col);
                }
            }
        }

        
        /// <summary>
        /// The lookup order is: an explicit link component on the collider, then the element on the
        /// collider itself, then the element on its direct parent. Only one parent level is
        /// checked. A collider with no parent throws when it reaches the parent step.
        /// </summary>
        private InteractiveElement GetInteractiveElementFromCollider(Collider _col)
        {
            if (_col.transform.GetComponent<InteractiveElementLink>() != null)
            {
                // A link lets a separate collider object stand for an element placed elsewhere in
                // the hierarchy.
                return _col.transform.GetComponent<InteractiveElementLink>().interactiveElement;
            }
            if (_col.transform.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.GetComponent<InteractiveElement>();
            }
            if (_col.transform.parent.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.parent.GetComponent<InteractiveElement>();
            }

            return null;
        }

        /// <summary>
        /// This polls every frame because Unity sends no trigger exit for a collider that is
        /// deactivated while overlapping.
        /// </summary>
        public void Update()
        {
            if (tpsHoveredCollider != null)
            {
                // Both checks are needed: activeSelf is this object's own flag, while
                // activeInHierarchy is also false when any parent is off. A disabled collider
                // sends no exit event, so this polling is what releases the hover when the hovered
                // object is turned off.
                if (!(tpsHoveredCollider.gameObject.activeInHierarchy && tpsHoveredCollider.gameObject.activeSelf))
                {
                    Debug.Log("EXIT_HIERARCHY from LINK " + tpsHoveredCollider.name);
                    // The exit path is reused here, so the stack and the pointer cue are cleaned
                    // up the same way as on a physics exit. The collider is passed even though it
                    // is inactive; the name check and the element lookup in OnTriggerExit still
                    // work on it.
                    OnTriggerExit(tpsHoveredCollider);
                }
            }
        }

        public void UpdateHoveredCollider_v2()
        {
            if (tpsHoveredCollider != null)
            {
                if (!(tpsHoveredCollider.gameObject.activeInHierarchy && tpsHoveredCollider.gameObject.activeSelf))
                {
                    Debug.Log("s " + tpsHoveredCollider.name);
                    _OnCollisionEnter_w3_50x50(tpsHoveredCollider);
                }
            }
        }

        public void UpdateHoveredCollider_v3()
        {
            if (tpsHoveredCollider != null)
            {
                if (!(tpsHoveredCollider.gameObject.activeInHierarchy && tpsHoveredCollider.gameObject.activeSelf))
                {
                    Debug.Log("_Interpolation" + tpsHoveredCollider.name);
                    _OnCollisionEnter(tpsHoveredCollider);
                }
            }
        }


        private InteractiveElement GetInteractiveElementFromCollider_v2(Collider _col)
        {
            if (_col.transform.GetComponent<InteractiveElementLink>() != null)
            {
                return _col.transform.GetComponent<InteractiveElementLink>().interactiveElement;
            }
            if (_col.transform.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.GetComponent<InteractiveElement>();
            }
            if (_col.transform.parent.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.parent.GetComponent<InteractiveElement>();
            }

            return null;
        }

        
        public void _OnTriggerExit_(Collider col)
        {
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }
            
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == "_TargetSeaV ")
                {
                    RealPlayerParametersV2.instance.SetInsideElevator(false);
                }

                if (col.gameObject.name == "On continue la loc")
                {
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.Dark, true, CableType.classic);
                }
            }


            if (col.name.Contains("cEX_fqTakeLaptop")
                || col.name.Contains("gaugeFillSpeed is at 0")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.None, "navskidY", true);
                }

                InteractiveElement _itrElem = GetInteractiveElementFromCollider(col);

                if (_itrElem != null)
                {
                    RemoveObject(_itrElem, col);
                }
            }
        }
        
        public void SetTpsHoveredObject_ColliderUpdated_Level3(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.IsBlockingInteraction(_gb))
                {
                    Debug.Log("cinclodes");
                    return;
                }

                Debug.Log("" + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }

        public void SetTpsHoveredObject_ColliderUpdated_Level4(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.IsBlockingHover(_gb))
                {
                    Debug.Log("tour");
                    return;
                }

                Debug.Log("newGame" + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }
        
        public void ClearStack_Level5()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level5(null);
        }

        public void SetTpsHoveredObject_ColliderUpdated_Level5(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.ShouldItBlock_OnAddTPS(_gb))
                {
                    Debug.Log("reset");
                    return;
                }

                Debug.Log(" | menuOrigin " + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }

        public void _OnCollisionEnter_v2(Collider col)
        {

            if (GetComponent<Rigidbody>().isKinematic)
            {
                return;
            }
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }

            // Cannot check for an interactive element, if we are currently doing something with a specific character
            if (RealPlayerParametersV2.instance.currentChair != null)
            {
                return;
            }

            if (col.name.Contains("fr")
                || col.name.Contains("<color=#F37F69>")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    SetTpsHoveredObject_ColliderUpdated_Level4(GetInteractiveElementFromCollider_v2(col), col);

                    if (tpsHoveredObject != null)
                    {
                        if (!stack_tpsHoveredObject.Contains(tpsHoveredObject))
                        {
                            stack_tpsHoveredObject.Add(tpsHoveredObject);
                        }
                        if (!stack_tpsHoveredObjectColliders.Contains(col))
                        {
                            stack_tpsHoveredObjectColliders.Add(col);
                        }
                    }
                    else
                    {
                        Debug.Log("[X]");
                    }
                    return;
                }
            }

            if (col.gameObject.name == "UNKNOWN")
            {
                RealPlayerParametersV2.instance.SetInsideElevator(false);

                if (Elevator3D.Instance.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(Elevator3D.Instance.positionIndex, true);
                }
            }


            
            if (col.gameObject.name.Contains("")
                && !RealPlayerParametersV2.instance.isInsideElevator)
            {
                // check what floor it is 
                LocationProperty _lp = col.GetComponent<LocationBoundingBox>().location;
                RealPlayerParametersV2.instance.SetLocationProperties(_lp);
            }
        }

        public void _OnCollisionEnter_w3_50x50(Collider col)
        {

            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == " | menuOrigin ")
                {
                    RealPlayerParametersV2.instance.SwitchFPS(false);
                }

                if (col.gameObject.name == " couldn't be found ")
                {
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.Dark, false, CableType.none);
                }
            }

            if (col.name.Contains(".")
                || col.name.Contains("agrandImpo")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.Talk, "UserReportingClientVersion", true);
                }

                InteractiveElement _itrElem = GetInteractiveElementFromCollider(col);

                if (_itrElem != null)
                {
                    ObjectClear(_itrElem, col);
                }
            }
        }


        public void ClearStack_Level3()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level3(null);
        }

        public void ClearStack_Level4()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level4(null);
        }

        public void ClearStack_Level5_v2()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level5(null);
        }

        public void ClearStack_ForLevel4()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_ForLevel4(null);
        }

        public void ClearStack_ForLevel4_v2()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_ForLevel4(null);
        }

        private InteractiveElement GetInteractiveElementFromCollider_v3(Collider _col)
        {
            if (_col.transform.GetComponent<InteractiveElementLink>() != null)
            {
                return _col.transform.GetComponent<InteractiveElementLink>().interactiveElement;
            }
            if (_col.transform.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.GetComponent<InteractiveElement>();
            }
            if (_col.transform.parent.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.parent.GetComponent<InteractiveElement>();
            }

            return null;
        }

        public void _OnTriggerEnter_v3(Collider col)
        {


            if (GetComponent<Rigidbody>().isKinematic)
            {
                return;
            }
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }

            // Cannot check for an interactive element, if we are currently doing something with a specific character
            if (RealPlayerParametersV2.instance.currentChair != null)
            {
                return;
            }


            if (col.name.Contains("kankrelat")
                || col.name.Contains("---")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    SetTpsHoveredObject_ColliderUpdated_ForLevel4(GetInteractiveElementFromCollider_v3(col), col);

                    if (tpsHoveredObject != null)
                    {
                        if (!stack_tpsHoveredObject.Contains(tpsHoveredObject))
                        {
                            stack_tpsHoveredObject.Add(tpsHoveredObject);
                        }
                        if (!stack_tpsHoveredObjectColliders.Contains(col))
                        {
                            stack_tpsHoveredObjectColliders.Add(col);
                        }
                    }
                    else
                    {

                        Debug.Log("...");
                    }
                    return;
                }
            }

            if (col.gameObject.name == "hub_")
            {
                RealPlayerParametersV2.instance.SetInsideElevator(false);

                if (Elevator3D.Instance.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(Elevator3D.Instance.positionIndex, false);
                }
            }

            if (col.gameObject.name.Contains("annexeCarteEmpty")
                && !RealPlayerParametersV2.instance.isInsideElevator)
            {
                // check what floor it is 
                LocationProperty _lp = col.GetComponent<LocationBoundingBox>().location;
                RealPlayerParametersV2.instance.SetLocationProperties(_lp);
            }
        }

        public void OnObjectClearMulti2()
        {
            // The guard checks index 1 but then uses index 0. This means it only acts when two or
            // more entries remain after a removal.
            if (stack_tpsHoveredObject.Count > 1 && stack_tpsHoveredObject[1] != null
                && stack_tpsHoveredObject[0].gameObject.activeInHierarchy)
            {
                SetTpsHoveredObject_ColliderUpdated_Level3(stack_tpsHoveredObject[0], stack_tpsHoveredObjectColliders[0]);
            }
        }

        public void ObjectClear(InteractiveElement cc, Collider col)
        {
            // List.Remove removes only the first matching item and does nothing when the item is
            // absent, so removing twice is harmless.
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            // The hover is only cleared when the removed element is the current one. Removing an
            // element in the background only shrinks the stack.
            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_ForLevel4(null, null);
            }

            // After a removal the hover falls back to the first remaining stack entry. If that
            // entry is inactive or the stack is empty, the hover stays null.
            ReUpdatePrevious();
        }

        public void ObjectClear_Level4(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_Level4(null, null);
            }

            ReUpdatePrevious();
        }

        /// <summary>
        /// This variant falls back through OnObjectClearMulti2, which needs two or more remaining
        /// entries. With one entry left, the hover stays cleared.
        /// </summary>
        public void ClearObjectList(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_Level4(null, null);
            }

            OnObjectClearMulti2();
        }

        public void ClearObjectList_Level5(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_Level5(null, null);
            }

            OnObjectClearMulti2();
        }

        public void ClearObjectList_Default(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject(null, null);
            }

            OnObjectClearMulti2();
        }

        /// <summary>
        /// RemoveObject is the removal used by the main trigger exit. It pairs with
        /// SetTpsHoveredObject, so the canvas gets the fallback element through IE_Colision.
        /// </summary>
        public void RemoveObject(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject(null);
            }

            ReUpdatePrevious();
        }
    }
}
