/*
 * Lets a scene object take over another interactive element's click, hover item and
 * teleport-marker behaviour, linked by that element's UUID. Each instance adds itself to a static
 * list in Start, and the static query methods walk that list in order. An override counts as live
 * only when its GameObject is active and its refUUID matches the queried element. The first live
 * match decides the result, so registration order settles conflicts between overrides of the same
 * element. In the editor the link is set by dropping an element on DROP, and Raz_FromRestart or
 * ClearLikeDomainReload empty the shared list.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using LanvoVo;
using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// override an object interaction by another
    /// </summary>
    public class IE_Override : TargetMarker
    {
        /// <summary>
        /// Shared by all instances and scenes; entries are added in Start and taken out only by
        /// Remove or the two clear methods.
        /// </summary>
        static public List<IE_Override> listeIE_Override = new List<IE_Override>();
  
        /// <summary>
        /// UUID of the overridden element; the empty string means unbound, and every query skips
        /// such overrides.
        /// </summary>
        public string refUUID = "";
        [UnityEngine.HeaderAttribute("Replacement")]
        public EventResultAction[] eventResults = new EventResultAction[0];
        
        /// <summary>
        /// Scans every loaded InteractiveElement; if several share the UUID, the last one found
        /// sets positionIe, and with no match the old value stays.
        /// </summary>
        public void UpdatePosition()
        {
            if(refUUID == "")
                return;
            var array = GameObject.FindObjectsOfType<InteractiveElement>();
            foreach (var ie in array)
            {
                if(ie.UUID == refUUID)
                {
                    positionIe = ie.gameObject.transform.position;
                }
            }
        }

        public override void Start()
        {
            // The Contains check keeps an instance from being listed twice if Start runs again.
            if(!listeIE_Override.Contains(this))
            {
                listeIE_Override.Add(this);
            }
            base.Start();
        }

        /// <summary>
        /// Acts only for removeINTERACTIVITY overrides. When the referenced element exists in the
        /// scene, it hides the first transform whose name contains "tps", searching this override's
        /// own hierarchy including itself and inactive children; OnDisable shows it again.
        /// </summary>
        public void OnEnable()
        {
            if(replacementIE != InteractiveEventType.removeINTERACTIVITY)
                return;
            foreach (var ie in GameObject.FindObjectsOfType<InteractiveElement>())
            {
                if(ie.UUID == refUUID)
                {
                    var tpsChildren = GetComponentsInChildren<Transform>(true).Where(x => x.name.Contains("tps")).ToArray();
                    if(tpsChildren.Length != 0)
                    {
                        tpsChildren[0].gameObject.SetActive(false);
                    }
                }
            }
        }

        public void OnDisable()
        {
            if(replacementIE != InteractiveEventType.removeINTERACTIVITY)
                return;
            foreach (var ie in GameObject.FindObjectsOfType<InteractiveElement>())
            {
                if(ie.UUID == refUUID)
                {
                    var tpsChildren = GetComponentsInChildren<Transform>(true).Where(x => x.name.Contains("tps")).ToArray();
                    if(tpsChildren.Length != 0)
                    {
                        tpsChildren[0].gameObject.SetActive(true);
                    }
                }
            }
        }

        #region Editor

      /// <summary>
      /// Runs in the editor when a field changes. Dropping an element on DROP copies its UUID and
      /// position and renames this object after it, adding a suffix when it removes interactivity.
      /// DROP is then cleared so only the UUID is kept as the link.
      /// </summary>
      public void OnValidate()
        {
            if(DROP == null)
                return;

            refUUID = DROP.UUID;
            positionIe = DROP.transform.position;
            if(replacementIE == InteractiveEventType.removeINTERACTIVITY)
            {
                name = "IE_Ov_" + DROP.name+ ">> REMOVEINTERACT";
            }
            else
            {
                name = "IE_Ov_" + DROP.name;
            }
            DROP = null;
        }
		
        /// <summary>
        /// Editor drop slot, emptied by OnValidate right after use.
        /// </summary>
        public InteractiveElement DROP = null;
        /// <summary>
        /// Cached element position used only by the gizmo; set by OnValidate and UpdatePosition.
        /// </summary>
        public Vector3 positionIe;

        /// <summary>
        /// Draws a yellow line from this object's MeshRenderer bounds centre to the cached element
        /// position, only while a UUID is set.
        /// </summary>
        public void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            if(refUUID != "")
                Gizmos.DrawLine(gameObject.GetComponent<MeshRenderer>().bounds.center,positionIe);
        }
        #endregion

        [UnityEngine.HeaderAttribute("Replacement")]
        public InteractiveEventType replacementIE = InteractiveEventType.none;
        
        /// <summary>
        /// Item returned by GetItemOverride and OnMouseEnterOverride for the overridden element.
        /// </summary>
        [UnityEngine.HeaderAttribute("Replacement")]
        public InventoryItem replacementItem = null;
        
        /// <summary>
        /// Destination shown in the confirmation popup when a simpleGoTo override handles a click.
        /// </summary>
        public LocationProperty newToLoc = default(LocationProperty);

        #region search

        static public void Raz_FromRestart()
        {
            listeIE_Override.Clear();
        }

        static public void ClearLikeDomainReload()
        {
            listeIE_Override.Clear();
        }

        /// <summary>
        /// Play mode only. Walks backwards so removing an entry does not skip the next one, and
        /// removes and destroys every override whose GameObject name equals the argument.
        /// </summary>
        static public void Remove(string _ObjectiveLinkName)
        {
            if(!Application.isPlaying)
            {
                return;
            }
            for(int i=listeIE_Override.Count-1; i>=0;i--)
            {
                IE_Override obj = listeIE_Override[i];
                if (obj.name == _ObjectiveLinkName)
                {
                    GameObject goToDestroy = obj.gameObject;
                    listeIE_Override.Remove(obj);
                    Destroy(goToDestroy);
                }
            }
        }

        /// <summary>
        /// The attribute tells JetBrains analyzers the method counts as used, though nothing here
        /// calls it.
        /// </summary>
        [JetBrains.Annotations.UsedImplicitly]
        private bool IsRefUUIDnull()
        {
            return refUUID == "";
        }


        public bool IsGoToSimple()
        {
            return replacementIE == InteractiveEventType.simpleGoTo;
        }


        /// <summary>
        /// Returns the replacement item of the first live override of this element that has one;
        /// live overrides without an item are passed over. A null entry met before a match ends the
        /// search with null after a critical message.
        /// </summary>
        static public InventoryItem GetItemOverride(string _uniqueID, InteractiveElement _ieElement)
        {
            var array = listeIE_Override;
            foreach(var obj in array)
            {
                if(obj == null)
                {
                    MSG.AffCriticalInfo("ieOverride in list is NULL " + _ieElement.name);
                    return null;                
                }
                if(obj.gameObject.activeSelf
                    && obj.gameObject.activeInHierarchy
                    && obj.refUUID != ""
                    && obj.refUUID == _ieElement.UUID)
                {
                    if(obj.replacementItem != null)
                    {
                            return obj.replacementItem;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Same matching and result as GetItemOverride.
        /// </summary>
        static public InventoryItem OnMouseEnterOverride(InteractiveElement _ieElement)
        {
			var array = listeIE_Override;
            foreach(var obj in array)
            {
                if(obj == null)
                {
                    MSG.AffCriticalInfo("ieOverride in list is NULL " + _ieElement.name);
                    return null;                
                }
                if(obj.gameObject.activeSelf
                    && obj.gameObject.activeInHierarchy
                    && obj.refUUID != ""
                    && obj.refUUID == _ieElement.UUID)
                {
                    if(obj.replacementItem != null)
                    {
                            return obj.replacementItem;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Returns true once the first live override handles the click; returns false if none does
        /// or a null entry is met first.
        /// </summary>
        static public bool OnClick(InteractiveElement _ieElement)
        {
            DebugLogList.LogInteractive("ON CLICK " + _ieElement.name + " overrideSearchTEST");
            foreach(var obj in listeIE_Override)
            {
                if(obj == null)
                {
                    MSG.AffCriticalInfo("ieOverride in list is NULL " + _ieElement.name);
                    return false;                
                }
                if(obj.gameObject.activeSelf
                    && obj.gameObject.activeInHierarchy
                    && obj.refUUID != ""
                    && obj.refUUID == _ieElement.UUID)
                {
                    // A non-empty eventResults takes precedence over replacementIE. Every result
                    // is called with the element's name, and the method returns true without
                    // reaching the switch.
                    if(obj.eventResults != null
                        && obj.eventResults.Length > 0)
                    {
                        foreach (var eventResult in obj.eventResults)
                        {
                            eventResult.Call(_ieElement.name, false);
                        }
                        
                        return true;
                    }
                    switch (obj.replacementIE)
                    {
                    // none and removeINTERACTIVITY leave the click unhandled, so the loop goes on
                    // to later overrides of the same element.
                    case InteractiveEventType.none :
                        continue;
                        case InteractiveEventType.removeINTERACTIVITY :
                            continue;
                    case InteractiveEventType.simpleGoTo :
                            // simpleGoTo asks for confirmation through a yes/no popup carrying
                            // newToLoc instead of running an event.
                            PopupManager.DisplayYesNo(TypePopup.gotoOverride,obj.newToLoc.ToString(),null,null, obj.newToLoc);
                        return true;
                    default :
                        InteractiveEvent.Execute(obj.replacementIE, _ieElement);
                        return true;
                    }
                }
            }
            DebugLogList.LogInteractive("ON CLICK " + _ieElement.name + " overrideSearch => false");
            return false;
        }
        
        
        /// <summary>
        /// True when a live override of this element has replacementIE set to removeINTERACTIVITY;
        /// eventResults play no part here.
        /// </summary>
        static public bool ShouldItBlock_OnAddTPS(InteractiveElement _ieElement)
        {
            DebugLogList.LogInteractive("ON CLICK " + _ieElement.name + " overrideSearch");
            foreach(var obj in listeIE_Override)
            {
                if(obj == null)
                {
                    MSG.AffCriticalInfo("ieOverride in list is NULL " + _ieElement.name);
                    return false;                
                }
                if(obj.gameObject.activeSelf
                    && obj.gameObject.activeInHierarchy
                    && obj.refUUID != ""
                    && obj.refUUID == _ieElement.UUID
                    && obj.replacementIE == InteractiveEventType.removeINTERACTIVITY)
                   
                {
                      return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Same order as OnClick, except only none falls through; removeINTERACTIVITY and
        /// simpleGoTo both reach the default branch and run InteractiveEvent.Execute. For example,
        /// a live simpleGoTo override with empty eventResults makes OnClick open a popup, but makes
        /// this method execute simpleGoTo and return true.
        /// </summary>
        static public bool CancelIfProgramCommandsBlock(string _uniqueID, InteractiveElement _ieElement)
        {
            foreach(var obj in listeIE_Override)
            {
                if(obj == null)
                {
                    MSG.AffCriticalInfo("ieOverride in list is NULL " + _ieElement.name);
                    return false;                
                }
                if(obj.gameObject.activeSelf
                    && obj.gameObject.activeInHierarchy
                    && obj.refUUID != ""
                    && obj.refUUID == _ieElement.UUID)
                {
                    if(obj.eventResults != null
                        && obj.eventResults.Length > 0)
                    {
                        foreach (var eventResult in obj.eventResults)
                        {
                            eventResult.Call(_ieElement.name, false);
                        }
                        
                        return true;
                    }
                    switch (obj.replacementIE)
                    {
						case InteractiveEventType.none :
						// break leaves only the switch, so the foreach continues with the next
						// override.
						break;
                        default :
                        InteractiveEvent.Execute(obj.replacementIE, _ieElement);
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
