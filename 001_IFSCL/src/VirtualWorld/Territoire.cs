/*
 * Drives one sector of a virtual world through creation and destruction, and keeps its towers, sea
 * plane, energy use and player-submitted build values in step with that state. Creer and Detruire
 * set a countdown window and a dissolve origin and radius, then start a timer. Each Update tick,
 * DoUpdate turns the elapsed fraction into a dissolve radius, pushes it to the materials, and
 * creates or destroys towers the radius has reached. When the window ends, Conclude fixes the
 * final status, returns energy or announces creation, and notifies the supercomputer, maps,
 * hologram and programs. A static registry of all sectors supports lookup by name, random picks
 * and jump-point display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.Skid;
using UnityEngine.Rendering.Universal;
using UnityEngine;
using EVVANO.Programs;

namespace IFSCL.VirtualWorld
{
    public class Territoire : VirtualBuild
    {
        /// <summary>
        /// Last value passed to DisplayAllJumpPoints, kept so the visibility of jump points can be
        /// queried without walking every sector.
        /// </summary>
        public static bool areJumpPointsVisible;

        public CorePassage corePassage;
        public int sectorID;
        [SerializeField]
        private bool materCodesObtenus = true;
        /// <summary>
        /// Centre of the dissolve sphere relative to the sector, set by Creer and Detruire to the
        /// core, a tower or zero depending on tType; DoUpdate measures tower distances from it.
        /// </summary>
        public Vector3 destructionCreation_LocalOrigin = Vector3.zero;
        public Vector3 destructionCreation_WorldOrigin = Vector3.zero;

        public static float dissolveDistanceMin = 1f;
        public static Vector2 surfaceDigitalSeaMinMax = new Vector2(-600, -300);
        /// <summary>
        /// Subtracted from a freshly set Carthage sea level in SetupSeaLevel, so -300 becomes -450;
        /// loaded levels are applied without it.
        /// </summary>
        public static int carthageAdditionalSeaValue = 150;

        /// <summary>
        /// Current dissolve radius, written only through SetDissolveValues so the materials and
        /// this field stay equal.
        /// </summary>
        public float dissolveDistance = 1f;
        /// <summary>
        /// Radius reached at full creation and the starting radius of destruction; recomputed by
        /// Creer and Detruire from dissolveDistanceMax_Base plus a distance term.
        /// </summary>
        public float dissolveDistanceMax = 1060;
        public float dissolveDistanceMax_Base = 1060;
        public Camps camp = Camps.jeremie;
        /// <summary>
        /// Started by Creer and Detruire when not immediate, and stopped by Conclude or by DoUpdate
        /// once the status is neither inCreation nor inDestruction; Update only advances the
        /// dissolve on its ticks.
        /// </summary>
        private readonly MainTimer timerCreationDestruction = new(0.01f);

        public List<Tour> towerList = new List<Tour>();

        public List<LyokoElement> listeEmplacements = new List<LyokoElement>();

        [HideInInspector]
        public GameObject graph;

        [HideInInspector]
        public Vector2 cameraBoundY_offsetMinMax = new Vector2(0, 0);

        [HideInInspector]
        public string wayTowerRoad = "001001";
        [HideInInspector]
        public string wayTowerAccess = "ATCCGC";

        [HideInInspector]
        public int energyAllocation = -1;

        [HideInInspector]
        public Vector2Int bipolarCoordinates = new(-1, -1);

        /// <summary>
        /// Player-submitted build values; "-1" and -1 act as the not-submitted sentinel restored by
        /// ResetSubmits, while energy resets to 1.
        /// </summary>
        [HideInInspector]
        public string submittedBuildCode = "-1";
        [HideInInspector]
        public int submittedSeaLevel = -1;
        [HideInInspector]
        public string submittedWayTowerAccess = "-1";
        [HideInInspector]
        public string submittedWayTowerRoad = "-1";
        [HideInInspector]
        public int submittedEnergy = 1;
        [HideInInspector]
        public Vector2Int submittedBipolarCoordinates = new(-1, -1);

        /// <summary>
        /// Snapshot taken by SaveSubmits; sea level and energy are kept as strings so
        /// RestoreSubmits can hand them straight to TrySubmitValue and parse them back.
        /// </summary>
        private string save_submittedBuildCode;
        private string save_submittedSeaLevel;
        private string save_submittedWayTowerAccess;
        private string save_submittedWayTowerRoad;
        private string save_submittedEnergy;
        private Vector2Int save_submittedBipolarCoordinates;

        public bool autoSetWayTower;
        public GameObject seaPlane;
        public Material[] dissolveMaterials;
        public TerritoireType tType;
        [HideInInspector]
        public GameObject rebootWave;
        [HideInInspector]
        public bool isCoreSector;
        public EnergieNeeder energyProfile;
        [HideInInspector]
        public Supercalculateur superc;
        public List<LyokoElement> listeJumps;
        public Transform elementTerritoires;
        public Transform factoryAsset;
        public Color32 BgVisuelColor;
        public DateTime dateTime_ReachNextStatus;
        public DateTime dateTime_StartNextStatus;
        /// <summary>
        /// Universe ID of the tower and camp that started the last destruction, or -1 when none;
        /// LoadFromGameSave receives these back through the save data to resume an interrupted
        /// destruction.
        /// </summary>
        public int latestTourDestructionOrigin = -1;
        public int latestCampDestructionOrigin = -1;
        public bool latestDestructionTriggeredFromTower;
        public Transform skidEmergePoint;
        public MeshRenderer maraPath;

        public float skidFlyingHeight = 125f;

        /// <summary>
        /// Registry every sector joins in Initialisation; lookup, random selection and jump-point
        /// display all iterate it in insertion order.
        /// </summary>
        public static List<Territoire> listeAllTerritoires = new List<Territoire>();

        // reset list (?).
        public static void ClearLikeDomainReload()
        {
            listeAllTerritoires.Clear();
        }

        public static void RazALL()
        {
            // Same effect as ClearLikeDomainReload: the registry is emptied, the sectors
            // themselves are untouched.
            listeAllTerritoires.Clear();
        }

        public void SetReplika(Territoire _replikaT)
        {
        }

        public virtual void OnDestructionStarted()
        {
            // A core sector starting destruction removes every monster of its supercomputer before
            // the dissolve begins.
            if (isCoreSector)
                LyokoGuideUtilities.KillAllMonstersOf(GetSuperc());
        }

        public float GetProgressValue()
        {
            // Start minus reach is negative, so dividing the positive remaining time by it gives a
            // negative ratio that the final sign flip turns positive. With a 45 s window and 30 s
            // left: 30 / -45 = -0.667, returned as 0.667, so the value runs from 1 at start down
            // to 0 at the deadline and below 0 after it.
            TimeSpan totalTime = dateTime_StartNextStatus - dateTime_ReachNextStatus;
            float _progress = (float)GetSpanTime_TillNextStatus().TotalSeconds / (float)totalTime.TotalSeconds;
            return _progress * -1f;
        }

        private void DoUpdate(bool directUpdate)
        {
            // si le territoire est en destruction
            if (GetStatus() == VirtualBuildStatus.inDestruction)
            {
                // Radius shrinks from min + max toward min as the remaining fraction falls; with
                // min 1, max 1260 and half the time left it is 631.
                SetDissolveValues(dissolveDistanceMin + (dissolveDistanceMax * GetProgressValue()));
                foreach (Tour tour in towerList)
                {
                    // The 40-unit margin takes a tower down slightly before the dissolve front
                    // reaches it: a tower 300 units from the origin is destroyed once the radius
                    // drops below 340. Only created or creating towers are affected, so each is
                    // destroyed once.
                    if ((Vector3.Distance(tour.transform.localPosition, destructionCreation_LocalOrigin) + 40) > dissolveDistance)
                    {
                        if (tour.status == VirtualBuildStatus.created || tour.status == VirtualBuildStatus.inCreation)
                            tour.Detruire(directUpdate);
                    }
                }

                // Reached when the remaining fraction hits zero or goes negative, that is once the
                // countdown deadline has passed.
                if (dissolveDistance <= dissolveDistanceMin)
                {
                    Conclude(directUpdate);
                }
            }
            else if (GetStatus() == VirtualBuildStatus.inCreation)
            {
                // During creation the radius grows from 0 to max with the elapsed fraction, and
                // towers inside it are created; completion comes when the elapsed fraction reaches
                // 1.
                SetDissolveValues(dissolveDistanceMax * GetInvertedProgressValue());
                foreach (Tour tour in towerList)
                {
                    if (Vector3.Distance(tour.transform.localPosition, destructionCreation_LocalOrigin) < dissolveDistance)
                    {
                        if (tour.status == VirtualBuildStatus.inDestruction || tour.status == VirtualBuildStatus.notCreated)
                            tour.Creer(directUpdate);
                    }
                }

                if (dissolveDistance >= dissolveDistanceMax)
                {
                    Conclude(directUpdate);
                }
            }
            else
                timerCreationDestruction.Stop();
        }

        public void DisplaySea(bool onOFF)
        {
            if (!seaPlane)
                return;
            // The network-type sector never shows its sea, whatever onOFF is.
            seaPlane.GetComponent<MeshRenderer>().enabled = tType != TerritoireType.reseau && onOFF == true;
        }

        public void LooseMaterCodes()
        {
            // Logs only on the transition from having the codes to losing them.
            if (materCodesObtenus)
                Debug.Log("LOOSE MATER CODES");
            materCodesObtenus = false;
        }

        public void SetDissolveValues(float _newDissolveDistance)
        {
            dissolveDistance = _newDissolveDistance;
            foreach (Material _mat in dissolveMaterials)
            {
                if (_mat == null) continue;

                // The shader origin is only rewritten when it differs, to avoid redundant material
                // writes on every tick.
                Vector3 _currentVectorOrigin = _mat.GetVector("_Origin");
                // in order to allow the player to build inside, cylindrical mesh must be ignored from dissolve effect at this point
                if (tType == TerritoireType.carthage)
                {
                    // For Carthage the origin keeps only its vertical component and is placed on
                    // the world vertical axis, so the dissolve is measured from a column rather
                    // than from the core point.
                    if (_currentVectorOrigin != transform.position + destructionCreation_LocalOrigin)
                        _mat.SetVector("_Origin", new Vector3(0f, transform.position.y + destructionCreation_LocalOrigin.y, 0f));
                }
                else if (_currentVectorOrigin != transform.position + destructionCreation_LocalOrigin)
                    _mat.SetVector("_Origin", transform.position + destructionCreation_LocalOrigin);

                // Same change check for the radius before writing to the material.
                if (_mat.GetFloat("_DissolveDistance") != dissolveDistance)
                {
                    _mat.SetFloat("_DissolveDistance", dissolveDistance);
                }
            }
            // Holograms and the transition program are refreshed on every call, which DoUpdate
            // makes on every timer tick while a dissolve runs.
            Holo3D.UpdateStatusAll();
            Holo3D.InstanceLab.lyoko3D.UpdateStatus();

            ProgramsF.GetA_SC<PrgTransition>().UpdateSectorStatus();
        }

        public bool CanBeTargetedForVirt()
        {
            return GetStatus() == VirtualBuildStatus.created;
        }

        public bool IsCreated()
        {
            return GetStatus() == VirtualBuildStatus.created;
        }

        public void SetSectorID()
        {
            // Compares the lowercased name with the enum member names; a name matching none leaves
            // sectorID at its current value.
            if (nom.ToLower() == TerritoireChoix.carthage.ToString())
                sectorID = 0;
            if (nom.ToLower() == TerritoireChoix.mountain.ToString())
                sectorID = 1;
            if (nom.ToLower() == TerritoireChoix.forest.ToString())
                sectorID = 2;
            if (nom.ToLower() == TerritoireChoix.desert.ToString())
                sectorID = 3;
            if (nom.ToLower() == TerritoireChoix.ice.ToString())
                sectorID = 4;
        }

        public static bool IsATerritoire(string _nom, bool _excludeNetworkSector = false, bool _excludeReplikas = false)
        {
            // The first sector whose name matches decides the answer; if an exclusion flag applies
            // to it, false is returned without searching the rest.
            foreach (Territoire _territoire in listeAllTerritoires)
            {
                if (_territoire.IsNamed(_nom))
                {
                    if (_excludeNetworkSector && _territoire == VarG.reseau)
                        return false;
                    if (_excludeReplikas && _territoire.superc.IsReplika())
                        return false;
                    return true;
                }
            }
            return false;
        }

        public void Update()
        {
            // No work unless the creation/destruction timer reports a tick.
            if (!timerCreationDestruction.IncrementReach())
                return;

            // stoppe l'évolution de l'effet dissolve si le virtuel est détruit ou en veille
            if (FenlerenCore.IsWhiteOn())
                return;

            DoUpdate(false);
        }

        public void ForceUpdateInAgenda_DaySkipped()
        {
            // Called when time jumps ahead; DoUpdate(true) lets towers and Conclude act
            // immediately if the deadline has already passed.
            if (GetStatus() == VirtualBuildStatus.inDestruction || GetStatus() == VirtualBuildStatus.inCreation)
                //sector is expected to go back online or get physically destroyed forever simply due to the time value
                DoUpdate(true);
        }

        public bool HasAccessToScanners()
        {
            // The skid route grants access only when the skid is mater, receiving power, created
            // and linked to a guide in this very sector; otherwise access depends on the mater
            // codes.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived && VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && VarG.skidbladnir.linkedLGuide.GetTerritoire() == this)
            {
                return true;
            }

            return materCodesObtenus;
        }

        public bool GetIndispo(bool inCreationMeansDispo = false)
        {
            // Returns true when the sector is unavailable; with the flag, a sector still being
            // created counts as available.
            if (inCreationMeansDispo == true && GetStatus() == VirtualBuildStatus.inCreation)
            {
                return false;
            }

            return !IsCreated();
        }

        public bool IsNamed(string a)
        {
            // Matches the given string against the sector name translated into each known
            // language, exact and case-sensitive.
            foreach (string langage in VarG.langagesListe)
            {
                if (a == MSG.GetNameIN(langage, GetNom()))
                {
                    return true;
                }
            }
            // For "reseau" the result depends only on whether VarG.reseauParam is set, not on
            // which sector this is.
            if (a.ToLower() == "reseau")
            {
                if (VarG.reseauParam)
                    return true;
                else
                    return false;
            }
            else
            {
                // Any string containing "replika", in any case, matches only the replika parameter
                // or replika sectors.
                if (a.ToLower().Contains("replika"))
                {
                    if (this == VarG.replikaParam || this == VarG.replika)
                        return true;
                    else
                        return false;
                }
            }
            if (this == VarG.carthageParam || this == VarG.carthage)
            {
                // Carthage aliases are compared exactly, without lowering the case.
                if (a == "carthage" || a == "s5" || a == "sector5" || a == "5eterritoire")
                {
                    return true;
                }
            }
            return false;
        }

        public float GetDigitalSeaLevel(bool asWorldCoordinates = false)
        {
            // Requires seaPlane to be assigned; world mode includes the sector's own transform
            // offset.
            if (asWorldCoordinates)
                return seaPlane.transform.position.y;
            else
                return seaPlane.transform.localPosition.y;
        }

        public bool AskForEnergy()
        {
            // Checks only the maintenance cost of this sector's energy profile against its camp's
            // provider.
            return camp.energyProvider.HasEnoughEnergy(energyProfile.typeDepense.maintien);
        }

        public Tour GetRandomTower()
        {
            // The integer Random.Range excludes its upper bound, so every tower index is
            // reachable; the list must hold at least one tower.
            return towerList[UnityEngine.Random.Range(0, towerList.Count)];
        }

        public static void DisplayAllJumpPoints(bool onOff)
        {
            foreach (Territoire _sect in listeAllTerritoires)
            {
                // Every sector must have listeJumps filled, which SetupJumpPoints does during
                // Initialisation.
                foreach (LyokoElement _jp in _sect.listeJumps)
                {
                    _jp.gameObject.SetActive(onOff);
                }
            }
            areJumpPointsVisible = onOff;
        }

        public void LoadFromGameSave(SectorSubData _data)
        {
            if (_data == null) return;

            // notCreated destroys immediately; every other saved status first creates the sector
            // immediately, and an in-progress destruction is restarted further down.
            switch ((VirtualBuildStatus)_data.vbs)
            {
                case VirtualBuildStatus.notCreated:
                    Detruire(true);
                    break;
                case VirtualBuildStatus.inCreation:
                case VirtualBuildStatus.created:
                case VirtualBuildStatus.inDestruction:
                    Creer(true);
                    break;
            }

            materCodesObtenus = _data.materCodesObtenus;
            wayTowerAccess = _data.wayTowerAccess;
            wayTowerRoad = _data.wayTowerRoad;
            SetupSeaLevel(_data.seaLevel, true);

            int _tourCount = 0;
            foreach (Tour tour in towerList)
            {
                // Towers are matched to saved entries by position, so the save must list them in
                // the same sorted order as towerList and hold at least as many entries.
                tour.LoadFromSavegame(_data.towers[_tourCount]);
                _tourCount++;
            }

            if (_data.vbs == (int)VirtualBuildStatus.inDestruction)
            {
                // Restarts a timed destruction from the saved origin tower and camp, then
                // overwrites the fresh 80 s window with the saved times so progress resumes where
                // it stopped.
                Detruire(false, Tour.GetByUnivID(_data.destructionTowerOrigin, GetType(), true), (Camp)_data.destructionCampOrigin, _data.destructionTriggeredFromTower);
                dateTime_StartNextStatus = _data.dateTime_StartNextStatus;
                dateTime_ReachNextStatus = _data.dateTime_ReachNextStatus;
            }
            else
            {
                // Both times equal means no countdown is pending for any status other than
                // inDestruction.
                dateTime_StartNextStatus = TimeManager.REALTIME_countdowns;
                dateTime_ReachNextStatus = TimeManager.REALTIME_countdowns;
            }
        }

        public override void ResetSubmits()
        {
            base.ResetSubmits();
            submittedBuildCode = "-1";
            submittedSeaLevel = -1;
            submittedWayTowerAccess = "-1";
            submittedWayTowerRoad = "-1";
            submittedBipolarCoordinates = new(-1, -1);
            submittedEnergy = 1;
        }

        public void DBG_DetruireSC()
        {
            GetSuperc().Detruire(false);
        }

        public override void RestoreSubmits()
        {
            // Nothing is restored until SaveSubmits has run at least once for this sector.
            if (!savedSubmitOnce) return;
            base.RestoreSubmits();
            submittedBuildCode = save_submittedBuildCode;
            // A value that fails to parse leaves the int at 0, as int.TryParse does.
            int.TryParse(save_submittedSeaLevel, out submittedSeaLevel);
            submittedWayTowerAccess = save_submittedWayTowerAccess;
            submittedWayTowerRoad = save_submittedWayTowerRoad;
            submittedBipolarCoordinates = save_submittedBipolarCoordinates;
            int.TryParse(save_submittedEnergy, out submittedEnergy);
            // Each restored value is also resubmitted to the virtual builder program under the
            // translated name, so the program sees the same values as these fields.
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.buildCode, save_submittedBuildCode);
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.seaLevel, save_submittedSeaLevel);
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.wayTowerAccess, save_submittedWayTowerAccess);
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.wayTowerRoad, save_submittedWayTowerRoad);
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.bipolarCrd, save_submittedBipolarCoordinates[0].ToString(), save_submittedBipolarCoordinates[1].ToString());
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.energy, save_submittedEnergy);
        }

        public System.TimeSpan GetSpanTime_TillNextStatus()
        {
            // Positive while the deadline is ahead, negative once it has passed; GetProgressValue
            // divides this by the window length.
            return dateTime_ReachNextStatus - TimeManager.REALTIME_countdowns;
        }

        public void SetupTowers()
        {
            towerList.Clear();
            foreach (Tour _tour in transform.GetComponentsInChildren<Tour>())
            {
                towerList.Add(_tour);
            }
            // Sorted by GameObject name so that tower indices, the default origin towerList[0] and
            // save order stay stable; string ordering puts "Tour10" before "Tour2".
            towerList = towerList.OrderBy(x => x.name).ToList();
        }

        public Sprite GetLogoSprite()
        {
            return SpriteSheet.GetByName(DataLoader.territoiresLogos_sp, "logo_" + GetNom(), true);
        }

        public void Creer(bool immediat = false, bool _autoSetWayTower = false)
        {
            // A non-core sector cannot be created while its supercomputer is not created; a core
            // sector may proceed and creates the supercomputer itself below.
            if (GetSuperc().GetStatus() == VirtualBuildStatus.notCreated && !isCoreSector)
                return;
            if (GetStatus() == VirtualBuildStatus.created || GetStatus() == VirtualBuildStatus.inCreation)
                return;

            _autoSetWayTower = true;
            // Creation needs enough energy for maintenance; the same amount is then sent to this
            // sector's profile.
            if (AskForEnergy())
            {
                camp.energyProvider.SendTo(energyProfile, energyProfile.typeDepense.maintien, false, false);
                autoSetWayTower = _autoSetWayTower;
                dateTime_StartNextStatus = TimeManager.REALTIME_countdowns;
                // Creation always takes 45 seconds of countdown time.
                dateTime_ReachNextStatus = TimeManager.REALTIME_countdowns.AddSeconds(45);
                SetStatus(VirtualBuildStatus.inCreation);
                if (isCoreSector)
                {
                    if (GetSuperc().GetStatus() == VirtualBuildStatus.notCreated)
                        GetSuperc().Creer(immediat, false);
                    GetSuperc().core.Raz();
                }

                graph.SetActive(true);
                // si le territoire est la zone skid
                if (tType == TerritoireType.reseau)
                {
                    // The network-type sector is always created immediately with an effectively
                    // unbounded radius.
                    immediat = true;
                    destructionCreation_LocalOrigin = Vector3.zero;
                    destructionCreation_WorldOrigin = transform.position;
                    dissolveDistanceMax = 9999;
                }
                else if (tType == TerritoireType.carthage)
                {
                    destructionCreation_LocalOrigin = VarG.carthageParam.core.transform.localPosition;
                    destructionCreation_WorldOrigin = VarG.carthageParam.core.transform.position;
                    // Carthage dissolves from its core with a fixed maximum of 533.
                    dissolveDistanceMax_Base = 533;
                    dissolveDistanceMax = dissolveDistanceMax_Base;
                }
                else
                {
                    destructionCreation_LocalOrigin = towerList[0].transform.localPosition;
                    destructionCreation_WorldOrigin = towerList[0].transform.position;
                    // Other sectors dissolve from their first tower; with base 1060 and that tower
                    // 200 units from the sector origin the maximum becomes 1260.
                    dissolveDistanceMax = dissolveDistanceMax_Base + Vector3.Distance(transform.position, towerList[0].transform.position);
                }

                foreach (Material matTerritoire in dissolveMaterials)
                {
                    // Interpolation is raised to 10 over one second for the timed effect, and
                    // Conclude brings it back to 0.01 at the end.
                    if (immediat)
                        matTerritoire.SetFloat("_Interpolation", 0.01f);
                    else
                        matTerritoire.DOFloat(10f, "_Interpolation", 1f);
                }

                if (!immediat)
                {
                    foreach (Tour _tour in towerList)
                    {
                        // Timed creation prepares every tower and lets DoUpdate create each one as
                        // the growing radius reaches it.
                        _tour.SetReadyForCreation();
                    }
                    timerCreationDestruction.Start();
                }
                else
                {
                    // Immediate creation concludes at once, jumping the radius to its maximum,
                    // then creates every tower immediately.
                    Conclude(true);

                    foreach (Tour _tour in towerList)
                    {
                        _tour.Creer(true);
                    }
                }

                if (this == VarG.carthage && !immediat)
                    PrgVirtualShell.OnCarthageCreationStarted();
            }
            else
            {
                // Failure to get energy is reported only for non-immediate requests, so loads and
                // immediate calls fail silently.
                if (!immediat)
                    PrgAnomaly.ExecuteComposite(MSG.GetWord("notEnoughEnergy"), "error", OSTarget.SC);
            }
        }

        public void PrintDateTimes()
        {
            Debug.Log("dateTime_ReachNextStatus " + dateTime_ReachNextStatus.ToLongDateString());
            Debug.Log("dateTime_StartNextStatus " + dateTime_StartNextStatus.ToLongDateString());
        }

        public void RegenAllTowers()
        {
            foreach (Tour _tour in towerList)
            {
                _tour.RegenDirect();
            }
        }

        public Extremity GetExtremity()
        {
            // goes through all emplacement and returns where extremity COMPONENT was found
            foreach (LyokoElement lyokoElement in listeEmplacements)
            {
                // Returns the first emplacement carrying an Extremity component, or null when none
                // does.
                if (lyokoElement.gameObject.GetComponent<Extremity>() != null)
                {
                    return lyokoElement.gameObject.GetComponent<Extremity>();
                }
            }
            return null;
        }

        public virtual void OnApplicationQuit()
        { }

        public override void OnStatusChanged()
        {
            // Any status change refreshes the core's shield maximum when the supercomputer has a
            // core.
            if (GetSuperc().core)
                GetSuperc().core.UpdateShield_A_HpMax();
        }

        public bool IsCarthageOrReplikaCarthage()
        {
            // True for both the Carthage and replika Carthage types, unlike the checks elsewhere
            // that test only carthage.
            return tType == TerritoireType.carthage || tType == TerritoireType.replika_carthage;
        }

        public Transform GetSkidEmergePoint()
        {
            return skidEmergePoint;
        }

        public void CallRebootWave()
        {
            rebootWave.SetActive(true);
        }

        public void SetupJumpPoints()
        {
            // Collects jump points among the children and hides each one until
            // DisplayAllJumpPoints shows them.
            listeJumps.Clear();
            LyokoElement[] lyokoElement = gameObject.GetComponentsInChildren<LyokoElement>();
            for (int i = 0; i < lyokoElement.Length; i++)
            {
                if (lyokoElement[i].elementType == ElementTypes.JumpPoint)
                {
                    listeJumps.Add(lyokoElement[i]);
                    lyokoElement[i].gameObject.SetActive(false);
                }

            }
        }

        private void Conclude(bool immediat)
        {
            // Ends the tick loop first so no further DoUpdate runs during or after the status
            // change.
            timerCreationDestruction.Stop();

            // si le territoire est en création
            if (GetStatus() == VirtualBuildStatus.inCreation)
            {
                SetStatus(VirtualBuildStatus.created);

                // A core sector hands its new created status to its supercomputer.
                if (isCoreSector)
                    GetSuperc().SetStatus(GetStatus());

                // Snaps the radius to the exact maximum, since the last tick may have stopped
                // short or overshot.
                SetDissolveValues(dissolveDistanceMax);
                MSG.AffMultiple(MSG.GetSentence("sectorXCreated").Replace("[X]", translatedName), OSTarget.SC, MSGcolor.blue);
                Holo3D.UpdateStatusAll();
                Holo3D.InstanceLab.lyoko3D.UpdateStatus();

                if (ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC) != null)
                {
                    ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).OnSectorCreated();
                }


                if (this == VarG.carthage)
                {
                    VarG.carthageParam.OnSectorCreated(immediat);
                }
                foreach (Material matTerritoire in dissolveMaterials)
                {
                    if (immediat)
                        matTerritoire.SetFloat("_Interpolation", 0.01f);
                    else
                        matTerritoire.DOFloat(0.01f, "_Interpolation", 1f);
                }
            }
            else if (GetStatus() == VirtualBuildStatus.inDestruction)
            {
                SetStatus(VirtualBuildStatus.notCreated);

                if (isCoreSector)
                    GetSuperc().OnCoreSectorDestructionCompleted(immediat);

                if (ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).displayedTerritoire == this)
                {
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).CallDestroyEndSound();

                    // For a non-core sector the skid is registered in, the destroy filter is shown
                    // only if the core sector is also down or going down; in every other case it
                    // is shown directly.
                    if (!isCoreSector && VarG.skidbladnir.IsMater() && Skidbladnir.instance.lastRegisteredSector == this)
                    {
                        if (superc.GetCoreSector().GetStatus() == VirtualBuildStatus.notCreated || superc.GetCoreSector().GetStatus() == VirtualBuildStatus.inDestruction)
                            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).CallDestroyFilter();
                    }
                    else
                        ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).CallDestroyFilter();
                }

                // Collapses the radius to the minimum and gives the sector's energy back to its
                // provider.
                SetDissolveValues(dissolveDistanceMin);
                energyProfile.RendreEnergie(true, true);

                Debug.Log(">>destruction territoire terminée " + GetNom());

                Holo3D.UpdateStatusAll();
                Holo3D.InstanceLab.lyoko3D.UpdateStatus();

                if (this == VarG.carthage)
                {
                    // Carthage's maze is marked not created along with it.
                    VarG.carthageParam.GetMaze().SetStatus(VirtualBuildStatus.notCreated);
                    VarG.carthageParam.OnDestructionEnded();
                }
                if (isCoreSector)
                {
                    // A core sector's end takes its supercomputer down immediately and notifies
                    // the skid and the supercomputer's shell program if one exists.
                    superc.Detruire(true);
                    VarG.skidbladnir.OnCoreSectorDestructionCompleted(this);
                    if (PrgVirtualShell.GetByMV(superc, true) != null)
                        PrgVirtualShell.GetByMV(superc, true).OnCoreSectorDestructionCompleted();
                }
                ProgramsF.GetA_SC<PrgTransition>().OnSectorDestruction(this);

                foreach (Material matTerritoire in dissolveMaterials)
                {
                    if (immediat)
                        matTerritoire.SetFloat("_Interpolation", 0.01f);
                    else
                        matTerritoire.DOFloat(0.01f, "_Interpolation", 1f);
                }
            }
            // Runs after either branch: any Carthage destruction effects on the map are ended.
            if (this == VarG.carthage)
            {
                Fx_Vmap[] fx_Vmap = VarG.carthage.GetComponentsInChildren<Fx_Vmap>();
                for (int i = 0; i < fx_Vmap.Length; i++)
                {
                    Fx_Vmap fx = fx_Vmap[i];
                    if (fx.fxType == FxType.destructionCarthage)
                    {
                        fx.EndAnim();
                    }
                }
            }
        }

        // static
        public static Territoire GetRandomTerritoire(bool _onlyCreatedOnes, TerritoireType _territoireType)
        {
            // Wraps a single type in an array for the multi-type overload.
            return GetRandomTerritoire(_onlyCreatedOnes, new TerritoireType[] { _territoireType });
        }

        public void ObtainMaterCodes(bool withMsg = false)
        {
            if (!materCodesObtenus)
                Debug.Log("OBTAIN MATER CODES");
            // The message appears only when the codes were missing and withMsg is set.
            if (materCodesObtenus == false & withMsg == true)
                MSG.AffSentence("materCodesObtained", OSTarget.SC, MSGcolor.blue);
            materCodesObtenus = true;
        }

        public GameObject GetEmplacementByName(string _nom)
        {
            foreach (LyokoElement _element in listeEmplacements)
            {
                // Emplacements match on either their own name or their GameObject name,
                // case-insensitively.
                if (_element.nom.ToLower() == _nom.ToLower() || _element.name.ToLower() == _nom.ToLower())
                    return _element.gameObject;
            }
            int _idTour = -1;
            // A numeric name falls back to the per-sector displayed tower ID, so "3" returns the
            // tower showing ID 3; null is returned with a log if nothing matches.
            if (int.TryParse(_nom, out _idTour))
            {
                foreach (Tour _tour in towerList)
                {
                    if (_tour.GetDisplayableID_perSector_INT() == _idTour)
                        return _tour.gameObject;
                }
            }
            Debug.Log("emplacement " + _nom + " not found in " + GetTranslatedName());
            return null;
        }

        public Supercalculateur GetSuperc()
        {
            return superc;
        }

        public string GeneratewayTowerRoadCodes()
        {
            string chain = "";
            // Six picks from two symbols give 2^6 = 64 possible codes.
            string[] codes = new string[] { "0", "1", };
            for (int i = 0; i < 6; i++)
            {
                int r = UnityEngine.Random.Range(0, codes.Length);
                chain += codes[r];
            }
            return chain;
        }

        public bool HasMaterCodes()
        {
            return materCodesObtenus;
        }

        public void Detruire(bool immediat = false, Tour _tourOrigin = null,
                               Camp _campOrigin = Camp.NEUTRE, bool triggeredFromTower = false)
        {
            // Only a not-created sector is skipped, so calling this again during creation or
            // destruction restarts the destruction with a fresh window.
            if (GetStatus() == VirtualBuildStatus.notCreated)
                return;
            Debug.Log("<<début destruction territoire " + GetNom() + " - immediat: " + immediat.ToString());
            SetStatus(VirtualBuildStatus.inDestruction);
            if (isCoreSector)
                GetSuperc().OnCoreSectorDestructionStarted();

            dateTime_StartNextStatus = TimeManager.REALTIME_countdowns;
            // Destruction always takes 80 seconds of countdown time.
            dateTime_ReachNextStatus = TimeManager.REALTIME_countdowns.AddSeconds(80);

            // A replika sector whose supercomputer is not the current replika parameter cannot run
            // the timed effect and is destroyed immediately.
            if (!immediat && superc.IsReplika() && VarG.replikaParam.superc != superc)
            {
                Debug.Log("replika isn't morphed, fallback to immediate destruction");
                immediat = true;
            }

            // si le territoire n'est pas la zone skid
            if (tType != TerritoireType.reseau)
            {
                foreach (Material matTerritoire in dissolveMaterials)
                {
                    if (immediat)
                        matTerritoire.SetFloat("_Interpolation", 0.01f);
                    else
                        matTerritoire.DOFloat(10f, "_Interpolation", 1f);
                }
            }
            if (IsCarthageOrReplikaCarthage())
                Debug.Log("TODO45X feedback glich screens on factoryMap & factoryPlan, + autoClose");

            // si le territoire est le skidbladniric
            if (tType == TerritoireType.reseau)
            {
                destructionCreation_LocalOrigin = Vector3.zero;
                destructionCreation_WorldOrigin = transform.position;
                dissolveDistanceMax = 9999;
                immediat = true;
            }
            else if (tType == TerritoireType.carthage)
            {
                destructionCreation_LocalOrigin = VarG.carthageParam.core.transform.localPosition;
                destructionCreation_WorldOrigin = VarG.carthageParam.core.transform.position;
                dissolveDistanceMax_Base = 533;
                dissolveDistanceMax = dissolveDistanceMax_Base;
                // Carthage takes every surface sector of its supercomputer down with it; immediate
                // destruction cascades to all of them, while a timed one skips those already being
                // destroyed.
                foreach (Territoire _surf in superc.listeTerritoires)
                    if (_surf.tType == TerritoireType.surface)
                        if (immediat || _surf.GetStatus() != VirtualBuildStatus.inDestruction)
                            _surf.Detruire(immediat, null, Camp.NEUTRE, false);
            }
            else
            {
                if (_tourOrigin == null)
                { _tourOrigin = towerList[0]; }

                destructionCreation_LocalOrigin = _tourOrigin.transform.localPosition;
                destructionCreation_WorldOrigin = _tourOrigin.transform.position;
                // Only half the tower's distance is added here: with base 1060 and the origin
                // tower 400 units away the maximum becomes 1260.
                dissolveDistanceMax = dissolveDistanceMax_Base + (Vector3.Distance(transform.position, _tourOrigin.transform.position) / 2);
            }

            OnDestructionStarted();

            if (_tourOrigin != null)
            { latestTourDestructionOrigin = _tourOrigin.inUniverseID; }
            else
            { latestTourDestructionOrigin = -1; }

            latestCampDestructionOrigin = (int)_campOrigin;
            latestDestructionTriggeredFromTower = triggeredFromTower;

            // When a tower triggered the destruction, that tower starts its own timed destruction
            // first.
            if (_tourOrigin != null & triggeredFromTower)
            {
                _tourOrigin.Detruire(false);
            }

            // The radius starts at the maximum; the first tick then sets it to min plus max times
            // the remaining fraction.
            SetDissolveValues(dissolveDistanceMax);

            if (!immediat)
                timerCreationDestruction.Start();
            else
            {
                // Immediate destruction takes every tower down immediately and concludes without
                // waiting for the timer.
                foreach (Tour _tour in towerList)
                {
                    _tour.Detruire(true);
                }
                Conclude(immediat);
            }
        }

        public string GenerateWayTowerAccessCodes()
        {
            string chain = "";
            // Six picks from four symbols give 4^6 = 4096 possible codes.
            string[] codes = new string[] { "A", "T", "G", "C", };
            for (int i = 0; i < 6; i++)
            {
                int r = UnityEngine.Random.Range(0, codes.Length);
                chain += codes[r];
            }

            return chain;
        }

        public override void SaveSubmits()
        {
            base.SaveSubmits();
            save_submittedBuildCode = submittedBuildCode;
            // Numeric values are stored as strings to match the string form RestoreSubmits passes
            // to the builder.
            save_submittedSeaLevel = submittedSeaLevel.ToString();
            save_submittedWayTowerAccess = submittedWayTowerAccess;
            save_submittedWayTowerRoad = submittedWayTowerRoad;
            save_submittedBipolarCoordinates = submittedBipolarCoordinates;
            save_submittedEnergy = submittedEnergy.ToString();
            // Marks that a snapshot exists, which RestoreSubmits requires.
            savedSubmitOnce = true;
        }

        // static
        public static Territoire GetByName(string _nom)
        {
            // Replika names are resolved directly, without the registry: names that also contain
            // "carthage" give the replika Carthage, others the replika parameter.
            if (_nom.ToLower().Contains("replika"))
            {
                if (_nom.ToLower().Contains("carthage"))
                    return VarG.replika_carthage;
                else
                    return VarG.replikaParam;
            }
            foreach (Territoire _territoire in listeAllTerritoires)
            {
                // Otherwise the first registered sector that IsNamed accepts is returned, or null
                // when none does.
                if (_territoire.IsNamed(_nom))
                    return _territoire;
            }
            return null;
        }

        public virtual void OnSkidDemater()
        {
            // A sector without a core passage does nothing on dematerialisation.
            if (corePassage != null)
                corePassage.Hide();
        }

        public void SetupSeaLevel(int a, bool fromLoad)
        {
            // Sectors without a sea plane ignore sea levels entirely.
            if (seaPlane == null)
                return;
            if (tType == TerritoireType.carthage)
            {
                // For Carthage a loaded level is applied as is, while a new one is lowered by
                // carthageAdditionalSeaValue; the camera's upper offset becomes 200.
                if (fromLoad)
                    seaPlane.transform.localPosition = new Vector3(0, a, 0);
                else
                    seaPlane.transform.localPosition = new Vector3(0, a - carthageAdditionalSeaValue, 0);

                cameraBoundY_offsetMinMax.y = 200f;
            }
            else
            {
                seaPlane.transform.localPosition = new Vector3(0, a, 0);
                cameraBoundY_offsetMinMax.y = 0f;
            }
            // The camera's lower offset always follows the sea plane's final local height.
            cameraBoundY_offsetMinMax.x = seaPlane.transform.localPosition.y;
        }

        public MazeManager GetMaze()
        {
            return superc.mazeManager;
        }

        public static Territoire GetRandomTerritoire(bool _onlyCreatedOnes, TerritoireType[] territoireTypes)
        {
            // _onlyCreatedOnes regroupe toutes les situations où cette fonction ne doit retourner que des secteurs créés (dont l'espace digital est accessible).
            // ex: attaque enragée ou message d'alerte - ne doit viser qu'un secteur créé.
            // ex: communication de virtualisation - attendre déplacement skid jusqu'à secteur opérationnel, puis scanner jusqu'au secteur
            List<Territoire> _listeTerritoires = new List<Territoire>();
            foreach (Territoire _territoire in listeAllTerritoires)
            {
                // && binds tighter than ||, so this reads as "created, when only created ones are
                // wanted, or any status otherwise".
                if (_onlyCreatedOnes && _territoire.GetStatus() == VirtualBuildStatus.created || _onlyCreatedOnes == false)
                {
                    if (territoireTypes.ToList().Contains(_territoire.tType))
                        _listeTerritoires.Add(_territoire);
                }
            }
            if (_listeTerritoires.Count > 0)
            {
                Debug.Log("GetRandomTerritoire >> available random sectors (created) = " + _listeTerritoires.Count.ToString());
                // Uniform pick among the matches; null when no sector fits.
                return _listeTerritoires[UnityEngine.Random.Range(0, _listeTerritoires.Count)];
            }

            return null;
        }

        public float GetInvertedProgressValue()
        {
            // Elapsed fraction of the window, from 0 at start to 1 at the deadline.
            return 1f - GetProgressValue();
        }

        public virtual Territoire Initialisation(string _nom, Vector2Int _bipolarCoordinates, Supercalculateur SUPERC, TerritoireType territoireType, bool withMazeManager = false, bool _materCodesObtenus = false, bool _isCoreSector = false)
        {
            savedSubmitOnce = false;
            // The sector's own GameObject serves as the graph that Creer activates.
            graph = gameObject;
            // Any name containing "replika" is stored simply as "replika" for both the internal
            // and translated names.
            if (_nom.Contains("replika"))
            {
                translatedName = MSG.GetName("replika");
                SetNom("replika");
            }
            else
            {
                translatedName = MSG.GetName(_nom);
                SetNom(_nom);
            }
            if (corePassage != null)
                corePassage.OnSectorInit();
            // Must follow SetNom, since SetSectorID reads the name.
            SetSectorID();
            isCoreSector = _isCoreSector;
            bipolarCoordinates = _bipolarCoordinates;
            wayTowerAccess = GenerateWayTowerAccessCodes();
            wayTowerRoad = GeneratewayTowerRoadCodes();
            materCodesObtenus = _materCodesObtenus;

            // The reboot wave is instantiated hidden, parented to this sector at its local origin,
            // and shown later by CallRebootWave.
            rebootWave = Instantiate((GameSceneData.ResourcesLoadReplacement("RebootWavePrefab")) as GameObject, Vector3.zero, Quaternion.identity);
            rebootWave.SetActive(false);
            rebootWave.transform.SetParent(gameObject.transform);
            rebootWave.transform.localPosition = Vector3.zero;
            superc = SUPERC;
            // A sector without a supercomputer belongs to the xana camp and is added once to every
            // supercomputer other than scLyoko and scReseau.
            if (superc == null)
            {
                camp = Camps.xana;
                foreach (Supercalculateur _sc in Supercalculateur.listeSc)
                {
                    if (_sc != VarG.scLyoko && _sc != VarG.scReseau && !_sc.listeTerritoires.Contains(this))
                        _sc.listeTerritoires.Add(this);
                }
            }
            else
            {
                camp = superc.camp;
                superc.AddTerritoire(this);
            }
            listeAllTerritoires.AddMany(this);

            // The energy cost depends on tType, which must already be set on the component before
            // this runs.
            if (tType == TerritoireType.carthage)
            {
                energyProfile = new EnergieNeeder(DepensesEnergetiques.territoireMain, 0, translatedName);
                energyAllocation = DepensesEnergetiques.territoireMain.maintien;
                Debug.Log("CARTHAGE ENERGY ALLOCATION RECOGNIZED: " + energyAllocation.ToString());
            }
            else
            {
                energyProfile = new EnergieNeeder(DepensesEnergetiques.territoireSurface, 0, translatedName);
                energyAllocation = DepensesEnergetiques.territoireSurface.maintien;
            }

            // Starts fully dissolved at the minimum radius, with the sea hidden until shown.
            SetDissolveValues(dissolveDistanceMin);

            DisplaySea(false);


            int tourCount = 0;
            foreach (Tour tour in towerList)
            {
                // Each tower receives its index in the sorted list and a neutral camp.
                tour.Initialisation(this, tourCount, global::Camp.NEUTRE);
                tourCount++;
            }

            GenerateBuildInfo(GetNom(), VirtualBuildWindow.structureAssembler, 8, false);
            SetupJumpPoints();
            // Gives every new sector the default sea level; for Carthage the additional offset
            // applies, so its plane sits at -450.
            SetupSeaLevel(-300, false);
            // Returns the sector itself so the call can be chained.
            return this;
        }
    }
}
