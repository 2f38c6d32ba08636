/*
 * Runs the district travel map. Show caches the DistrictTravelTargets, shows only discovered
 * districts, enables those that are unlocked and not the current district, and places the player's
 * portrait on the current one. Targets forward pointer events to the static instance. On hover it
 * fills in the name, description and thumbnail. On click it maps the district to a location and
 * asks for confirmation before teleporting. When the mirror-world constant is on, the map and
 * portrait are mirrored.
 */
using System;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace IFSCL.UI
{
	public class DistrictTravelOverlay : UIOverlay
	{
		
		public override void Awake()
		{
			DistrictTravelOverlay.instance = this;
			base.Awake();
		}

		public override void Show()
		{
			this.portrait.Setup(RealPlayer.instance.playedUnit.character, PhoneBase.none, RealPlayer.instance.costumeType);
			// Inactive targets must be included, because an earlier Show deactivated the targets
			// of undiscovered districts.
			this.districtTravelTargets = this.mapContent.GetComponentsInChildren<DistrictTravelTarget>(true);
			// Outside the editor, Custom game mode shows an unavailable popup and the overlay does
			// not open. In the editor the map opens in every mode.
			if (!Application.isEditor && VarG.gameMode == GameMode.Custom)
			{
				PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp, "", null, null);
				return;
			}
			if (StoryConstantREF.GetByEnum(StoryConstantType.mirrorWorld).IsOn())
			{
				this.mapContent.transform.localScale = new Vector3(-1f, 1f, 1f);
				// The portrait keeps its 0.6 scale but takes a negative x, so it is mirrored along
				// with the map.
				this.portrait.transform.localScale = new Vector3(-0.6f, 0.6f, 0.6f);
			}
			else
			{
				this.mapContent.transform.localScale = Vector3.one;
				this.portrait.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			}
			// Hidden first, so it stays off when no target matches the player's current district.
			this.portrait.gameObject.SetActive(false);
			DistrictTravelTarget[] array = this.districtTravelTargets;
			for (int i = 0; i < array.Length; i++)
			{
				DistrictTravelTarget districtTravelTarget = array[i];
				districtTravelTarget.SetButtonStoryVisible(DistrictManager.IsDiscovered(districtTravelTarget.districtType));
				districtTravelTarget.SetButtonStoryInteractive(!DistrictManager.IsLocked(districtTravelTarget.districtType) && RealPlayer.instance.GetWorld() != districtTravelTarget.districtType);
				if (RealPlayer.instance.GetWorld() == districtTravelTarget.districtType)
				{
					this.portrait.transform.localPosition = districtTravelTarget.transform.localPosition;
					this.portrait.gameObject.SetActive(true);
				}
			}
			Debug.Log("Show DistrictTravelOverlay");
			// The hover panel, agenda recap, line and texts are cleared after the base Show, so
			// the overlay opens on the plain zones overview.
			base.Show();
			this.hoverInfo.SetActive(false);
			this.agendaNextTimeRecap.gameObject.SetActive(false);
			this.hoverUiLine.gameObject.SetActive(false);
			this.districtNameTXT.text = "";
			this.districtDescriptionTXT.text = "";
			this.zonesOverview.SetActive(true);
		}

		public void OnGoingConfirmed(LocationProperty _location)
		{
			TeleportManager.RequestTeleport(_location, TeleportSound.footsteps, FadeType.Dark, "");
			this.Hide(false);
		}

		
		public override void Hide(bool direct = false)
		{
			this.districtNameTXT.text = "";
			this.districtDescriptionTXT.text = "";
			this.agendaNextTimeRecap.gameObject.SetActive(false);
			base.Hide(direct);
		}

		
		public void OnTargetEnter(WorldType districtType)
		{
			this.hoveredDistrict = districtType;
			Debug.Log("OnTargetEnter " + districtType.ToString());
            // Keys are built from the enum name, for example district_GreatForest and
            // district_GreatForestDESCR.
            this.districtNameTXT.text = MSG.GetName("district_" + this.hoveredDistrict.ToString());
			this.districtDescriptionTXT.text = MSG.GetSentence("district_" + this.hoveredDistrict.ToString() + "DESCR");
			this.hoverInfo.SetActive(true);
			try
			{
				// The thumbnail path follows the same pattern, for example
				// BitmapContent/DistrictTravelThumbs/district_IceCave. An exception clears the
				// image and reports the missing thumbnail.
				this.hoverVisual.sprite = Resources.Load<Sprite>("BitmapContent/DistrictTravelThumbs/district_" + this.hoveredDistrict.ToString());
			}
			catch
			{
				this.hoverVisual.sprite = null;
				MSG.AffCriticalInfo("Couldn't find miniature for location '" + this.hoveredDistrict.ToString() + "'", null);
			}
		}

		public void OnTargetExit(WorldType districtType)
		{
			Debug.Log("OnTargetExit " + districtType.ToString());
			this.hoverInfo.SetActive(false);
		}

		
		public void OnTargetClick(WorldType districtType)
		{
			Debug.Log("OnTargetClick " + districtType.ToString());
			// Each district has one fixed arrival location. A district outside these seven throws,
			// so a new district needs a case here.
			LocationProperty locPerWorld = LocationProperty.scheaPlateauLocation;
			switch (districtType)
			{
			case WorldType.PortOfKadic:
				locPerWorld = LocationProperty.scheaPlateauLocation;
				break;
			case WorldType.RocksCanyon:
				locPerWorld = LocationProperty.scheaForestLocation;
				break;
			case WorldType.GreatForest:
				locPerWorld = LocationProperty.forestLocation;
				break;
			case WorldType.IceCave:
				locPerWorld = LocationProperty.principalCasque;
				break;
			case WorldType.NokiaTowers:
				locPerWorld = LocationProperty.forestLocation2;
				break;
			case WorldType.Pigsy:
				locPerWorld = LocationProperty.scheaUFOForestLocation;
				break;
			case WorldType.BilbaoParkings:
				locPerWorld = LocationProperty.aquilluniMazeLocation;
				break;
			default:
				throw new ArgumentOutOfRangeException("districtType", districtType, null);
			}
			// Only the yes callback teleports and hides the overlay; declining leaves the map
			// open.
			PopupManager.DisplayYesNo(TypePopup.gotoOverride, locPerWorld.ToString(), delegate
			{
				this.OnGoingConfirmed(locPerWorld);
			}, null, locPerWorld);
		}

		
		public static DistrictTravelOverlay instance;

		
		public TextMeshProUGUI districtNameTXT;

		
		public TextMeshProUGUI districtDescriptionTXT;

		
		public GameObject hoverInfo;

		
		public Image hoverVisual;

		
		public GameObject zonesOverview;

		
		public MiniPortrait portrait;

		
		public UILineRenderer hoverUiLine;

		
		public GameObject mapContent;

		
		public AgendaNextTimeRecap agendaNextTimeRecap;

		/// <summary>
		/// The last district the pointer entered; it is not cleared on exit.
		/// </summary>
		public WorldType hoveredDistrict;

		public DistrictTravelTarget[] districtTravelTargets = new DistrictTravelTarget[0];
	}
}
