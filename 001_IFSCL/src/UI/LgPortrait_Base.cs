/*
 * Shows one character (lg) as a portrait: the face sprite, a coloured outline on the face
 * material, optional follow, scanner-room and virtual-world icons, and a hover tooltip. SetLG
 * binds the character and picks its sprite. UpdateLG then sets icons and outline from the
 * character's state, and falls through to SetInfoFromRevirtStatus only when no special state
 * returned early. OnPointerEnter walks an ordered chain of checks and shows the first matching
 * tooltip, and OnPointerExit hides it. The virtual members let subclasses change the face, colour
 * and binding behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;


namespace IFSCL.UI
{
	public class LgPortrait_Base : MonoBehaviour {
 		public LyokoGuerrier lg;
		public Image face;
		public Image followIcon;
		public Image scannerRoomIcon;
		public Image lyokoIcon;
		public bool quickInfoPortrait=false;
		public virtual void Awake()
		{
			// The outline starts white until UpdateLG or SetInfoColor writes a state colour into
			// the same "_Outline_Color_1" property.
			face.material.SetColor("_Outline_Color_1", Color.white);
			if (followIcon)
				followIcon.enabled = false;
		}
		/// <summary>
		/// Does nothing here; subclasses override it to hide or restore the face.
		/// </summary>
		public virtual void SetFacelessSilhouette(bool onOff)
		{
		}

		/// <summary>
		/// Prologue means story mode with chapter id 0; both UpdateLG and OnPointerEnter treat it
		/// specially.
		/// </summary>
		public bool IsPrologue()
		{
			return VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 0;
		}

		public void UpdateLG()
		{
			try
			{
				// The follow icon is lit only while the character is in the player team.
				if (followIcon)
					followIcon.enabled = VarG.otherData.playerTeam.Contains(lg.character);
				// In the prologue the icons are hidden and the method returns before
				// SetInfoFromRevirtStatus, so the outline keeps its current colour.
				if (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 0)
				{
					scannerRoomIcon.enabled=false;
					lyokoIcon.enabled=false;
					scannerRoomIcon.enabled=false;
					SetFacelessSilhouette(false);
					return;
				}
				else
				{
					if (scannerRoomIcon)
						scannerRoomIcon.enabled= lg.GetLocation()==LocationProperty.scanners;
					// Lit only for characters known from SC that are virtualised, devirtualising
					// or at the frontier.
					if (lyokoIcon)
						lyokoIcon.enabled=lg.isKnownFromSC && (lg.IsVirt()||lg.IsInDevirt()||lg.IsFront());
					// These checks run in order and each returns, so the first match sets the
					// colour. A lost character also at the frontier gets grey, not red.
					if (lg.IsPerdu())
					{
						if (scannerRoomIcon)
							scannerRoomIcon.enabled=false;
						SetInfoColor(ColorParameterList.instance.bgTimer_grey);
						SetFacelessSilhouette(true);
						return;
					}
					if (lg.isKnownFromSC && lg.controle==XanaControlStatus.Definitive)
					{
						if (scannerRoomIcon)
							scannerRoomIcon.enabled=false;
						SetInfoColor(ColorParameterList.instance.bgTimer_purple);
						SetFacelessSilhouette(true);
						return;
					}
					if (lg.isKnownFromSC && lg.IsFront())
					{
						if (scannerRoomIcon)
							scannerRoomIcon.enabled=false;
						SetInfoColor(ColorParameterList.instance.bgTimer_red);
						SetFacelessSilhouette(true);
						return;
					}
					// Virtualised or devirtualising characters get a faceless portrait but no new
					// colour; the return keeps the previous outline.
					if (lg.isKnownFromSC && (lg.IsVirt() || lg.IsInDevirt()))
					{
						if (scannerRoomIcon)
							scannerRoomIcon.enabled=false;
						SetFacelessSilhouette(true);
						return;
					}
					// Reached only in the normal case; control then leaves the try and applies the
					// revirt colour.
					SetFacelessSilhouette(false);
				}
			}
			catch (Exception e)
			{
				// The catch does not return, so the revirt colour is still applied after a logged
				// failure.
				MSG.AffCriticalInfo("updateLG "+e.ToString());
			}
			SetInfoFromRevirtStatus();
		}

		/// <summary>
		/// Unknown characters get green. Otherwise exhausted maps to red, tired to orange and
		/// recover to yellow, and any other status to green.
		/// </summary>
		public virtual void SetInfoFromRevirtStatus()
		{
			if (!lg.isKnownFromSC)
			{
				SetInfoColor(ColorParameterList.instance.bgTimer_green);
				return;
			}
			if (lg.revirtStatus==RevirtStatus.exhausted)
			{
				SetInfoColor(ColorParameterList.instance.bgTimer_red);
				return;
			}
			else if (lg.revirtStatus==RevirtStatus.tired)
			{
				SetInfoColor(ColorParameterList.instance.bgTimer_orange);
				return;
			}
			else if (lg.revirtStatus==RevirtStatus.recover)
			{
				SetInfoColor(ColorParameterList.instance.bgTimer_yellow);
				return;
			}
			else
			{
				SetInfoColor(ColorParameterList.instance.bgTimer_green);
				return;
			}
		}
		public virtual void SetInfoColor(Color _c)
		{
			face.material.SetColor("_Outline_Color_1", _c);
		}

		/// <summary>
		/// Checks run in order and the first match shows its tooltip, so Xana possession wins over
		/// lost, and lost wins over location. A null character or the prologue shows nothing.
		/// </summary>
		public void OnPointerEnter(BaseEventData _bed)
		{
			if (lg==null)
				return;
			if (IsPrologue())
				return;
			if (lg.controle == XanaControlStatus.Definitive) {
				CallTooltip(MSG.GetSentence("possessedByXana"), TooltipColor.purple, ReadmeCat.avis, false);
				return;
			}
			if (lg.IsPerdu())
			{
				CallTooltip(MSG.GetSentence("foreverLost"), TooltipColor.blue, ReadmeCat.none);
				return;
			}
			if (lg.IsInDevirt())
			{
				CallTooltipRevirt(MSG.GetSentence("inDevirt"));
				return;
			}
			else if (lg.IsVirt())
			{
				CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetSentence("inVirtualWorld"));
				return;
			}
			else if (lg.IsFront())
			{
				CallTooltip(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetSentence("inFrontier"), TooltipColor.red, ReadmeCat.score, false);
				return;
			}

			else if (!MissionManager.HasAnyAlert())
			{
				CallTooltipRevirt(MSG.GetSentence("locUnavailableOutsideAlert"));
				return;
			}
			else if (lg.GetLocation() == LocationProperty.operationRoom && lg.blockingProfile.blocageSurTerre == null)
			{
				CallTooltipRevirt(MSG.GetSentence("unavailableTillMissionEnds"));
				return;
			}
			else if (lg.IsUnconscious()){
				CallTooltipRevirt(MSG.GetWord("state_inconscient").UppercaseFirst());
				return;
			}
			else if (lg.blockingProfile.blocageSurTerre != null)
			{
				CallTooltipRevirt(MSG.GetSentence("unavailableBlockedUsePhone"));
				return;
			}
			if (IsPrologue())
				return;
			else if (LyokoGuerrier.hasOrderToPlugLaptop == lg)
			{
				CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imPluggingLaptop"));
				return;
			}
			else if (lg.GetLocation() == LocationProperty.scanners)
			{
				CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imInScannerRoom"));
				return;
			}
			else if (lg.GetWorld() == WorldType.factory)
			{
				CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imInFactory"));
				return;
			}
			else if (lg.objectif != null)
			{
				// Objective names are matched by substring in the order scanner, lab, factory, and
				// only when the character is not already there. An objective containing "scanner"
				// while at the lab gives the "heading to" text with [X] replaced by the scanners
				// name.
				if (lg.objectif.name.Contains("scanner") && lg.GetLocation() != LocationProperty.scanners)
				{
					CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imHeadingToX").Replace("[X]", MSG.GetName("scanners")));
					return;
				}
				else if (lg.objectif.name.Contains("lab") && lg.GetLocation() != LocationProperty.lab)
				{
					CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imHeadingToX").Replace("[X]",MSG.GetName("lab")));
					return;
				}
				else if (lg.objectif.name.Contains("factory") && lg.GetLocation() != LocationProperty.factory)
				{
					CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imHeadingToX").Replace("[X]", MSG.GetName("factory")));
					return;
				}
				else if (lg.GetWorld() != WorldType.factory)
				{
					CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imNotInFactory"));
					return;
				}
				else
				{
					// Reached when in the factory world with no pending move; the tooltip shows
					// the world's name.
					CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetName(lg.GetWorld().ToString()));
					return;
				}
			}
			else if (lg.GetWorld() != WorldType.factory)
			{
				CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetChDynamic("common","imNotInFactory"));
				return;
			}
			else
			{
				CallTooltipRevirt(MSG.ProcessShortcuts("[ICON_LOCPIN] ") + MSG.GetName(lg.GetWorld().ToString()));
				return;
			}
		}
		private string GetRevirtStateTXT()
		{
			if(lg.revirtStatus==RevirtStatus.none)
				return "";
			// For example, tired looks up the tooltip key "tiredPeriod" and returns it on a new
			// line in brackets.
			return "\n("+MSG.GetTooltip(lg.revirtStatus.ToString()+"Period")+")";
		}
		private TooltipColor GetRevirtStateColor()
		{
			if(lg.revirtStatus==RevirtStatus.recover)
				return TooltipColor.yellow;
			else if(lg.revirtStatus==RevirtStatus.tired)
				return TooltipColor.orange;
			else if(lg.revirtStatus==RevirtStatus.exhausted)
				return TooltipColor.red;
			return TooltipColor.blue;
		}
		/// <summary>
		/// Without a revirt status the tooltip is blue, uses no readme category and so stays always
		/// on. Otherwise it gets the status suffix and colour under the localisation category.
		/// </summary>
		private void CallTooltipRevirt(string tooltipTXT)
		{
			if (lg.revirtStatus == RevirtStatus.none)
			{
				CallTooltip(tooltipTXT, TooltipColor.blue, ReadmeCat.none);
			}
			else
			{
				CallTooltip(tooltipTXT+GetRevirtStateTXT(), GetRevirtStateColor(), ReadmeCat.localisation);
			}
		}
		private void CallTooltip(string tooltipTXT, TooltipColor tooltipColor, ReadmeCat readmeCatType, bool _arrowDown = false)
		{
			// Only tooltips with no readme category are always on.
			bool _alwaysOn = (readmeCatType == ReadmeCat.none);
			// The tooltip is anchored to this portrait's RectTransform, offset 50 units down.
			RealWorldCanvas.instance.tooltip.Display(GetComponent<RectTransform>(),
				-(new Vector3(0.0f, 50, 0.0f)), tooltipTXT, tooltipColor, readmeCatType, _alwaysOn, gameObject, _arrowDown);
		}
		public void OnPointerExit(BaseEventData bed)
		{
			RealWorldCanvas.instance.tooltip.Hide();
		}
		public virtual void SetLG(LyokoGuerrier _lg, bool forceHide=false)
		{
			// The portrait is activated before the null check, so binding null still shows it,
			// with an empty face.
			gameObject.SetActive(true);
			lg = _lg;
			if (_lg==null)
			{
				face.sprite=null;
				return;
			}
			// Without a guide, the sprite uses the average earth costume type; otherwise it uses
			// the guide's current costume.
			if(_lg.realGuide==null){
				face.sprite=SpriteSheet.GetHintPortrait_QuickInfo(_lg.character, VarG.otherData.averageEarthCostumeType);
			}
			else
			{
				face.sprite=SpriteSheet.GetHintPortrait_QuickInfo(_lg.character, _lg.realGuide.GetCurrentCostume());
			}
		}
	}
}
