using System.Collections;
using UnityEngine;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.AbstractWorld;
using IFSCL.Save;
using System.Linq;
using IFSCL.Audio;

namespace IFSCL.Skid
{
    /// <summary>
    /// Programme interne du Skidbladnir : lié au temps d'horloge.
    /// PROBLEMATIQUE : une partie de code se fait dans skidbladnir, l'autre dans des progs.
    /// </summary>
    public partial class Skidbladnir : SeaVehicle
    {
        /// <summary>
        ///     Cette méthode s'efforce de docker le Skidbladnir à sa place de Dock actuelle.
        /// </summary>
        /// <returns>
        /// Renvoie <see langword="false"/> uniquement quand la fixation dans le dock n'a pas de driver.
        /// </returns>
        public bool TryDock(bool withErrorMessage = true, bool direct = false, bool _toOrbit = true, bool _onlyIfPilot = false)
        {
            // Only a garage dock or a driver-cabin dock can be converted into a clamp dock; in
            // every other state the method warns and still returns true.
            if (IsDockedToGarage() || dockedType == SeaVehicleDockType.skidDriverCabin)
            {
                // A clamp dock with no driver is the only case that returns false. The direct flag
                // skips both this check and the extreme-situation check.
                if (!direct && dockedType == SeaVehicleDockType.skidClamp && seaDriver == null)
                {
                    if (withErrorMessage) PrgAnomaly.ExecuteShort(OSTarget.SC, MSG.GetSentence("tourActivePar"), ProgramsF.GetA_SC<PrgSkidControl>(), false);
                    return false;
                }
                else if (!direct && IsInExtremeSituation())
                {
                    if (withErrorMessage) PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence(""), ProgramsF.GetA_SC<PrgSkidControl>());
                    return true;
                }
                else
                {
                    StopRepairAllModules();

                    /// Cas d'un dock effectué via une Tour
                    if (dockedType == SeaVehicleDockType.skidDriverCabin && linkedLGuide != null)
                    {
                        ///on fout les ptimaires à leur place
                        ProgramsF.GetA_SC<PrgEnergieTransm>().PlacePrimaries(Tour.liste[linkedLGuide.univID_accessibleTower]);

                        /// SPECIAL
                        if (lastRegisteredSector != null && lastRegisteredSector.GetSuperc().IsActiveReplika())
                        {
                            VarG.replikaParam.OnSkidDocked();
                            Camps.jeremie.DisableAllTowers(true);
                        }
                    }

                    // Every program notified below reads this new dock type, so it must be
                    // assigned before them.
                    dockedType = SeaVehicleDockType.skidClamp;

                    VarG.garageSkid.RefreshDockState();

                    ///on met l'animation au skid
                    linkedLGuide.VmapObject.GetComponent<Animator>().SetBool(" isThereDriverTest", false);
                    linkedLGuide.TryEnableAI();
                    linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().SetDockedVisual(dockedType, false);

                    /// Les Contrôles du Skidbladnir
                    ProgramsF.GetA_SC<PrgSkidControl>().OnDockTypeChanged(dockedType);
                    ProgramsF.GetA_SC<PrgSkidDockingField>().OnDockTypeChanged(dockedType);
                    ProgramsF.GetA_SC<PrgSkidTrans>().OnDockTypeChanged(dockedType);
                    ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Refresh();
                    ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().Refresh();
                    ProgramsF.GetA_SC<PrgSuperscan>().CheckSkidDockingStatus();

                    LyokoGuideUtilities.SetAllInDefaultAI();
                    CheckRefills();
                    AutoDamageModuleCheck();
                    CallAutoPilotAI();

                    ProgramsF.GetA_SC<PrgReplikaFactoryMap>().UpdateDisplay();

                    return true;
                }
            }
            else
            {
                if (withErrorMessage) { PrgAnomaly.ExecuteWarning(OSTarget.SC, MSG.GetSentence("tarentule"), ProgramsF.GetA_SC<PrgSkidControl>()); }
                return true;
            }
        }

        /// <summary>
        /// Mini-courses depuis le driver cabin.
        /// </summary>
        /// <param name="_value"></param>
        public void OnDriverCabinOption(int _value = 0)
        {
            // Option 4 leaves the tower and then teleports using option 0, excluding undiscovered
            // Replikas.
            if (_value == 4)    //quitter la tour
            {
                UndockFromTower(generateMsg: true);
                TeleportFromOption(0, true);
            }
        }


