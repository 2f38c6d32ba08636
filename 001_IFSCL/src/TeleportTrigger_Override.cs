/*
 * Keeps a static registry of override components, each pointing by refUUID at a
 * SimpleTeleportTrigger, so OnCall can find an active matching override and run its response.
 * Components register themselves in Start, OnCall prunes destroyed entries before searching, and
 * Raz_FromRestart empties the registry. Editor helpers locate the target trigger's position for a
 * gizmo line and pick a colour showing whether the UUID resolves in the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;


namespace IFSCL
{
	
	public class TeleportTrigger_Override : MonoBehaviour
	{
		/// <summary>
		/// Shared by every instance; Start adds each component once.
		/// </summary>
		public static List<TeleportTrigger_Override> listeTeleportTrigger_Override = new List<TeleportTrigger_Override>();

		public SimpleTeleportTrigger DROP;
		public Vector3 positionIe;
		public EventResultAction[] eventResults;
		public bool nothingToDoThereBT;
		public bool generateCollider;
		public GameObject runtimeCollider;
		public string refUUID = "";

		public void Start()
		{
			if (!listeTeleportTrigger_Override.Contains(this))
			{
				listeTeleportTrigger_Override.Add(this);
			}
		}
    
		/// <summary>
		/// Searches the active overrides whose refUUID matches the element and calls their events.
		/// </summary>
		/// <returns>success or not</returns>
		public static bool OnCall(SimpleTeleportTrigger _element)
		{
			if(_element.UUID!=""){ Debug.Log("ON CALL "+_element.UUID+" overrideSearch"); }
        
			// Destroyed components compare equal to null in Unity, so they are filtered out before
			// the loop.
			CleanNulls();
        
			//TeleportTrigger & trigger colliders are paired 1 by 1, so all TeleportTriggers will work, but only 1 trigger at a time will be on (same UUID) and active
			foreach (TeleportTrigger_Override teleportTrigger in listeTeleportTrigger_Override)
			{
				if (teleportTrigger==null) { MSG.AffCriticalInfo("teleportTrigger in list is NULL"); }
				else if (teleportTrigger.gameObject.activeSelf && teleportTrigger.gameObject.activeInHierarchy 
					&& teleportTrigger.refUUID != "" 
					&& teleportTrigger.refUUID == _element.UUID)
				{
					// The collider is built only once per override because runtimeCollider stays
					// set; with an element scale of (1,1,1), the collider gets (1,3,1).
					if (teleportTrigger.generateCollider && teleportTrigger.runtimeCollider == null)
					{
						teleportTrigger.runtimeCollider = new GameObject("tempCollider");
						if (teleportTrigger.transform.parent != null) { teleportTrigger.runtimeCollider.transform.SetParent(teleportTrigger.transform.parent.transform); }
						teleportTrigger.runtimeCollider.AddComponent<BoxCollider>();	
						teleportTrigger.runtimeCollider.transform.position = _element.transform.position;
						teleportTrigger.runtimeCollider.transform.rotation = _element.transform.rotation;
						teleportTrigger.runtimeCollider.transform.localScale = _element.transform.localScale+Vector3.up*2f;
					}
                     
					// The search ends at the first match that has this flag or any events; a match
					// with neither falls through to later entries.
					if (teleportTrigger.nothingToDoThereBT)
					{
						BubbleThoughtManager.Call(BubbleT.nothingToDoThere);
						return true;
					}
					if (teleportTrigger.eventResults.Length>0)
					{
						foreach (var eventResult in teleportTrigger.eventResults)
						{
							eventResult.Call(_element.name, false);
						}    
						return true;
					}
				}
			}
			// False means no active override handled the element.
			return false;
		}

		public static void Raz_FromRestart()
		{
			listeTeleportTrigger_Override.Clear();
		}
    
		public static void
			CleanNulls()
		{
			listeTeleportTrigger_Override = listeTeleportTrigger_Override.Where(teleportTrigger => teleportTrigger != null).ToList();
		}

		public void OnDrawGizmos()
		{
			Gizmos.color = Color.green;
			if (refUUID != "")
			{
				// Requires a MeshRenderer on this object, and positionIe is only as current as the
				// last UpdatePosition call.
				Gizmos.DrawLine(gameObject.GetComponent<MeshRenderer>().bounds.center, positionIe);
			}
		}

		public void UpdatePosition()
		{
			if (refUUID != "")
			{
				// If several triggers share the UUID, the last one found sets the position.
				foreach (SimpleTeleportTrigger trig in Object.FindObjectsOfType<SimpleTeleportTrigger>())
				{
					if (trig.UUID == refUUID)
					{
						positionIe = trig.gameObject.transform.position;
					}
				}
			}
		}

		public Color GetUUIDColor()
		{
			if (refUUID != "")
			{
				foreach (SimpleTeleportTrigger trig in Object.FindObjectsOfType<SimpleTeleportTrigger>())
				{
					if (trig.UUID == refUUID)
					{
						return Color.white;
					}
				}
				// Red marks a refUUID that no trigger in the scene carries.
				return Color.red;
			}
			return Color.white;
		}
    
		#region BOOLEANS
        
		private bool IsRefUUIDnull()
		{
			return refUUID == "";
		}
    
		private bool IsEventsDefault()
		{
			return eventResults.Length == 0;
		}

		#endregion
    
    

	}
}
