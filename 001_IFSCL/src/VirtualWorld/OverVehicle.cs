/*
 * Tracks the over-vehicles. Each instance adds itself to a shared static list in Initialisation,
 * and static helpers walk that list to find vehicles by internal or translated name, restore saved
 * bug flags and kill created vehicles whose guide link is lost. A materialisation starts in
 * StartMaterialisation, which checks and sends energy and sets the status to inCreation.
 * FinishMater then binds the guide and marks the vehicle created. Dematerialising, or closing the
 * window before creation, sets the status back to notCreated and returns the energy.
 */
namespace IFSCL.VirtualWorld
{
	public class OverVehicle : Vehicle
	{
		public UnityEngine.GameObject UHD;

		public UnityEngine.Animator UHDanimator;

		/// <summary>
		/// Restored per vehicle by LoadFromSavegame_OV, and reset to false by OnCloseWindow and
		/// RazALL.
		/// </summary>
		public bool nextMaterBuggued;

		public uint pv;

		/// <summary>
		/// Reuse cooldown armed in OnGuideDemater, with a larger key for KILL, and deactivated by
		/// RazCompilationTime.
		/// </summary>
		public TimeUnitDateManager time_TillReuse = new TimeUnitDateManager();

		public bool canMaterialize = true;

		/// <summary>
		/// Only vehicles that are created and whose guide's superc is a replika are killed, each
		/// after an anomaly message is posted to its window's target OS.
		/// </summary>
		public static void OnSkidLeavingReplika()
		{
			foreach (OverVehicle item in listeOverv)
			{
				if (item.GetStatus() == VirtualBuildStatus.created && item.GetGuide().GetSuperc().IsReplika())
				{
					IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetSentence("linkToSkidLost_DematerX").Replace("[X]", item.GetTranslatedName()), "", item.GetActionLink().osTarget);
					item.Devirtualiser(DematerOriginType.KILL);
				}
			}
		}

		public override void FinishMater(LyokoGuide _newlinkedLGuide)
		{
			linkedLGuide = _newlinkedLGuide;
			SetStatus(VirtualBuildStatus.created);
		}

