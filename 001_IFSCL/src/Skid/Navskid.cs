/*
 * Manages the navskids, small sea vehicles launched from the Skidbladnir: each one docks to the
 * ship's clamps, refills while clamped, drifts away when cut loose, falls back to a recon zone
 * when lost, and is dematerialised or restored from a save. Every instance registers itself in the
 * static listeNavskid, and the static helpers all walk that shared list. Docking state, adrift
 * state and the refill coroutines are kept together: DockToSkid and UnDock switch dockedType and
 * start or stop the refills, and SetAdriftStatus keeps the global drifting flag current. An adrift
 * navskid goes through StartAdrift, then UpdateTimersFast once per call, and ends in either
 * FindFromAdrift or TransferAdriftToReconZone, which RetrieveFromReconZone later undoes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
	public class Navskid : SeaVehicle
	{
		/// <summary>
		/// Control window for this navskid; many methods call it without a null check, so it must
		/// be set through SetProgramsF before docking, damage or battle events happen.
		/// </summary>
		public IFSCL.Programs.PrgNavskidControl linkedAction;
		/// <summary>
		/// Handle of the running RefillTorpedos coroutine, kept so that undocking or
		/// dematerialising can stop it.
		/// </summary>
		public Coroutine RefillTorpedosCC;
		/// <summary>
		/// Shared registry of every constructed navskid, in construction order; it is only emptied
		/// by RAZnavskids_FromRestart.
		/// </summary>
		public static List<Navskid> listeNavskid = new List<Navskid>();
		/// <summary>
		/// Scales driftingDirection on each UpdateTimersFast call; for example (1, -0.05, 1) moves
		/// the guide by (0.1, -0.005, 0.1).
		/// </summary>
		public static float driftingMultiplier = 0.1f;
		public static int minimumHullToAdrift = 10;
		/// <summary>
		/// The four horizontal diagonals with a slight downward component, one of which StartAdrift
		/// picks at random as the drift heading.
		/// </summary>
		public static Vector3[] directions = new Vector3[4]
		{
			new Vector3(-1f, -0.05f, -1f),
			new Vector3(1f, -0.05f, -1f),
			new Vector3(-1f, -0.05f, 1f),
			new Vector3(1f, -0.05f, 1f)
		};
		public Vector3 driftingDirection = new Vector3(0f, 0f, 0f);
		private Coroutine EasierSeaKillCC;
		public bool IsChanging;
		/// <summary>
		/// Horizontal distance from the Skidbladnir beyond which a drifting navskid is sent to a
		/// recon zone.
		/// </summary>
		public float distanceToLoose = 325f;
		/// <summary>
		/// Horizontal distance from the Skidbladnir under which a drifting navskid is docked again
		/// automatically.
		/// </summary>
		public float distanceToRetrieveOrFind = 25f;
		public VmapReconZone reconZone;
		/// <summary>
		/// Set just before the save loader asks the Skidbladnir to recreate this navskid.
		/// </summary>
		public bool skipNextAutoCreate;
		/// <summary>
		/// Cached NavskidVmap of the guide, fetched lazily by UpdateTimersFast.
		/// </summary>
		private NavskidVmap vmapObj;
		/// <summary>
		/// Blip effect parented to the guide while drifting, destroyed when the drift ends either
		/// way.
		/// </summary>
		private GameObject fxBlip;
		/// <summary>
		/// True while at least one listed navskid is drifting; SetAdriftStatus recomputes it on
		/// every change.
		/// </summary>
		public static bool isThereAnyDrifting;

		/// <summary>
		/// Adds the new instance to listeNavskid, skipping it if it is already present.
		/// </summary>
		public Navskid()
		{
			IsChanging = false;
			if (!listeNavskid.Contains(this))
			{
				listeNavskid.Add(this);
			}
		}

		/// <summary>
		/// Available to the assembler only while its build timer is not running.
		/// </summary>
		public bool CanAppearInAssembler()
		{
			return !time_BuildEnds.IsRUNNING();
		}

		/// <summary>
		/// Rebuilds the navskid from saved data; a null record leaves the current state as it is.
		/// </summary>
		public void LoadFromSavegame_AsNavskid(NavskidData _data)
		{
			if (_data == null)
			{
				return;
			}
			// A saved notCreated status dematerialises a navskid that is currently materialised;
			// every in-world status recreates it, and any other value does nothing.
			switch ((VirtualBuildStatus)_data.vbs)
			{
				case VirtualBuildStatus.notCreated:
					if (IsMater())
					{
						Devirtualiser(DematerOriginType.MANUAL);
					}
					break;
				case VirtualBuildStatus.created:
				case VirtualBuildStatus.inDestruction:
				case VirtualBuildStatus.creating:
					skipNextAutoCreate = true;
					Skidbladnir.instance.CreateNavskid(_data.nom);
					// The recreation can leave this object comparing equal to null, which the
					// message ties to a lack of energy; shield, hull and position are then not
					// restored.
					if (this == null)
					{
						MSG.AffCriticalInfo("issue on recreating " + nom + ", there's no enough energy compared to save state");
						break;
					}
					SetShield_Hp(_data.shield, true);
					SetHull_Hp(_data.hull, true);
					// A zero vector is read as "no position recorded", so the spawn position from
					// recreation is kept.
					if (_data.worldPosOnSkidDestroying != Vector3.zero)
					{
						base.transform.position = _data.worldPosOnSkidDestroying;
					}
					break;
			}
		}

		/// <summary>
		/// Tears the navskid down when its guide dematerialises: refills stop, passengers and
		/// driver are devirtualised, the window and adrift state are cleared, and Story mode ends
		/// in a failure. The base call comes before the clamp and transport panels refresh, so they
		/// see the new state.
		/// </summary>
		public override void OnGuideDemater(DematerOriginType dematerOrigin)
		{
			Debug.Log("OnNavskid demater");
			AbstractWorld.VmapReconZone.OnElementDemater(linkedLGuide);
			SetStatus(VirtualBuildStatus.inDestruction);
			PrgNavskidControl.GetByNavskid(this).CloseWin(false);
			if (RefillTorpedosCC != null)
			{
				StopCoroutine(RefillTorpedosCC);
				RefillTorpedosCC = null;
			}
			if (RefillShieldCC != null)
			{
				StopCoroutine(RefillShieldCC);
				RefillShieldCC = null;
			}
			if (linkedLGuide.VmapObject != null)
			{
				linkedLGuide.VmapObject.GetComponent<NavskidVmap>().OnStopAdrift();
			}
			Debug.Log("KILL LG INSIDE NAVSKID TEST 1");
			foreach (LyokoGuerrier li in LyokoGuerrier.listeLG)
			{
				// Only virtualised fighters that are not definitively Xana-controlled and not
				// already devirtualising, and whose current vehicle is this navskid's guide, are
				// affected.
				if (li.IsVirt() && li.controle != XanaControlStatus.Definitive && !li.IsInDevirt() && li.GetGuide(true).vehicleProfile.current == GetGuide())
				{
					// A passenger whose vehicle had a scrambled signal is lost; any other
					// passenger gets a normal devirtualisation, tagged RTTP only when the demater
					// came from RTTP.
					if (li.GetCurrentSeaV().adriftStatus == AdriftStatus.scrambledSignal)
					{
						Debug.Log(li.character.ToString() + " lost devirt - was in " + GetNom() + " being destroyed but with scrambled signal");
						li.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.LOST);
					}
					else
					{
						Debug.Log(li.character.ToString() + " standart devirt - was in " + GetNom() + " being destroyed");
						DevirtOriginType devirtOrigin = DevirtOriginType.NONE;
						if (dematerOrigin == DematerOriginType.RTTP)
						{
							devirtOrigin = DevirtOriginType.RTTP;
						}
						li.SetInDevirt(false, devirtOrigin);
					}
				}
			}
			Debug.Log("KILL LG INSIDE NAVSKID TEST 2");
			// These two checks only log when seaDriver and IsThereDriver disagree; the driver is
			// devirtualised as lost either way.
			if (seaDriver != null && !IsThereDriver())
			{
				Debug.LogError("LGRef is not equal to null whereas IsThereDriver = false!");
			}
			if (IsThereDriver() && seaDriver == null)
			{
				Debug.LogError("is there driver set as true whereas LGRef=null");
			}
			seaDriver?.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.LOST);
			if (linkedLGuide.VmapObject != null)
			{
				linkedLGuide.VmapObject.GetComponent<NavskidVmap>().OnDemater();
			}
			linkedAction?.CloseWin();
			SetAdriftStatus(AdriftStatus.none);
			reconZone = null;
			if (VarG.gameMode == GameMode.Story)
			{
				Results.CallGameEnded("gameOver_navskid", true, IFSCL.UI.ResultType.Fail);
			}
			base.OnGuideDemater(dematerOrigin);
			SkidPanelManager.instance.p_clamps.OnNavskidChange(this);
			ProgramsF.GetA_SC<PrgSkidTrans>().OnNavskid_VirtualStatusChanged();
			ProgramsF.GetA_SC<PrgSkidControl>().graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// A docked navskid never counts as drifting, whatever adriftStatus holds.
		/// </summary>
		public bool IsDrifting()
		{
			if (IsDocked())
			{
				return false;
			}
			return adriftStatus == AdriftStatus.drifting;
		}

		/// <summary>
		/// Stops every navskid's coroutines, then empties the registry and clears the drifting
		/// flag, so navskids built afterwards start from an empty list.
		/// </summary>
		public static void RAZnavskids_FromRestart()
		{
			foreach (Navskid item in listeNavskid)
			{
				item.RAZ_FromRestart();
			}
			listeNavskid.Clear();
			isThereAnyDrifting = false;
		}

		public override void OnHullOrShield_Change()
		{
			base.OnHullOrShield_Change();
			linkedAction.OnHullOrShield_Change(false);
		}

		/// <summary>
		/// Fully repairs shield and hull of every materialised navskid that is docked; the others
		/// are left as they are.
		/// </summary>
		public static void TimeSkipAllFromClock()
		{
			foreach (Navskid item in listeNavskid)
			{
				if (item.IsMater() && item.IsDocked())
				{
					item.SetShield_Hp(100, true);
					item.SetHull_Hp(100, true);
				}
			}
		}

		/// <summary>
		/// Returns the first registered navskid with no seaDriver, materialised or not, or null
		/// when each one has a driver.
		/// </summary>
		public static Navskid GetEmptyNavskid()
		{
			foreach (Navskid item in listeNavskid)
			{
				if (item.seaDriver == null)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Passes the Skidbladnir's demater origin on to every registered navskid; Devirtualiser
		/// ignores those that are not materialised.
		/// </summary>
		public static void OnSkidDemater(DematerOriginType dematerOrigin)
		{
			foreach (Navskid item in listeNavskid)
			{
				item.Devirtualiser(dematerOrigin);
			}
		}

		/// <summary>
		/// Docked navskids never report a scrambled signal.
		/// </summary>
		public bool IsSignalScrambled()
		{
			if (IsDocked())
			{
				return false;
			}
			return adriftStatus == AdriftStatus.scrambledSignal;
		}

		public void SetProgramsF(IFSCL.Programs.PrgNavskidControl _action)
		{
			linkedAction = _action;
		}

		/// <summary>
		/// Sets up build info and energy cost, starts undocked, then publishes the build code in
		/// the form the navskid's puzzle needs, keyed by its name.
		/// </summary>
		public override void Init()
		{
			GenerateBuildInfo(nom, VirtualBuildWindow.navskidAssembler, 1, false);
			energyProfile = new EnergieNeeder(DepensesEnergetiques.navskid, 0, translatedName);
			energyAllocation = DepensesEnergetiques.navskid.maintien;
			dockedType = SeaVehicleDockType.none;
			switch (nom)
			{
				case "navskidP":
					// Splits the six-character code into two lines of three; for example "12n25p"
					// becomes "12n" and "25p".
					StringValue.GetAndSet(nom + "_buildCode", buildCode.Substring(0, 3) + "\n" + buildCode.Substring(3, 3));
					break;
				case "navskidR":
				{
					// Decoys are made in the same number-letter-number-letter form as the real
					// code. The first number of secondDecoy can be a single digit (0 to 89).
					string firstDecoy = UnityEngine.Random.Range(26, 40) + "n" + UnityEngine.Random.Range(34, 46) + "r";
					string secondDecoy = UnityEngine.Random.Range(0, 90) + "n" + UnityEngine.Random.Range(46, 90) + "r";
					// Random.Range with int bounds excludes the upper bound, so the real code
					// lands in slot 1, 2 or 3, and that number is stored so the answer can be
					// checked.
					int realCodeSlot = UnityEngine.Random.Range(1, 4);
					StringValue.GetAndSet(nom + "_trueOrFakeBuildCodeNum", realCodeSlot);
					switch (realCodeSlot)
					{
						case 1:
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode", buildCode);
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode2", firstDecoy);
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode3", secondDecoy);
							break;
						case 2:
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode", firstDecoy);
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode2", buildCode);
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode3", secondDecoy);
							break;
						case 3:
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode", firstDecoy);
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode2", secondDecoy);
							StringValue.GetAndSet(nom + "_trueOrFakeBuildCode3", buildCode);
							break;
					}
					break;
				}
				case "navskidY":
				case "navskidS":
					// Both of these navskids store the two halves of the code under separate keys;
					// names matching no case publish nothing.
					StringValue.GetAndSet(nom + "_splitBuildCode_part1", buildCode.Substring(0, 3));
					StringValue.GetAndSet(nom + "_splitBuildCode_part2", buildCode.Substring(3, 3));
					break;
			}
		}

		/// <summary>
		/// Name lookup ignores case and returns the first match. When nothing matches it returns
		/// null, and logs a critical message unless canBeNull is set.
		/// </summary>
		public static Navskid GetNavskidByName(string nomNavskid, bool canBeNull = false)
		{
			foreach (Navskid item in listeNavskid)
			{
				if (item.nom.ToLower() == nomNavskid.ToLower())
				{
					return item;
				}
			}
			if (!canBeNull)
			{
				MSG.AffCriticalInfo("navskid not found under name " + nomNavskid);
			}
			return null;
		}

		/// <summary>
		/// Ends a drift by docking back to the Skidbladnir; it does nothing unless the navskid is
		/// materialised and drifting.
		/// </summary>
		public void FindFromAdrift()
		{
			if (!IsMater() || adriftStatus != AdriftStatus.drifting)
			{
				return;
			}
			linkedLGuide.lgTransition = LgTransitions.none;
			if (fxBlip != null)
			{
				UnityEngine.Object.Destroy(fxBlip);
			}
			// The status is cleared before DockToSkid, which returns early while adriftStatus is
			// non-zero.
			SetAdriftStatus(AdriftStatus.none);
			Fx_Vmap.Create(FxType.retrieveNavskid, linkedLGuide.transform.position, linkedLGuide.territoire, linkedLGuide.gameObject.layer);
			linkedLGuide.VmapObject.GetComponent<NavskidVmap>().OnStopAdrift();
			Debug.Log(nom + "FindFromAdrift");
			DockToSkid(andOpenWindow: true);
			linkedAction.graph.OnAdriftUpdate();
		}

		/// <summary>
		/// Advances one drift step per call and checks the distance rules, then keeps the vmap
		/// adrift line current.
		/// </summary>
		public void UpdateTimersFast()
		{
			if (!IsMater())
			{
				return;
			}
			if (adriftStatus == AdriftStatus.drifting)
			{
				linkedLGuide.transform.position += driftingDirection * driftingMultiplier;
				// The guide is pushed 0.15 toward local height zero, up or down, on each step, so
				// it hovers around sea level instead of sinking along the slight downward drift.
				if (linkedLGuide.transform.localPosition.y > 0f)
				{
					linkedLGuide.transform.position += Vector3.down * 0.15f;
				}
				if (linkedLGuide.transform.localPosition.y < 0f)
				{
					linkedLGuide.transform.position += Vector3.up * 0.15f;
				}
				linkedLGuide.latestPosition = linkedLGuide.transform.position;
				// Distance is only tracked while the Skidbladnir is materialised and in the
				// network supercalculator; otherwise the drifting navskid goes straight to a recon
				// zone.
				if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.GetGuide().GetSuperc() == VarG.scReseau)
				{
					Vector3 skidPosition = VarG.skidbladnir.linkedLGuide.transform.position;
					Vector3 ownPosition = linkedLGuide.transform.position;
					// Heights are ignored: only x and z count. With the Skidbladnir at (0, 0, 0)
					// and the navskid at (30, 5, 40), the distance is 50.
					float distance = Vector2.Distance(new Vector2(skidPosition.x, skidPosition.z), new Vector2(ownPosition.x, ownPosition.z));
					// The "000" format pads and rounds, so 42.7 shows as "043m/325m" and the gauge
					// fills to 42.7 / 325, about 0.13.
					linkedAction.graph.adriftDistanceTXT.text = $"{distance:000}<size=50%>m</size>/{distanceToLoose:000}<size=50%>m</size>";
					linkedAction.graph.adriftGauge.fillAmount = distance / distanceToLoose;
					if (distance > distanceToLoose)
					{
						TransferAdriftToReconZone();
					}
					else if (distance < distanceToRetrieveOrFind && !VarG.skidbladnir.linkedLGuide.IsInTransition() && !VarG.skidbladnir.linkedLGuide.battleProfile.inBattle)
					{
						FindFromAdrift();
					}
				}
				else
				{
					TransferAdriftToReconZone();
				}
			}
			// The component is fetched on one call and used from the next, so the first call after
			// it appears does not update the line.
			if (vmapObj != null)
			{
				vmapObj.UpdateAdriftLine();
			}
			else if (linkedLGuide.VmapObject != null)
			{
				vmapObj = linkedLGuide.VmapObject.GetComponent<NavskidVmap>();
			}
		}

		/// <summary>
		/// A finished materialisation docks at once; docking is direct while the scene has not
		/// finished initialising.
		/// </summary>
		public override void FinishMater(LyokoGuide _newlinkedLGuide)
		{
			base.FinishMater(_newlinkedLGuide);
			DockToSkid(andOpenWindow: true, !GameScene.initEnd);
			if (EasierSeaKillCC != null)
			{
				StopCoroutine(EasierSeaKillCC);
			}
			SkidPanelManager.instance.p_clamps.OnNavskidChange(this);
			ProgramsF.GetA_SC<PrgSkidTrans>().OnNavskid_VirtualStatusChanged();
			ProgramsF.GetA_SC<PrgSkidControl>().graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// Starts the hull and shield refills when the Skidbladnir itself docks, without restarting
		/// one that is already running.
		/// </summary>
		public void OnSkidParentDock()
		{
			if (RefillHullCC == null)
			{
				RefillHullCC = StartCoroutine(RefillHull());
			}
			if (RefillShieldCC == null)
			{
				RefillShieldCC = StartCoroutine(RefillShield());
			}
		}

		/// <summary>
		/// Clamps the navskid to the Skidbladnir. It does nothing for a zero build status, a
		/// non-zero adrift status, or a navskid already clamped.
		/// </summary>
		public void DockToSkid(bool andOpenWindow, bool direct = false)
		{
			if (GetStatus() == 0)
			{
				return;
			}
			if (adriftStatus != 0)
			{
				return;
			}
			if (dockedType == SeaVehicleDockType.skidClamp)
			{
				return;
			}
			dockedType = SeaVehicleDockType.skidClamp;
			linkedAction.OnDockingStatusChange(dockedType);
			ProgramsF.GetA_SC<PrgSkidTrans>().OnNavskid_DockingStatusChanged();
			SkidPanelManager.instance.p_clamps.OnNavskidChange(this);
			if (linkedLGuide != null)
			{
				linkedLGuide.DisableAI();
				// Docking raises a hull below 10 to 10, so a docked navskid never sits under that
				// floor.
				if (linkedLGuide.HULL < 10f)
				{
					SetHull_Hp(10, true);
				}
			}
			SkidModelManager.UpdateAllModels();
			NavskidVmap.OnNavskidDock(this, direct);
			if (andOpenWindow)
			{
				// The window opens for the first listed user, or with an empty user name when
				// there is none.
				if (utilisateurListe.Count > 0)
				{
					PrgNavskidControl.TryOpenFor(utilisateurListe[0].ToString(), this);
				}
				else
				{
					PrgNavskidControl.TryOpenFor("", this);
				}
			}
		}

		/// <summary>
		/// Called once the docking movement reaches its anchor: it places the guide and starts the
		/// torpedo and shield refills.
		/// </summary>
		public void OnDockComplete(Transform skidAnchor)
		{
			if (GetStatus() == 0)
			{
				return;
			}
			DebugLogList.LogSkid(nom + " OnDockComplete SkidAnchor " + skidAnchor.gameObject.name);
			linkedLGuide.lgTransition = LgTransitions.none;
			// While the Skidbladnir is being destroyed, the guide is moved into the sector the
			// ship was destroyed in instead of being grouped with the ship's guide.
			if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
			{
				if (Territoire.GetByName(Skidbladnir.instance.lastSectorWhileDestroying) != null)
				{
					linkedLGuide.SetTerritoire(Territoire.GetByName(Skidbladnir.instance.lastSectorWhileDestroying));
				}
				linkedLGuide.transform.localPosition = skidAnchor.position;
			}
			else
			{
				Grouping.Grouper(VarG.skidbladnir.linkedLGuide, linkedLGuide);
			}
			linkedLGuide.transform.rotation = skidAnchor.rotation;
			linkedLGuide.VmapObject.transform.localPosition = Vector3.zero;
			linkedLGuide.VmapObject.transform.localRotation = Quaternion.identity;
			RefillTorpedosCC = StartCoroutine(RefillTorpedos());
			RefillShieldCC = StartCoroutine(RefillShield());
		}

		/// <summary>
		/// Stops all three refill coroutines for a restart.
		/// </summary>
		public void RAZ_FromRestart()
		{
			if (RefillTorpedosCC != null)
			{
				StopCoroutine(RefillTorpedosCC);
			}
			if (RefillShieldCC != null)
			{
				StopCoroutine(RefillShieldCC);
			}
			if (RefillHullCC != null)
			{
				StopCoroutine(RefillHullCC);
			}
		}

		public override void OnStatusChanged()
		{
		}

		/// <summary>
		/// Brings back a navskid lost in a recon zone; it acts only on a materialised navskid whose
		/// signal is scrambled.
		/// </summary>
		public void RetrieveFromReconZone()
		{
			if (!IsMater() || adriftStatus != AdriftStatus.scrambledSignal)
			{
				return;
			}
			Fx_Vmap.Create(FxType.retrieveNavskid, linkedLGuide.transform.position, linkedLGuide.territoire, linkedLGuide.gameObject.layer);
			SetAdriftStatus(AdriftStatus.none);
			DockToSkid(andOpenWindow: true);
			linkedAction.graph.OnAdriftUpdate();
			reconZone = null;
		}

		/// <summary>
		/// Adds one torpedo every half second up to 16, so 10 torpedos take six steps, about three
		/// seconds. It stops early if the guide is gone or the application is quitting.
		/// </summary>
		public IEnumerator RefillTorpedos()
		{
			while (linkedLGuide != null && linkedLGuide.battleProfile.GetTorpedosCount() < 16 && !VarG.isQuittingApplication)
			{
				OperateTORPEDO(1);
				yield return new WaitForSeconds(0.5f);
			}
		}

		/// <summary>
		/// Marks the navskid as lost: its signal becomes scrambled, and its guide is teleported to
		/// a new recon zone at a random position from the map's reference list. A navskid that is
		/// already scrambled is left as it is.
		/// </summary>
		public void TransferAdriftToReconZone()
		{
			if (!IsMater() || adriftStatus == AdriftStatus.scrambledSignal)
			{
				return;
			}
			// Camera follow ends before the teleport so the view does not jump with the guide.
			if (linkedLGuide.IsSelected())
			{
				VmapCam.instance.rtsCam.EndFollow();
			}
			linkedLGuide.lgTransition = LgTransitions.none;
			if (fxBlip != null)
			{
				UnityEngine.Object.Destroy(fxBlip);
			}
			SetAdriftStatus(AdriftStatus.scrambledSignal);
			linkedLGuide.VmapObject.GetComponent<NavskidVmap>().OnStopAdrift();
			if (IsDocked())
			{
				UnDock(withErrorMessage: false, direct: true, _toOrbit: false);
			}
			Vector3 posAdaptedToVmap = SMap3D.Instance.reconZonePosRef.v3_localPositions[UnityEngine.Random.Range(0, SMap3D.Instance.reconZonePosRef.v3_localPositions.Count)];
			reconZone = AbstractWorld.VmapReconZone.SpawnZone(posAdaptedToVmap, 3000f, linkedLGuide);
			linkedLGuide.TeleportToPos(reconZone.transform.position);
			linkedAction.graph.OnAdriftUpdate(0f);
		}

		/// <summary>
		/// Returns false when refused by build status, adrift status, or a missing pilot while
		/// _onlyIfPilot is set; otherwise returns true, even when the navskid was not docked.
		/// </summary>
		public override bool UnDock(bool withErrorMessage = true, bool direct = false, bool _toOrbit = true, bool _onlyIfPilot = false)
		{
			if (GetStatus() == 0)
			{
				return false;
			}
			if (adriftStatus != 0)
			{
				return false;
			}
			if (_onlyIfPilot && !IsThereDriver())
			{
				return false;
			}
			if (dockedType != 0)
			{
				dockedType = SeaVehicleDockType.none;
				linkedAction.OnDockingStatusChange(dockedType);
				ProgramsF.GetA_SC<PrgSkidTrans>().OnNavskid_DockingStatusChanged();
				SkidPanelManager.instance.p_clamps.OnNavskidChange(this);
				if (GetGuide() != null)
				{
					GetGuide().DisableAI();
				}
				SkidModelManager.UpdateAllModels();
				// The world position is saved and written back around Degrouper so that leaving
				// the group does not move the guide.
				Vector3 position = linkedLGuide.transform.position;
				linkedLGuide.transform.position = position;
				Grouping.Degrouper(linkedLGuide, false);
				linkedLGuide.transform.position = position;
				NavskidVmap.OnNavskidUndock(this, direct, _toOrbit);
				if (RefillShieldCC != null)
				{
					StopCoroutine(RefillShieldCC);
					RefillShieldCC = null;
				}
				if (RefillHullCC != null)
				{
					StopCoroutine(RefillHullCC);
					RefillHullCC = null;
				}
				if (RefillTorpedosCC != null)
				{
					StopCoroutine(RefillTorpedosCC);
					RefillTorpedosCC = null;
				}
			}
			return true;
		}

		/// <summary>
		/// Only the hull refill depends on the Skidbladnir being docked; the shield and torpedo
		/// refills keep running.
		/// </summary>
		public void OnSkidParentUnDock()
		{
			if (RefillHullCC != null)
			{
				StopCoroutine(RefillHullCC);
				RefillHullCC = null;
			}
		}

		/// <summary>
		/// The base handler runs first; without a guide, the map and window are not notified.
		/// </summary>
		public override void OnSectorChanged(Territoire _t)
		{
			base.OnSectorChanged(_t);
			Debug.Log("OnNavskidSectorChanged = " + nom);
			if (GetGuide() == null)
			{
				return;
			}
			ProgramsF.GetA_SC<PrgVMap>().OnNavskidSectorChanged(_t, GetGuide());
			if (linkedAction != null && linkedAction.IsOpen())
			{
				linkedAction.graph.OnSectorChanged(_t);
			}
		}

		/// <summary>
		/// Entering and leaving battle send the same refresh to the window before the base handler.
		/// </summary>
		public override void OnEnterBattle()
		{
			linkedAction.OnEnterExitBattle();
			base.OnEnterBattle();
		}

		public override void OnExitBattle()
		{
			linkedAction.OnEnterExitBattle();
			base.OnExitBattle();
		}

		/// <summary>
		/// True only when this navskid is clamped to the Skidbladnir and the Skidbladnir is docked
		/// in the garage.
		/// </summary>
		public override bool IsKindaDockedToGarage()
		{
			if (IsDocked() && dockedType == SeaVehicleDockType.skidClamp)
			{
				return VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid;
			}
			return false;
		}

		/// <summary>
		/// Setting the status already held does nothing, so the panels are refreshed only on real
		/// changes.
		/// </summary>
		public void SetAdriftStatus(AdriftStatus _x)
		{
			if (adriftStatus == _x)
			{
				return;
			}
			adriftStatus = _x;
			// The scan stops at the first drifting navskid; if the list is empty, the flag keeps
			// its previous value.
			foreach (Navskid item in listeNavskid)
			{
				if (item.adriftStatus == AdriftStatus.drifting)
				{
					isThereAnyDrifting = true;
					break;
				}
				isThereAnyDrifting = false;
			}
			ProgramsF.GetA_SC<PrgSkidTrans>().graph.UpdateNavskidButtonsStatus();
			ProgramsF.GetA_SC<PrgSkidControl>().graph.UpdateNavskidButtonsStatus();
		}

		/// <summary>
		/// The four known navskids ignore the passed letters and use their own letter and number
		/// ranges, with exclusive upper bounds. For example navskidR with 31 and 57 gives "31n57r".
		/// Each range gives two-digit numbers, so the code is six characters, which Init's
		/// Substring calls need. Any other instance gets 0 for both numbers, such as "0a0b".
		/// </summary>
		public override string GenerateBuildCode(string baseLetter1, string baseLetter2)
		{
			int number1 = 0;
			int number2 = 0;
			if (this == VarG.navskidP)
			{
				baseLetter1 = "N";
				baseLetter2 = "P";
				number1 = UnityEngine.Random.Range(10, 25);
				number2 = UnityEngine.Random.Range(20, 30);
			}
			if (this == VarG.navskidR)
			{
				baseLetter1 = "N";
				baseLetter2 = "R";
				number1 = UnityEngine.Random.Range(26, 40);
				number2 = UnityEngine.Random.Range(44, 90);
			}
			if (this == VarG.navskidY)
			{
				baseLetter1 = "N";
				baseLetter2 = "Y";
				number1 = UnityEngine.Random.Range(41, 70);
				number2 = UnityEngine.Random.Range(66, 99);
			}
			if (this == VarG.navskidS)
			{
				baseLetter1 = "N";
				baseLetter2 = "S";
				number1 = UnityEngine.Random.Range(71, 90);
				number2 = UnityEngine.Random.Range(10, 20);
			}
			return number1 + baseLetter1.ToLower() + number2 + baseLetter2.ToLower();
		}

		/// <summary>
		/// True when any registered navskid is docked, materialised and has a driver.
		/// </summary>
		public static bool IsThereDockedWithPilot()
		{
			foreach (Navskid item in listeNavskid)
			{
				if (item.IsDocked() && item.IsMater() && item.IsThereDriver())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For each materialised navskid, a drift is turned into a recon-zone loss and a docked one
		/// is fully repaired.
		/// </summary>
		public static void RAZnavskids_FromFenleren()
		{
			foreach (Navskid item in listeNavskid)
			{
				if (item.IsMater())
				{
					if (item.IsDrifting())
					{
						Debug.Log(item.GetNom() + "TransferAdriftToReconZone");
						item.TransferAdriftToReconZone();
					}
					if (item.IsDocked())
					{
						item.SetShield_Hp(100, true);
						item.SetHull_Hp(100, true);
					}
				}
			}
		}

		/// <summary>
		/// Expects a Rigidbody already on the guide, as DBG_Eject adds; the blast is centred on the
		/// Skidbladnir model.
		/// </summary>
		public void DBG_AddExplosionForce(float explosionStrength = 2000f, float explosionRadius = 500f, float upwardsModifier = 5f)
		{
			linkedLGuide.gameObject.GetComponent<Rigidbody>().AddExplosionForce(explosionStrength, SkidbladnirVmap.instance.modelManager.transform.position, explosionRadius, upwardsModifier);
		}

		/// <summary>
		/// A drift can only start while the Skidbladnir is in battle or not materialised, and only
		/// for a materialised navskid that is not already drifting or scrambled.
		/// </summary>
		public void StartAdrift()
		{
			if (!IsMater() || adriftStatus == AdriftStatus.scrambledSignal || adriftStatus == AdriftStatus.drifting || VarG.skidbladnir.IsMater() && !VarG.skidbladnir.linkedLGuide.battleProfile.inBattle)
			{
				return;
			}
			if (IsDocked())
			{
				UnDock(withErrorMessage: false, direct: true, _toOrbit: false);
			}
			if (adriftStatus != AdriftStatus.drifting)
			{
				driftingDirection = directions[UnityEngine.Random.Range(0, directions.Length)];
			}
			SetAdriftStatus(AdriftStatus.drifting);
			linkedAction.graph.OnAdriftUpdate();
			// The blip effect is parented with its local offset kept, so it follows the guide.
			fxBlip = UnityEngine.Object.Instantiate(GameSceneData.ResourcesLoadReplacement_FX("FX_BlipChute_Prefab") as GameObject);
			fxBlip.name = nom + "_fxBLIP";
			fxBlip.transform.SetParent(linkedLGuide.transform, worldPositionStays: false);
			linkedLGuide.lgTransition = LgTransitions.navskidDrifting;
			linkedLGuide.VmapObject.GetComponent<NavskidVmap>().OnStartAdrift();
		}

		/// <summary>
		/// The driver change reaches this navskid's open window and both Skidbladnir control
		/// panels.
		/// </summary>
		public override void SetSeaDriver(LyokoGuerrier _newLG)
		{
			base.SetSeaDriver(_newLG);
			if (linkedAction != null && linkedAction.IsOpen())
			{
				linkedAction.graph.OnDriverUpdate(_newLG);
			}
			ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.OnDriversUpdate();
			ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidTrans>().graph.OnDriversUpdate();
		}

		/// <summary>
		/// The base handler applies the damage first, so the window reads the updated values.
		/// </summary>
		public override void Endommager(float a = 0f, bool withFX = false)
		{
			base.Endommager(a, withFX);
			linkedAction.OnDamageReceived();
		}

		/// <summary>
		/// Undocks the navskid and hands it to physics: a convex collider built from the vmap mesh
		/// and a new Rigidbody receive an explosion force from the Skidbladnir model.
		/// </summary>
		public void DBG_Eject(float explosionStrength = 2000f, float explosionRadius = 500f, float upwardsModifier = 5f)
		{
			UnDock(withErrorMessage: false, direct: true, _toOrbit: false);
			linkedLGuide.SetFlyingMode(false);
			linkedLGuide.VmapObject.transform.SetParent(linkedLGuide.transform, worldPositionStays: false);
			linkedLGuide.VmapObject.transform.localPosition = Vector3.zero;
			linkedLGuide.potentialSeaFallEnabled = true;
			MeshCollider meshCollider = linkedLGuide.gameObject.AddComponent<MeshCollider>();
			meshCollider.convex = true;
			meshCollider.sharedMesh = linkedLGuide.VmapObject.GetComponent<MeshFilter>().mesh;
			linkedLGuide.gameObject.AddComponent<Rigidbody>().AddExplosionForce(explosionStrength, SkidbladnirVmap.instance.modelManager.transform.position, explosionRadius, upwardsModifier);
		}

		/// <summary>
		/// Only a materialised navskid is handled. When docked, the outcome depends on the origin.
		/// When undocked, only a navskid in battle reacts, by going to a recon zone, and it is not
		/// dematerialised.
		/// </summary>
		public override void Devirtualiser(DematerOriginType dematerOrigin)
		{
			Debug.Log("call Demater " + dematerOrigin.ToString() + " | " + nom);
			if (!IsMater())
			{
				return;
			}
			if (IsDocked())
			{
				switch (dematerOrigin)
				{
					// RTTP dematerialises the guide at once, with no effect or delay.
					case DematerOriginType.RTTP:
						linkedLGuide.Devirtualiser(false, DematerOriginType.RTTP, PreLw_DevirtType.classic);
						PrgNavskidControl.GetByNavskid(this).CloseWin();
						break;
					case DematerOriginType.MANUAL:
						SetStatus(VirtualBuildStatus.inDestruction);
						PrgNavskidControl.GetByNavskid(this).CloseWin();
						// A manual demater shows the explosion only while the Skidbladnir stands;
						// otherwise it waits 2.1 seconds.
						if (Skidbladnir.instance.GetStatus() == VirtualBuildStatus.created)
						{
							StartCoroutine(DematerAfterExplosion(dematerOrigin));
						}
						else
						{
							StartCoroutine(DematerAfterDelay(dematerOrigin));
						}
						break;
					case DematerOriginType.KILL:
						SetStatus(VirtualBuildStatus.inDestruction);
						PrgNavskidControl.GetByNavskid(this).CloseWin();
						// && binds tighter than ||, so this explodes when the Skidbladnir is being
						// destroyed over a walkable spot in Carthage, when it is still created, or
						// when the navskid is in a network sector.
						if (Skidbladnir.instance.GetStatus() == VirtualBuildStatus.inDestruction && Skidbladnir.instance.lastRegisteredSector == VarG.carthage && Skidbladnir.instance.GetGuide().HasWalkablePathUnderneath(true) || Skidbladnir.instance.GetStatus() == VirtualBuildStatus.created || linkedLGuide.GetTerritoire().tType == TerritoireType.reseau)
						{
							StartCoroutine(DematerAfterExplosion(dematerOrigin));
							break;
						}
						if (linkedLGuide.GetTerritoire().tType == TerritoireType.carthage)
						{
							StartCoroutine(DematerAfterExplosion(dematerOrigin));
							break;
						}
						// In any other sector, a killed navskid is undocked and falls into the
						// water through NavskidWaterCollider.
						UnDock(withErrorMessage: false, direct: true, _toOrbit: false);
						linkedLGuide.SetFlyingMode(false);
						linkedLGuide.VmapObject.transform.SetParent(linkedLGuide.transform, worldPositionStays: false);
						linkedLGuide.VmapObject.transform.localPosition = Vector3.zero;
						linkedLGuide.potentialSeaFallEnabled = true;
						linkedLGuide.gameObject.AddComponent<NavskidWaterCollider>();
						linkedLGuide.gameObject.GetComponent<NavskidWaterCollider>().Setup(linkedLGuide);
						break;
				}
			}
			else if (linkedLGuide.battleProfile.inBattle)
			{
				TransferAdriftToReconZone();
			}
		}

		/// <summary>
		/// Shows the leftover explosion, then dematerialises the guide 0.9 seconds later, if it
		/// still exists.
		/// </summary>
		private IEnumerator DematerAfterExplosion(DematerOriginType dematerOrigin)
		{
			Fx_Vmap.Create(FxType.leftOverExplosion, linkedLGuide.transform.position, linkedLGuide.GetTerritoire(), linkedLGuide.gameObject.layer, linkedLGuide.transform.parent.gameObject);
			yield return new WaitForSeconds(0.9f);
			if (linkedLGuide != null)
			{
				linkedLGuide.Devirtualiser(false, dematerOrigin, PreLw_DevirtType.classic);
			}
		}

		/// <summary>
		/// Dematerialises the guide after 2.1 seconds, with no effect, if it still exists.
		/// </summary>
		private IEnumerator DematerAfterDelay(DematerOriginType dematerOrigin)
		{
			yield return new WaitForSeconds(2.1f);
			if (linkedLGuide != null)
			{
				linkedLGuide.Devirtualiser(false, dematerOrigin, PreLw_DevirtType.classic);
			}
		}
	}
}