        /// <summary>
        /// Auto-réparation. Sort du prog power.
        /// </summary>
        public IEnumerator RepairModulesLoop()
        {
            // Runs until play stops or the skid is no longer materialised. Each pass first
            // restores the docking field, then waits, then heals the hull by a negative damage
            // amount.
            while (Application.isPlaying && IsMater())
            {
                /// supprime du Dock Field
                RestoreHealthDockingField();

                if (RAZ.AlxMode)
                {
                    if (turboHelix.inUse)
                    {
                        // While the turbo helix is in use the wait is halved, so repairs tick
                        // twice as often.
                        yield return new WaitForSeconds(repairWaitTimeInSeconds * 0.5f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(repairWaitTimeInSeconds);
                    }

                    SetHull_Damage(-repairHp_byTick, true);
                }
                else
                {
                    if (turboHelix.inUse)
                    {
                        yield return new WaitForSeconds(2 * 0.5f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(2);
                    }

                    // Outside AlxMode the tick is a fixed 2 s (1 s with the helix) and healing is
                    // scaled by 2.5 / total damage multiplier. For example, a multiplier of 5
                    // halves repairHp_byTick, and a multiplier of 0 would make the heal infinite.
                    SetHull_Damage(-repairHp_byTick * 1 * (2.5f / GetTotalDmgMultiplier()), true);
                }
            }
        }

        /// <summary>
        /// Quand un autopilot a une cible spécifique.
        /// </summary>
        public IEnumerator AutoPilot_RotateTo()
        {

            yield return linkedLGuide.SetLookAt(linkedLGuide.transform.position + turboHelix.transform.forward * 10);
            StopAutoPilot_SeaMove();
            yield break;
        }


        /// <summary>
        /// Appelé quand on a fini de charger le jeu, pour répartir le skidbl où il faut
        /// </summary>
        public void LoadFromSavegame(SkidbladnirData _data)
        {
            // A missing save entry leaves the skid exactly as it is.
            if (_data == null)
                return;

            // The saved integer is cast straight to the enum, so a value outside the enum matches
            // no case and nothing is restored.
            VirtualBuildStatus state = (VirtualBuildStatus)_data.vbs;

            switch (state) {
                // Only the unbuilt state skips all placement; every other stored state is treated
                // as built and fully restored below.
                case VirtualBuildStatus.unbuilt: //le seul cas où il n'est pas apparu, et il doit être caché

                    Init_RawPowerState(RawPowerState.NotPowered);

                    if (IsMater()) Devirtualiser(DematerOriginType.MANUAL);

                    break;
                case VirtualBuildStatus.built:
                case VirtualBuildStatus.builtAndIdle:
                case VirtualBuildStatus.inDismantle:
                case VirtualBuildStatus.inDematerialisation:
                case VirtualBuildStatus.inMaterialisation:
                case VirtualBuildStatus.inDestruction:

                    Init_RawPowerState(RawPowerState.PowerReceived);
                    // A save taken with this sector name is reloaded in "Crouch" instead; the
                    // replacement must happen before the name is used as the destruction sector
                    // and the teleport target.
                    if (_data.tName == "EmbarquementCadre_Disabled")
                        _data.tName = "Crouch";

                    //info pour le happening destroyed quand on arrivera ici :
                    lastSectorWhileDestroying = _data.tName;
                    worldPosOnDestroying = _data.worldPos;

                    ///on téléporte
                    UndockFromTower(true, Territoire.GetDefaultSector(_data.tName), Territoire.GetByName(_data.tName).transform.InverseTransformPoint(_data.worldPos));

                    if (_data.garageSkidDock) quickTeleport.To_GarageDock(true);

                    else if (_data.towerDockUnivID != -1) {
 
                        // The tower is looked up twice with different last arguments; teleporting
                        // to the tower sector must come before docking so the guide is already in
                        // place when DockToTower runs.
                        quickTeleport.To_Sector_Tower(Territoire.GetByName(_data.tName), Tour.GetByUnivID(_data.towerDockUnivID, null, true), true);
                        DockToTower(Tour.GetByUnivID(_data.towerDockUnivID, null, false), true, false);
                    }
                    else

                        if (VarG.reseauParam.ContainsSector(_data.tName)) quickTeleport.To_Reseau(_data.worldPos, true);

                    else if (VarG.carthageParam.ContainsSector(_data.tName)) {

                        quickTeleport.To_Carthage(Territoire.GetByName(_data.tName), _data.worldPos, false);
                        if (_data.carthagePos != -1) GetGuide().carthageProfile.SetPos((CarthagePos)_data.carthagePos);

                    }
                    else { DebugLogList.LogSkid("skylark"); quickTeleport.To_Sector_AutoTower(Territoire.GetDefaultSector(_data.tName), false); }

                    // Assumes the teleports above have set lastRegisteredSector; if none did, this
                    // throws.
                    Debug.Log("fr" + lastRegisteredSector.GetNom());
                    // fin téléportation

                    gotDamagedSinceLastReceiveTransm = _data.gotDamagedSinceLastReceiveTransm;

                    // The shield is set with the flag true and the hull with false, and both are
                    // applied after the teleport.
                    SetShield(_data.shield, true);

                    SetHull_Hp(_data.hull, false);

                    // NavSkids
                    foreach (NavskidData ndata in _data.navskids) 
                        Navskid.GetOrCreate(ndata.nom, false).LoadFromSavegame_AsNavskid(ndata);
                    

                    // These resume checks are independent ifs, so with several flags set each
                    // transition is resumed in turn and the last one applied wins.
                    if(_data.wasGoingToGarage) VarG.skidbladnir.ResumeTransition(LgTransitions.skidRebalance);
                    

                    ///donc si on est en finalisation, on est sur le trajet de sortie
                    if (_data.wasLeavingWorld || _data.wasLeavingWorldWaiting) VarG.skidbladnir.ResumeTransition(LgTransitions.toTunnel);
                   

                    ///pareil si on est en train de quitter le hub, on doit spawn là dessus
                    if (_data.wasLeavingHub) VarG.skidbladnir.ResumeHubTransition(LgTransitions.skidLeavingHub);

                    ///si on est en train d'entrer, là on sait pour savoir sur quoi on est
                    if(_data.wasReachingWorld) VarG.skidbladnir.ResumeTransition(LgTransitions.skidLeavingPassage);
                    

                    if(_data.wasReachingHub) VarG.skidbladnir.ResumeTransition(LgTransitions.skidReachingHub);

                    break;
            }
        }
    }
}
