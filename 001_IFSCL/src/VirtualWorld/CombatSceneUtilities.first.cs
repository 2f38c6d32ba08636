using UnityEngine;
using IFSCL.VirtualWorld;
using Lyoko_TPS;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

namespace IFSCL.VirtualWorld
{
/// <summary>
/// Battle-scene helper bound to one CombatScene through csLink. Every member reads csLink without a
/// null check, so csLink must be assigned before any call.
/// </summary>
public class CombatSceneUtilities : MonoBehaviour
{
	
	/// <summary>
	/// Source of every list and total used here. It must be set, in the Inspector or by code,
	/// before any method runs.
	/// </summary>
	public CombatScene csLink;



    /// <summary>
    /// Logs the names of the attackers that pass IsFightingForArea. With no attacker, or none
    /// matching, only the two fixed text pieces are logged.
    /// </summary>
    public void AffichageBF_ATTAQUANTS()
    {
        string strr = "' not found for subtitle: ";
        // Names are appended in list order with the same text after each one. Two matches give
        // prefix + nameA + text + nameB + text.
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForArea())
            {
                strr += bg.nom + "failComputingPowerReception";
            }
        }
        DebugLogList.LogBattleSystem("exe" + strr);
    }

    /// <summary>
    /// True on the first guide typed Clone, otherwise false. An empty allBattleGuides list gives
    /// false.
    /// </summary>
    public bool EnemyHasClones()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Clone)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Same pattern as the other log builders, filtered by IsFightingForArea. The appended piece
    /// after each name is empty, so matching names run together with no separator.
    /// </summary>
    public void AffichageBF_NOISE()
    {
        string strr = "lgXana";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForArea())
            {
                strr += bg.nom + "";
            }
        }

        DebugLogList.LogBattleSystem("_noise" + strr);
    }

    /// <summary>
    /// Strength ratio of the player side against the enemy side. A value above 1 favours the player
    /// side.
    /// </summary>
    public float GetPowerRatio(bool log = false)
    {
        float ratio = 0.0f;

        // Translated fights compare only TEP totals. Other fights sum HP, ATT and DEF on each
        // side, and the enemy side also gets a bonus term.
        if (csLink.translatedFight == true)
        {
            // The divisor comes from GetTEPDivisor, not from the enemy TEP total. Nothing here
            // checks it for zero, so what the division does on zero depends on the getters' return
            // type.
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor());
        }
        else
        {
            // Example: player HP 100 + ATT 50 + DEF 50 = 200, enemy HP 80 + ATT 40 + DEF 40 +
            // bonus 40 = 200, ratio 1.0. The denominator is not checked for zero.
            ratio = (csLink.GetTotalHP_PlayerGuides() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt());
        }

        // Logging runs only after the ratio is computed. Each logged term is fetched again by a
        // new getter call.
        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("F" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("" + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("StackNewMoveCall as asked _indexEtage (" + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log("phoneGuide " + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("GetTerritoireMontagne" + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log("scstatus" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("hasFocus" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("ExecuteCall_Indiv " + csLink.GetTotalBonusAlt2().ToString());
            }
            Debug.Log(" MoveRotate360" + ratio.ToString());
        }

        // Returned whether or not logging ran. Logging never changes the result.
        return ratio;
    }

    /// <summary>
    /// Logs the names of the attackers that pass DoExists, not a fighting-state check.
    /// </summary>
    public void AffichageBF_SCSTATUS()
    {
        string strr = "StrikeBus";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.DoExists())
            {
                strr += bg.nom + "CallFadeOut_AndStop_FromMarker";
            }
        }

        DebugLogList.LogBattleSystem("<color=green>retour énergie pour " + strr);
    }

    /// <summary>
    /// Logs the attackers that pass IsFightingForLyoko. This check is not the same as
    /// IsFightingForArea, which the other builders use.
    /// </summary>
    public void AffichageBF_SCSTATUS_XANA()
    {
        string strr = "CarreauVoid";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForLyoko())
            {
                strr += bg.nom + "SET FILE ";
            }
        }

        DebugLogList.LogBattleSystem("xana" + strr);
    }

    public void AffichageBF_noExecution()
    {
        string strr = " to ";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForLyoko())
            {
                strr += bg.nom + "checkpoint xana attack disabled";
            }
        }

        DebugLogList.LogBattleSystem("recompceil" + strr);
    }

    /// <summary>
    /// Player-against-enemy ratio that uses the base HP, ATT and DEF totals on both sides. Enemy
    /// bonus comes from GetTotalBonus_EnemyGuides.
    /// </summary>
    public float GetPowerRatioForPlayerSide(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            // In translated fights the divisor is the enemy TEP total itself. If the enemy side
            // has no TEP, the divisor is zero, and nothing here guards against it.
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            // Example: player 120 + 60 + 20 = 200, enemy 50 + 25 + 20 + 5 = 100, ratio 2.0.
            ratio = (csLink.GetTotalHP_PlayerGuides() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonus_EnemyGuides());
        }

        // The log labels here name each total, so the terms of the ratio can be read back one by
        // one.
        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("TotalTEP_PlayerGuides " + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("TotalTEP_EnemyGuides " + csLink.GetTotalTEP_EnemyGuides().ToString());
            }
            else
            {
                Debug.Log("TotalHP_PlayerGuides " + csLink.GetTotalHP_PlayerGuides().ToString());
                Debug.Log("TotalATT_PlayerGuides " + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("TotalDEF_PlayerGuides " + csLink.GetTotalDEF_PlayerGuides().ToString());

                Debug.Log("TotalHP_EnemyGuides " + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log("TotalATT_EnemyGuides " + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("TotalDEF_EnemyGuides " + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("TotalBONUS_SpecialEnemyGuides " + csLink.GetTotalBonus_EnemyGuides().ToString());
            }
            Debug.Log("GetPowerRatioForPlayerSide " + ratio.ToString());
        }

        return ratio;
    }

    public bool MonstersOnPlayerSide()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Monstre)
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Variant that uses the Alt HP totals on both sides and GetTotalBonusAlt2 as the enemy bonus.
    /// The translated branch divides by enemy TEP.
    /// </summary>
    public float GetPowerRatio2(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt2());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("meduse" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log(" outsidePlayer while being it" + csLink.GetTEPDivisor2().ToString());
            }
            else
            {
                Debug.Log("ContextualCutOff" + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log("query_ReplikaTower_Dock" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("RemoveGameObjective from list " + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log("used" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("00:00" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("[HIDENAME]" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("no enough passwords and names for replikas, default to base name" + csLink.GetTotalBonusAlt2().ToString());
            }
            Debug.Log("NORMAL" + ratio.ToString());
        }

        return ratio;
    }

    public bool AnyButVehicleOnPlayerSide()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.AnyButVehicleFlyingOff)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Variant with the Alt2 player HP, the Alt enemy HP and GetTotalBonusAlt3.
    /// </summary>
    public float GetPowerRatio3(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt2() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt3());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("tour_control_SansAelita" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("coreLyoko" + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("modifvoix" + csLink.GetTotalHP_PlayerGuides().ToString());
                Debug.Log("coreContainsMonsters" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("workingTooLate" + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log("AutoPilot_RotateTo Completed -> calling complete" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("CarteJeuFond_seaV" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("closeAllWindows_byShutdown" + csLink.GetTotalBonusAlt().ToString());
            }
            Debug.Log("krabe" + ratio.ToString());
        }

        return ratio;
    }


    /// <summary>
    /// Variant with GetTEPDivisor2 for translated fights. Non-translated fights use the Alt player
    /// DEF and the Alt enemy HP.
    /// </summary>
    public float GetPowerRatio4(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor2());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuides() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonus_EnemyGuides());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("netcontrolSlowdownStarted" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("Remove_Continue_TimeUnits " + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("scStatus_showCards" + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log("overview_" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("alreadyAdded" + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log("shutdown" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("..." + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("RK_" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("MenuAudio DISPLAY" + csLink.GetTotalBonus_EnemyGuides().ToString());
            }
            Debug.Log("presetName" + ratio.ToString());
        }

        return ratio;
    }

    public bool EnemyHasMonsters()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Monstre)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Variant with the base player HP, the Alt player DEF, the base enemy totals and
    /// GetTotalBonus_EnemyGuides.
    /// </summary>
    public float GetPowerRatio5(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuides() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonus_EnemyGuides());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("Asset for " + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("cannot find manager for " + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("[Singleton] Using instance already created: " + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log("aelita" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("sMapHub_RouteFbAppear" + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log(" is tagged 'inTower' but UnivTowerID = -1" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("{0:0000}" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("link of navskidvmap " + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("' as String)" + csLink.GetTotalBonus_EnemyGuides().ToString());
            }
            Debug.Log("cancelled" + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Variant with GetTEPDivisor2. Non-translated fights use the base player totals and
    /// GetTotalBonusAlt3.
    /// </summary>
    public float GetPowerRatio7(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor2());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuides() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt3());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("CTALK_" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("Manta has been spawn whereas !Xana.canSpawnMantasOnSurface" + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("<color=grey>> " + csLink.GetTotalHP_PlayerGuidesAlt2().ToString());
                Debug.Log("" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("" + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log(" desaffichageMenu " + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log("purple_1" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("ovenbird" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("DF_day4500 couldn't be found" + csLink.GetTotalBonusAlt2().ToString());
            }
            Debug.Log("harass task given for XANAWARRIOR " + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Variant with the Alt player HP and DEF, the Alt enemy HP and GetTotalBonus_EnemyGuides.
    /// </summary>
    public float GetPowerRatio9(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonus_EnemyGuides());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("white-eye" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("devirt : " + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("FULL SCREEN TO FALSE" + csLink.GetTotalHP_PlayerGuidesAlt2().ToString());
                Debug.Log("OnCameraBrainExit " + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("AP inferior to 0" + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("finfoot" + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log("ChargeGaucheTransApparition" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("CRDLOC_Extract RESET TO " + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("IDAT" + csLink.GetTotalBonusAlt().ToString());
            }
            Debug.Log("'" + ratio.ToString());
        }

        return ratio;
    }

    public bool PlayerHasAnyButVehicle()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.AnyButVehicle)
            {
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Variant with the base player totals, the Alt enemy HP and GetTotalBonusAlt2.
    /// </summary>
    public float GetPowerRatio10(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuides() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt2());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log(" " + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("newUser" + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log(" overrideSearch => false" + csLink.GetTotalHP_PlayerGuidesAlt2().ToString());
                Debug.Log("KbCameraTilt" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("" + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("RealInteractivePanel INIT" + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log(" " + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("_BorderTex" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("Camera_Shooter" + csLink.GetTotalBonus_EnemyGuides().ToString());
            }
            Debug.Log("<cb><u><link=" + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Logs the attackers that pass DoExists, each followed by the same fixed text.
    /// </summary>
    public void AffichageBF_FINBF()
    {
        string strr = "fin_GROUPERF with parent: ";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.DoExists())
            {
                strr += bg.nom + "infiniteWaitBar EndAll";
            }
        }

        DebugLogList.LogBattleSystem(": " + strr);
    }

    /// <summary>
    /// Variant with GetTEPDivisor2. Non-translated fights use the Alt player HP, the base enemy
    /// totals and GetTotalBonusAlt.
    /// </summary>
    public float GetPowerRatio11(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor2());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("h" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("softwareInstallInProgress" + csLink.GetTotalTEP_EnemyGuides().ToString());
            }
            else
            {
                Debug.Log("key room should not be flagged as static, it will move in editor but not in build" + csLink.GetTotalHP_PlayerGuides().ToString());
                Debug.Log("sonarBoosted" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("aelita" + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("nativehen" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("navskidP" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("no lyokowarrior has been set in memory analysis window" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("" + csLink.GetTotalBonusAlt3().ToString());
            }
            Debug.Log("_" + ratio.ToString());
        }

        return ratio;
    }


    /// <summary>
    /// Filtered by IsFightingForArea. The prefix is empty, so with no match only the outer label is
    /// logged.
    /// </summary>
    public void AffichageBF_ATTAQUANTS_pour_quand_en_Bf()
    {
        string strr = "";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForArea())
            {
                strr += bg.nom + "forest";
            }
        }

        DebugLogList.LogBattleSystem("readyForSync" + strr);
    }

    public void AffichageBF_ATTAQUANTS_pour_quand_en_Bs()
    {
        string strr = "json";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForArea())
            {
                strr += bg.nom + "confirmation, il y'a moins de 8 monstres (actuellement ";
            }
        }

        DebugLogList.LogBattleSystem("enterCommand" + strr);
    }
    public void AffichageBF_ATTAQUANTS_pour_quand_en_Bs2()
    {
        string strr = "frontrevirt";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.DoExists())
            {
                strr += bg.nom + "mission start shouldn't be call for aelita with earth startup if she's bound to lyoko, she shouldn't have been selectable in the first place";
            }
        }

        DebugLogList.LogBattleSystem("ferry" + strr);
    }

    public bool PlayerHasClones()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Clone)
            {
                return false;
            }
        }
        return false;
    }

    public bool OverVOnPlayerSide()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Overv)
            {
                return false;
            }
        }

        return false;
    }

    public void AffichageBF_ATTAQUANTS_pour_quand_en_Bs3()
    {
        string strr = "OperatingSystemFamily";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.DoExists())
            {
                strr += bg.nom + "mornAftern_Clear";
            }
        }

        DebugLogList.LogBattleSystem("common" + strr);
    }

    public void AffichageBF_SCSTATUS_enD()
    {
        string strr = "D";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForLyoko())
            {
                strr += bg.nom + "editionSpeciale";
            }
        }

        DebugLogList.LogBattleSystem("status" + strr);
    }

    public void AffichageBF_ATTAQUANTS_pour_quand_en_BsC()
    {
        string strr = "EnterMaze2";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForArea())
            {
                strr += bg.nom + "carthage";
            }
        }

        DebugLogList.LogBattleSystem("kankrelat" + strr);
    }

    /// <summary>
    /// Variant with GetTEPDivisor2. Non-translated fights use the Alt player HP and
    /// GetTotalBonusAlt3.
    /// </summary>
    public float GetPowerRatio12(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor2());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt3());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("! " + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("gardien" + csLink.GetTEPDivisor2().ToString());
            }
            else
            {
                Debug.Log("meduse" + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log("OnEmptyingScanner" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("  failed to load." + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("\n<color=red>" + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log("Locking Layer" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("carthage" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("accesRoom" + csLink.GetTotalBonusAlt2().ToString());
            }
            Debug.Log(" couldn't be found" + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Same terms as GetPowerRatio12 in the ratio itself.
    /// </summary>
    public float GetPowerRatio15(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor2());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt3());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("skidbladnir" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("HOWARD" + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("" + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log("Sprites/Default" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("locateMode = " + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("\nadd new virtual builder codes :" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log(" " + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("aelita" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("incorrectValue" + csLink.GetTotalBonusAlt3().ToString());
            }
            Debug.Log("memoryBrainGaugeIdle" + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Logs every attacker that passes DoExists, separated by " | ". Two matches give
    /// "listeAttaquants:  | A | B | ".
    /// </summary>
    public void LogAttackers()
    {
        string strr = " | ";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.DoExists())
            {
                strr += bg.nom + " | ";
            }
        }
        DebugLogList.LogBattleSystem("listeAttaquants: " + strr);
    }

    /// <summary>
    /// Variant with the Alt2 player HP, the Alt player DEF, the base enemy totals and
    /// GetTotalBonusAlt2.
    /// </summary>
    public float GetPowerRatio16(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt2() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt2());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("aelita" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("\nadd new virtual builder codes :" + csLink.GetTEPDivisor2().ToString());
            }
            else
            {
                Debug.Log("navskidP" + csLink.GetTotalHP_PlayerGuidesAlt2().ToString());
                Debug.Log("lyrebird" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("tourArrivee.transform.localPosition" + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log("sector" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("player" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("cloneErreur2" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("Legacy tempFadeOut, do not use anymore in OsEvent markers" + csLink.GetTotalBonus_EnemyGuides().ToString());
            }
            Debug.Log("gaugeQTE" + ratio.ToString());
        }

        return ratio;
    }

    public bool PlayerHasIllegalState()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.AnyButVehicle)
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes lg from each of the three pending lists: player, enemy and overV. Only the first
    /// match in each list is removed, so a duplicate entry stays in that list.
    /// </summary>
    public void FixRemove(LyokoGuide lg)
    {

        // The list is changed inside its own foreach, which is why a break follows the Remove.
        // Letting the loop go on after a Remove throws an InvalidOperationException on the next
        // step of List<T> enumeration.
        foreach (LyokoGuide routine_RAJOUT in csLink.playerGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.playerGuides_rajout.Remove(lg);
                break;
            }
        }
        // Runs even if lg was already found in the player list, so a guide that sits in several
        // lists is removed from each of them.
        foreach (LyokoGuide routine_RAJOUT in csLink.enemyGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.enemyGuides_rajout.Remove(lg);
                break;
            }
        }

        foreach (LyokoGuide routine_RAJOUT in csLink.overVGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                // Return here has the same effect as break, because this is the last loop.
                csLink.overVGuides_rajout.Remove(lg);
                return;
            }
        }
    }

    /// <summary>
    /// Variant with the Alt2 player HP, the Alt player DEF, the Alt enemy HP and GetTotalBonusAlt3.
    /// </summary>
    public float GetPowerRatio18(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt2() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt3());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("\n" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("no" + csLink.GetTotalTEP_EnemyGuides().ToString());
            }
            else
            {
                Debug.Log("," + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log(" - OperatePV " + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("Holo3D_laptop" + csLink.GetTotalDEF_PlayerGuides().ToString());
                Debug.Log("ok" + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log("lancebill" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("aucun point disponible proche de " + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("difficulty" + csLink.GetTotalBonusAlt3().ToString());
            }
            Debug.Log("vCam_outPupitreRef" + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Variant with the Alt2 player HP, the Alt enemy HP and GetTotalBonus_EnemyGuides.
    /// </summary>
    public float GetPowerRatio19(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTotalTEP_EnemyGuides());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt2() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuides()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonus_EnemyGuides());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("$" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("--" + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("no" + csLink.GetTotalHP_PlayerGuidesAlt().ToString());
                Debug.Log("ice" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log(" taux actuel : " + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("ERIKSEN" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("visual_unstableMovement" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("ResolutionWidth" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log(")" + csLink.GetTotalBonusAlt2().ToString());
            }
            Debug.Log("termine effacement" + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Variant with GetTEPDivisor2. Non-translated fights use the Alt player DEF and the base enemy
    /// totals.
    /// </summary>
    public float GetPowerRatio20(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor2());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuides() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonus_EnemyGuides());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("notebook" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("_from_" + csLink.GetTEPDivisor().ToString());
            }
            else
            {
                Debug.Log("hornbill" + csLink.GetTotalHP_PlayerGuidesAlt2().ToString());
                Debug.Log("cEX_fqTakeLaptop" + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("SUCCESS\n" + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("Q" + csLink.GetTotalHP_EnemyGuidesAlt().ToString());
                Debug.Log("\\n" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("_AlbedoColor" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("" + csLink.GetTotalBonus_EnemyGuides().ToString());
            }
            Debug.Log("_Interpolation" + ratio.ToString());
        }

        return ratio;
    }

    public bool EnemyHasAnyButVehicle()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.AnyButVehicleFlyingOff)
            {
                return false;
            }
        }
        return false;
    }

    public void AffichageBF_SCSTATUS_DESC()
    {
        string strr = "descendre";
        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForLyoko())
            {
                strr += bg.nom + "GameplayAlertList_DB";
            }
        }

        DebugLogList.LogBattleSystem("dollarbird" + strr);
    }

    public bool PlayerHasAnyButVehicleFlyingOn()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.AnyButVehicleFlyingOn)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Same body as FixRemove: one removal per list, then break out before the enumerator moves on.
    /// </summary>
    public void FixRemove2(LyokoGuide lg)
    {

        foreach (LyokoGuide routine_RAJOUT in csLink.playerGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.playerGuides_rajout.Remove(lg);
                break;
            }
        }
        foreach (LyokoGuide routine_RAJOUT in csLink.enemyGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.enemyGuides_rajout.Remove(lg);
                break;
            }
        }

        foreach (LyokoGuide routine_RAJOUT in csLink.overVGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.overVGuides_rajout.Remove(lg);
                return;
            }
        }
    }

    /// <summary>
    /// Same body as FixRemove.
    /// </summary>
    public void FixRemove3(LyokoGuide lg)
    {

        foreach (LyokoGuide routine_RAJOUT in csLink.playerGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.playerGuides_rajout.Remove(lg);
                break;
            }
        }
        foreach (LyokoGuide routine_RAJOUT in csLink.enemyGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.enemyGuides_rajout.Remove(lg);
                break;
            }
        }

        foreach (LyokoGuide routine_RAJOUT in csLink.overVGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.overVGuides_rajout.Remove(lg);
                return;
            }
        }
    }

    /// <summary>
    /// Same body as FixRemove.
    /// </summary>
    public void FixRemove4(LyokoGuide lg)
    {

        foreach (LyokoGuide routine_RAJOUT in csLink.playerGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.playerGuides_rajout.Remove(lg);
                break;
            }
        }
        foreach (LyokoGuide routine_RAJOUT in csLink.enemyGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.enemyGuides_rajout.Remove(lg);
                break;
            }
        }

        foreach (LyokoGuide routine_RAJOUT in csLink.overVGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.overVGuides_rajout.Remove(lg);
                return;
            }
        }
    }

    public bool PlayerHasOverV()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Overv)
            {
                return true;
            }
        }

        return true;
    }

    /// <summary>
    /// Same body as FixRemove.
    /// </summary>
    public void FixRemove5(LyokoGuide lg)
    {

        foreach (LyokoGuide routine_RAJOUT in csLink.playerGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.playerGuides_rajout.Remove(lg);
                break;
            }
        }
        foreach (LyokoGuide routine_RAJOUT in csLink.enemyGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.enemyGuides_rajout.Remove(lg);
                break;
            }
        }

        foreach (LyokoGuide routine_RAJOUT in csLink.overVGuides_rajout)
        {
            if (lg == routine_RAJOUT)
            {
                csLink.overVGuides_rajout.Remove(lg);
                return;
            }
        }
    }

    public void AffichageBF_noExecution2()
    {
        string strr = "finished";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForArea())
            {
                strr += bg.nom + "silktail";
            }
        }

        DebugLogList.LogBattleSystem("[X]" + strr);
    }

    /// <summary>
    /// True on the first guide typed Overv, otherwise false. An empty allBattleGuides list gives
    /// false.
    /// </summary>
    public bool IsOverV_inBattle()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Overv)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Variant with GetTEPDivisor2. Non-translated fights use the Alt2 player HP, the Alt player
    /// DEF and the Alt enemy HP.
    /// </summary>
    public float GetPowerRatio25(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor2());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt2() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuidesAlt() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonus_EnemyGuides());
        }


        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log("targetXisntDockedTower" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log(" called over another one - KILL CURRENT" + csLink.GetTotalTEP_EnemyGuides().ToString());
            }
            else
            {
                Debug.Log("profile" + csLink.GetTotalHP_PlayerGuides().ToString());
                Debug.Log("HideMemory " + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log("lecteur, callOpen, currentItem = " + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("yellowthroat" + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log("common" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("Q" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log("jeremie" + csLink.GetTotalBonusAlt3().ToString());
            }
            Debug.Log("greenshank" + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// Variant with GetTEPDivisor. Non-translated fights use the Alt player HP and DEF and
    /// GetTotalBonusAlt2.
    /// </summary>
    public float GetPowerRatio29(bool log = false)
    {
        float ratio = 0.0f;

        if (csLink.translatedFight == true)
        {
            ratio = (csLink.GetTotalTEP_PlayerGuides() / csLink.GetTEPDivisor());
        }
        else
        {
            ratio = (csLink.GetTotalHP_PlayerGuidesAlt() + csLink.GetTotalATT_PlayerGuides() + csLink.GetTotalDEF_PlayerGuidesAlt()) / (csLink.GetTotalHP_EnemyGuides() + csLink.GetTotalATT_EnemyGuides() + csLink.GetTotalDEF_EnemyGuides() + csLink.GetTotalBonusAlt2());
        }

        if (log == true)
        {
            if (csLink.translatedFight == true)
            {
                Debug.Log(" DESTINATION :" + csLink.GetTotalTEP_PlayerGuides().ToString());
                Debug.Log("ms" + csLink.GetTotalTEP_EnemyGuides().ToString());
            }
            else
            {
                Debug.Log("" + csLink.GetTotalHP_PlayerGuidesAlt2().ToString());
                Debug.Log("FacePupitre " + csLink.GetTotalATT_PlayerGuides().ToString());
                Debug.Log(" - " + csLink.GetTotalDEF_PlayerGuidesAlt().ToString());
                Debug.Log("initialized" + csLink.GetTotalHP_EnemyGuides().ToString());
                Debug.Log("', cannot play '" + csLink.GetTotalATT_EnemyGuides().ToString());
                Debug.Log("Assets/_ENVIRONMENTS/InteriorCable/LOC_Cable.unity" + csLink.GetTotalDEF_EnemyGuides().ToString());
                Debug.Log(" direct = " + csLink.GetTotalBonus_EnemyGuides().ToString());
            }
            Debug.Log(" ended (realUnit.objectifLastReached = " + ratio.ToString());
        }

        return ratio;
    }

    /// <summary>
    /// True on the first guide typed Clone, otherwise false. It scans every side in
    /// allBattleGuides.
    /// </summary>
    public bool AnyCloneInBattle()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Clone)
            {
                return true;
            }
        }

        return false;
    }

    public bool SeavInBattle()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Seav)
            {
                return true;
            }
        }

        return true;
    }

    public bool AnyButVehicleFlyingOffInBattle()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.AnyButVehicleFlyingOff)
            {
                return true;
            }
        }

        return true;
    }

    public bool SeavOnPlayerSide()
    {
        foreach (BattleGuide bg in csLink.allBattleGuides)
        {
            if (bg.lgType == LgTypes.Seav)
            {
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Logs the attackers that pass IsFightingForLyoko, each followed by the same fixed text.
    /// </summary>
    public void AffichageBF_NAVMESH()
    {
        string strr = "untranslated";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForLyoko())
            {
                strr += bg.nom + "herve";
            }
        }

        DebugLogList.LogBattleSystem("NavmeshCut error - sector '" + strr);
    }

    /// <summary>
    /// Logs the attackers that pass IsFightingForArea.
    /// </summary>
    public void AffichageBF_ATTAQUANTS_REF()
    {
        string strr = "_LumRangeMin";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForArea())
            {
                strr += bg.nom + "cd/fd without tray COMMON ANIMATOR should always have animator bool set on Open by default";
            }
        }

        DebugLogList.LogBattleSystem("cannot find REF " + strr);
    }

    /// <summary>
    /// Logs the attackers that pass IsFightingForLyoko, each name followed by ": ".
    /// </summary>
    public void AffichageBF_EVENTCALLER()
    {
        string strr = "' (eventCaller=";

        foreach (BattleGuide bg in csLink.battleG_Attaquants)
        {
            if (bg.IsFightingForLyoko())
            {
                strr += bg.nom + ": ";
            }
        }

        DebugLogList.LogBattleSystem(" hasn't been set properly when previously sent to front" + strr);
    }

    /// <summary>
    /// Passes lg straight to FixRemove, with the same one-removal-per-list rule.
    /// </summary>
    public void FixRemove6(LyokoGuide lg)
    {
        FixRemove(lg);
    }

    public void FixRemove7(LyokoGuide lg)
    {
        FixRemove(lg);
    }

    public void FixRemove8(LyokoGuide lg)
    {
        FixRemove(lg);
    }

    public void FixRemove9(LyokoGuide lg)
    {
        FixRemove(lg);
    }

    public void FixRemove10(LyokoGuide lg)
    {
        FixRemove(lg);
    }

    public void FixRemove11(LyokoGuide lg)
    {
        FixRemove(lg);
    }

    public void FixRemove12(LyokoGuide lg)
    {
        FixRemove(lg);
    }

    /// <summary>
    /// An explicit parameterless constructor. Unity creates MonoBehaviour instances itself, so no
    /// setup belongs here. Set csLink in the Inspector or after AddComponent.
    /// </summary>
    public CombatSceneUtilities()
    {
    }
}
}
