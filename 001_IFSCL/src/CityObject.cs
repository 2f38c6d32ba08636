/*
 * A clickable building or phone marker on the 3D city map that tints its material with short
 * DOTween colour tweens based on three inputs: whether issue (red) mode is on, whether the pointer
 * is over it, and whether it is the map's selected object. Start takes this renderer's own
 * material instance and, if no TriggerCollider exists yet, adds a convex trigger MeshCollider and
 * a TriggerCollider that points back here. The raycast hover, exit and click handlers drive the
 * tints, and a left click tells the map program, then calls OnDeselect on every other map object.
 */
using UnityEngine;
using DG.Tweening;
using IFSCL;
using IFSCL.Programs;
using RTSCam;

namespace IFSCL
{
	public class CityObject : GmapObject
	{
		// The material of this object
		Material mat;

		/// <summary>
		/// Is the player hovering this object?
		/// </summary>
		public bool mouseOver = false;

		/// <summary>
		/// Is the "issue mode" enabled?
		/// </summary>
		public bool redModeEnabled = false;

		/// <summary>
		/// The warning icon linked to this city object
		/// </summary>
		[Tooltip("The warning icon linked to this city object")]
		public GameObject warningIcon;

		/// <summary>
		/// The floor plan of this location
		/// </summary>
		[Tooltip("The floor plan of this location")]
		public GameObject floorPlan;

		/// <summary>
		/// Acts only on a real change: on shows the warning icon and gives the floor plan the issue
		/// hover tint, off hides the icon and restores the base hover tint, then the body tint is
		/// recomputed; floor plan visibility is left alone.
		/// </summary>
		public void EnableRedMode(bool onOff)
		{
			if (redModeEnabled != onOff)
			{
				// Stops any running colour tween without completing it, so it cannot overwrite the
				// tween that UpdateColor starts.
				mat.DOKill(false);
				
				if (onOff)
				{
					if (floorPlan)
						floorPlan.GetComponent<SpriteRenderer>().color = GlobalMap3D.instance.IssueHoverColor;

					if (warningIcon)
						warningIcon.SetActive(true);
				}
				else
				{
					if (floorPlan)
						floorPlan.GetComponent<SpriteRenderer>().color = GlobalMap3D.instance.BaseHoverColor;

					if (warningIcon)
						warningIcon.SetActive(false);
				}

				redModeEnabled = onOff;
				UpdateColor();
			}
		}

		private void Start ()
		{
			mat = GetComponent<MeshRenderer>().material;
			// The first tween fades to the base colour over one second.
			mat.DOColor(GlobalMap3D.instance.BaseColor, "_Color", 1);

			// Check if the trigger already exists
			if (!GetComponent<TriggerCollider>())
			{
				TriggerCollider trigger = gameObject.AddComponent<TriggerCollider>();

				MeshCollider collider = gameObject.AddComponent<MeshCollider>();
				// Unity only lets a MeshCollider act as a trigger when it is convex.
				collider.convex = true;
				collider.isTrigger = true; // Be trigger, not physical

				trigger.linkedCityObject = this;
				gameObject.layer = LayerMask.NameToLayer("Triggers"); // Be on the trigger layer
			}

			// Both extras start hidden; SetWarning and SetFloor hide whatever they are given as
			// well.
			if (floorPlan)
				floorPlan.SetActive(false);

			if (warningIcon)
				warningIcon.SetActive(false);
		}

		/// <summary>
		/// Sets the new warning icon for the city object (hidden until needed).
		/// </summary>
		public void SetWarning(GameObject gg)
		{
			gg.SetActive(false);
			warningIcon = gg;
		}

		/// <summary>
		/// Sets the new floor plan for the city object (hidden until needed).
		/// </summary>
		public void SetFloor(GameObject gg)
		{
			gg.SetActive(false);
			gg.GetComponent<SpriteRenderer>().color = GlobalMap3D.instance.BaseHoverColor;
			floorPlan = gg;
		}

		public override void SelectionFeedbackUpdate(bool forceFalse = false)
		{
			UpdateColor();
		}

