/*
 * Models a materialized sea vehicle: its build submissions, torpedo stock, hull and shield points,
 * and docking state. Every initialised instance is kept in a static registry so that lookups by
 * name and per-tick timer updates can reach all of them. Hull and shield values live on the linked
 * guide. SetHull_Hp and SetShield_Hp feed OnHullOrShield_Change, which devirtualises the vehicle
 * once its effective total reaches zero. A vehicle named "skidbladnir" gets its own torpedo cap
 * and reports to PrgSkidControl; every other vehicle reports to the PrgNavskidControl found for
 * that vehicle.
 */
using System.Collections.Generic;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.Serialization;
using IFSCL.Skid;

namespace IFSCL.VirtualWorld
{
  public class SeaVehicle : Vehicle
  {

    //--------------------------------------------

    public static List<SeaVehicle> listeSeaVehicles = new List<SeaVehicle>();

    /// <summary>
    /// Torpedo caps chosen by name: this one when nom is "skidbladnir", maxTorpedosNavskid
    /// otherwise; FinishMater, ResetTorpedos and OperateTORPEDO all use them.
    /// </summary>
    public static int maxTorpedosSkid = 16;
    public static int maxTorpedosNavskid = 12;

    public bool canMaterialize = true;

    [Header("virtualBuild parameters")]
    public Vector2Int bipolarCoordinates = new Vector2Int(-1, -1);
    public int energyAllocation = -1;


    [Header("submitted values")]
    public Vector2Int submittedBipolarCoordinates = new Vector2Int(-1, -1);
    public string submittedBuildCode = "-1";
    public int submittedEnergy = -1;

    /// <summary>
    /// Current torpedo stock, changed only through the torpedo methods below, each of which pushes
    /// the new count to the matching control graph.
    /// </summary>
    private int TORPEDO = 1;

    #region FrozenOnInit

    public LyokoGuerrier seaDriver;

    public AdriftStatus adriftStatus;

    #endregion

    #region FrozenOnLoadGame


    #endregion

    #region SpawnOnMaterialize

    public GameObject UHD;
    public Animator UHDanimator;

    #endregion

    #region Save


    /// <summary>
    /// Snapshot taken by SaveSubmits and replayed by RestoreSubmits, kept apart from the live
    /// submitted values that ResetSubmits clears.
    /// </summary>
    private string save_submittedBuildCode;
    private int save_submittedEnergy;
    private Vector2Int save_submittedBipolarCoordinates;


    #endregion

    public SeaVehicleDockType dockedType;
    /// <summary>
    /// Holding the coroutine handle lets the RefillShield loop be stopped before it reaches 100.
    /// </summary>
    public Coroutine RefillShieldCC; //used to stop RefillingShieldCoroutine
    public Coroutine RefillHullCC; //used to stop RefillingHullCoroutine

    public Territoire lastRegisteredSector;
    //---------------------------------

    #region return values

    public override void SaveSubmits()
    {
      
      base.SaveSubmits();
      save_submittedBuildCode = submittedBuildCode;
      save_submittedBipolarCoordinates = submittedBipolarCoordinates;
      save_submittedEnergy = submittedEnergy;
    }

    public override void ResetSubmits()
    {
      base.ResetSubmits();
      submittedBuildCode = "-1";
      submittedBipolarCoordinates = new Vector2Int(-1, -1);
      submittedEnergy = -1;
    }

    public override void RestoreSubmits()
    {

      // When no snapshot has been recorded since Initialisation, the function returns here, so
      // stale or default save_ values are never resubmitted.
      if(!savedSubmitOnce) return;
      base.RestoreSubmits();
      Debug.Log("restore submits seaVehicle");
      ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.buildCode, save_submittedBuildCode, "");
      // The bipolar coordinates go in as two strings, x then y; the build code and energy go in as
      // a single value with an empty second argument.
      ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.bipolarCrd, save_submittedBipolarCoordinates[0].ToString(), save_submittedBipolarCoordinates[1].ToString());
      ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.energy, save_submittedEnergy.ToString(), "");
    }

