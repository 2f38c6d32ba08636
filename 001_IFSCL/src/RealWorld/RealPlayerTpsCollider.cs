/*
 * Tracks which interactive element the player's third-person trigger is touching, and also reacts
 * to elevator, teleport and location-box triggers. Entering a collider whose name contains "tps"
 * or "CTALK_" while the camera is in tps mode sets it as the hovered element and adds it and its
 * collider to two lists in entry order. Leaving it removes it from both lists, and
 * ReUpdatePrevious then falls back to the first remaining entry. Update treats a hovered collider
 * whose object becomes inactive as if the player had left it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public class RealPlayerTpsCollider : MonoBehaviour
    {
        public InteractiveElement tpsHoveredObject;
        public Collider tpsHoveredCollider;

        /// <summary>
        /// Falls back to index 0, the oldest entry still in the list, and uses the collider at the
        /// same index in the second list. Nothing happens if that object is missing or inactive.
        /// </summary>
        public void ReUpdatePrevious()
        {
            if (stack_tpsHoveredObject.Count > 0 && stack_tpsHoveredObject[0] != null
                && stack_tpsHoveredObject[0].gameObject.activeInHierarchy)
            {
                SetTpsHoveredObject(stack_tpsHoveredObject[0], stack_tpsHoveredObjectColliders[0]);
            }
        }

        /// <summary>
        /// Entries are appended in entry order, and Contains checks skip duplicates.
        /// </summary>
        public List<InteractiveElement> stack_tpsHoveredObject = new List<InteractiveElement>();
        public List<Collider> stack_tpsHoveredObjectColliders = new List<Collider>();
        
        
        public void OnTriggerEnter(Collider col)
        {
            // While the rigidbody is kinematic, entries are ignored entirely. OnTriggerExit still
            // removes hovers in that state.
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


            // Only named hover colliders qualify, and only in tps mode. With any other camera type
            // the method falls through to the elevator and BBOX checks.
            if (col.name.Contains("tps") || col.name.Contains("CTALK_"))
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    SetTpsHoveredObject(GetInteractiveElementFromCollider(col), col);

                    // Only a non-null hover is recorded. The collider is still added even when its
                    // element is already in the list.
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
                        Debug.Log("onCollide, tpsHoveredObject is Null (most probably because blocked by an Override with RemoveINTERACTIVITY)");
                    }
                    return;
                }
            }

            if (col.gameObject.name == "insideElevatorTrigger")
            {
                RealPlayerParametersV2.instance.SetInsideElevator(true);

                // The camera jumps to the inside-elevator view only when the doors are closed or
                // almost closed.
                if (Elevator3D.Instance.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(Elevator3D.Instance.positionIndex, true);
                }
            }

            
            // Location boxes are ignored inside the elevator. A BBOX collider is expected to carry
            // a LocationBoundingBox component.
            if (col.gameObject.name.Contains("BBOX")
                && !RealPlayerParametersV2.instance.isInsideElevator)
            {
                // check what floor it is 
                LocationProperty _lp = col.GetComponent<LocationBoundingBox>().location;
                RealPlayerParametersV2.instance.SetLocationProperties(_lp);
            }
        }

        /// <summary>
        /// The canvas is not notified here, because SetTpsHoveredObject calls IE_Colision only for
        /// a non-null element.
        /// </summary>
        public void ClearTpsHoveredObject_Stack_AndObject()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject(null);
        }

        /// <summary>
        /// A blocked element returns before any field changes, so the previous hover and collider
        /// stay. Passing null always clears both fields.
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
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }


        public void OnTriggerExit(Collider col)
        {
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }
            
            
            // Elevator and teleport exits count only when the rigidbody is not kinematic. Hover
            // removal below runs either way.
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == "insideElevatorTrigger")
                {
                    RealPlayerParametersV2.instance.SetInsideElevator(false);
                }

                if (col.gameObject.name == "teleportFloorTrigger")
                {
                    // Leaving this trigger sends the player to posMonteCharge_0 with no fade and
                    // no cable.
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.None, false, CableType.none);
                }
            }

            
            if (col.name.Contains("tps") || col.name.Contains("CTALK_"))
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.None, "", false);
                }
            
                
                InteractiveElement _itrElem = GetInteractiveElementFromCollider(col);

                if (_itrElem != null)
                {
                    RemoveObject(_itrElem, col);
                }
            }
        }

        
        /// <summary>
        /// Lookup order is an InteractiveElementLink on the collider, then an InteractiveElement on
        /// the collider, then one on its direct parent.
        /// </summary>
        private InteractiveElement GetInteractiveElementFromCollider(Collider _col)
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

        public void Update()
        {
            if (tpsHoveredCollider != null)
            {
                // Turning on this check makes an inactive hovered collider behave like a trigger
                // exit.
                if (!(tpsHoveredCollider.gameObject.activeInHierarchy && tpsHoveredCollider.gameObject.activeSelf))
                {
                    Debug.Log("EXIT_HIERARCHY from LINK " + tpsHoveredCollider.name);
                    OnTriggerExit(tpsHoveredCollider);
                }
            }
        }

        /// <summary>
        /// For example, entering A and then B gives lists [A, B] with B hovered. Exiting B leaves
        /// [A], clears the hover, and ReUpdatePrevious then hovers A again.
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