		/// <summary>
		/// Hover takes priority over selection, and selection over the plain colour; for example,
		/// red mode with the pointer away on the selected object tweens to IssueSelectedColor over
		/// 0.1 s. Unlike the other handlers, it does not kill running tweens first.
		/// </summary>
		public void UpdateColor()
		{
			if (redModeEnabled)
			{
				if (mouseOver)
				{
					mat.DOColor(GlobalMap3D.instance.IssueHoverColor, "_Color", 0.1f);
				}
				else
				{
					if (GlobalMap3D.selectedGameObject == this)
					{
						mat.DOColor(GlobalMap3D.instance.IssueSelectedColor, "_Color", 0.1f);
					}
					else
					{
						mat.DOColor(GlobalMap3D.instance.IssueColor, "_Color", 0.1f);
					}
				}
			}
			else
			{
				if (mouseOver)
				{
					mat.DOColor(GlobalMap3D.instance.BaseHoverColor, "_Color", 0.1f);
				}
				else
				{
					if (GlobalMap3D.selectedGameObject == this)
					{
						mat.DOColor(GlobalMap3D.instance.BaseSelectedColor, "_Color", 0.1f);
					}
					else
					{
						mat.DOColor(GlobalMap3D.instance.BaseColor, "_Color", 0.1f);
					}
				}
			}
		}

		/// <summary>
		/// Also reports this object's gType to PrgGMap and clears hover; it fades to the plain
		/// colour over 0.3 s and never uses the selected colour.
		/// </summary>
		public void OnDeselect()
		{
			if (floorPlan)
				floorPlan.SetActive(false);

			PrgGMap IRes = ProgramsF.GetA_SC<PrgGMap>();
			IRes.OnObjectDeselected(gType);
			mouseOver = false;

			mat.DOKill(false);

			if (redModeEnabled)
			{
				mat.DOColor(GlobalMap3D.instance.IssueColor, "_Color", 0.3f);
			}
			else
			{
				mat.DOColor(GlobalMap3D.instance.BaseColor, "_Color", 0.3f);
			}
		}

		public void OnMouseOverRaycast()
		{
			// Ignores repeated hover events and objects whose gType matches the map's current view
			// type.
			if (mouseOver || ProgramsF.GetA_SC<PrgGMap>().mapViewType == gType)
				return;

			mouseOver = true;

			if(gType == GlobalMapViewType.phone)
				ProgramsF.GetA_SC<PrgGMap>().PlayOneShot(BanqueSonore.instance.data.cityMapHoverPhone);
			else
				ProgramsF.GetA_SC<PrgGMap>().PlayOneShot(BanqueSonore.instance.data.cityMapHoverBuilding);

			mat.DOKill(false);
			if (redModeEnabled)
			{
				mat.DOColor(GlobalMap3D.instance.IssueHoverColor, "_Color", 0.5f);
			}
			else
			{
				mat.DOColor(GlobalMap3D.instance.BaseHoverColor, "_Color", 0.5f);
			}
		}

		public void OnMouseExitRaycast()
		{
            mouseOver = false;

			mat.DOKill(false);
            if (redModeEnabled)
            {
                // A selected object keeps its selected color when the pointer leaves
                if (GlobalMap3D.selectedGameObject == this)
                    mat.DOColor(GlobalMap3D.instance.IssueSelectedColor, "_Color", 0.3f);
                else
                    mat.DOColor(GlobalMap3D.instance.IssueColor, "_Color", 0.3f);
            }
            else
            {
                if (GlobalMap3D.selectedGameObject == this)
                    mat.DOColor(GlobalMap3D.instance.BaseSelectedColor, "_Color", 0.3f);
                else
                    mat.DOColor(GlobalMap3D.instance.BaseColor, "_Color", 0.3f);
            }
		}

		public void OnMouseUpRaycast()
		{
		}

		/// <summary>
		/// Only left clicks act. The body flashes white for 0.1 s, then OnMouseExitRaycast clears
		/// mouseOver and restores the tint, normally the selected colour since this object was just
		/// selected. The object must carry a FollowOnClick component.
		/// </summary>
		public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
		{
			if (isLeft)
			{
				mouseOver = true;

				mat.DOKill(false);
				mat.DOColor(Color.white, "_Color", 0.1f).OnComplete(() => {
						OnMouseExitRaycast();
				});

				GetComponent<FollowOnClick>().OnMouseDown();

				ProgramsF.GetA_SC<PrgGMap>().OnObjectSelected(this, true);
				// Each other object's OnDeselect hides its floor plan and reports its own gType as
				// deselected.
				DeselectAllOthers(this);

				PortraitPhoneLoc.UpdateDisplayedPortaits();
				// Only nuclear power plant objects show their floor plan on click.
				if (floorPlan && gType == GlobalMapViewType.nuclearPowerPlant)
					floorPlan.SetActive(true);
			}
		}

		/// <summary>
		/// With the default null, no object is excluded, so every object in allObjects is
		/// deselected.
		/// </summary>
		public static void DeselectAllOthers(CityObject excludeObj = null)
		{
			foreach (var item in GlobalMap3D.instance.allObjects)
				if(item != excludeObj)
					item.OnDeselect();
		}
	}
}