		/// <summary>
		/// Energy is sent only after AskForEnergy succeeds, so a false return spends nothing.
		/// </summary>
		public bool AskForEnergyAndSEND(bool withErrorMsg = true)
		{
			if (AskForEnergy())
			{
				Camps.jeremie.energyProvider.SendTo(energyProfile, energyProfile.typeDepense.maintien, false, false);
				return true;
			}
			if (withErrorMsg)
			{
				IFSCL.Programs.PrgAnomaly.ExecuteComposite(GetTranslatedName(), MSG.GetWord("notEnoughEnergy"), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
			}
			return false;
		}

		public bool StartMaterialisation()
		{
			if (AskForEnergyAndSEND())
			{
				MSG.AffMultiple(MSG.GetWord("Mmater") + " " + nom, IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				SetStatus(VirtualBuildStatus.inCreation);
				return true;
			}
			return false;
		}

		public static bool IsOverV(string nomOV)
		{
			foreach (OverVehicle item in listeOverv)
			{
				if (item.nom == nomOV || item.GetTranslatedName() == nomOV)
				{
					return true;
				}
			}
			return false;
		}

		public static void LoadFromSavegame_OV(IFSCL.Save.OverVehiclesData data)
		{
			if (data == null)
			{
				return;
			}
			foreach (OverVehicle item in listeOverv)
			{
				// Matching is by reference against the three global vehicles; a listed vehicle
				// that matches none keeps its current flag.
				if (item == VarG.overboard)
				{
					item.nextMaterBuggued = data.overboardNextMaterBugged;
				}
				if (item == VarG.overbike)
				{
					item.nextMaterBuggued = data.overbikeNextMaterBugged;
				}
				if (item == VarG.overwing)
				{
					item.nextMaterBuggued = data.overwingNextMaterBugged;
				}
			}
		}

		public static void ClearLikeDomainReloadOV()
		{
			listeOverv.Clear();
		}

		public static System.Collections.Generic.List<OverVehicle> listeOverv = new System.Collections.Generic.List<OverVehicle>();

		public override void OnGuideDemater(DematerOriginType _dematerOrigin)
		{
			// An RTTP origin is only honoured while RAZ is running its FENLEREN sequence; otherwise it
			// is treated as a manual dematerialisation so the usual cooldown and energy return
			// apply.
			if (!RAZ.isDoingFENLEREN && _dematerOrigin == DematerOriginType.RTTP)
			{
				UnityEngine.Debug.LogWarning(nom + " onGuideDemater from FENLEREN but RAZ isn't doing FENLEREN, fallback to manual");
				_dematerOrigin = DematerOriginType.MANUAL;
			}
			UnityEngine.Debug.Log("..demater.materialisation " + nom + " / dematerOrigin: " + _dematerOrigin.ToString() + ": " + System.DateTime.Now.Second.ToString() + "s " + System.DateTime.Now.Millisecond.ToString() + "ms");
			// The window is looked up by name on every call, so it can be missing here.
			if (GetActionLink() != null)
			{
				GetActionLink().OnDemater(_dematerOrigin);
			}
			else
			{
				UnityEngine.Debug.Log("no corresponding window to close");
			}
			// Cooldown key is 2 for an ordinary dematerialisation and 6 when the vehicle was
			// killed.
			int key = 2;
			if (_dematerOrigin == DematerOriginType.KILL)
			{
				key = 6;
			}
			if (nom == "overbike")
			{
				time_TillReuse.Set(key, AgendaTimeMarkerType.overbikeRecompiled, "");
			}
			else if (nom == "overboard")
			{
				time_TillReuse.Set(key, AgendaTimeMarkerType.overboardRecompiled, "");
			}
			else
			{
				time_TillReuse.Set(key, AgendaTimeMarkerType.overwingRecompiled, "");
			}
			SetStatus(VirtualBuildStatus.notCreated);
			UnityEngine.Debug.Log("RENDRE ENERGIE POUR VEHICULE");
			energyProfile.RendreEnergie(true, true);
		}

		public void OnCloseWindow(IFSCL.Programs.PrgOvervehicule prg)
		{
			// A window closed after creation leaves the vehicle alone; otherwise the pending
			// materialisation is cancelled, energy returned, and pv and the bug flag cleared.
			if (GetStatus() != VirtualBuildStatus.created)
			{
				UnityEngine.Debug.Log(nom + " OnCloseWindow");
				prg.AffMultiple(MSG.GetWord("Mmater") + " " + nom + " " + MSG.GetWord("cancelled"), MSGcolor.grey);
				SetStatus(VirtualBuildStatus.notCreated);
				UnityEngine.Debug.Log("RENDRE ENERGIE POUR VEHICULE");
				energyProfile.RendreEnergie(true, true);
				pv = 0u;
				nextMaterBuggued = false;
			}
		}

		public OverVehicle Initialisation(string _nom)
		{
			SetNom(_nom);
			// The Contains guard keeps a repeated Initialisation from adding the same vehicle
			// twice.
			if (!listeOverv.Contains(this))
			{
				listeOverv.Add(this);
			}
			GenerateBuildInfo(_nom, VirtualBuildWindow.overvehicleAssembler, 8, false);
			energyProfile = new EnergieNeeder(DepensesEnergetiques.overvehicule, 0, GetTranslatedName());
			return this;
		}

		public static void OnSkidDemater()
		{
			foreach (OverVehicle item in listeOverv)
			{
				// Unlike OnSkidLeavingReplika, this also kills vehicles whose guide is on a reseau
				// territory.
				if (item.GetStatus() == VirtualBuildStatus.created && (item.GetGuide().GetTerritoire().tType == TerritoireType.reseau || item.GetGuide().GetSuperc().IsReplika()))
				{
					IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetSentence("linkToSkidLost_DematerX").Replace("[X]", item.GetTranslatedName()), "", item.GetActionLink().osTarget);
					item.Devirtualiser(DematerOriginType.KILL);
				}
			}
		}

		public static OverVehicle GetByName(string _nomV)
		{
			foreach (OverVehicle item in listeOverv)
			{
				// Returns the first match by name or translated name, or null when none matches.
				if (_nomV == item.nom || _nomV == item.translatedName)
				{
					return item;
				}
			}
			return null;
		}

		public static void RazALL()
		{
			// Flags are reset before the list is cleared; ClearLikeDomainReloadOV clears without
			// resetting them.
			foreach (OverVehicle item in listeOverv)
			{
				item.nextMaterBuggued = false;
			}
			listeOverv.Clear();
		}

		public IFSCL.Programs.PrgOvervehicule GetActionLink()
		{
			return IFSCL.Programs.PrgOvervehicule.GetByName(nom);
		}

		public bool AskForEnergy()
		{
			// The profile is created in Initialisation, so before that this logs an error and
			// reports too little energy.
			if (energyProfile != null)
			{
				return Camps.jeremie.energyProvider.HasEnoughEnergy(energyProfile.typeDepense.maintien);
			}
			UnityEngine.Debug.LogError("this overVehicle doesn't have energy profile");
			return false;
		}

		public void RazCompilationTime(bool withMsg)
		{
			time_TillReuse.DESACTIVER();
			if (withMsg)
			{
				MSG.AffMultiple(nom + VarG.twoPoints + MSG.GetWord("recompiled"), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			}
		}
	}
}
