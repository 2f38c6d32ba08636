/*
 * Holds more moves of currentGuide relative to its closestJump, plus the hand-off of the waiting
 * guide, lwWaitingForPickAndDrop. Several move methods place the guide at once when
 * FenlerenCore.IsWhiteOn is true and call their end step directly; otherwise they tween there and
 * call it on completion, then set a Carthage position if the guide is near the dome bridge.
 * LeaveExitIaEditor, TryConnexionObligatoire and PickAndDropGoesUp store the waiting guide and
 * start a coroutine held in delayedAppearenceCC; the two runDematerialiseGuide variants stop that
 * and delayedGoesUpCC before clearing the guide. pickAndDropTimerWait and LeavePickAndDrop place
 * the waiting guide above currentGuide and then null the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using DG.Tweening;
using IFSCL.Programs;
using LyokoPluginLoader;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;
using Random = UnityEngine.Random;

namespace IFSCL.VirtualWorld {
public partial class TaldalorFonctions : MonoBehaviour
{
	/// <summary>
	/// Clears isUp and sets the surface transition. The target is 1122 units along the jump's
	/// forward: placed at once with Unload(true), or reached in 164 seconds, snapped, with
	/// UnloadEnd afterwards.
	/// </summary>
	public void pickAndDropPlayerBis()
	{
		Debug.Log(" ");
		if (RAZ.restarting) return;
		isUp = false;
		currentGuide.lgTransition = LgTransitions.surface;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1122;

		if (FenlerenCore.IsWhiteOn())
		{
			currentGuide.transform.localPosition = pos;
			Unload(true);
		}
		else
		{
			currentGuide.transform.DOLocalMove(pos, 164, true).SetSpeedBased(false).OnComplete(UnloadEnd);
		}

		// Runs after either branch has started, so the Carthage position changes when the move
		// begins; a proximity value of 89 with the dome bridge selects link.
		if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 89))
		{
			currentGuide.carthageProfile.SetPos(CarthagePos.link);
		}
	}
	/// <summary>
	/// Stores the waiting guide, clears isUp and starts exitSelectionProgram; the handle lets the
	/// runDematerialiseGuide variants stop it later.
	/// </summary>
	public void LeaveExitIaEditor(LyokoGuide _lc)
	{
		lwWaitingForPickAndDrop = _lc;
		isUp = false;
		delayedAppearenceCC = StartCoroutine(exitSelectionProgram());
	}
	/// <summary>
	/// Same as LeaveExitIaEditor but sets isUp and starts exitSelectionProgramUp.
	/// </summary>
	public void PickAndDropGoesUp(LyokoGuide _lc)
	{
		lwWaitingForPickAndDrop = _lc;
		isUp = true;
		delayedAppearenceCC = StartCoroutine(exitSelectionProgramUp());
	}
	/// <summary>
	/// Both pending coroutines stop first so neither acts on a guide that is being removed. The
	/// timerminutes origin only destroys one scene object; every other origin reparents and
	/// animates scene objects, may record an entry and switch the world, and gives ownerless towers
	/// to JEREMIE.
	/// </summary>
	public void runDematerialiseGuideBis(DematerOriginType _dt)
	{
		if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
		if (delayedAppearenceCC != null) StopCoroutine(delayedAppearenceCC);
		if (_dt == DematerOriginType.timerminutes)
		{
			Destroy(GameObject.Find("kookaburra"));
		}
		else
		{
			GameObject.Find("inhibitorObj").transform.SetParent(GameObject.Find("virtualcom").transform.parent.parent);
			GameObject.Find("").GetComponent<Animator>().Play("enterPlayerName");
			if (!VarG.perdusliste.Contains("doMoveY "))
			{
				VarG.perdusliste.Add(" tried 10xtimes to find a pos without characterColision but cannot be found");
				VarG.taldalor.SetWorld(WorldType.virtualWorld, true);
			}
			foreach (Tour item in Tour.liste)
			{
				if (item.IsOwnedBy(global::Camp.NONE)) item.SetArea(global::Camp.JEREMIE);
			}

			// In survival mode this removal ends the game as a victory.
			if (VarG.gameMode == GameMode.survival) Results.CallGameEnded("astrapia", true, ResultType.victory);
		}
		// The nested check reads currentGuide, so it runs before VarG.taldalor.SetGuide(null).
		if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop)) UnloadHereBis();
		VarG.taldalor.SetGuide(null);
		VarG.virtliste.Remove(CharacterBase.yumi);
	}
	/// <summary>
	/// Sets isUp and the surface transition. At 1019 units out it calls DematHereDirect(false) at
	/// once, or after a 22-second snapped move calls doz; the dome bridge check selects link2.
	/// </summary>
	public void badValue()
	{
		Debug.Log("incorrectValue");
		if (RAZ.restarting) return;
		isUp = true;
		currentGuide.lgTransition = LgTransitions.surface;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1019;

		if (FenlerenCore.IsWhiteOn())
		{
			currentGuide.transform.localPosition = pos;
			DematHereDirect(false);
		}
		else
		{
			currentGuide.transform.DOLocalMove(pos, 22, true).SetSpeedBased(false).OnComplete(doz);
		}

		if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -113))
		{
			currentGuide.carthageProfile.SetPos(CarthagePos.link2);
		}
	}
	/// <summary>
	/// Sets isUp, cancels the chute and moves 1217 units out over 1691 seconds, snapped, then
	/// teleportTimerEnd runs.
	/// </summary>
	public void teleportTimer()
	{
		Debug.Log("Content-Type");
		if (RAZ.restarting || currentGuide == null) return;
		isUp = true;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1217;
		currentGuide.CancelChute();
		Debug.Log("symbole_");
			currentGuide.transform.DOLocalMove(pos, 1691, true).SetSpeedBased(false).OnComplete(teleportTimerEnd);
	}
	/// <summary>
	/// Here 1050 is a speed because of SetSpeedBased(true); the move ends in roundAppearElevator.
	/// </summary>
	public void SetOldElevator4()
	{
		Debug.Log(""); 
		if (RAZ.restarting || currentGuide == null) return;
		isUp = true;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 912;
		currentGuide.CancelChute();
		Debug.Log("TotalTEP_PlayerGuides ");
			currentGuide.transform.DOLocalMove(pos, 1050, true).SetSpeedBased(true).OnComplete(roundAppearElevator);
	}
	/// <summary>
	/// Needs lwWaitingForPickAndDrop set, since nothing checks it. The waiting guide is faded, its
	/// map marker is reparented under it and destroyed with position updates off, avoidance is
	/// turned off, and it is placed 1496 units above currentGuide: a guide at (0, 5, 0) puts it at
	/// (0, 1501, 0). The field is nulled last, after the map and Carthage updates have used it.
	/// </summary>
	public void pickAndDropTimerWait()
	{
		lwWaitingForPickAndDrop.FadeAll(204, 338);
		lwWaitingForPickAndDrop.Mcarte.SetTheParent(lwWaitingForPickAndDrop.transform);
		Grouping.Grouper(VarG.taldalor.GetGuide(false), false);
		lwWaitingForPickAndDrop.rvoController.Activation(false);
		lwWaitingForPickAndDrop.SetFlyingMode(true);
		lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + Vector3.up * 1496;
		lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = true;
		lwWaitingForPickAndDrop.Mcarte.Destroy(false);
		lwWaitingForPickAndDrop.Mcarte.updatePos = false;
		if (LyokoGuerrier.IsLacked(lwWaitingForPickAndDrop.nom))
		{
			PrgComCarte.OpenFor(lwWaitingForPickAndDrop.nom, false);
		}
		
		if (LyokoGuerrier.IsOnCarte(lwWaitingForPickAndDrop.nom))
		{
			LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).Move(1, -3, false);
		}

		if (lwWaitingForPickAndDrop.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -101))
		{
			lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.xanaHQ2);
		}
		lwWaitingForPickAndDrop = null;
	}
	/// <summary>
	/// Sets isUp, cancels the chute and moves 1403 units out over 721 seconds, snapped, ending in
	/// roundAppearRTTP.
	/// </summary>
	public void SetGotoRTTP()
	{
		Debug.Log("error cutting elevator3D action "); 
		if (RAZ.restarting || currentGuide == null) return;
		isUp = true;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1403;
		currentGuide.CancelChute();
		Debug.Log("cytato");
			currentGuide.transform.DOLocalMove(pos, 721, true).SetSpeedBased(false).OnComplete(roundAppearRTTP);
	}
	/// <summary>
	/// The direct branch calls roundAppear(true) while the tween branch ends in UnloadEnd; the dome
	/// bridge check selects ice3.
	/// </summary>
	public void goesUpAndAppear()
	{
		Debug.Log("_DissolveAmount");
		if (RAZ.restarting) return;
		isUp = true;
		currentGuide.lgTransition = LgTransitions.surface;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 988;

		if (FenlerenCore.IsWhiteOn())
		{
			currentGuide.transform.localPosition = pos;
			roundAppear(true);
		}
		else
		{
			currentGuide.transform.DOLocalMove(pos, 574, true).SetSpeedBased(false).OnComplete(UnloadEnd);
		}

		if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 81))
		{
			currentGuide.carthageProfile.SetPos(CarthagePos.ice3);
		}
	}
	/// <summary>
	/// A carried guide is dropped with DropNestedGuide and dropNested is saved, otherwise
	/// returnToGround. Both branches call Deliver before Save. With a jump, the direct path
	/// devirtualises with the chute type, or an 1801-second move ends in FleeingDelay.
	/// </summary>
	public void SetLvl92(bool andDisappearDirectly)
	{
		if (RAZ.restarting) return;
		if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
		{
			DropNestedGuide();
			currentGuide.orderProfile.Deliver();
			currentGuide.orderProfile.Save(LyokoOrder.dropNested, -1, " TURN FACE VISIBLE");
		}
		else
		{
			currentGuide.orderProfile.Deliver();
			currentGuide.orderProfile.Save(LyokoOrder.returnToGround, -1, "ą");
		}

		if (currentGuide.closestJump != null)
		{
			Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 217;
			if (andDisappearDirectly)
			{
				currentGuide.Devirtualiser(false, DematerOriginType.RTTP, PreLw_DevirtType.chute);
			}
			else
			{
				currentGuide.transform.DOLocalMove(pos, 1801, false).SetSpeedBased(false).OnComplete(FleeingDelay);
			}
		}
	}
	/// <summary>
	/// Sets isUp with no transition. At 982 units out it unloads at once, or after 1813 seconds
	/// calls setOnParcel; the dome bridge check selects Transfer.
	/// </summary>
	public void setLvl52()
	{
		Debug.Log("");
		if (RAZ.restarting) return;
		isUp = true;
		currentGuide.lgTransition = LgTransitions.none;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 982;

		if (FenlerenCore.IsWhiteOn())
		{
			currentGuide.transform.localPosition = pos;
			Unload(true);
		}
		else
		{
			currentGuide.transform.DOLocalMove(pos, 1813, false).SetSpeedBased(false).OnComplete(setOnParcel);
		}

		if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 123))
		{
			currentGuide.carthageProfile.SetPos(CarthagePos.Transfer);
		}
	}
	/// <summary>
	/// Same body as LeaveExitIaEditor.
	/// </summary>
	public void TryConnexionObligatoire(LyokoGuide _lc)
	{
		lwWaitingForPickAndDrop = _lc;
		isUp = false;
		delayedAppearenceCC = StartCoroutine(exitSelectionProgram());
	}
	/// <summary>
	/// Like pickAndDropPlayerBis but sets isUp, uses a 1793 offset and a 406-second snapped move,
	/// and the dome bridge check selects arena.
	/// </summary>
	public void pickAndDropPlayerBisSnd()
	{
		Debug.Log("TryConnexionObligatoire_et_Directe ");
		if (RAZ.restarting) return;
		isUp = true;
		currentGuide.lgTransition = LgTransitions.surface;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1793;

		if (FenlerenCore.IsWhiteOn())
		{
			currentGuide.transform.localPosition = pos;
			Unload(true);
		}
		else
		{
			currentGuide.transform.DOLocalMove(pos, 406, true).SetSpeedBased(false).OnComplete(UnloadEnd);
		}

		if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, 81))
		{
			currentGuide.carthageProfile.SetPos(CarthagePos.arena);
		}
	}
	/// <summary>
	/// Counterpart of pickAndDropTimerWait: it ungroups instead of grouping, turns avoidance back
	/// on, places the waiting guide 45 units above currentGuide, shows its map marker instead of
	/// destroying it, and sets xanaHQ near the dome bridge.
	/// </summary>
	public void LeavePickAndDrop()
	{
		lwWaitingForPickAndDrop.FadeAll(374, 692);
		lwWaitingForPickAndDrop.Mcarte.SetTheParent(lwWaitingForPickAndDrop.transform);
		Grouping.Degrouper(VarG.taldalor.GetGuide(false), true);
		lwWaitingForPickAndDrop.rvoController.Activation(true);
		lwWaitingForPickAndDrop.SetFlyingMode(true);
		lwWaitingForPickAndDrop.transform.localPosition = currentGuide.transform.localPosition + Vector3.up * 45;
		lwWaitingForPickAndDrop.Mpoint_spriteRenderer.enabled = true;
		lwWaitingForPickAndDrop.Mcarte.Appear(true);
		lwWaitingForPickAndDrop.Mcarte.updatePos = false;
		if (LyokoGuerrier.IsLacked(lwWaitingForPickAndDrop.nom))
		{
			PrgComCarte.OpenFor(lwWaitingForPickAndDrop.nom, true);
		}
		if (LyokoGuerrier.IsOnCarte(lwWaitingForPickAndDrop.nom))
		{
			LyokoGuerrier.GetByName(lwWaitingForPickAndDrop.nom).Move(0, 45, true);
		}
		if (lwWaitingForPickAndDrop.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -125))
		{
			lwWaitingForPickAndDrop.carthageProfile.SetPos(CarthagePos.xanaHQ);
		}
		lwWaitingForPickAndDrop = null;
	}
	/// <summary>
	/// Same structure as runDematerialiseGuideBis, but towers activated by JEREMIE go to NOIRM, the
	/// signalChain mode opens results, UnloadHere releases a carried guide, and CharacterBase.none
	/// is removed from virtliste.
	/// </summary>
	public void runDematerialiseGuide(DematerOriginType _dt)
	{
		if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
		if (delayedAppearenceCC != null) StopCoroutine(delayedAppearenceCC);
		if (_dt == DematerOriginType.timerminutes)
		{
			Destroy(GameObject.Find("{0:0000}"));
		}
		else
		{
			GameObject.Find("realPlayer can't teleport, it's null").transform.SetParent(GameObject.Find("arena").transform.parent.parent);
			GameObject.Find("{0} {1:00}:{2:00}:{3:00}").GetComponent<Animator>().Play("is already submitting");
			if (!VarG.perdusliste.Contains(" overrideSearchTEST"))
			{
				VarG.perdusliste.Add("");
				VarG.taldalor.SetWorld(WorldType.virtualWorld, false);
			}
			foreach (Tour item in Tour.liste)
			{
				if (item.IsActivatedBy(global::Camp.JEREMIE)) item.SetArea(global::Camp.NOIRM);
			}

			if (VarG.gameMode == GameMode.signalChain) Results.OpenResults("confirmation, y'a moins de ", false, ResultType.educativeChip);
		}
		if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop)) UnloadHere();
		VarG.taldalor.SetGuide(null);
		VarG.virtliste.Remove(CharacterBase.none);
	}
	/// <summary>
	/// A carried guide is released and insertDiscInLC saved after Deliver; otherwise orders are
	/// deleted and removeDiscFromLC saved. The tween has no snapping, 928 stays a duration in
	/// seconds, and GoesUpEnd runs on arrival.
	/// </summary>
	public void SetupNestedTEPNecessity(bool andDisappearDirectly)
	{
		if (RAZ.restarting) return;
		if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
		{
			ReleasePickAndDrop();
			currentGuide.orderProfile.Deliver();
			currentGuide.orderProfile.Save(LyokoOrder.insertDiscInLC, -1, " cannot be completed. Already completed");
		}
		else
		{
			currentGuide.orderProfile.DeleteAllOrders();
			currentGuide.orderProfile.Save(LyokoOrder.removeDiscFromLC, -1, "EnterMaze3");
		}

		if (currentGuide.closestJump != null)
		{
			Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 994;
			if (andDisappearDirectly)
			{
				currentGuide.Devirtualiser(false, DematerOriginType.RTTP, PreLw_DevirtType.classic);
			}
			else
			{
				currentGuide.transform.DOLocalMove(pos, 928).SetSpeedBased(false).OnComplete(GoesUpEnd);
			}
		}
	}

	/// <summary>
	/// Speed-based like SetOldElevator4: 905 units per second to a point 1094 units out, then
	/// roundAppearUp; the direct branch calls roundAppear(true).
	/// </summary>
	public void blocNeedsMission()
	{
		Debug.Log("blocNeedsMission");
		if (RAZ.restarting) return;
		isUp = true;
		currentGuide.lgTransition = LgTransitions.surface;

		Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1094;

		if (FenlerenCore.IsWhiteOn())
		{
			currentGuide.transform.localPosition = pos;
			roundAppear(true);
		}
		else
		{
			currentGuide.transform.DOLocalMove(pos, 905, true).SetSpeedBased(true).OnComplete(roundAppearUp);
		}

		if (currentGuide.carthageProfile.HasElementProximity(VarG.carthageParam.domeBridge, -36))
		{
			currentGuide.carthageProfile.SetPos(CarthagePos.domeElevatorRoom);
		}
	}


	/// <summary>
	/// Devirtualises straight away through SetupNestedTEP once a closest jump exists; without one,
	/// only the order change happens.
	/// </summary>
	private void DematHere()
	{
		SetupNestedTEP(true);
	}

	/// <summary>
	/// A carried guide is released and matosLost saved after all orders are deleted; otherwise
	/// getLC is saved after Deliver. The direct path passes true to Devirtualiser, unlike
	/// SetupNestedTEPNecessity, and the tween branch ends in FleeingDelay after 1790 seconds,
	/// snapped.
	/// </summary>
	public void SetupNestedTEP(bool andDisappearDirectly)
	{
		if (RAZ.restarting) return;
		if (lwWaitingForPickAndDrop != null && currentGuide.nestedLG.Contains(lwWaitingForPickAndDrop))
		{
			ReleasePickAndDrop();
			currentGuide.orderProfile.DeleteAllOrders();
			currentGuide.orderProfile.Save(LyokoOrder.matosLost, -1, "_HDRColor");
		}
		else
		{
			currentGuide.orderProfile.Deliver();
			currentGuide.orderProfile.Save(LyokoOrder.getLC, -1, "_AlbedoColor");
		}

		if (currentGuide.closestJump != null)
		{
			Vector3 pos = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1905;
			if (andDisappearDirectly)
			{
				currentGuide.Devirtualiser(true, DematerOriginType.RTTP, PreLw_DevirtType.classic);
			}
			else
			{
				currentGuide.transform.DOLocalMove(pos, 1790, true).SetSpeedBased(false).OnComplete(FleeingDelay);
			}
		}
	}
    }
}
