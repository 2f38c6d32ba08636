/*
 * Models one virtual-world tower as a LyokoElement: its build state, its health, the camp holding
 * its activation, and the effects and program windows that mirror them. Initialisation registers
 * each tower in the static liste, whose index becomes its inUniverseID. Creer and Detruire move
 * the tower in and out of listeDispo, and UpdateAllTimersFast drives regeneration only for towers
 * in that list. Creation and destruction fade the "_Interpolation" float on the tower and fog
 * materials with DOTween; EndCreation or EndDestruction then set the final status, either when the
 * fade completes or at once when direct is true. Damage, Regenere and RegenDirect keep hp within
 * 0..hpMax, while TestPriseDeControle, Activer and Desactiver change the holder, notify scan,
 * docking and energy programs, and recolour through UpdateGraph.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Skid;
using IFSCL.RealWorld;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Pathfinding;
using UnityEngine.Analytics;
using IFSCL.Programs;
using EVVANO.Programs;
using IFSCL.AbstractWorld;
using UnityEngine.Timeline;

namespace IFSCL.VirtualWorld
{
    public class Tour : LyokoElement
    {
        /// <summary>
        /// Set by StartRegen and cleared by StopRegen. While it is true, each UpdateTimer call
        /// passes through Regenere, so healing only advances for towers that are in listeDispo.
        /// </summary>
        public bool isRegenerating = false;
        /// <summary>
        /// True while a regeneration started by hp reaching zero is under way. IsKo counts such a
        /// tower as KO even once hp has climbed above zero, and Regenere skips the nextRegenPass
        /// countdown for it.
        /// </summary>
        public bool regenFromKo = false;

        /// <summary>
        /// Tracks which mesh variant is loaded: Duplicate sets it along with the doubled mesh,
        /// while Unduplicate and Initialisation clear it with the single mesh.
        /// </summary>
        public bool isDuplicated = false;

        public TourCrdUtils crdUtils;
        public VirtualBuildStatus status;
        public int inUniverseID;
        public int inTerritoireID;
        /// <summary>
        /// Computed in Initialisation: true only for surface-territory towers whose inTerritoireID
        /// is 0 or 9. Such towers notify PrgWayTower on each status change in Creer, Detruire,
        /// EndDestruction and EndCreation.
        /// </summary>
        public bool passage = false;
        public LyokoElement zoneVirt;
        public NoVirtZone noVirtZone;
        public EnergieNeeder energyProfile;
        public bool takingControlBlipVFX = false;
        /// <summary>
        /// Kept within 0..hpMax by Damage. RegenereConfirm raises it back toward hpMax, and Raz and
        /// OnMorph reset it to 100.
        /// </summary>
        public float hp = 100;
        /// <summary>
        /// Number of Regenere calls a tower that is not KO must wait before hp starts to rise.
        /// StopRegen and Damage set it to 50, so the starting value of 30 only applies until one of
        /// them runs.
        /// </summary>
        public int nextRegenPass = 30;
        /// <summary>
        /// Attack created or reinforced by CreateReinforceAtk. Desactiver on a non-neutral tower,
        /// Raz and OnMorph reset it and drop the reference, so a later call creates a fresh one.
        /// </summary>
        public TowerAttack linkedAtk = null;
        public static int hpMax = 100;
        /// <summary>
        /// Camp that currently holds the tower. NEUTRE stands for an inactive tower, and the static
        /// IsThereActive queries treat any other value as active.
        /// </summary>
        public Camp activation = Camp.NEUTRE;
        /// <summary>
        /// Set back to true by ActiverInhibiteurs, Raz, OnMorph and Desactiver on a formerly active
        /// tower; DesactiverInhibiteurs clears it.
        /// </summary>
        public bool inhibitorsActivated = true;
        public bool fxAff;
        /// <summary>
        /// Follows listeDispo membership through Creer and Detruire, and IsAvailable returns its
        /// negation. It starts true, so an initialised tower that was never created counts as
        /// unavailable.
        /// </summary>
        bool indispo = true;
        public GameObject longDistanceTrigger;
        /// <summary>
        /// Every initialised tower in registration order. Initialisation gives each one an
        /// inUniverseID equal to its index here, which GetByUnivID relies on, and RazALLTours
        /// empties the list outside FENLEREN mode.
        /// </summary>
        public static List<Tour> liste = new List<Tour>();
        /// <summary>
        /// Towers that are being created or are standing. UpdateAllTimersFast only ticks these, so
        /// a tower removed by Detruire no longer regenerates.
        /// </summary>
        public static List<Tour> listeDispo = new List<Tour>();

        /// <summary>
        /// Called when a tower chip changes (ChipCode.OnAnyChange): every tower redraws its colour.
        /// </summary>
        public static void OnTowerChipChanged()
        {
            // Each redraw is non-direct, so once the scene has finished initialising the colours
            // tween over one second.
            foreach (Tour t in liste)
            {
                t.UpdateGraph(false);
            }
        }

        public MiniCarteTour miniCarteT;
        [HideInInspector]
        public TourUHD graphUHD;
        public MeshRenderer meshRenderer;
        private MeshFilter meshFilter;

        public NavmeshCut navmeshCut;

        /// <summary>
        /// Reset to zero whenever Activer hands the tower to a camp.
        /// </summary>
        public int turnsBefore_Redefending = 0;

        private readonly NavmeshBase graph;

        /// <summary>
        /// Regeneration effect spawned lazily by RegenereConfirm when FX are requested. The null
        /// check there prevents a second effect, and StopRegen ends and clears it.
        /// </summary>
        private Fx_Vmap regenSpawnFx;

        /// <summary>
        /// Docking-blocker effect owned by StartDockingBlocker and StopDockingBlocker. At most one
        /// exists, because creation is skipped while this field is set.
        /// </summary>
        private Fx_Vmap dockingBlockerSpawnFx;
        /// <summary>
        /// Shown by UpdateTimer while a guide inside this tower is regenerating its own HP; hidden
        /// otherwise and on Detruire.
        /// </summary>
        public GameObject regenLgFx;

        /// <summary>
        /// Fog-of-war companion. Its material receives the same _Interpolation fades as the tower
        /// material, and Initialisation reparents it next to the tower.
        /// </summary>
        public TourFOW fow;

        /// <summary>
        /// One tick of the per-tower timer, driven by UpdateAllTimersFast for available towers. It
        /// advances regeneration, then shows regenLgFx if any guide inside this tower is
        /// regenerating HP.
        /// </summary>
        private void UpdateTimer()
        {
            if (isRegenerating)
            {
                Regenere(true);
            }

            foreach (LyokoGuide item in LyokoGuide.liste)
            {
                // The first matching guide turns the effect on and returns. Reaching the end of
                // the loop means no guide matched, so the effect is hidden.
                if (item != null && item.inTour && item.univID_accessibleTower == inUniverseID && item.IsRegeneratingHP())
                {
                    regenLgFx.SetActive(true);
                    return;
                }
            }
            regenLgFx.SetActive(false);
        }

        public override void OnMouseExitRaycast()
        {
            base.OnMouseExitRaycast();
        }

        /// <summary>
        /// Returns the territory name of the tower GetPassage links to, or an empty name when there
        /// is no linked tower. GetPassage is evaluated twice.
        /// </summary>
        public string GetPassageNom()
        {
            if (GetPassage() == null)
            {
                return "";
            }
            return GetPassage().GetTerritoire().GetNom();
        }

        public override void OnMouseOverRaycast()
        {
            // Hovering a tower that is not standing shows nothing and leaves the minimap card
            // untouched.
            if (status == VirtualBuildStatus.notCreated || status == VirtualBuildStatus.inDestruction)
            {
                return;
            }
            base.OnMouseOverRaycast();
            miniCarteT.UpdateArt();
            miniCarteT.Appear(false);
        }

        /// <summary>
        /// The blocker effect is shown only while the supercomputer has already docked a tower
        /// during this period and this tower is being built or is standing. Detruire calls this
        /// after setting inDestruction, so there it always stops the effect.
        /// </summary>
        public void CheckTowerDockingBlocker()
        {
            if (GetSuperc().hadOneTowerDocked_duringThisTime)
            {
                if ((status == VirtualBuildStatus.inCreation || status == VirtualBuildStatus.created))
                {
                    StartDockingBlocker();
                    return;
                }
            }
            StopDockingBlocker();
        }

        public static void UpdateAllTimersFast()
        {
            foreach (Tour item in listeDispo)
            {
                item.UpdateTimer();
            }
        }

        /// <summary>
        /// An existing linked attack is reinforced with campOrigine instead of being replaced, so
        /// TA only matters on the first call.
        /// </summary>
        public void CreateReinforceAtk(Camps campOrigine = null, TowerAttackType TA = TowerAttackType.HumanXanatif)
        {
            if (linkedAtk != null)
            {
                linkedAtk.Renforcer(campOrigine);
                return;
            }
            linkedAtk = TowerAttack.Create(this, TA);
        }

        /// <summary>
        /// Maps an end tower of this territory to the opposite end of the target. Sector index 0
        /// links to the target's last tower, and the last index of this territory links to the
        /// target's first. Example: tower 0 facing a target of ten towers returns towerList[9]. Any
        /// middle tower gets null.
        /// </summary>
        private Tour GetLogicTower(Territoire _territoirePassage)
        {
            if (inTerritoireID == 0)
            {
                return _territoirePassage.towerList[_territoirePassage.towerList.Count - 1];
            }
            if (inTerritoireID == GetTerritoire().towerList.Count - 1)
            {
                return _territoirePassage.towerList[0];
            }
            return null;
        }
        /// <summary>
        /// Finds the tower this one leads to across territories. Only standing towers in surface
        /// territories qualify. The candidate list keeps, in listeTerritoires order, each available
        /// non-Carthage territory whose first or last tower is standing.
        /// </summary>
        public Tour GetPassage()
        {
            if (status != VirtualBuildStatus.created)
            {
                return null;
            }
            if (GetTerritoire().tType != TerritoireType.surface)
            {//ce n'est pas une tour terrestre : TERREURDETECTÉE
                return null;
            }
            // Stays 0 when this tower's territory is not among the candidates.
            int z_idTerritoire = 0;
            List<Territoire> z_listeTerritoires = new List<Territoire>();
            Territoire _territoirePassage = null;
            foreach (Territoire item in VarG.scLyoko.listeTerritoires) //determination du territoire a atteindre par le passage
            {
                if (!item.GetIndispo() && item != VarG.carthage)
                {
                    if (item.towerList[0].status == VirtualBuildStatus.created || item.towerList[item.towerList.Count - 1].status == VirtualBuildStatus.created)
                    {
                        if (item == GetTerritoire())
                        {
                            z_idTerritoire = z_listeTerritoires.Count;
                        }
                        z_listeTerritoires.Add(item);
                    }
                }
            }
            if (z_listeTerritoires.Count > 1)//si il n'y a pas au moins 2+ territoires qui ont une tour de chaque cote
            {
                // Index 0 goes to the previous candidate, wrapping to the last; index 9 goes to
                // the next, wrapping to the first. Example: with candidates [A, B, C] and this
                // tower in A, index 0 leads to C and index 9 leads to B.
                if (inTerritoireID == 0)
                {
                    if (z_idTerritoire == 0)
                    {
                        _territoirePassage = z_listeTerritoires[z_listeTerritoires.Count - 1];
                    }
                    else
                    {
                        _territoirePassage = z_listeTerritoires[z_idTerritoire - 1];
                    }
                }
                else if (inTerritoireID == 9)
                {
                    if (z_idTerritoire == z_listeTerritoires.Count - 1)
                    {
                        _territoirePassage = z_listeTerritoires[0];
                    }
                    else
                    {
                        _territoirePassage = z_listeTerritoires[z_idTerritoire + 1];
                    }
                }
            }
            else
            {
                // With a single candidate the passage loops inside this territory, so index 0
                // leads to its own last tower.
                _territoirePassage = GetTerritoire();
            }

            Tour _towerPassage = GetLogicTower(_territoirePassage);
            if (_towerPassage == null)
            {
                return null;
            }
            // If the chosen end tower is not standing or its territory is unavailable, the search
            // falls back to this tower's own territory before the final status check.
            if (_towerPassage.status != VirtualBuildStatus.created || _towerPassage.territoire.GetIndispo())
            {
                _territoirePassage = GetTerritoire();
                _towerPassage = GetLogicTower(_territoirePassage);
            }

            if (_towerPassage.status != VirtualBuildStatus.created)
            {
                return null;
            }
            return _towerPassage;
        }
        /// <summary>
        /// Carthage, reseau and replika_carthage territories use the rooted mesh. Initialisation,
        /// Duplicate and Unduplicate pick the mesh variant from this result.
        /// </summary>
        public bool HasRoots()
        {
            return territoire.tType == TerritoireType.carthage || territoire.tType == TerritoireType.reseau || territoire.tType == TerritoireType.replika_carthage;
        }

        public void Creer(bool direct = false)
        {
            // A standing tower is left alone. A tower already in creation restarts only when
            // direct is set, so a direct call can complete a fade that is still running.
            if (status != VirtualBuildStatus.created && (status != VirtualBuildStatus.inCreation || direct))
            {

                indispo = false;
                listeDispo.Add(this);
                status = VirtualBuildStatus.inCreation;
                if (passage)
                {
                    ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).OnTowerStatusChanged();
                }
                longDistanceTrigger.SetActive(true);
                // Stopping any running fade on both materials first keeps a leftover destruction
                // tween from writing _Interpolation against the new one.
                meshRenderer.material.DOKill();
                fow.meshRenderer.material.DOKill();
                if (direct)
                {
                    // Direct creation jumps both materials to 1 and finishes at once. Otherwise
                    // the tower material tweens to 1 over 5 seconds and EndCreation runs when that
                    // tween completes; the fog tween runs alongside it without a callback.
                    meshRenderer.material.SetFloat("_Interpolation", 1);
                    fow.meshRenderer.material.SetFloat("_Interpolation", 1);
                    EndCreation(direct);
                }
                else
                {
                    meshRenderer.material.DOFloat(1, "_Interpolation", 5).OnComplete(() => { EndCreation(direct); });
                    fow.meshRenderer.material.DOFloat(1, "_Interpolation", 5);
                }
                // The collider turns clicks and hovers back on, and the navmesh cut is enabled for
                // the standing tower.
                gameObject.GetComponent<MeshCollider>().enabled = true;

                UpdateNavMeshCut(true);
            }
        }

        public void Detruire(bool direct = false)
        {
            // Raz runs first, which deactivates the tower and resets health, regeneration,
            // inhibitors and any linked attack before the status changes.
            Raz();
            UpdateNavMeshCut(false);

            // Status becomes inDestruction before the programs are notified, so they and
            // CheckTowerDockingBlocker see the tower as going away.
            status = VirtualBuildStatus.inDestruction;
            CheckTowerDockingBlocker();
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).OnTowerStatusChanged(this);
            ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).OnAnyTowerDestroyed();
            ProgramsF.GetA_SC<PrgMonoscan>().OnTowerEvent(this);
            if (passage)
            {
                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).OnTowerStatusChanged();
            }
            longDistanceTrigger.SetActive(false);
            meshRenderer.material.DOKill();
            fow.meshRenderer.material.DOKill();
            gameObject.GetComponent<MeshCollider>().enabled = false;
            // During a restart or before scene initialisation the method stops here. Guides are
            // not ejected, no fade runs, EndDestruction is not called, and the listeDispo removal
            // below is skipped.
            if (RAZ.restarting || !GameScene.initEnd)
            {
                return;
            }
            foreach (LyokoGuide item in LyokoGuide.liste)
            {
                // Guides inside this tower are sent out, except nested ones.
                if (item.inTour && item.univID_accessibleTower == inUniverseID)
                {
                    if (!item.IsNested())
                    {
                        item.towerProfile.GetOut_Tower(false, false);
                    }
                }
            }
            if (Skidbladnir.instance)
            {
                Skidbladnir.instance.OnTowerDestroyed(this);
            }
            if (direct)
            {
                // Direct destruction hides both materials at -0.05 and finishes at once.
                meshRenderer.material.SetFloat("_Interpolation", -0.05f);
                fow.meshRenderer.material.SetFloat("_Interpolation", -0.05f);
                EndDestruction(direct);
            }
            else
            {
                // With fog of war on, the tower material is hidden immediately and the 7.5-second
                // fade runs on the fog material, starting from 1. Otherwise the tower material
                // fades, starting from 0.7. EndDestruction runs only when the fade completes,
                // while OnKill pins the faded material at -0.05 whenever the tween is killed, for
                // instance by the DOKill in Creer or Raz.
                if (fow.IsFowEnabled())
                {
                    meshRenderer.material.SetFloat("_Interpolation", -0.05f);
                    fow.meshRenderer.material.SetFloat("_Interpolation", 1);
                    fow.meshRenderer.material.DOFloat(-0.05f, "_Interpolation", 7.5f).OnComplete(() => EndDestruction(direct)).OnKill(() => fow.meshRenderer.material.SetFloat("_Interpolation", -0.05f));
                }
                else
                {
                    fow.meshRenderer.material.SetFloat("_Interpolation", -0.05f);
                    meshRenderer.material.SetFloat("_Interpolation", 0.7f);
                    meshRenderer.material.DOFloat(-0.05f, "_Interpolation", 7.5f).OnComplete(() => EndDestruction(direct)).OnKill(() => meshRenderer.material.SetFloat("_Interpolation", -0.05f));
                }
            }
            // Reached only when the scene is initialised and not restarting.
            indispo = true;
            listeDispo.Remove(this);
            regenLgFx.SetActive(false);
        }

        /// <summary>
        /// Final step of destruction, reached from the fade's completion or called directly. It
        /// sets notCreated, tells the scan programs, stops VMap centring if this tower is selected,
        /// and recolours it. Like Detruire, it does nothing during a restart or before
        /// initialisation.
        /// </summary>
        public void EndDestruction(bool direct)
        {
            if (RAZ.restarting || !GameScene.initEnd)
            {
                return;
            }
            meshRenderer.material.SetFloat("_Interpolation", -0.05f);
            fow.meshRenderer.material.SetFloat("_Interpolation", -0.05f);
            status = VirtualBuildStatus.notCreated;
            if (passage)
            {
                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).OnTowerStatusChanged();
            }
            ProgramsF.GetA_SC<PrgSuperscan>().OnTowerDestroyed(inUniverseID);
            ProgramsF.GetA_SC<PrgMonoscan>().OnTowerDestroyed(this);
            if (IsSelected())
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();
            }
            UpdateGraph(direct);
            Holo3D.InstanceLab.lyoko3D.UpdateStatus();
        }
        /// <summary>
        /// KO covers zero hp, a regeneration from KO that is still under way, and any tower that is
        /// not standing. Example: a tower healed from 0 to 40 while regenFromKo is true still
        /// counts as KO.
        /// </summary>
        public bool IsKo()
        {
            return hp == 0 || regenFromKo || status == VirtualBuildStatus.inDestruction || status == VirtualBuildStatus.notCreated;
        }
        /// <summary>
        /// Activation needs a tower that is not KO inside a created territory.
        /// </summary>
        public bool CanBeCalledForActivation()
        {
            return IsKo() == false && territoire.IsCreated();
        }

        /// <summary>
        /// Surface towers can always be scanned; other towers need their supercomputer's shell to
        /// be connected.
        /// </summary>
        public bool IsScanDetectable()
        {
            if (territoire.tType == TerritoireType.surface)
            {
                return true;
            }
            return GetSuperc().IsShellConnected();
        }

        public override Vector3 GetCrdToVirt(bool asWorldCrd = false)
        {
            return crdUtils.GetCrdToVirt(asWorldCrd);
        }
        public bool IsAvailable()
        {
            return !indispo;
        }
        public bool IsActivatedBy(Camp _camp)
        {
            return activation == _camp;
        }

        /// <summary>
        /// True when the guide is inside this tower: it cannot be reached there, so it is the tower
        /// that is targeted.
        /// </summary>
        public bool ShouldAttackTarget(LyokoGuide target)
        {
            return target != null && target.inTour && target.univID_accessibleTower == inUniverseID;
        }

        /// <summary>
        /// A tower collides within 4 units of its position, and only while it is neither gone nor
        /// being destroyed. The Vector3 overload below applies the same rule.
        /// </summary>
        public bool IsCollidingWith(Transform target)
        {
            if (status == VirtualBuildStatus.notCreated || status == VirtualBuildStatus.inDestruction)
            {
                return false;
            }
            return Vector3.Distance(transform.position, target.position) <= 4;
        }

        public bool IsCollidingWith(Vector3 v3)
        {
            if (status == VirtualBuildStatus.notCreated || status == VirtualBuildStatus.inDestruction)
            {
                return false;
            }
            return Vector3.Distance(transform.position, v3) <= 4;
        }

        /// <summary>
        /// Sets the standing status, then notifies the way-tower, skid and monoscan programs and
        /// recolours. Creer calls it at the end of the fade or at once for direct creation, and
        /// TimeSkipAllFromClock calls it to finish a pending creation.
        /// </summary>
        public void EndCreation(bool direct)
        {
            status = VirtualBuildStatus.created;
            if (passage)
            {
                ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).OnTowerStatusChanged();
            }
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).OnTowerStatusChanged(this);
            ProgramsF.GetA_SC<PrgMonoscan>().OnTowerEvent(this);
            UpdateGraph(direct);
            Holo3D.InstanceLab.lyoko3D.UpdateStatus();
        }

        /// <summary>
        /// Only sets the flag and recolours; hp starts rising through later UpdateTimer calls into
        /// Regenere.
        /// </summary>
        public void StartRegen()
        {
            Debug.Log($"tour{inUniverseID} Start REGEN");
            isRegenerating = true;
            UpdateGraph(false);
        }

        /// <summary>
        /// Clears both regeneration flags and resets the countdown to 50, so the next regeneration
        /// of a tower that is not KO waits 50 passes before healing.
        /// </summary>
        public void StopRegen()
        {
            isRegenerating = false;
            regenFromKo = false;
            nextRegenPass = 50;
            if (regenSpawnFx != null)
            {
                regenSpawnFx.EndAnim();
                regenSpawnFx = null;
            }
            miniCarteT.UpdateArt();
        }

        /// <summary>
        /// Adds 3 × Time.deltaTime per call. At a delta of 0.02 s a tower gains 0.06 hp per call,
        /// so it climbs from 0 to 100 in about 1667 calls. Reaching hpMax stops regeneration and
        /// snaps hp to exactly hpMax.
        /// </summary>
        private void RegenereConfirm(bool withFX = false)
        {
            if (withFX && regenSpawnFx == null)
            {
                regenSpawnFx = Fx_Vmap.Create(FxType.towerRegen, transform.position, GetTerritoire(), gameObject.layer, gameObject);
                UpdateRegenMesh();
            }
            hp += Time.deltaTime * 3;
            // Clamp returns hpMax for any value at or above it, so an overshoot such as 100.04
            // also ends the regeneration.
            if (Mathf.Clamp(hp, 0, hpMax) == hpMax)
            {
                StopRegen();
                hp = hpMax;
                Debug.Log($"tour{inUniverseID}" + "regénérée au maximum");
                UpdateGraph(false);
            }
        }
        /// <summary>
        /// A tower that is not KO first burns down nextRegenPass: from 50 it decrements on 50 calls
        /// and heals from the 51st. A KO tower heals on every call.
        /// </summary>
        public void Regenere(bool _withFX = false)
        {
            if (!regenFromKo)
            {//SI CETTE TOUR N'EST PAS KO
                Debug.Log($"nextRegenPass{nextRegenPass}");
                if (nextRegenPass == 0)
                {
                    RegenereConfirm(_withFX);
                }
                else
                {
                    nextRegenPass--;
                }
            }
            else
            {//SINON, SI CETTE TOUR EST KO
                RegenereConfirm(_withFX);
            }
        }

        /// <summary>
        /// Applies a hit, clamps hp to 0..hpMax and decides the regeneration state. A value of zero
        /// or less is logged but still applied, and the clamp keeps any result within range.
        /// </summary>
        public void Damage(float a = 0, bool withFX = false)
        {
            if (a <= 0)
            {
                Debug.LogError("attaqueTrop basse sur la tour");
            }

            // A hit during a regeneration that is not from KO restarts its 50-pass wait.
            if (isRegenerating && regenFromKo == false)
            {
                nextRegenPass = 50;
            }

            hp -= a;
            hp = Mathf.Clamp(hp, 0, hpMax);

            // A tower left at full hp changes nothing further and spawns no hit effect.
            if (hp < hpMax)
            {
                if (hp == 0)
                {   //si vient tout juste d'etre KO

                    // Only the first drop to zero acts: Skidbladnir is told, the tower turns
                    // neutral, guides inside are sent out and a regeneration from KO starts. If a
                    // regeneration that is not from KO is already running, this block is skipped
                    // and that regeneration goes on with its countdown.
                    if (!isRegenerating && !regenFromKo)
                    {
                        Skidbladnir.instance.OnTowerKo(this);
                        Desactiver(Camp.NEUTRE);
                        regenFromKo = true;

                        foreach (LyokoGuide item in LyokoGuide.liste)
                        {
                            if (item.inTour && item.univID_accessibleTower == inUniverseID)
                            {
                                item.towerProfile.GetOut_Tower(false, false);
                            }
                        }
                        StartRegen();
                    }

                }
                else if (regenFromKo)
                {   //si etait KO et vient de recevoir des degats

                    // A tower regenerating from KO that is hit again while above zero loses its KO
                    // regeneration and restarts as an ordinary one with a 50-pass wait. Example:
                    // healed back to 20 and hit for 5, it sits at 15 and waits 50 passes.
                    regenFromKo = false;
                    nextRegenPass = 50;
                    StartRegen();
                }

                if (withFX)
                {
                    Fx_Vmap.Create(FxType.towerAttacked, transform.position, GetTerritoire(), gameObject.layer, gameObject);
                }
                
            }
        }

        /// <summary>
        /// Instant full heal, skipped for towers that are not standing. The direct UpdateGraph sets
        /// the colours without a tween.
        /// </summary>
        public void RegenDirect()
        {
            if (status == VirtualBuildStatus.inDestruction || status == VirtualBuildStatus.notCreated)
            {
                return;
            }

            StopRegen();
            hp = hpMax;
            UpdateGraph(true);
        }

        /// <summary>
        /// Recolours the tower material and UHD smoke from its state: the KO colour and black smoke
        /// when IsKo holds, otherwise the activation camp's colours. Before scene initialisation
        /// the change is forced to be instant; a direct call uses a 0-second tween instead of 1
        /// second.
        /// </summary>
        public void UpdateGraph(bool direct)
        {
            if (RAZ.restarting || VarG.isQuittingApplication) { return; }
            if (GameScene.initEnd == false) { direct = true; }
            float dirTime = 1;
            if (direct)
            {
                dirTime = 0;
            }
            if (IsKo())
            {
                // Killing existing tweens on the material first keeps an earlier colour tween from
                // overriding the new target.
                gameObject.GetComponent<MeshRenderer>().material.DOKill();
                gameObject.GetComponent<MeshRenderer>().material.DOColor(ColorParameterList.instance.towerKo, "_AlbedoColor", dirTime);
                gameObject.GetComponent<MeshRenderer>().material.DOColor(ColorParameterList.instance.towerKo, "_EdgeColor", dirTime);
                if (graphUHD)
                {
                    ParticleSystem.MainModule particlesMain = graphUHD.particlesSmoke.main;
                    particlesMain.startColor = Color.black;
                }
            }
            else
            {
                gameObject.GetComponent<MeshRenderer>().material.DOKill();
                gameObject.GetComponent<MeshRenderer>().material.DOColor(Camps.GetByName(activation).towerColorVmap, "_AlbedoColor", dirTime);
                gameObject.GetComponent<MeshRenderer>().material.DOColor(Camps.GetByName(activation).towerColorVmap, "_EdgeColor", dirTime);
                if (graphUHD)
                {
                    ParticleSystem.MainModule particlesMain = graphUHD.particlesSmoke.main;
                    particlesMain.startColor = new ParticleSystem.MinMaxGradient(Camps.GetByName(activation).towerColorUHD);
                }
            }
            miniCarteT.UpdateArt();
        }

        public void ActiverInhibiteurs()
        {
            inhibitorsActivated = true;
        }

        public void DesactiverInhibiteurs()
        {
            // The message appears only when inhibitors go from on to off, not on repeated calls.
            if (inhibitorsActivated)
            {
                MSG.Aff_OnCurrent("desactiverInhib", MSGcolor.blue);
            }
            inhibitorsActivated = false;
        }

        /// <summary>
        /// Compares the minor and dominant camps of the energy profile. A blip in the dominant
        /// camp's colour fires when both camps have positive energy and at least one of them is a
        /// non-neutral camp other than the current holder; equal camps and all other cases clear
        /// the flag. PriseDeControle runs after every case.
        /// </summary>
        public void TestPriseDeControle()
        {
            Debug.Log("energyProfile.GetCampMineur_energie() " + energyProfile.GetCampMineur_energie().ToString());
            Debug.Log("energyProfile.GetCampDominant_energie() " + energyProfile.GetCampDominant_energie().ToString());
            Debug.Log("energyProfile.GetCampDominant_name() " + energyProfile.GetCampDominant_name().ToString());
            Debug.Log("activation " + activation.ToString());
            if (energyProfile.GetCampMineur_name() == energyProfile.GetCampDominant_name())
            {
                takingControlBlipVFX = false;
            }
            else if (energyProfile.GetCampMineur_energie() > 0 && energyProfile.GetCampDominant_energie() > 0
                && ((energyProfile.GetCampDominant_name() != activation && energyProfile.GetCampDominant_name() != Camp.NEUTRE)
                || (energyProfile.GetCampMineur_name() != activation && energyProfile.GetCampMineur_name() != Camp.NEUTRE)))
            {
                takingControlBlipVFX = true;
                Fx_Vmap blipFx = Fx_Vmap.Create(FxType.towerBlip, transform.position, GetTerritoire(), gameObject.layer, gameObject);
                blipFx.SetColor(Camps.GetByName(energyProfile.GetCampDominant_name()).towerColorVmap);
                blipFx.SetRotation(transform.rotation);
                Debug.Log("TestPriseDeControle-Activation Actuelle : " + activation.ToString());
                Debug.Log("TestPriseDeControle-Nouveau Camp Dominant : " + energyProfile.GetCampDominant_name().ToString());
            }
            else
            {
                takingControlBlipVFX = false;
            }
            PriseDeControle();
        }

        private void PriseDeControle()
        {
            // The dominant camp takes the tower when it is not already the holder and its energy
            // is at least the minor camp's, so a tie goes to the dominant camp.
            if (energyProfile.GetCampDominant_name() != activation && energyProfile.GetCampDominant_energie() >= energyProfile.GetCampMineur_energie())
            {
                Activer(energyProfile.GetCampDominant_name());
            }
        }

        private void Activer(Camp acteur)
        {
            // A camp that already holds the tower returns at once.
            if (activation == acteur)
            {
                return;
            }

            // Analytics are sent only outside the editor and only for non-neutral camps. The
            // sector label is 1-based, so index 0 reports as 1.
            if (!Application.isEditor)
            {
                if (acteur != Camp.NEUTRE)
                {
                    Analytics.CustomEvent("towerActivationPost36X", new Dictionary<string, object>
                {
                    { "towerSectorID", (inTerritoireID + 1).ToString() + "_" + GetTerritoire().GetNom()},
                    { "sector", GetTerritoire().GetNom()},
                    { "par", acteur}
                });
                }
            }

            Debug.Log("Tour : " + acteur.ToString() + " " + GetDisplayableID_perSector() + "_" + GetTerritoire().sectorID);
            // A takeover by JEREMIE resets any linked attack.
            if (acteur == Camp.JEREMIE)
            {
                if (linkedAtk != null)
                {
                    linkedAtk.Raz();
                }
            }
            // Xana taking the tower used for journal decryption resets that program.
            if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.SC).tourDecryptage == this)
            {
                if (acteur == Camp.XANA)
                {
                    ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.SC).Raz_FromRestart();
                }
            }
            // Unless the story constant allows several Xana towers, Xana is refused when it
            // already holds any tower anywhere, and Desactiver is called instead. This tower is
            // not yet Xana's at this point, so only other towers count.
            if (acteur == Camp.XANA && !StoryConstantList.GetREF(StoryConstantType.xanaCanActivateMultipleTowers_InSameWorld).IsOn() && IsThereActiveAnywhere(Camp.XANA))
            {
                MSG.Aff("xanadesactive", OSTarget.SC, MSGcolor.blue);
                Desactiver(Camp.NEUTRE);
            }
            else
            {
                // Accepted takeover: the holder changes, the energy profile is told, the colours
                // update, and auto-superscan and ultrascan show this tower when installed.
                turnsBefore_Redefending = 0;
                activation = acteur;
                Debug.Log("tour " + inUniverseID.ToString() + " activée par " + acteur.ToString());
                takingControlBlipVFX = false;
                energyProfile.RendreEnergie(true, false);
                UpdateGraph(false);
                if (ProgramsF.GetA_SC<PrgSuperscan>().installed && ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
                {
                    ProgramsF.GetA_SC<PrgSuperscan>().DisplayTower(inUniverseID);
                }
                if (ProgramsF.GetA_SC<PrgUltrascan>().installed)
                {
                    ProgramsF.GetA_SC<PrgUltrascan>().DisplayTower(inUniverseID);
                }

                ProgramsF.GetA_SC<PrgMonoscan>().OnTowerEvent(this);

                Camps.xana.hiveMind.REACT_OnTowerActived(this);

                // The no-virtualisation zone animation plays only while the camera follows this
                // tower: on for Xana, off for other camps.
                if (acteur == Camp.XANA)
                {
                    if (VmapCam.instance.rtsCam.FollowTarget == transform)
                    {
                        noVirtZone.AnmDisplay(true);
                    }
                }
                else
                {
                    if (VmapCam.instance.rtsCam.FollowTarget == transform)
                    {
                        noVirtZone.AnmDisplay(false);
                    }
                }
            }
            // These calls run after either branch, including a refused Xana takeover.
            if (acteur == Camp.XANA)
            {
                VarG.skidbladnir.OnTowerActivated_ByXana(this);
            }
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).OnTowerStatusChanged(this);
            miniCarteT.UpdateArt();
        }



        /// <summary>
        /// Moves the tower to newActivateur, normally NEUTRE. It returns at once if the tower
        /// already holds that camp or the application is quitting.
        /// </summary>
        public void Desactiver(Camp newActivateur = Camp.NEUTRE)
        {
            if (activation == newActivateur)
            {
                return;
            }
            if (VarG.isQuittingApplication) { return; }
            Camp anc_activation = activation;

            Debug.Log("Desactiver " + anc_activation.ToString());
            if (anc_activation != Camp.NEUTRE)
            {//si n'etait pas neutre, cela signifie quelle etait active

                // The linked attack is reset and dropped, so a later activation starts without
                // one.
                if (linkedAtk != null)
                {
                    linkedAtk.Raz();
                    linkedAtk = null;
                }
                Debug.Log("Desactiver 2 " + anc_activation.ToString());
                // Leaving Xana hides the no-virtualisation zone; it is shown again below only when
                // Xana is also the new holder.
                if (anc_activation == Camp.XANA)
                {//si etait active par xana

                    noVirtZone.AnmDisplay(false);
                    noVirtZone.gameObject.SetActive(false);
                }

                if (newActivateur == Camp.XANA)
                {
                    noVirtZone.gameObject.SetActive(true);
                    if (VmapCam.instance.rtsCam.FollowTarget == transform)
                    {
                        noVirtZone.AnmDisplay(true);
                    }
                }
                else
                {
                    noVirtZone.gameObject.SetActive(false);
                }

                // Energy is returned with the flags (true, true), whereas Activer passes (true,
                // false).
                energyProfile.RendreEnergie(true, true);
                activation = newActivateur;

                if (VarG.isQuittingApplication == false)
                {
                    ProgramsF.GetA_SC<PrgSuperscan>().AlerteDesactivation(inUniverseID, anc_activation);
                    ProgramsF.GetA_SC<PrgMonoscan>().OnTowerEvent(this);
                }
                takingControlBlipVFX = false;
                Debug.Log("DESACTIVE tour" + inUniverseID.ToString());
                // Losing Xana also informs the danger algorithm for Replika supercomputers and
                // informs Xana's hive mind.
                if (anc_activation == Camp.XANA)
                {
                    if (GetSuperc().IsReplika())
                    {
                        DangerLevelAlgorithm_TMap.instance.OnXanaReplikaTowerDeactivated();
                    }
                    Camps.xana.hiveMind.REACT_OnTowerFullyDeactivated(this);
                }
                // After any deactivation of an active tower, inhibitors are switched back on and
                // Skidbladnir is told.
                ActiverInhibiteurs();
                VarG.skidbladnir.OnTowerFullyDeactivated(this);
            }
            else
            {//si etait neutre
                // From a neutral tower this branch only hides the zone; activation itself is not
                // assigned here.
                noVirtZone.gameObject.SetActive(false);
            }

            if (VarG.isQuittingApplication == false)
            {
                // An open inhibitor window showing this tower is closed.
                if (ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC).t == this)
                {
                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.SC).CloseWin(false);
                }
                ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).OnTowerStatusChanged(this);
                ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.SC).OnAnyTowerDeactivated();
            }

            UpdateGraph(false);
        }

        /// <summary>
        /// Sends every registered tower back to NEUTRE; towers that are already neutral return
        /// early inside Desactiver.
        /// </summary>
        public static void DesactiverAll()
        {
            foreach (Tour item in liste)
            {
                item.Desactiver(Camp.NEUTRE);
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failing one decides the outcome and, with
        /// _withAnomalies, the anomaly shown. A non-Lyoko supercomputer needs a connected virtual
        /// shell; then no tower may have docked during this period; then the tower must not be KO;
        /// then it must not be held by Xana. Example: a KO Xana tower reports the damaged-tower
        /// message.
        /// </summary>
        public bool CanSustainSkidDocking(bool _withAnomalies)
        {
            if (GetSuperc() != VarG.scLyoko)
            {
                if (PrgVirtualShell.GetByMV(GetSuperc(), true) == null || !GetSuperc().IsShellConnected())
                {
                    if (_withAnomalies)
                    {
                        PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("cannotDockNoVirtualShell"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC), true, default(System.TimeSpan));
                    }
                    return false;
                }
            }
            if (GetSuperc().hadOneTowerDocked_duringThisTime)
            {
                if (_withAnomalies)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("cannotDockAgainDuringThisTime"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC), true, default(System.TimeSpan));
                }
                return false;
            }
            if (IsKo())
            {
                if (_withAnomalies)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("cannotDockToDamagedTower"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC), true, default(System.TimeSpan));
                }
                return false;
            }
            if (IsActivatedBy(Camp.XANA))
            {
                if (_withAnomalies)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("cannotDockXana"), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC), true, default(System.TimeSpan));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// On a neutral tower the earth code needs the CD program to have materAelita selected;
        /// without it a message is shown and the action fails. With it, the action succeeds,
        /// analytics are sent outside the editor and devirtualisation starts. A tower held by XANA,
        /// JEREMIE or HOPPER refuses with a message.
        /// </summary>
        public void SendEarthCode()
        {
            switch (activation)
            {
                case Camp.NEUTRE:
                    if (ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.selectedType != CdContentType.materAelita)
                    {
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        TowerInterior3D.Action_codeTerre(false);
                        return;
                    }
                    TowerInterior3D.Action_codeTerre(true);
                    if (!Application.isEditor)
                    {
                        Analytics.CustomEvent("earthCode", new Dictionary<string, object>
                        {
                            { "towerSectorID", (inTerritoireID + 1).ToString() + "_" + GetTerritoire().GetNom()},
                            { "sector", GetTerritoire().GetNom()}
                        });
                    }
                    ProgramsF.GetA_SC<PrgTransition>().Commencer_devirt();
                    VarG.aelita.SetInDevirt(true, DevirtOriginType.NONE, DevirtForceType.NONE);
                    break;
                case Camp.XANA:
                case Camp.JEREMIE:
                case Camp.HOPPER:
                    MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetWord("tour") + " " + MSG.GetWord("activated"), OSTarget.SC, MSGcolor.blue);
                    TowerInterior3D.Action_codeTerre(false);
                    break;
            }
        }

        /// <summary>
        /// Creates the blocker effect only when none exists, so repeated calls keep a single
        /// effect, and gives it the current tower mesh.
        /// </summary>
        public void StartDockingBlocker()
        {
            Debug.Log($"tour{inUniverseID}" + " Start DOCKBLOCK");
            if (dockingBlockerSpawnFx == null)
            {
                dockingBlockerSpawnFx = Fx_Vmap.Create(FxType.towerDockingBlocker, transform.position, GetTerritoire(), gameObject.layer, gameObject);
                UpdateDockingBlockerMesh();
            }
        }

        /// <summary>
        /// Copies the current mesh, single or doubled, onto the effect's child mesh filter so the
        /// effect matches the tower.
        /// </summary>
        public void UpdateDockingBlockerMesh()
        {
            if (dockingBlockerSpawnFx != null)
            {
                dockingBlockerSpawnFx.GetComponentInChildren<MeshFilter>().mesh = meshFilter.mesh;
            }
        }

        /// <summary>
        /// Same mesh copy for the regeneration effect, on the effect's own filter. Duplicate and
        /// Unduplicate call this one but not the docking-blocker version.
        /// </summary>
        public void UpdateRegenMesh()
        {
            if (regenSpawnFx != null)
            {
                regenSpawnFx.GetComponent<MeshFilter>().mesh = meshFilter.mesh;
            }
        }

        /// <summary>
        /// Swaps in the doubled mesh of the same root variant and refreshes the regeneration
        /// effect's mesh.
        /// </summary>
        public void Duplicate()
        {
            isDuplicated = true;
            if (HasRoots())
            {
                meshFilter.mesh = GameSceneData.instance.tour3D_withRoots_DOUBLED;
            }
            else
            {
                meshFilter.mesh = GameSceneData.instance.tour3D_noRoots_DOUBLED;
            }
            UpdateRegenMesh();
        }

        /// <summary>
        /// Restores the single mesh of the matching variant, the same one Initialisation loads.
        /// </summary>
        public void Unduplicate()
        {
            isDuplicated = false;
            if (HasRoots())
            {
                meshFilter.mesh = GameSceneData.instance.tour3D_withRoots;
            }
            else
            {
                meshFilter.mesh = GameSceneData.instance.tour3D_noRoots;
            }
            UpdateRegenMesh();
        }

        /// <summary>
        /// Gives _mf the mesh this tower is currently showing.
        /// </summary>
        public void CopyTowerMeshTo(MeshFilter _mf)
        {
            _mf.mesh = meshFilter.mesh;
        }

        /// <summary>
        /// Resets the tower for a new placement and moves it and its fog to _t. The attack is
        /// dropped first, then RegenDirect restores hp and stops regeneration. The fog is marked
        /// unanalysed and updated with the Replika-entry rule, and both transforms are moved
        /// because the fog is a sibling of the tower, not a child.
        /// </summary>
        public void OnMorph(Transform _t)
        {
            if (linkedAtk != null)
            {
                linkedAtk.Raz();
                linkedAtk = null;
            }
            RegenDirect();
            ActiverInhibiteurs();
            indispo = false;
            hp = 100;
            takingControlBlipVFX = false;
            fow.analyzedOnce = false;
            fow.DoUpdate(fow.ShouldFowOnEnteringReplika());
            transform.position = _t.position;
            transform.rotation = _t.rotation;
            fow.transform.position = _t.position;
            fow.transform.rotation = _t.rotation;
        }

        public override void Raz()
        {
            // Base reset, then deactivation, fade handling, and a reset of energy, health, fog
            // analysis, inhibitors, regeneration and attack. Detruire relies on this to leave the
            // tower neutral at full health before destruction starts.
            base.Raz();
            //desactiver
            Desactiver();
            //demmaterialise
            if (status == VirtualBuildStatus.inDestruction)
            {
                // During destruction, DOKill(true) jumps the fade to its end so that its
                // completion callback, EndDestruction, runs. Any other fade, such as a creation,
                // is killed where it stands without its callback.
                meshRenderer.material.DOKill(true);
                fow.meshRenderer.material.DOKill(true);
            }
            else
            {
                meshRenderer.material.DOKill(false);
                fow.meshRenderer.material.DOKill(false);
            }
            //raz dépense d'énergie
            energyProfile.Raz();
            //raz vie
            hp = 100;
            fow.analyzedOnce = false;
            //raz inhibiteurs
            inhibitorsActivated = true;
            StopRegen();
            indispo = false;
            takingControlBlipVFX = false;
            //supprimer attaque
            if (linkedAtk != null)
            {
                linkedAtk.Raz();
                linkedAtk = null;
            }
        }

        /// <summary>
        /// With fromFENLEREN, towers held by JEREMIE are kept untouched and the lists stay intact.
        /// Otherwise every tower is reset and both static lists are emptied, so Initialisation has
        /// to register the towers again.
        /// </summary>
        public static void RazALLTours(bool fromFENLEREN = false)
        {
            foreach (Tour item in liste)
            {
                // Fog analysis is cleared on every tower in both modes, and TourFOW.UpdateFows
                // runs once at the end.
                item.fow.analyzedOnce = false;
                // In FENLEREN mode only Raz's own tween handling applies; the full mode also kills
                // the tower material tweens before calling Raz.
                if (fromFENLEREN && item.activation != Camp.JEREMIE)
                {
                    item.Raz();
                }
                if (!fromFENLEREN)
                {
                    item.meshRenderer.material.DOKill();
                    item.Raz();
                }
            }
            if (!fromFENLEREN)
            {
                liste.Clear();
                listeDispo.Clear();
            }
            TourFOW.UpdateFows();
        }



        /// <summary>
        /// NEUTRE works as a wildcard meaning any non-neutral holder, while any other camp must
        /// match exactly. Example: with one tower held by HOPPER, NEUTRE and HOPPER give true and
        /// XANA gives false.
        /// </summary>
        public static bool IsThereActiveAnywhere(Camp _camp)
        {
            bool result = false;
            foreach (Tour item in Tour.liste)
            {
                if (_camp == Camp.NEUTRE)
                {
                    if (item.activation != Camp.NEUTRE)
                    {
                        result = true;
                        break;
                    }
                }
                else
                {
                    if (item.activation == _camp)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same test, limited to towers whose supercomputer reports IsLyoko.
        /// </summary>
        public static bool IsThereActiveInsideLyoko(Camp _camp = Camp.NEUTRE)
        {
            bool result = false;
            foreach (Tour item in Tour.liste)
            {
                if (item.GetSuperc().IsLyoko())
                {
                    if (_camp == Camp.NEUTRE)
                    {
                        if (item.activation != Camp.NEUTRE)
                        {
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        if (item.activation == _camp)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same test, limited to towers whose supercomputer is not VarG.scLyoko.
        /// </summary>
        public static bool IsThereActiveOutsideLyoko(Camp _camp = Camp.NEUTRE)
        {
            bool result = false;
            foreach (Tour item in Tour.liste)
            {
                if (item.GetSuperc() != VarG.scLyoko)
                {
                    if (_camp == Camp.NEUTRE)
                    {
                        if (item.activation != Camp.NEUTRE)
                        {
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        if (item.activation == _camp)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same test, limited to towers whose supercomputer is _sc.
        /// </summary>
        public static bool IsThereActiveIn(Camp _camp = Camp.NEUTRE, Supercalculateur _sc = null)
        {
            bool result = false;
            foreach (Tour item in Tour.liste)
            {
                if (item.GetSuperc() == _sc)
                {
                    if (_camp == Camp.NEUTRE)
                    {
                        if (item.activation != Camp.NEUTRE)
                        {
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        if (item.activation == _camp)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same test over every tower whose supercomputer is not _sc.
        /// </summary>
        public static bool IsThereActiveBut(Camp _camp = Camp.NEUTRE, Supercalculateur _sc = null)
        {
            bool result = false;
            foreach (Tour item in Tour.liste)
            {
                if (item.GetSuperc() != _sc)
                {
                    if (_camp == Camp.NEUTRE)
                    {
                        if (item.activation != Camp.NEUTRE)
                        {
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        if (item.activation == _camp)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Unlike the IsThereActive queries, NEUTRE is not a wildcard here and yields an empty
        /// list.
        /// </summary>
        public static List<Tour> ReturnActiveTowers(Camp _camp)
        {
            List<Tour> r = new List<Tour>();
            if (_camp == Camp.NEUTRE) { return r; }
            foreach (Tour item in Tour.liste)
            {
                if (item.activation == _camp)
                {
                    r.Add(item);
                }
            }
            return r;
        }
        /// <summary>
        /// Same selection as ReturnActiveTowers but returns inUniverseID values. NEUTRE also yields
        /// an empty list, through the check inside the loop.
        /// </summary>
        public static List<int> ReturnActiveTowersInt(Camp _camp)
        {
            List<int> r = new List<int>();
            foreach (Tour item in Tour.liste)
            {
                if (item.activation == _camp && _camp != Camp.NEUTRE)
                {
                    r.Add(item.inUniverseID);
                }
            }
            return r;
        }
        /// <summary>
        /// True when some active tower held by _camp is also the tower that Xana's utilities
        /// regularly send energy to for that tower's supercomputer.
        /// </summary>
        public static bool IsActiveTowerTakenByXana(Camp _camp)
        {
            foreach (Tour item in GetListeToursActives())
            {
                if (item.IsActivatedBy(_camp))
                {
                    if (Camps.xana.utils.GetSendEnergyRegularlyTo(item.GetSuperc()) == item)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// liste is indexed by inUniverseID, so the lookup is direct. An ID of -1, or one at or
        /// past Count, returns null with a critical message unless canBeNull is set; when p is
        /// given, it is added to the message as the caller's origin.
        /// </summary>
        public static Tour GetByUnivID(int idUniv, System.Type p = null, bool canBeNull = false)
        {
            if (idUniv == -1 || idUniv >= Tour.liste.Count)
            {
                if (!canBeNull)
                {
                    if (p == null)
                    {
                        MSG.AffCriticalInfo("error trying to get tower of univ ID: " + idUniv.ToString());
                    }
                    else
                    {
                        MSG.AffCriticalInfo("error trying to get tower of univ ID: " + idUniv.ToString() + " origin = " + p);
                    }
                }
                return null;
            }
            else
            {
                return Tour.liste[idUniv];
            }
        }
        /// <summary>
        /// Linear search for the first tower whose 0-based sector index and territory name both
        /// match.
        /// </summary>
        public static Tour GetTourBy_IDsecteurterritoireName(uint IDDESECTEUR, string territoireNAME)
        {
            foreach (Tour item in Tour.liste)
            {
                if (item.inTerritoireID == IDDESECTEUR && item.GetTerritoire().GetNom() == territoireNAME)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Every tower whose holder is not NEUTRE, in liste order.
        /// </summary>
        public static List<Tour> GetListeToursActives()
        {
            List<Tour> r = new List<Tour>();
            foreach (Tour item in liste)
            {
                if (item.activation != Camp.NEUTRE)
                {
                    r.Add(item);
                }
            }
            return r;
        }

        /// <summary>
        /// Applies the fog time-skip to each tower and refreshes all fogs after each one.
        /// </summary>
        public static void FowALL_StoryReset()
        {
            foreach (Tour item in liste)
            {
                item.fow.OnTimeSkip();
                TourFOW.UpdateFows();
            }
        }

        /// <summary>
        /// Fast-forwards every tower: JEREMIE and HOPPER lose their towers, regenerations finish at
        /// once and creations in progress end instantly, while Xana activations stay. Each fog gets
        /// its time-skip, and all fogs refresh after each tower.
        /// </summary>
        public static void TimeSkipAllFromClock()
        {
            foreach (var item in liste)
            {
                if (item.IsActivatedBy(Camp.JEREMIE))
                {
                    item.Desactiver(Camp.NEUTRE);
                }
                if (item.IsActivatedBy(Camp.HOPPER))
                {
                    item.Desactiver(Camp.NEUTRE);
                }
                if (item.isRegenerating)
                {
                    item.RegenDirect();
                }
                if (item.status == VirtualBuildStatus.inCreation)
                {
                    item.meshRenderer.material.SetFloat("_Interpolation", 1);
                    item.fow.meshRenderer.material.SetFloat("_Interpolation", 1);
                    item.EndCreation(true);
                }
                item.fow.OnTimeSkip();
                TourFOW.UpdateFows();
            }
        }
        /// <summary>
        /// Only a left click on a tower that is standing or being created goes further. A double
        /// click on the tower the camera already follows also shows it in the superscan when it is
        /// not the one displayed, and every accepted click centres the VMap on the tower.
        /// </summary>
        public override void OnMouseDownRaycast(bool isDoubleClick = false, bool isRight = false, bool isLeft = false)
        {
            bool z_end = false;
            if (isLeft == false)
            {
                z_end = true;
            }
            if (status == VirtualBuildStatus.notCreated)
            {
                z_end = true;
            }
            if (status == VirtualBuildStatus.inDestruction)
            {
                z_end = true;
            }
            if (z_end == true)
            {
                return;
            }
            if (isDoubleClick)
            {
                if (VmapCam.instance.rtsCam.FollowTarget == transform)
                {
                    if (inUniverseID != ProgramsF.GetA_SC<PrgSuperscan>().IDUniv_tour_aff)
                    {
                        ProgramsF.GetA_SC<PrgSuperscan>().DisplayTower(inUniverseID);
                    }
                }
            }
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Centrer(this);
        }
        /// <summary>
        /// Works only while the VMap is open. Returns the selected tower, otherwise the tower
        /// holding a selected guide, and null when neither exists.
        /// </summary>
        static public Tour GetVmapTower()
        {
            if (ProgramsF.GetA_SC<PrgVMap>().IsOpen(true))
            {
                foreach (Tour item in liste)
                {
                    if (item.IsSelected())
                    {
                        return item;
                    }
                }
                foreach (LyokoGuide lg in LyokoGuide.liste)
                {
                    if (lg != null)
                    {
                        if (lg.IsSelected() && lg.inTour)
                        {
                            return GetByUnivID(lg.univID_accessibleTower);
                        }
                    }

                }
            }
            return null;
        }
        /// <summary>
        /// Hides both materials at -0.05, the starting point of the creation fade.
        /// </summary>
        public void SetReadyForCreation()
        {
            meshRenderer.material.SetFloat("_Interpolation", -0.05f);
            fow.meshRenderer.material.SetFloat("_Interpolation", -0.05f);
        }

        /// <summary>
        /// Enables or disables the cut, then after world initialisation checks that some A* graph
        /// matches this territory: the graph's name with RecastGraph removed must appear, ignoring
        /// case, in the territory name. Example: a graph called DesertRecastGraph matches a
        /// territory whose name contains desert. No match only logs an error, and never for
        /// Replika.
        /// </summary>
        public void UpdateNavMeshCut(bool onOff)
        {
            navmeshCut.enabled = onOff;

            if (GameScene.worldsInitialized)
            {
                bool z_okgraph = false;
                foreach (var item in AstarPath.active.graphs)
                {
                    if (GetTerritoire().GetNom().ToLower().Contains(item.name.Replace("RecastGraph", "").ToLower()))
                    {
                        z_okgraph = true;
                    }
                }
                if (!z_okgraph && !GetSuperc().IsReplika())
                {
                    Debug.LogError("NavmeshCut error - sector '" + GetTerritoire().GetNom() + "' not found FOR TOWER sectorID " + inTerritoireID);
                }
            }
        }

        /// <summary>
        /// Ends and forgets the blocker effect; a second call does nothing.
        /// </summary>
        public void StopDockingBlocker()
        {
            if (dockingBlockerSpawnFx != null)
            {
                dockingBlockerSpawnFx.EndAnim();
                dockingBlockerSpawnFx = null;
            }
        }

        //debug Unity only ********************************

        private void DBG_DoFullRegen()
        {
            RegenDirect();
        }
        private void DBG_DoRegen()
        {
            Regenere(true);
        }
        private void DBG_DoDetruire()
        {
            Detruire();
        }
        private void DBG_Create()
        {
            Creer();
        }
        private void DBG_Damage()
        {
            Damage(15);
        }

        /// <summary>
        /// Damage of 100 clamps hp to 0 from any value, which triggers the KO path on a first drop
        /// to zero.
        /// </summary>
        private void DBG_SetKO()
        {
            Damage(100, false);
        }

        /// <summary>
        /// Goes through Xana's own activation path rather than the private Activer.
        /// </summary>
        private void DBG_ActivateXana()
        {
            Camps.xana.ActiverTourFinal(this, false, TowerAttackType.NONE);
        }

        private void DBG_CodeLyoko()
        {
            Desactiver();
        }

        /// <summary>
        /// Must run before any other method: it fetches the renderer, filter and navmesh cut,
        /// builds crdUtils and energyProfile, and registers the tower. Names use the 1-based sector
        /// number, so idDeTerritoire 0 gives tour1. The tower and fog start hidden at -0.05 and
        /// stay out of listeDispo until Creer.
        /// </summary>
        public Tour Initialisation(Territoire t, int idDeTerritoire, Camp _camp)
        {
            // A static object only triggers a logged error; setup continues.
            if (gameObject.isStatic)
            {
                Debug.LogError("les tours ne doivent pas être statiques pour que le navmeshCut puisse être pris en compte (par le tileHandler) si on le désactive et ainsi se reboucher");
            }
            meshRenderer = GetComponent<MeshRenderer>();
            meshRenderer.material.SetFloat("_Interpolation", -0.05f);
            fow.meshRenderer.material.SetFloat("_Interpolation", -0.05f);
            meshFilter = GetComponent<MeshFilter>();
            crdUtils = new TourCrdUtils(this);
            elementType = ElementTypes.Tour;
            miniCarteT.line.gameObject.SetActive(true);
            name = "tour" + (idDeTerritoire + 1).ToString();
            nom = "tour" + (idDeTerritoire + 1).ToString();
            nomTraduit = MSG.GetWord("tour") + " " + (idDeTerritoire + 1).ToString();
            SetTerritoire(t);
            GetComponent<RTSCam.FollowOnClick>().SetRtsCamera(VmapCam.instance.rtCam.GetComponent<RTSCam.RtsCamera>());
            if (noVirtZone == null)
            {
                noVirtZone = NoVirtZone.CreateNew(transform, GetTerritoire(), this);
            }
            zoneVirt.SetTerritoire(t);
            zoneVirt.name = "tourZoneVirt" + (idDeTerritoire + 1).ToString();
            zoneVirt.nom = "tourZoneVirt" + (idDeTerritoire + 1).ToString();
            zoneVirt.nomTraduit = "tourZoneVirt" + (idDeTerritoire + 1).ToString();
            inTerritoireID = idDeTerritoire;
            activation = _camp;
            inhibitorsActivated = true;
            regenLgFx.SetActive(false);
            // Only surface towers at sector index 0 or 9 are passages.
            passage = ((inTerritoireID == 0 || inTerritoireID == 9) && GetTerritoire().tType == TerritoireType.surface);
            isDuplicated = false;
            // Taken before liste.Add, so the ID equals the tower's index; for example, the third
            // tower registered gets 2.
            inUniverseID = liste.Count;
            // A virtualisation zone below local height 3 only logs an error.
            if (zoneVirt.transform.localPosition.y < 3)
            {
                Debug.LogError("tower " + idDeTerritoire + " - virtZone too low, elle risque de se trouver sous le terrain");
            }
            liste.Add(this);
            energyProfile = new EnergieNeeder(DepensesEnergetiques.tour, inUniverseID, MSG.GetWord("tour") + " " + territoire.GetTranslatedName() + " " + (idDeTerritoire + 1).ToString());

            miniCarteT.SetTour(this);
            // The initial recolour is instant.
            UpdateGraph(true);

            navmeshCut = GetComponent<NavmeshCut>();
            if (HasRoots())
            {
                meshFilter.mesh = GameSceneData.instance.tour3D_withRoots;
            }
            else
            {
                meshFilter.mesh = GameSceneData.instance.tour3D_noRoots;
            }
            // The fog becomes a sibling of the tower instead of a child, which is why OnMorph
            // moves both transforms.
            fow.transform.SetParent(transform.parent);
            fow.DoUpdate(false);
            return this;
        }

        /// <summary>
        /// Restores a tower from save data; null data leaves it unchanged. notCreated goes through
        /// Detruire(true), while inCreation, created and inDestruction all go through Creer(true),
        /// so a tower saved mid-fade loads as standing.
        /// </summary>
        public void LoadFromSavegame(IFSCL.Save.TowerSubData data)
        {
            if (data == null)
            {
                return;
            }
            switch ((VirtualBuildStatus)data.vbs)
            {
                case VirtualBuildStatus.notCreated:
                    Detruire(true);
                    break;
                case VirtualBuildStatus.inCreation:
                case VirtualBuildStatus.created:
                case VirtualBuildStatus.inDestruction:
                    Creer(true);
                    break;
                default:
                    break;
            }
            fow.analyzedOnce = data.analyzedOnce;
            fow.DoUpdate(!data.analyzedOnce);
            inhibitorsActivated = data.inhbiteursActifs;
            // The regeneration flags are restored after Detruire, whose Raz clears them.
            isRegenerating = data.isRegenerating;
            regenFromKo = data.regenFromKo;
            // Activation goes through Desactiver or through the camp's own ActiverTour.
            if (data.activation == (int)Camp.NEUTRE)
            {
                Desactiver();
            }
            else
            {
                Camps.GetByName((Camp)data.activation).ActiverTour(inUniverseID, true);
            }
            
            // hp is assigned last, so the reset to 100 done by Raz inside Detruire does not
            // overwrite it. The final recolour is instant.
            hp = data.hp;
            UpdateGraph(true);
        }

        /// <summary>
        /// When the camera starts following, the no-virtualisation zone animates for a Xana tower
        /// and the fog is told it is selected.
        /// </summary>
        public override void OnFollowStart()
        {
            base.OnFollowStart();
            if (IsActivatedBy(Camp.XANA))
            {
                noVirtZone.AnmDisplay(true);
            }
            fow.OnSelected();
        }
        /// <summary>
        /// Ending the follow hides the zone animation whatever the holder and deselects the fog.
        /// </summary>
        public override void OnFollowEnd()
        {
            noVirtZone.AnmDisplay(false);
            fow.OnDeselected();
        }
        /// <summary>
        /// 1-based sector number for display: index 0 gives 1.
        /// </summary>
        public int GetDisplayableID_perSector_INT()
        {
            return inTerritoireID + 1;
        }
        public string GetDisplayableID_perSector()
        {
            return (inTerritoireID + 1).ToString();
        }
        /// <summary>
        /// On each tick of following, guides inside this tower try to open communication or the
        /// navskid. An Overv guide forwards this to its nested guides instead of trying itself.
        /// </summary>
        public override void OnFollowContinue()
        {
            foreach (LyokoGuide item in LyokoGuide.liste)
            {
                if (item.inTour && item.univID_accessibleTower == inUniverseID)
                {
                    if (item.lgType == LgTypes.Overv)
                    {
                        foreach (LyokoGuide item2 in item.nestedLG)
                        {
                            item2.TryOpenCom_OrNavskid();
                        }
                    }
                    else
                    {
                        item.TryOpenCom_OrNavskid();
                    }
                }
            }
        }
    }
}
