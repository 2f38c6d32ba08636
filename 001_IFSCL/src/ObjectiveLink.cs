/*
 * Ties this object to an InteractiveElement by saved UUID and completes chosen game objectives
 * when that element is repaired. OnValidate captures the ID from DROP in the editor; Start
 * registers each link in the static listeOL, which OnRepair searches, Remove prunes by name and
 * Raz_FromRestart empties.
 */
using System;
using System.Collections.Generic;
using IFSCL.RealWorld;
using LanvoVo;
using UnityEngine;

namespace IFSCL
{
	public class ObjectiveLink : TargetMarker
	{
		public void OnDrawGizmos()
		{
			Gizmos.color = Color.green;
			// An empty ID means no element is linked, so no line is drawn.
			if (this.savedUniqueID != "")
			{
				Gizmos.DrawLine(base.gameObject.GetComponent<MeshRenderer>().bounds.center, this.positionIe);
			}
		}

		private void Update()
		{
		}

		public void UpdatePosition()
		{
			if (this.savedUniqueID != "")
			{
				// If several elements share the UUID, the last one found sets the position.
				foreach (InteractiveElement interactiveElement in GameObject.FindObjectsOfType<InteractiveElement>())
				{
					if (interactiveElement.UUID == this.savedUniqueID)
					{
						this.positionIe = interactiveElement.gameObject.transform.position;
					}
				}
			}
		}

		public override void Start()
		{
			if (!ObjectiveLink.listeOL.Contains(this))
			{
				ObjectiveLink.listeOL.Add(this);
			}
			base.Start();
		}

		public void OnValidate()
		{
			// DROP is a one-shot inspector slot: its UUID and position are copied and it is
			// cleared, keeping only the ID.
			if (this.DROP != null)
			{
				this.savedUniqueID = this.DROP.UUID;
				this.positionIe = this.DROP.transform.position;
				base.name = "OL_" + this.DROP.name;
				this.DROP = null;
			}
		}

		public static void OnRepair(string _uniqueID)
		{
			Debug.Log("ON REPAIR " + _uniqueID + " Search for objective link");
			foreach (ObjectiveLink objectiveLink in ObjectiveLink.listeOL)
			{
				if (objectiveLink.savedUniqueID == _uniqueID)
				{
					foreach (GameObjective gameObjective in objectiveLink.completeObjectiveOnRepair)
					{
						// Objectives not in the current game or already completed are skipped.
						if (gameObjective != null && GameObjectiveInstance.IsAddedToCurrentGame(gameObjective, -1, false) && !GameObjectiveInstance.Get_ObjectiveInstance(gameObjective, -1).completed)
						{
							GameObjectiveInstance.Get_ObjectiveInstance(gameObjective, -1).Complete(true);
						}
					}
				}
			}
		}

		public static void Remove(string _ObjectiveLinkName)
		{
			if (Application.isPlaying)
			{
				// Walking backwards lets entries be removed without skipping the next one; every
				// link with that name is destroyed.
				for (int i = ObjectiveLink.listeOL.Count - 1; i >= 0; i--)
				{
					if (ObjectiveLink.listeOL[i].name == _ObjectiveLinkName)
					{
						GameObject linkObject = ObjectiveLink.listeOL[i].gameObject;
						ObjectiveLink.listeOL.Remove(ObjectiveLink.listeOL[i]);
						UnityEngine.Object.Destroy(linkObject);
					}
				}
			}
		}

		public static void Raz_FromRestart()
		{
			// The static list outlives scene objects, so a restart must clear it of old links.
			ObjectiveLink.listeOL.Clear();
		}

		public string savedUniqueID = "";

		public InteractiveElement DROP;

		public Vector3 positionIe;

		public static List<ObjectiveLink> listeOL = new List<ObjectiveLink>();

		public GameObjective[] completeObjectiveOnRepair;
	}
}