#endregion

  //---------------------------------

    public virtual void SetSeaDriver(LyokoGuerrier _newLG)
    {
      if (_newLG == null) Debug.Log("SETSEADRIVER " + GetNom() + " | NULL"); else Debug.Log("SETSEADRIVER " + GetNom() + " | " + _newLG.nomTraduit) ;
      seaDriver = _newLG;

      // The user list is rebuilt from scratch, so the vehicle ends with at most the new driver's
      // character, or no users when null is passed.
      utilisateurListe.Clear();
      if (seaDriver != null)
      {
        AddUser(_newLG.character);
      }
    }

    public virtual void Init()
    {

    }

    public SeaVehicle Initialisation(string _nom, Vector2Int _bipolarCrd)
    {
      savedSubmitOnce = false;
      SetNom(_nom);
      SetSeaDriver(null);
      // The guard keeps the registry free of duplicates if Initialisation runs twice on the same
      // instance; returning this lets callers chain it.
      if (listeSeaVehicles.Contains(this) == false)
        listeSeaVehicles.Add(this);
      Init();
      return this;
    }

    [HideInInspector]
    public virtual void OnGuideDemater(DematerOriginType dematerOrigin)
    {
      SetStatus(VirtualBuildStatus.notCreated);
      dockedType = SeaVehicleDockType.none;
      SkidModelManager.UpdateAllModels();
      linkedLGuide = null;
      // Gives the vehicle's energy back through its energy profile once it is no longer built.
      energyProfile.RendreEnergie(true, true);
    }



    //Pour finir la cration apres l'anim mater()
    [HideInInspector]
    public virtual void FinishMater(LyokoGuide _newlinkedLGuide)
    {
      DebugLogList.LogSkid("finishMater " + this.nom);
      linkedLGuide = _newlinkedLGuide;
      AddUHD(linkedLGuide);
      SetStatus(VirtualBuildStatus.created);
      SkidModelManager.UpdateAllModels();
      // Materializing always refills torpedoes to the cap for this vehicle's type.
      if (this.nom == "skidbladnir")
        SetTORPEDO_Count(maxTorpedosSkid);
      else
        SetTORPEDO_Count(maxTorpedosNavskid);

    }

    public System.Collections.IEnumerator RefillHull()
    {
      // Adds one point every half second until the guide reaches 100 or is unlinked, so refilling
      // from 0 takes 50 seconds.
      while (this.linkedLGuide != null && this.linkedLGuide.HULL < 100)
      {
        SetHull_Hp(GetGuide().HULL + 1, false);
        yield return new WaitForSeconds(0.5f);
      }
    }

    public System.Collections.IEnumerator RefillShield()
    {
      while (this.linkedLGuide != null && this.linkedLGuide.SEA_SHIELD < 100)
      {
        SetShield_Hp(GetGuide().SEA_SHIELD + 1, false);
        yield return new WaitForSeconds(0.5f);
      }
    }

    public float GetTotal_Hp_1()
    {
      // Fraction of the maximum, for example hull 100 and shield 100 give 200 / 200 = 1.0.
      return GetTotal_Hp(true) / GetTotal_HpMAX();
    }

    public float GetTotal_Hp_100()
    {
      return GetTotal_Hp(true) / GetTotal_HpMAX() * 100f;
    }

    public float GetTotal_Hp(bool withShield)
    {
      // Only integer hull and shield are summed; the bool decides whether the shield counts at
      // all.
      if (withShield)
        return GetGuide().HULL + (float)GetGuide().SEA_SHIELD;
      else
        return GetGuide().HULL;
    }


    public float GetTotal_HpMAX()
    {
      // Fixed denominator of 200 for the two ratio methods above.
      return 127f + 73f;
    }


    public float GetHull_Hp_FillAmount()
    {
      return GetGuide().HULL / 100f;
    }
    public float GetShield_Hp_FillAmount()
    {
      return GetGuide().SEA_SHIELD / 100f;
    }

    public bool IsUHDanimatorPlaying()
    {
      // True whenever the current state on layer 0 is anything other than the idle loop named
      // after the linked guide, such as an appear or disappear clip.
      return !UHDanimator.GetCurrentAnimatorStateInfo(0).IsName("Base." + linkedLGuide.nom + "UHDidle");
    }

    public void RemoveUHD()
    {
      if (UHDanimator == null) return;

      // The disappear clip only starts from the idle loop; in any other state the call does
      // nothing.
      if (UHDanimator.GetCurrentAnimatorStateInfo(0).IsName("Base." + linkedLGuide.nom + "UHDidle")) //boucle
      {
        // Reparenting to the world stage before playing lets the clip run independently of the
        // vehicle's transform.
        UHD.transform.SetParent(AbstractWorldStage.instance.transform);
        UHDanimator.Play(linkedLGuide.nom + "UHDdisappear", -1, 0f);
      }
    }

    public void AddUHD(LyokoGuide lg)
    {
    }

    public virtual void SetLastRegisteredSector(Territoire _t)
    {
      lastRegisteredSector = _t;
      if (_t == null)
        DebugLogList.LogSkid(this.nom + " lastRegisteredSector = NONE");
      else
        DebugLogList.LogSkid(this.nom + " lastRegisteredSector = " + lastRegisteredSector.nom);
    }

    public virtual void OnSectorChanged(Territoire _t)
    {
      SetLastRegisteredSector(_t);
    }

    public string PrintSeaDriver()
    {
      if (seaDriver != null)
        return seaDriver.nomTraduit;
      else
        return "";
    }

    //PC ET TORPEDO

    public override void OperateTORPEDO(int _a)
    {
      if (this.nom == "skidbladnir")
      {
        // Adds _a (negative to spend) and clamps to 0..cap, for example 15 + 3 on the skid gives
        // 16.
        TORPEDO = Mathf.Clamp(TORPEDO + _a, 0, maxTorpedosSkid);
        ProgramsF.GetA_SC<PrgSkidControl>().graph.OnTorpedoUpdate(TORPEDO);
      }
      else
      {
        TORPEDO = Mathf.Clamp(TORPEDO + _a, 0, maxTorpedosNavskid);
        PrgNavskidControl.GetByNavskid(this).graph.OnTorpedoUpdate(TORPEDO, false);
      }
    }

    public void RemoveTorpedo(int _torpedoCount = 0)
    {
      // Unlike OperateTORPEDO this does not clamp, so the stock can go negative, which is reported
      // as a critical message.
      TORPEDO -= _torpedoCount;
      if (TORPEDO < 0)
      {
        MSG.AffCriticalInfo("shouldn't go below 0 torpedoes");
      }



      if (this.nom == "skidbladnir")
      {
        ProgramsF.GetA_SC<PrgSkidControl>().graph.OnTorpedoUpdate(TORPEDO);
      }
      else
      {
        PrgNavskidControl.GetByNavskid(this).graph.OnTorpedoUpdate(TORPEDO, false);
      }


    }

    public void ResetTorpedos()
    {
      if (this.nom == "skidbladnir")
      {
        TORPEDO = maxTorpedosSkid;
        ProgramsF.GetA_SC<PrgSkidControl>().graph.OnTorpedoUpdate (TORPEDO);
      }
      else
      {
        TORPEDO = maxTorpedosNavskid;
        PrgNavskidControl.GetByNavskid(this).graph.OnTorpedoUpdate(TORPEDO, false);
      }
    }


    public override void SetTORPEDO_Count(int _a)
    {
      // Sets the count as given with no clamping, then refreshes the matching graph.
      TORPEDO = _a;
      if (this.nom == "skidbladnir")
      {
        ProgramsF.GetA_SC<PrgSkidControl>().graph.OnTorpedoUpdate(TORPEDO);
      }
      else
      {
        PrgNavskidControl.GetByNavskid(this).graph.OnTorpedoUpdate(TORPEDO, false);
      }
    }


    public override int GetTORPEDO_Count()
    {
      return TORPEDO;
    }

    //HULL et SEA_SHIELD

    public virtual bool IsKindaDockedToGarage()
    {
      return false;
    }

    //direct ne sert pas a skid mais a patateVirtualized qui override celle ci et surveille en direct si les patates sont mortes !
    public virtual void SetHull_Hp(int a, bool direct)
    {
      // Only negative values are raised to 0 here; the upper bound of 100 is left to callers such
      // as Endommager and the refill loops.
      GetGuide().HULL = a;
      if (GetGuide().HULL < 0)
      {
        GetGuide().HULL = 0;
      }
      OnHullOrShield_Change();
    }


    public virtual void SetShield_Hp(int a, bool direct)
    {
      GetGuide().SEA_SHIELD = a;
      if (GetGuide().SEA_SHIELD < 0)
      {
        GetGuide().SEA_SHIELD = 0;
      }
      OnHullOrShield_Change();
    }


    public override void OnHullOrShield_Change()
    {
      // Nothing happens while the vehicle is not materialized.
      if (IsMater())
      {
        if (lastRegisteredSector == null)
        {
          MSG.AffCriticalInfo("lastRegisteredSector of " + this.GetNom() + " is NULL");
          return;
        }
        // The shield counts toward survival only inside a reseau sector; elsewhere, hull 0 with
        // shield 50 gives a total of 0 and a KILL devirtualisation.
        if (GetTotal_Hp(lastRegisteredSector.tType == TerritoireType.reseau) <= 0f)
        {
          Devirtualiser(DematerOriginType.KILL);
        }
        else
        {
          base.OnHullOrShield_Change();
        }
      }
    }

    public virtual void UpdateTimer()
    {
      // In this base class the result is discarded; subclasses can override it to run their own
      // timers.
      IsDocked();
    }

    public bool AskForEnergy()
    {
      if (energyProfile != null)
        return Camps.jeremie.energyProvider.HasEnoughEnergy(energyProfile.typeDepense.maintien);
      else
      {
        Debug.LogError("this seaVehicle doesn't have energy profile");
        return false;
      }
    }

    public bool AskForEnergyAndSEND(bool withErrorMsg = true)
    {
      if (AskForEnergy())
      {
        Camps.jeremie.energyProvider.SendTo(energyProfile, energyProfile.typeDepense.maintien, false, false);
        return true;
      }
      else
      {
        // A shortfall while a save is loading is reported as a critical message, since the
        // recreated vehicle cannot get its energy back.
        if (Save.SaveGameManager.isLoadingSavedGameData == true)
        {
          MSG.AffCriticalInfo("no enough energy on recreating seaVehicle, there's an issue in save data loading");
        }
        if (withErrorMsg == true)
        {
          Programs.PrgAnomaly.ExecuteComposite(GetTranslatedName(), MSG.GetWord("notEnoughEnergy"), OSTarget.SC);
        }
        return false;
      }

    }


    #region methodes

    public override bool IsDocked()
    {
      // Any dock type other than none counts as docked.
      return dockedType != SeaVehicleDockType.none;
    }

    public virtual bool UnDock(bool withErrorMessage = true, bool direct = false, bool _toOrbit = true, bool _onlyIfPilot = false)
    {
      return true;
    }

    #endregion

    public bool IsNetworkFollowedTarget(Transform _followed)
    {
      // True only when the vehicle is materialized, the followed transform is its guide's own, and
      // that guide is in the network territory.
      return IsMater() && _followed == GetGuide().transform && GetGuide().GetTerritoire() == VarG.reseau;
    }

    public static bool IsSeaV(string _nom)
    {
      foreach (SeaVehicle sv in listeSeaVehicles)
      {
        if (sv.nom == _nom)
          return true;
      }
      return false;
    }

    public static SeaVehicle GetByName(string _nomV)
    {
      foreach (SeaVehicle sv in listeSeaVehicles)
      {
        // Accepts the internal name or the translated one and returns the first match; IsSeaV
        // above compares only the internal name.
        if (_nomV == sv.nom || _nomV == sv.translatedName)
        {
          return sv;
        }
      }
      return null;
    }
    public static void UpdateAllTimers()
		{
			foreach (SeaVehicle seaV in listeSeaVehicles)
			{			
				seaV.UpdateTimer();
			}
		}

        
    public static void RazALL()
    {
      // After this, vehicles are found by name again only once Initialisation has re-added them.
      listeSeaVehicles.Clear();
    }

    public void Raz()
    {
      // Restores points only for docked vehicles; an undocked vehicle keeps its damage.
      if (IsDocked() == false) return;

      if (this.nom == "skidbladnir")
      {
        SetHull_Hp(100, true);
        SetShield_Hp(100, true);
      }
      else
      {
        if (dockedType == SeaVehicleDockType.skidClamp)
        {
          // A vehicle clamped to the skid always gets its shield refilled, and its hull too only
          // while the skid itself is docked; any other dock type gets nothing.
          if (VarG.skidbladnir.IsDocked() == true)
          {
            SetHull_Hp(100, true);
            SetShield_Hp(100, true);
          }
          else
          {
            SetShield_Hp(100, true);
          }
        }
      }

    }

    public bool TryGenerateSeaBattle()
    {
      // Every condition is checked on the skid, not on this vehicle: materialized, not already in
      // battle, not in transition, and last seen in the network.
      if (((VarG.skidbladnir.IsMater()) && (!VarG.skidbladnir.linkedLGuide.battleProfile.inBattle)) && ((!VarG.skidbladnir.linkedLGuide.IsInTransition()) && (VarG.skidbladnir.lastRegisteredSector == VarG.reseau)))
      {
        VarG.skidbladnir.startingBattle = true;
        DangerLevelAlgorithm_SMap.instance.OperateDefcon(-99f);
        DangerLevelAlgorithm_SMap.instance.waitTriggerResult = false;
        // Both guides are spawned at coordinates that CRDManager.C works out from this vehicle.
        LyokoGuide.Create("kongre", CRDManager.C(this, false), 1, false, true, false, null, null);
        LyokoGuide.Create("rekin", CRDManager.C(this, false), 1, false, true, false, null, null);
        return true;
      }
      else
      {
        return false;
      }
    }

    public virtual void Endommager(float a = 0f, bool withFX = false)
    {
      if (a <= 0f)
      {
        Debug.LogError("attaque trop faible sur " + GetTranslatedName());
      }
      // Damage goes entirely to the shield while it is above 0 in a network sector, and otherwise
      // to the hull; it never spills over, so shield 5 hit by 20 becomes 0 and the hull keeps its
      // value.
      if (this.GetGuide().SEA_SHIELD > 0 && this.lastRegisteredSector.tType == TerritoireType.reseau)
      {
        UnityEngine.Debug.Log(string.Concat(new string[]
        {
          "le ",
          this.GetNom(),
          " : a subi ",
          a.ToString(),
          " points de dégats sur SHIELD"
        }));
        // The new value is clamped to 0..100 before the setter, so even a large hit leaves the
        // shield at 0 rather than below it.
        this.SetShield_Hp((int)UnityEngine.Mathf.Clamp((int)(GetGuide().SEA_SHIELD - a), 0f, 100f), false);
      }
      else if (this.GetGuide().HULL > 0)
      {
        UnityEngine.Debug.Log(string.Concat(new string[]
        {
          "le ",
          this.GetNom(),
          " : a subi ",
          a.ToString(),
          " points de dégats sur HULL"
        }));
        this.SetHull_Hp((int)UnityEngine.Mathf.Clamp((int)(GetGuide().HULL - a), 0f, 100f), false);
      }
      if (withFX == true && this.linkedLGuide != null)
      {
        Fx_Vmap.Create(FxType.attack, this.linkedLGuide.transform.position, this.linkedLGuide.GetTerritoire(), this.linkedLGuide.gameObject.layer, null);
      }
    }

    public void SetUHD(GameObject uhdNew)
    {
      UHD = uhdNew;
      UHD.transform.SetParent(AbstractWorldStage.instance.transform);
      UHDanimator = UHD.GetComponent<Animator>();
      // The UHD starts hidden under the world stage, and its Animator is cached for
      // IsUHDanimatorPlaying and RemoveUHD.
      UHD.SetActive(false);
    }
  }
}
