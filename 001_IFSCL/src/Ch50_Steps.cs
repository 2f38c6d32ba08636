/*
 * Puts the game into the chapter's starting state in one static call: it sets clock, battery and
 * weather, resets the scene, forces the Lyoko connection, positions the lab, elevator and player,
 * then sets which characters can be played and refreshes the displays that depend on them.
 */
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// Initializes all variables at the start of the chapter.
    /// </summary>
    public class Ch50_Steps : ChapterManager
    {
        public static void CallInit()
        {
            TimeManager.Set(2004, 10, 10, TimeUnitType.earlyEvening);
            RealWorld.ScBattery.SetEnergy(95);

            TimeManager.Set(1994, 6, 6, TimeUnitType.afternoon);
            RealWorld.AmbianceManager.instance.SetAmbiance(SkyType.Day, WeatherType.Clear, false);

            RAZ.QuickSceneRAZ();

            ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(OSTarget.SCOS).ConnexionObligatoire_et_Directe(false);
            RealWorld.LabLocManager.instance.holoManager.DesactiverLighter(true);
            RealWorld.Elevator3D.Instance.SetDirectAt(0, false);
            RealWorld.RealPlayerParametersV2.instance.TeleportTo(LocationProperty.U001_Zone1_CentArt, FadeType.White, "");

            // Of the characters set here, only Aelita and Taldalor are left playable for this
            // chapter.
            VarG.yumi.SetGameAvailable(false);
            VarG.odd.SetGameAvailable(false);
            VarG.ulrich.SetGameAvailable(false);
            VarG.william.SetGameAvailable(false);
            VarG.aelita.SetGameAvailable(true);
            VarG.taldalor.SetGameAvailable(true);
            // Runs after the availability flags are set, so the refreshed names come from the new
            // values.
            RealWorld.PupitreSc.instance.interfaceHaute.MajNames();
            ProgramsF.GetAByOS<Programs.PrgScStatus>(OSTarget.SCOS).Activer(false);
            RealWorld.Elevator3D.Instance.TryCloseDoor(true);
            VarG.aelita.isKnownFromSC = true;
            VarG.taldalor.isKnownFromSC = true;
        }
    }
}
