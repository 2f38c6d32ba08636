/*
 * Moves a guided character onto and off the embarking pods, choosing the Carthage pods or the
 * tower pods on SkidbladnirVmap by territory. A transit either snaps to the pod or tweens there at
 * speed 8. When it ends, the pod becomes currentPod, the default sea vehicle is set and
 * PrgSkidTrans is notified. Exiting tweens to the Carthage entrance or the closest tower's exit
 * point, then sets a new objective. While moving, lgTransition is podToPod; it returns to none at
 * each end step. Setup must run first, because every method dereferences lg.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL.VirtualWorld;

public class SkidPodProfile : MonoBehaviour
{
	[HideInInspector]
	public LyokoGuide lg;

	[HideInInspector]
	public string nom = "unknown";

	/// <summary>
	/// Pod recorded when a transit ends; cleared on exit, and on devirtualisation while standing on
	/// a pod.
	/// </summary>
	[SerializeField]
	private LyokoElement currentPod;

	/// <summary>
	/// nom is copied here so that TransitPodEnd can look the warrior up by name.
	/// </summary>
	public void Setup(LyokoGuide _lyokoGuide)
	{
		lg = _lyokoGuide;
		nom = _lyokoGuide.nom;
	}

	public void DoTransitPod(LyokoElement _POD, bool direct = false)
	{
		// The third argument is true outside Carthage; an unavailable pod returns without changing
		// any state.
		if (!LyokoGuideUtilities.IsPodAvailable(lg, _POD, lg.territoire != VarG.carthage))
		{
			return;
		}
		// Only logged: the guide is still forced off the over-vehicle below.
		if (lg.vehicleProfile.IsOverV())
		{
			Debug.LogError(lg.nom + " is overv, we shouldn't transit to pod in the first place");
		}
		lg.vehicleProfile.GetOut_OverVehicle(true);
		// Unity's Vector3 equality is approximate; already standing on the pod skips straight to
		// the end step, leaving lgTransition and the AI and RVO settings untouched.
		if (base.transform.position == _POD.transform.position)
		{
			TransitPodEnd(_POD);
			return;
		}
		lg.lgTransition = LgTransitions.podToPod;
		lg.EnableRvoController(false);
		lg.TryEnableAI();
		lg.CancelChute();
		lg.KillTransform();
		if (direct)
		{
			base.transform.position = _POD.transform.position;
			TransitPodEnd(_POD);
		}
		else
		{
			// SetSpeedBased turns 8 into units per second, so a pod 16 units away takes 2 seconds;
			// the end step runs only when the tween completes.
			base.transform.DOMove(_POD.transform.position, 8f).SetSpeedBased().OnComplete(() => TransitPodEnd(_POD));
		}
	}

	public bool HasCurrentPod()
	{
		return currentPod != null;
	}

	public void SetCurrentPod(LyokoElement gb)
	{
		currentPod = gb;
	}

	public void CheckObjectives()
	{
		// Acts only when idle, aiming at a pod, within 2.5 units of one and with a recorded
		// current pod.
		if (!lg.IsInTransition() && lg.objectif.elementType == ElementTypes.SkidPod && IsOnAnyPod() && HasCurrentPod())
		{
			if (lg.territoire == VarG.carthage)
			{
				// In Carthage an entrance objective never starts a transit; otherwise it moves
				// when on a different pod or within 4 units of the entrance.
				if (lg.objectif != VarG.carthageParam.embarkingPod_entrance && (GetCurrentPod() != lg.objectif || IsAtPodEntrance()))
				{
					DoTransitPod(lg.objectif);
				}
			}
			else if (GetCurrentPod() != lg.objectif || IsAtPodEntrance())
			{
				DoTransitPod(lg.objectif);
			}
		}
	}

	public void CheckObjectives_Part2()
	{
		// Clears the alternative objective once the entrance it points to is reached.
		if (lg.objectifALT == VarG.carthageParam.embarkingPod_entrance && lg.IsTargetReached(lg.objectifALT.transform))
		{
			lg.DeleteObjectifAlternatif();
			if (lg.objectif != null)
			{
				if (lg.objectif.elementType == ElementTypes.SkidPod && !IsOnAnyPod())
				{
					lg.DeleteObjectifAlternatif();
				}
			}
			else
			{
				lg.DeleteObjectifAlternatif();
			}
		}
	}

	private void TransitPodEnd(LyokoElement _POD)
	{
		SetCurrentPod(_POD);
		// The pod's name, stripped of its prefix, selects the sea vehicle; a name such as
		// "towerPod_navskidP" becomes "navskidP".
		LyokoGuerrier.GetByName(nom).SetDefaultSeaVname_OnTransitEnd(SeaVehicle.GetByName(_POD.name.Replace("pod_", "").Replace("towerPod_", "")).GetNom());
		ProgramsF.GetA_SC<PrgSkidTrans>().OnPodLwTransition();
		lg.lgTransition = LgTransitions.none;
		// The lock set here stays on until DoExitPod releases it.
		lg.rvoController.DoLock(true);
	}

	public void DoExitPod()
	{
		lg.lgTransition = LgTransitions.podToPod;
		SetCurrentPod(null);
		lg.EnableRvoController(false);
		ProgramsF.GetA_SC<PrgSkidTrans>().OnPodLwTransition();
		// Killing the tween stops a transit still in progress, so its TransitPodEnd callback can't
		// record a pod after the exit.
		base.transform.DOKill();
		if (lg.GetTerritoire() == VarG.carthage)
		{
			base.transform.DOMove(VarG.carthageParam.embarkingPod_entrance.transform.position, 8f).SetSpeedBased().OnComplete(() => ExitPodEnd());
		}
		else if (lg.univID_accessibleTower == -1)
		{
			MSG.AffCriticalInfo("cannot find close tower on exiting pod");
		}
		else
		{
			base.transform.DOLocalMove(lg.GetClosestTower(true).crdUtils.GetLocalCrdToGoOut(lg), 8f).SetSpeedBased().OnComplete(() => ExitPodEnd());
		}
		// The lock is released at the start of the exit tween, not when it ends.
		lg.rvoController.DoLock(false);
	}

	private void ExitPodEnd()
	{
		lg.lgTransition = LgTransitions.none;
		if (lg.GetTerritoire() == VarG.carthage)
		{
			lg.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_entrance);
			lg.SetObjectif(VarG.carthageParam.embarkingPod_entrance);
		}
		else
		{
			// If the tower lookup fails, the objective is left unchanged; a message appears only
			// when no closest tower exists at all.
			Tour tour = Tour.GetByUnivID(lg.univID_accessibleTower, GetType(), true);
			if (tour == null)
			{
				if (lg.GetClosestTower(true) == null)
				{
					MSG.AffCriticalInfo("cannot find close tower on exiting pod, not even a destroyed one");
				}
			}
			else
			{
				lg.SetObjectif(tour);
			}
		}
		lg.EnableRvoController(true);
		lg.RepositionAndTryEnableAI();
	}

	public bool IsOnAnyPod()
	{
		if (lg.GetTerritoire() == VarG.carthage)
		{
			// True within 2.5 units of any of the five Carthage pods.
			return Vector3.Distance(VarG.carthageParam.embarkingPod_skidbladnir.transform.position, base.transform.position) <= 2.5f || Vector3.Distance(VarG.carthageParam.embarkingPod_navskidP.transform.position, base.transform.position) <= 2.5f || Vector3.Distance(VarG.carthageParam.embarkingPod_navskidR.transform.position, base.transform.position) <= 2.5f || Vector3.Distance(VarG.carthageParam.embarkingPod_navskidY.transform.position, base.transform.position) <= 2.5f || Vector3.Distance(VarG.carthageParam.embarkingPod_navskidS.transform.position, base.transform.position) <= 2.5f;
		}
		// Outside Carthage the answer depends on the SkidbladnirVmap instance; with none it is
		// false.
		if ((bool)SkidbladnirVmap.instance)
		{
			if (!(Vector3.Distance(SkidbladnirVmap.instance.towerPod_skid.transform.position, base.transform.position) <= 2.5f) && !(Vector3.Distance(SkidbladnirVmap.instance.towerPod_navskidP.transform.position, base.transform.position) <= 2.5f) && !(Vector3.Distance(SkidbladnirVmap.instance.towerPod_navskidR.transform.position, base.transform.position) <= 2.5f) && !(Vector3.Distance(SkidbladnirVmap.instance.towerPod_navskidY.transform.position, base.transform.position) <= 2.5f))
			{
				return Vector3.Distance(SkidbladnirVmap.instance.towerPod_navskidS.transform.position, base.transform.position) <= 2.5f;
			}
			return true;
		}
		return false;
	}

	public LyokoElement GetCurrentPod()
	{
		return currentPod;
	}

	public bool IsAtPodEntrance()
	{
		if (lg.GetTerritoire() == VarG.carthage)
		{
			// The 4-unit radius is wider than the 2.5 used for pods; outside Carthage this is
			// false.
			return Vector3.Distance(VarG.carthageParam.embarkingPod_entrance.transform.position, base.transform.position) <= 4f;
		}
		return false;
	}

	public void OnDevirt()
	{
		// currentPod is cleared only when standing on a pod, but PrgSkidTrans is notified either
		// way.
		if (IsOnAnyPod())
		{
			SetCurrentPod(null);
		}
		ProgramsF.GetA_SC<PrgSkidTrans>().OnPodLwTransition();
	}

	public void SetObjectiveFromCard(TypeButtonAction buttonAction)
	{
		// While on an over-vehicle, the command goes to the guide of the first user in the
		// vehicle; without a driver it is dropped.
		if (lg.vehicleProfile.IsOverV())
		{
			if (lg.vehicleProfile.HasDriver())
			{
				LyokoGuerrier.GetByCharacter(lg.vehicleProfile.build.utilisateurListe[0]).GetGuide().skidPodProfile.SetObjectiveFromCard(buttonAction);
			}
			return;
		}
		switch (buttonAction)
		{
		// Each case sets the objective before the transit, so it is kept even when DoTransitPod
		// rejects the pod; the Carthage branches also update the Carthage objective.
		case TypeButtonAction.goToPodCockpit:
			if (lg.GetTerritoire() == VarG.carthage)
			{
				lg.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_skidbladnir);
				lg.SetObjectif(VarG.carthageParam.embarkingPod_skidbladnir);
				DoTransitPod(VarG.carthageParam.embarkingPod_skidbladnir);
			}
			else
			{
				lg.SetObjectif(SkidbladnirVmap.instance.towerPod_skid);
				DoTransitPod(SkidbladnirVmap.instance.towerPod_skid);
			}
			break;
		case TypeButtonAction.goToPodP:
			if (lg.GetTerritoire() == VarG.carthage)
			{
				lg.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_navskidP);
				lg.SetObjectif(VarG.carthageParam.embarkingPod_navskidP);
				DoTransitPod(VarG.carthageParam.embarkingPod_navskidP);
			}
			else
			{
				lg.SetObjectif(SkidbladnirVmap.instance.towerPod_navskidP);
				DoTransitPod(SkidbladnirVmap.instance.towerPod_navskidP);
			}
			break;
		case TypeButtonAction.goToPodR:
			if (lg.GetTerritoire() == VarG.carthage)
			{
				lg.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_navskidR);
				lg.SetObjectif(VarG.carthageParam.embarkingPod_navskidR);
				DoTransitPod(VarG.carthageParam.embarkingPod_navskidR);
			}
			else
			{
				lg.SetObjectif(SkidbladnirVmap.instance.towerPod_navskidR);
				DoTransitPod(SkidbladnirVmap.instance.towerPod_navskidR);
			}
			break;
		case TypeButtonAction.goToPodY:
			if (lg.GetTerritoire() == VarG.carthage)
			{
				lg.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_navskidY);
				lg.SetObjectif(VarG.carthageParam.embarkingPod_navskidY);
				DoTransitPod(VarG.carthageParam.embarkingPod_navskidY);
			}
			else
			{
				lg.vehicleProfile.GetOut_OverVehicle();
				lg.SetObjectif(SkidbladnirVmap.instance.towerPod_navskidY);
				DoTransitPod(SkidbladnirVmap.instance.towerPod_navskidY);
			}
			break;
		case TypeButtonAction.goToPodS:
			if (lg.GetTerritoire() == VarG.carthage)
			{
				lg.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.embarkingPod_navskidS);
				lg.SetObjectif(VarG.carthageParam.embarkingPod_navskidS);
				DoTransitPod(VarG.carthageParam.embarkingPod_navskidS);
			}
			else
			{
				lg.SetObjectif(SkidbladnirVmap.instance.towerPod_navskidS);
				DoTransitPod(SkidbladnirVmap.instance.towerPod_navskidS);
			}
			break;
		}
	}
}
