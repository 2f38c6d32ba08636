/*
 * Holds one virtual-world unit's current order, stored as a LyokoOrder plus an int argument and a
 * string argument, and runs the timed effects that order produces. The Give…Order methods check
 * whether the unit may take the order, store it with Save and, unless the unit's T_chute timer is
 * running, call OnLanding_ReloadOrder. That method stops the other orders, points the unit's
 * objective at the right target and starts the matching MainTimer. OnUpdate then advances every
 * order timer and, on each tick, either applies damage or drain or ends the order once it no
 * longer holds. UpdateCheck and CheckHarass pace the XANA harass and grouping logic, and Unity's
 * Update keeps the attack line aligned each frame.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Programs;


namespace IFSCL.VirtualWorld
{
    public class LyokoGuideOrderProfile : MonoBehaviour
    {
        /// <summary>
        /// Compared against literal unit names throughout the class. It gates the meduse power
        /// stop, the kolosse harass exclusion, the group-size thresholds in CheckHarass and
        /// HasSectorDestructionPower.
        /// </summary>
        [UnityEngine.HideInInspector]
        public string nom = "unknown";

        /// <summary>
        /// LyokoOrder.nothing means the unit has no order. Changes should go through Save so the
        /// time stamp and attack line stay in step with the order type.
        /// </summary>
        [SerializeField]
        public LyokoOrder savedOrder;   
        /// <summary>
        /// Created lazily by ShowAttackLine from the prefab, as a child of this object. It stays
        /// null until the first attack tick draws it.
        /// </summary>
        public LineRenderer attackLine;
        /// <summary>
        /// Each order timer paces one order's periodic effect in OnUpdate. OnLanding_ReloadOrder
        /// starts the timer for the reloaded order, and DeleteAllOrders stops all six together.
        /// </summary>
        public MainTimer T_AttackTower = new MainTimer(1f);
        public MainTimer T_AttackCore = new MainTimer(1.5f);
        public MainTimer T_AttackSkidCarthage = new MainTimer(1.5f);
        public MainTimer T_AttackSkidSurface = new MainTimer(1.5f);
        public MainTimer T_DrainSkid = new MainTimer(1f);
        public MainTimer T_DrainCore = new MainTimer(1f);
        public bool triedGiveSectorDestruction;
        /// <summary>
        /// Carries the sector name for destroySector ("carthage" for the core) and the target name
        /// for harass. GiveClassicOrder passes the current value back into Save, so a stored harass
        /// name survives into OnLanding_ReloadOrder.
        /// </summary>
        public string savedOrderStringValue = "";
        /// <summary>
        /// A tower's universe ID for tower orders and tower-based sector destruction, or -1 when
        /// unused. HasExactSameOrder compares it together with the order type.
        /// </summary>
        public int savedOrderIntValue = -1;
        /// <summary>
        /// Written by Save only when the order type changes, truncated to whole seconds of
        /// TimeManager.REALTIME_countdowns.
        /// </summary>
        public DateTime stampLastOrderSince;
        private TimeSpan stampLastOrderComparison;
        /// <summary>
        /// Both gaps are in world units. The line starts lineSpaceFromTarget short of the target
        /// and ends lineSpaceFromFiringUnit short of this unit.
        /// </summary>
        public float lineSpaceFromTarget = 5f;
        public float lineSpaceFromFiringUnit = 2f;
        /// <summary>
        /// Name of the warrior this unit is harassing; an empty string means no harass target.
        /// StopHarcelement clears it, and CheckHarass and NeedSectorChange look the warrior up by
        /// this name.
        /// </summary>
        public string harcelerWhichLG = "";
        /// <summary>
        /// Paces CheckHarass from UpdateCheck. It is started on demand and stopped whenever the
        /// unit leaves the XANA, out-of-battle, un-nested, not-transported state.
        /// </summary>
        public MainTimer T_Harcelement = new MainTimer(0.2f);
        private Transform attackLineTarget;

        public void Setup(string _nom)
        {
            nom = _nom;
        }

        /// <summary>
        /// Resets the order to nothing, stops all six order timers and hides the attack line. The
        /// meduse unit also has its power stopped through VarG.meduseFonction. T_Harcelement and
        /// harcelerWhichLG are left as they are.
        /// </summary>
        public void DeleteAllOrders()
        {
            DebugLyokoGuide("DeleteAllOrders");
            Save(LyokoOrder.nothing);
            T_AttackTower.Stop();
            T_AttackCore.Stop();
            T_AttackSkidCarthage.Stop();
            T_AttackSkidSurface.Stop();
            T_DrainSkid.Stop();
            T_DrainCore.Stop();
            HideAttackLine();
            if (nom == "meduse")
            {
                VarG.meduseFonction.StopPower();
            }
        }

        /// <summary>
        /// StopOrder only acts on the current order, so this clears everything exactly when
        /// savedOrder is one of the five listed orders other than exclude. For example, with
        /// savedOrder attackTower and exclude attackTower nothing happens; with the default exclude
        /// it calls DeleteAllOrders. Drain, destroySector, harass and throwItself orders are never
        /// cleared here.
        /// </summary>
        private void StopOrdersBut(LyokoOrder exclude = LyokoOrder.nothing)
        {
            LyokoOrder[] ordersToCheck = { LyokoOrder.attackCore, LyokoOrder.attackTower, LyokoOrder.defendTower, LyokoOrder.attackSkidInGarage, LyokoOrder.attackSkidOnReplika };
            foreach (LyokoOrder order in ordersToCheck)
            {
                if (order != exclude)
                {
                    StopOrder(order);
                }
            }
        }

        /// <summary>
        /// Compares the order type and the int argument only; the string argument is ignored.
        /// CheckHarass uses this to group monsters heading for the same tower with the same order.
        /// </summary>
        public bool HasExactSameOrder(LyokoGuideOrderProfile _orderProfile)
        {
            if (savedOrder == _orderProfile.savedOrder && savedOrderIntValue == _orderProfile.savedOrderIntValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only when _order is the current order, calling DeleteAllOrders; otherwise it does
        /// nothing. For the two drain orders it also logs an error, while StopDrainEffect is the
        /// path that removes the drain smoke as well.
        /// </summary>
        public void StopOrder(LyokoOrder _order)
        {
            if (_order == LyokoOrder.drainSkidInGarage || _order == LyokoOrder.drainCore)
            {
                UnityEngine.Debug.LogError("stop order of " + _order.ToString() + " isn't supported through this method");
            }
            if (savedOrder == _order)
            {
                DeleteAllOrders();
            }
        }

        /// <summary>
        /// Clears the orders only when the current order is a drain, but removes the unit's
        /// supersmoked effect in every case. Every reload branch except the two drain ones calls
        /// this, so reloading any other order removes any leftover smoke.
        /// </summary>
        public void StopDrainEffect(LyokoGuide _lg)
        {
            if (savedOrder == LyokoOrder.drainSkidInGarage || savedOrder == LyokoOrder.drainCore)
            {
                DeleteAllOrders();
            }
            _lg.DeleteChildFx(FxType.supersmoked, false);
        }

        public void DebugLyokoGuide(params object[] rest)
        {
        }

        /// <summary>
        /// Re-saving the same type, as every reload branch does, keeps the original stamp, so the
        /// time since the last order measures how long this order type has been held. The defaults
        /// reset the int to -1 and the string to "", so Save(savedOrder) also drops any stored
        /// harass name.
        /// </summary>
        public void Save(LyokoOrder _orderType, int _intValue = -1, string _stringValue = "")
        {
            if (savedOrder != _orderType)
            {
                // Rebuilt from its date and time fields so the stamp carries no fraction of a
                // second.
                stampLastOrderSince = new DateTime(TimeManager.REALTIME_countdowns.Year, TimeManager.REALTIME_countdowns.Month, TimeManager.REALTIME_countdowns.Day, TimeManager.REALTIME_countdowns.Hour, TimeManager.REALTIME_countdowns.Minute, TimeManager.REALTIME_countdowns.Second);
                HideAttackLine();
                DebugLyokoGuide("Save Order" + _orderType.ToString());
            }
            savedOrder = _orderType;
            savedOrderIntValue = _intValue;
            savedOrderStringValue = _stringValue;
        }

        /// <summary>
        /// Refused while the meduse guardian is busy or, unless cancelIfNestedIN is false, while
        /// the unit is nested in a group. A falling unit only stores the order, and the reload
        /// waits for a later call to OnLanding_ReloadOrder.
        /// </summary>
        public void GiveClassicOrder(LyokoGuide _lg, LyokoOrder _order, bool cancelIfNestedIN = true)
        {
            DebugLyokoGuide(nom + "| GiveClassicOrder " + _order.ToString() + " | T_chute.IsRunning(): " + _lg.T_chute.IsRunning().ToString() + " | _lg.nestedIN is NULL: " + (_lg.nestedIN == null).ToString());
            if (_lg.IsMeduseGardienOccuper() || (cancelIfNestedIN && _lg.nestedIN != null))
                return;

            StopHarcelement();
            Save(_order, -1, savedOrderStringValue);
            if (!_lg.T_chute.IsRunning())
            {
                OnLanding_ReloadOrder(_lg);
            }
        }

        /// <summary>
        /// Unlike the attack order, a nested unit is always refused here rather than being
        /// ungrouped.
        /// </summary>
        public void GiveTowerDefenseOrder(LyokoGuide _lg, int numTour_IDuniv)
        {
            if (_lg.IsMeduseGardienOccuper() || _lg.nestedIN != null)
                return;
            Save(LyokoOrder.defendTower, numTour_IDuniv);
            if (!_lg.T_chute.IsRunning())
            {
                OnLanding_ReloadOrder(_lg);
            }
        }

        /// <summary>
        /// Instead of refusing a nested unit, the method ungroups it with Grouping.Degrouper before
        /// saving, so the tower attack order always reaches a unit that is free to move once the
        /// meduse check passes.
        /// </summary>
        public void GiveTowerAttackOrder(LyokoGuide _lg, int numTour_IDuniv)
        {
            if (_lg.T_chute.IsRunning())
            {
                DebugLyokoGuide("orderTowerAtk" + numTour_IDuniv.ToString() + " for " + nom + " which is falling");
            }
            else
            {
                DebugLyokoGuide("orderTowerAtk" + numTour_IDuniv.ToString() + " for " + nom);
            }
            if (_lg.IsMeduseGardienOccuper())
                return;
            if (_lg.nestedIN)
            {
                Grouping.Degrouper(_lg, true);
            }
            Save(LyokoOrder.attackTower, numTour_IDuniv);
            if (!_lg.T_chute.IsRunning())
            {
                OnLanding_ReloadOrder(_lg);
            }
        }

        /// <summary>
        /// Returns false only for units without the sector power. It chooses between towers 0 and 9
        /// of the territory, taking the nearer one when neither is KO. For example, at distances
        /// 120 to tower 0 and 80 to tower 9 it picks 9. If both are KO, nothing is saved, yet the
        /// method still returns true and reloads the order already stored.
        /// </summary>
        public bool GiveSectorDestructionOrder(Territoire _territoire, bool _isFalling, LyokoGuide _lg)
        {
            if (!HasSectorDestructionPower())
                return false;
            int selectedTower = -1;
            if (!_territoire.towerList[0].IsKo() && !_territoire.towerList[9].IsKo())
            {
                if (Vector3.Distance(transform.position, _territoire.towerList[0].transform.position) < Vector3.Distance(transform.position, _territoire.towerList[9].transform.position))
                {
                    selectedTower = 0;
                }
                else
                {
                    selectedTower = 9;
                }
            }
            else if (!_territoire.towerList[0].IsKo() && _territoire.towerList[9].IsKo())
            {
                selectedTower = 0;
            }
            else if (_territoire.towerList[0].IsKo() && !_territoire.towerList[9].IsKo())
            {
                selectedTower = 9;
            }
            if (selectedTower != -1)
            {
                Save(LyokoOrder.destroySector, _territoire.towerList[selectedTower].inUniverseID, _territoire.GetNom());
            }
            // Uses the caller's _isFalling flag rather than reading T_chute itself.
            if (!_isFalling)
            {
                OnLanding_ReloadOrder(_lg);
            }
            return true;
        }

        /// <summary>
        /// Inside carthage it becomes an attackCore order, a monster outside the core room is
        /// teleported there, and the method returns true. Anywhere else it saves destroySector with
        /// the string "carthage", which the reload turns into a move to the core, and returns
        /// false.
        /// </summary>
        public bool GiveCoreDestructionOrder(Territoire _currentSector, LyokoGuide _lg)
        {
            if (_currentSector == VarG.carthage)
            {
                GiveClassicOrder(_lg, LyokoOrder.attackCore);
                if (_lg.lgType == LgTypes.Monstre && _lg.carthageProfile.cPos != CarthagePos.coreRoom)
                {
                    _lg.carthageProfile.TeleportToCoreRoom();
                }
                return true;
            }
            Save(LyokoOrder.destroySector, -1, "carthage");
            if (!_lg.T_chute.IsRunning())
            {
                OnLanding_ReloadOrder(_lg);
            }
            return false;
        }

        /// <summary>
        /// Runs every frame so the attack line follows both ends while either one moves.
        /// </summary>
        public void Update()
        {
            UpdateAttackLine();
        }

        public void ShowAttackLine(Transform _target)
        {
            if (attackLine == null)
            {
                GameObject line = Instantiate(ColorParameterList.instance.attackLinePrefab, gameObject.transform);
                attackLine = line.GetComponent<LineRenderer>();
            }
            attackLine.gameObject.SetActive(true);
            attackLineTarget = _target;
            UpdateAttackLine();
        }

        /// <summary>
        /// Position 0 sits near the target and position 1 near this unit. With the unit at (0,0,0),
        /// the target at (0,0,20) and the default gaps, position 0 is (0,0,15) and position 1 is
        /// (0,0,2). The line hides itself once the target is gone or inactive in the hierarchy.
        /// </summary>
        public void UpdateAttackLine()
        {
            if (attackLine == null || !attackLine.gameObject.activeSelf)
            {
                return;
            }
            if (attackLineTarget != null && attackLineTarget.gameObject.activeInHierarchy)
            {
                attackLine.SetPosition(0, Vector3.MoveTowards(attackLineTarget.position, transform.position, lineSpaceFromTarget));
                attackLine.SetPosition(1, Vector3.MoveTowards(transform.position, attackLineTarget.position, lineSpaceFromFiringUnit));
            }
            else
            {
                attackLine.gameObject.SetActive(false);
            }
        }

        public void HideAttackLine()
        {
            if (attackLine == null)
            {
                return;
            }
            attackLine.gameObject.SetActive(false);
        }

        /// <summary>
        /// Measured against the same REALTIME_countdowns clock Save reads, so it grows while the
        /// order type stays unchanged.
        /// </summary>
        public System.TimeSpan GetTimeSpanSinceLastOrder()
        {
            _ = stampLastOrderSince;
            stampLastOrderComparison = TimeManager.REALTIME_countdowns.Subtract(stampLastOrderSince);
            return stampLastOrderComparison;
        }

        /// <summary>
        /// Same measurement as GetTimeSpanSinceLastOrder, returned in total seconds and logged with
        /// both clock values.
        /// </summary>
        public double GetTimeSpanSinceLastOrder_InSeconds()
        {
            _ = stampLastOrderSince;
            UnityEngine.Debug.Log("lastOrder Since " + stampLastOrderSince.ToLongTimeString());
            UnityEngine.Debug.Log("GameTime " + TimeManager.REALTIME_countdowns.ToLongTimeString());
            stampLastOrderComparison = TimeManager.REALTIME_countdowns.Subtract(stampLastOrderSince);
            UnityEngine.Debug.Log(stampLastOrderComparison.TotalSeconds);
            return stampLastOrderComparison.TotalSeconds;
        }

        /// <summary>
        /// The harass timer only runs for a XANA unit that is not fighting, nested or carried by a
        /// transporter. Any other state stops it, so harass checks restart from zero after the unit
        /// leaves that state.
        /// </summary>
        public void UpdateCheck(Camp _camp, bool _inBattle, bool _nestedIN, bool inTransporteur, LyokoGuide _lg)
        {
            if (_camp == Camp.XANA && !_inBattle && !_nestedIN && !inTransporteur)
            {
                if (T_Harcelement.IncrementReach())  // increments timer, start for first time
                {
                    CheckHarass(_camp, _lg.IsNested(), _lg);
                }
                else
                { 
                    T_Harcelement.Start();
                }
            }
            else
            {
                T_Harcelement.Stop();
            }
        }

        /// <summary>
        /// Each timer block runs independently on its own tick. Every block first checks that its
        /// order is still current and valid and ends it otherwise, so a unit whose order changed
        /// has the leftover timer stopped on that timer's next tick.
        /// </summary>
        public void OnUpdate(LyokoGuide _lg)
        {
            if (T_AttackTower.IncrementReach())
            {
                // The tower order ends once the order changed, the tower is KO, or XANA already
                // holds the tower.
                if
                (
                    savedOrder != LyokoOrder.attackTower ||
                    Tour.GetByUnivID(savedOrderIntValue).IsKo() ||
                    Tour.GetByUnivID(savedOrderIntValue).IsActivatedBy(Camp.XANA)
                    )
                {
                    StopOrder(LyokoOrder.attackTower);
                }
                else if (!_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle && _lg.towerProfile.HasTowerProximity() && savedOrderIntValue == _lg.univID_accessibleTower)
                {
                    if (!_lg.IsNested())
                    {
                        // The visual effect is skipped while the unit is nested in a group, but
                        // the damage still applies.
                        Fx_Vmap.Create(FxType.attack, transform.position, _lg.GetTerritoire(), gameObject.layer);
                    }
                    Tour.GetByUnivID(savedOrderIntValue).Damage(_lg.battleProfile.ATT * 2.5f, true);
                    ShowAttackLine(Tour.GetByUnivID(savedOrderIntValue).transform);
                }
                else
                {
                    HideAttackLine();
                }
            }
            if (T_AttackCore.IncrementReach())
            {
                // The core order ends once the total read from the Carthage core status program on
                // the SC target reaches zero or below.
                if (savedOrder == LyokoOrder.attackCore && ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.SC).graph.GetTotal() <= 0)
                {
                    StopOrder(LyokoOrder.attackCore);
                }
                else if (!_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle)
                {
                    // The unit must be within 25 units of the core element to hit it; the damage
                    // is ATT times 1.
                    if (_lg.carthageProfile.HasElementProximity(VarG.carthageParam.core, 25))
                    {
                        if (!_lg.IsNested())
                        {
                            Fx_Vmap.Create(FxType.attack, transform.position, _lg.GetTerritoire(), gameObject.layer);
                        }
                        _lg.GetSuperc().core.DoDamage(_lg.battleProfile.ATT * 1f, true);
                        ShowAttackLine(VarG.carthageParam.corePlane.transform);
                    }
                    else
                    {
                        UnityEngine.Debug.Log(nom + " should attack core but is too far");
                        // A unit left standing in the dome void with no objective is given the
                        // core as its target again and has its AI re-enabled.
                        if (_lg.carthageProfile.cPos == CarthagePos.domeVoid)
                        {
                            // objectif = null when going towards an other place than maze door but a battle happened on way
                            if (_lg.objectif == null || _lg.objectifALT == null)
                            {
                                UnityEngine.Debug.Log(nom + " was waiting outside core (battle occured ?), he's sent back in the core");
                                _lg.TryEnableAI();
                                _lg.SetObjectif(VarG.carthageParam.core);
                            }
                        }
                        HideAttackLine();
                    }
                }
                else
                {
                    UnityEngine.Debug.Log(nom + " should attack core but is falling or is fighting");
                    HideAttackLine();
                }
            }
            if (T_AttackSkidCarthage.IncrementReach())
            {
                // Unlike the surface attack, the garage attack also ends once the Skidbladnir can
                // no longer be reached in the garage.
                if (savedOrder != LyokoOrder.attackSkidInGarage || !VarG.skidbladnir.CanBeReachedInGarage(false))
                {
                    StopOrder(LyokoOrder.attackSkidInGarage);
                }
                else
                {
                    AtkSkidNext();
                }
            }
            if (T_AttackSkidSurface.IncrementReach())
            {
                if (savedOrder != LyokoOrder.attackSkidOnReplika)
                {
                    StopOrder(LyokoOrder.attackSkidOnReplika);
                }
                else
                {
                    AtkSkidNext();
                }
            }
            if (T_DrainSkid.IncrementReach())
            {
                // Drain orders end through StopDrainEffect so the smoke effect is removed along
                // with the order. The drain amount per tick comes from the scyphozoaDrainSpeed
                // game balance value.
                if (savedOrder != LyokoOrder.drainSkidInGarage || !VarG.skidbladnir.CanBeReachedInGarage(true))
                {
                    StopDrainEffect(_lg);
                }
                else if (!_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle && _lg.HasSkidProximity(false))
                {
                    VarG.skidbladnir.Drain(GameBalanceREF.GetByEnum(GameBalanceType.scyphozoaDrainSpeed, false).GetCurrentValue(), true);
                }
            }
            if (T_DrainCore.IncrementReach())
            {
                // Ends the core drain once the SC Lyoko build status is anything other than
                // created.
                if (savedOrder != LyokoOrder.drainCore || VarG.scLyoko.GetStatus() != VirtualBuildStatus.created)
                {
                    StopDrainEffect(_lg);
                }
                else if (!_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle)
                {
                    _lg.HasSkidProximity(false);
                }
            }

            // Shared by both Skidbladnir attack timers. It deals plain ATT per tick and aims the
            // line at the Skidbladnir's guide.
            void AtkSkidNext()
            {
                if (!_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle && _lg.HasSkidProximity(false))
                {
                    if (!_lg.nestedIN)
                    {
                        Fx_Vmap.Create(FxType.attack, transform.position, _lg.GetTerritoire(), gameObject.layer);
                    }
                    VarG.skidbladnir.Endommager(_lg.battleProfile.ATT, true);
                    ShowAttackLine(VarG.skidbladnir.linkedLGuide.transform);
                }
                else
                {
                    HideAttackLine();
                }
            }
        }

        /// <summary>
        /// True only when a harass target is set and virtualised, stands in a territory other than
        /// _t, and the passage of tower _id_UNIV_tourEntrable leads into that target's territory.
        /// </summary>
        public bool NeedSectorChange(Territoire _t, int _id_UNIV_tourEntrable)
        {
            if (harcelerWhichLG != "" && LyokoGuerrier.GetByName(harcelerWhichLG).IsVirt() && LyokoGuerrier.GetByName(harcelerWhichLG).GetGuide(true).GetTerritoire() != _t &&
                Tour.GetByUnivID(_id_UNIV_tourEntrable).GetPassage().GetTerritoire() == LyokoGuerrier.GetByName(harcelerWhichLG).GetGuide(true).GetTerritoire())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does nothing without an order or during a battle. Most branches clear harassment and the
        /// other orders, set the objective, re-save the same order, keeping the first time stamp,
        /// and start that order's timer.
        /// </summary>
        public void OnLanding_ReloadOrder(LyokoGuide _lg)
        {
            if (savedOrder == LyokoOrder.nothing)
                return;
            if (_lg.battleProfile.inBattle)
                return;
            DebugLyokoGuide("OnLanding_ReloadOrder");
            switch (savedOrder)
            {
                case LyokoOrder.defendTower:
                    DebugLyokoGuide(nom + "s'est fait ordonné de defendre la tour " + (savedOrderIntValue + 1).ToString());
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    StopDrainEffect(_lg);
                    // The objective is set with false here, unlike attackTower, and the AI is
                    // enabled after the save.
                    _lg.SetObjectif(Tour.GetByUnivID(savedOrderIntValue), false);
                    Save(savedOrder, savedOrderIntValue);
                    _lg.TryEnableAI();
                    break;
                case LyokoOrder.attackTower:
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    StopDrainEffect(_lg);
                    _lg.TryEnableAI();
                    _lg.SetObjectif(Tour.GetByUnivID(savedOrderIntValue));
                    // From any of these Carthage positions the unit first enters the tower room
                    // teleporter before heading for its target tower.
                    if (_lg.carthageProfile.cPos == CarthagePos.coreRoom || _lg.carthageProfile.cPos == CarthagePos.domeVoid || _lg.carthageProfile.cPos == CarthagePos.garageSkid || _lg.carthageProfile.cPos == CarthagePos.maze)
                    {
                        _lg.carthageProfile.EnterTowerRoomTeleporter();
                    }
                    Save(savedOrder, savedOrderIntValue);
                    T_AttackTower.Start();
                    break;
                case LyokoOrder.attackCore:
                    if (_lg.camp != Camp.XANA)
                    {
                        UnityEngine.Debug.LogError("ATTACK CORE demandé pour un perso allié");
                    }
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    StopDrainEffect(_lg);
                    savedOrderIntValue = -1;
                    _lg.TryEnableAI();
                    // A unit already in the core room walks to the monster core appear point; from
                    // elsewhere it heads for the core itself.
                    if (_lg.carthageProfile.cPos == CarthagePos.coreRoom)
                    {
                        _lg.SetObjectif(CarthageAppearPointElement.Get_MonsterCoreAppearPoint());
                    }
                    else
                    {
                        _lg.SetObjectif(VarG.carthageParam.core);
                    }
                    Save(savedOrder);
                    T_AttackCore.Start();
                    break;
                case LyokoOrder.attackSkidInGarage:
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    StopDrainEffect(_lg);
                    _lg.TryEnableAI();
                    savedOrderIntValue = -1;
                    // Same split as the core: inside the garage it goes to the monster garage
                    // appear point, otherwise to the garage entry.
                    if (_lg.carthageProfile.cPos == CarthagePos.garageSkid)
                    {
                        _lg.SetObjectif(CarthageAppearPointElement.Get_MonsterGarageAppearPoint());
                    }
                    else
                    {
                        _lg.SetObjectif(VarG.carthageParam.garageSkidEntry);
                    }
                    Save(savedOrder);
                    T_AttackSkidCarthage.Start();
                    break;
                case LyokoOrder.attackSkidOnReplika:
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    StopDrainEffect(_lg);
                    _lg.TryEnableAI();
                    savedOrderIntValue = -1;
                    _lg.SetObjectif(VarG.skidbladnir.GetGuide(), false);
                    Save(savedOrder);
                    T_AttackSkidSurface.Start();
                    break;
                case LyokoOrder.drainSkidInGarage:
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    // Skips StopDrainEffect, which would delete the order being loaded. The smoke
                    // effect is parented to the unit so it follows it until StopDrainEffect
                    // removes it.
                    savedOrderIntValue = -1;
                    _lg.SetObjectif(VarG.carthageParam.garageSkidEntry);
                    Save(savedOrder);
                    T_DrainSkid.Start();
                    VarG.meduseFonction.SetToDrainingMode(ScyphozoaSkill.DrainSkid);
                    Fx_Vmap.Create(FxType.supersmoked, transform.position, _lg.GetTerritoire(), gameObject.layer).transform.SetParent(transform);
                    VarG.meduseFonction.SetToDrainingMode(ScyphozoaSkill.DrainSkid);
                    break;
                case LyokoOrder.drainCore:
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    _lg.TryEnableAI();
                    savedOrderIntValue = -1;
                    _lg.SetObjectif(VarG.carthageParam.core);
                    Save(LyokoOrder.drainCore);
                    T_DrainCore.Start();
                    VarG.meduseFonction.SetToDrainingMode(ScyphozoaSkill.DrainCore);
                    Fx_Vmap.Create(FxType.supersmoked, transform.position, _lg.GetTerritoire(), gameObject.layer).transform.SetParent(transform);
                    VarG.meduseFonction.SetToDrainingMode(ScyphozoaSkill.DrainCore);
                    break;
                case LyokoOrder.destroySector:
                    StopHarcelement();
                    StopOrdersBut(savedOrder);
                    StopDrainEffect(_lg);
                    _lg.TryEnableAI();
                    // "carthage" sends the unit to the core and also sets its Carthage objective.
                    // Otherwise it targets the saved tower, and the string is replaced by the name
                    // of the unit's current territory.
                    if (savedOrderStringValue == "carthage")
                    {
                        _lg.SetObjectif(VarG.carthageParam.core);
                        _lg.carthageProfile.carthageObjective = VarG.carthageParam.core;
                        Save(savedOrder, -1, "carthage");
                    }
                    else
                    {
                        _lg.SetObjectif(Tour.GetByUnivID(savedOrderIntValue));
                        Save(savedOrder, savedOrderIntValue, _lg.territoire.GetNom());
                    }
                    break;
                case LyokoOrder.throwItself:
                    // The search starts from whatever closestJump already holds and keeps it
                    // unless a jump in this territory is strictly nearer. This branch neither
                    // stops other orders nor starts a timer.
                    foreach (LyokoElement listeJump in _lg.GetTerritoire().listeJumps)
                    {
                        if (_lg.closestJump == null)
                        {
                            _lg.closestJump = listeJump;
                        }
                        else
                        {
                            if (Vector3.Distance(listeJump.transform.position, transform.position) < Vector3.Distance(_lg.closestJump.transform.position, transform.position))
                            {
                                _lg.closestJump = listeJump;
                            }
                        }
                    }
                    _lg.SetObjectif(_lg.closestJump);
                    break;
                default:
                    break;
            }


            //  if xanaMonster harasses else if any other order
            if (_lg.camp == Camp.XANA && LyokoGuerrier.IsLyokoGuerrier(savedOrderStringValue) && LyokoGuerrier.GetByName(savedOrderStringValue).IsVirt())
            {
                // Fires only when savedOrderStringValue names a virtualised warrior. The branches
                // that call Save(savedOrder) or Save(savedOrder, savedOrderIntValue) have already
                // reset the string to empty, so those orders never get here. The harass order,
                // which has no case above, does.
                _lg.DebugLyokoGuide("s'est fait ordonné d'harceler" + savedOrderStringValue);
                // Called with no exclusion, so any of the five listed orders still stored is
                // cleared before the harass target is set.
                StopOrdersBut();
                StopDrainEffect(_lg);
                _lg.TryEnableAI();
                SetHarassTarget(savedOrderStringValue, _lg);
            }
        }

        /// <summary>
        /// Only acts when a target is set. It clears the target and, if the stored order is harass,
        /// falls back to nothing, while any other order stays untouched.
        /// </summary>
        public void StopHarcelement()
        {
            if (harcelerWhichLG != "")
            {
                harcelerWhichLG = "";
                if (savedOrder == LyokoOrder.harass)
                {
                    Save(LyokoOrder.nothing);
                }
            }
        }

        /// <summary>
        /// The unit first chases the target's guide. If the target is inside a tower with an
        /// accessible tower ID, the objective is switched to that tower instead.
        /// </summary>
        public void SetHarassTarget(string _target, LyokoGuide _lg)
        {
            harcelerWhichLG = _target;
            LyokoGuide lgToHarass = LyokoGuerrier.GetByName(harcelerWhichLG).GetGuide(true);
            _lg.SetObjectif(lgToHarass, false);
            _lg.orderProfile.Save(LyokoOrder.harass, -1, _target);
            if (lgToHarass.inTour)
            {
                if (lgToHarass.univID_accessibleTower != -1)
                {
                    _lg.SetObjectif(Tour.GetByUnivID(lgToHarass.univID_accessibleTower), true);
                }
            }
        }

        public void GiveHarassOrder(LyokoGuide _lg, LyokoGuide lg_a_harceler)
        {
            GiveHarassOrder(_lg, lg_a_harceler.nom);
        }

        /// <summary>
        /// Besides the guardian and nesting checks, a unit carrying nested units under a throwLG
        /// order keeps that order.
        /// </summary>
        public void GiveHarassOrder(LyokoGuide _lg, string lg_a_harceler)
        {
            if (_lg.IsMeduseGardienOccuper() || _lg.nestedIN != null)
                return;
            if (savedOrder == LyokoOrder.throwLG && _lg.nestedLG.Count > 0)
            {
                return;
            }
            Save(LyokoOrder.harass, -1, lg_a_harceler);
            if (!_lg.T_chute.IsRunning())
            {
                OnLanding_ReloadOrder(_lg);
            }
        }

        /// <summary>
        /// Has no guard checks, so it applies even to nested or busy units.
        /// </summary>
        public void GiveThrowItselfInSeaOrder(LyokoGuide _lg)
        {
            Save(LyokoOrder.throwItself);
            if (!_lg.T_chute.IsRunning())
            {
                OnLanding_ReloadOrder(_lg);
            }
        }




        /// <summary>
        /// Handles two jobs. First, a XANA monster on a tower order groups with nearby monsters
        /// that are ungrouped and hold the exact same order. Second, it drops a harass target that
        /// is gone, on the same side or in another territory. Tower-order groups may then split off
        /// members to harass nearby warriors, and idle tower defenders take on warriors close to
        /// their tower.
        /// </summary>
        public void CheckHarass(Camp _camp, bool _isNested, LyokoGuide _lg)
        {
            // if liftoff and monster has no nested monster and no battle
            if (_camp == Camp.XANA && !_isNested && !_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle && !_lg.IsInTransition())
            {
                if (_lg.orderProfile.savedOrder == LyokoOrder.defendTower || _lg.orderProfile.savedOrder == LyokoOrder.attackTower)
                {
                    if (_lg.nestedLG.Count == 0 && !_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle && !_lg.IsInTransition())
                    {
                        foreach (var item in LyokoGuideUtilities.GetAllLgProx(_lg, LgTypes.Monstre, Camp.NONE))
                        {
                            // if not himself and has no nested
                            if (_lg != item && item.nestedLG.Count == 0)
                            {
                                if (item.orderProfile.savedOrder == LyokoOrder.defendTower || item.orderProfile.savedOrder == LyokoOrder.attackTower)
                                {
                                    // if he has the exact same order id
                                    if (item.orderProfile.HasExactSameOrder(_lg.orderProfile))
                                    {
                                        Grouping.Grouper(_lg, item, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // if liftoff, can see targeted LG
            if (_camp == Camp.XANA && _lg.nestedIN == null && !_lg.T_chute.IsRunning() && !_lg.battleProfile.inBattle && !_lg.IsInTransition())
            {
                if (harcelerWhichLG != "")
                {
                    if (LyokoGuerrier.GetByName(harcelerWhichLG).IsVirt())
                    {
                        LyokoGuide targetGuide = LyokoGuerrier.GetByName(harcelerWhichLG).GetGuide(true);
                        if (targetGuide.camp == _camp || targetGuide.territoire != _lg.territoire)
                        {
                            DebugLyokoGuide(nom, "arrete d'harceler", harcelerWhichLG);
                            StopHarcelement();
                        }
                    }
                    else
                    {
                        DebugLyokoGuide(nom, "arrete d'harceler", harcelerWhichLG);
                        StopHarcelement();
                    }
                }

                // The meduse guardian while busy and the kolosse never split their groups to
                // harass.
                if (_lg.orderProfile.savedOrder == LyokoOrder.attackTower || _lg.orderProfile.savedOrder == LyokoOrder.defendTower)
                {
                    if (!_lg.IsMeduseGardienOccuper() && nom != "kolosse")
                    {
                        foreach (var item in LyokoGuerrier.listeLG)
                        {
                            if (item.CanBeHarrassedOnLyokoOrReplika(null))
                            {
                                LyokoGuide LG_A_HARCELER = item.GetGuide(true);
                                // The distance is truncated to an int before the check, so 599.9
                                // passes while 600.5 becomes 600 and fails.
                                if (!LG_A_HARCELER.midAirParalysis && !LG_A_HARCELER.T_chute.IsRunning() && _lg.GetTerritoire() == LG_A_HARCELER.GetTerritoire() && !LG_A_HARCELER.inTour && (int)Vector3.Distance(_lg.transform.position, LG_A_HARCELER.transform.position) < 600)
                                {
                                    // A split happens only for megatank or tarentule with at least
                                    // 1 nested unit, manta, krabe or block with at least 2, or
                                    // frolion, kankrelat or rampant with at least 3. Every other
                                    // case reaches the continue. For example, a krabe carrying 2
                                    // detaches nestedLG[0], while a frolion carrying 3 takes the
                                    // three-or-more path.
                                    if (nom != "megatank" && nom != "tarentule" || _lg.nestedLG.Count < 1)
                                    {
                                        if (nom != "manta" && nom != "krabe" && nom != "block" || _lg.nestedLG.Count < 2)
                                        {
                                            if (nom != "frolion" && nom != "kankrelat" && nom != "rampant" || _lg.nestedLG.Count < 3)
                                                continue;
                                        }
                                    }

                                    // With three or more nested units, the first two are freed and
                                    // regrouped into their own pair, and that pair is sent to
                                    // harass.
                                    if (_lg.nestedLG.Count >= 3)
                                    {
                                        // two LGs are taking a tower, seperate them
                                        LyokoGuide lg1 = _lg.nestedLG[0];
                                        LyokoGuide lg2 = _lg.nestedLG[1];
                                        Grouping.Degrouper(lg1, true);
                                        Grouping.Degrouper(lg2, true);
                                        Grouping.Grouper(lg1, lg2, false);
                                        DebugLyokoGuide("degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches");
                                        lg1.orderProfile.GiveHarassOrder(lg1, LG_A_HARCELER);
                                    }
                                    else
                                    {
                                        // one LG is attacking alone
                                        LyokoGuide lgAlone = _lg.nestedLG[0];
                                        Grouping.Degrouper(lgAlone, true);
                                        DebugLyokoGuide("degroupage réussi! un monstre qui se trouvait dans un groupe attaquant ou défendant une tour s'est dégroupé pour attaquer un LG proche");
                                        lgAlone.orderProfile.GiveHarassOrder(lgAlone, LG_A_HARCELER);
                                    }
                                }
                            }
                        }
                    }
                }
                
                // Only a standing tower defender acts here. It collects harassable warriors in its
                // territory within 50 units of the defended tower. Meeting aelita discards the
                // others and ends the scan, so she becomes the sole target.
                if (_lg.orderProfile.savedOrder == LyokoOrder.defendTower && !_lg.isMoving)
                {
                    List<LyokoGuide> listGuidesToHarass = new List<LyokoGuide>();
                    foreach (LyokoGuerrier _guerrier in LyokoGuerrier.listeLG)
                    {
                        if (_guerrier.CanBeHarrassedOnLyokoOrReplika(_lg.GetTerritoire()) && Vector3.Distance(Tour.GetByUnivID(_lg.orderProfile.savedOrderIntValue).transform.position, _guerrier.GetGuide(true).transform.position) <= 50)
                        {
                            if (_guerrier.character == CharacterBase.aelita)
                            {
                                listGuidesToHarass.Clear();
                                listGuidesToHarass.Add(_guerrier.GetGuide(true));
                                break;
                            }
                            else
                            {
                                listGuidesToHarass.Add(_guerrier.GetGuide(true));
                            }
                        }
                    }
                    foreach (LyokoGuide t in listGuidesToHarass)
                    {
                        bool needSepareGuide = true;
                        // Checks every guide, this one included, so a warrior already harassed by
                        // any unit is skipped. Otherwise the defender itself takes the harass
                        // order.
                        if (LyokoGuide.liste.Any(xanaUnit => xanaUnit.orderProfile.harcelerWhichLG == t.nom))
                        {
                            needSepareGuide = false;
                            DebugLyokoGuide("LG enough harcelement > pas besoin d'un groupe de défenseurs de tours qui se détacherait");
                        }
                        if (needSepareGuide)
                        {
                            _lg.orderProfile.GiveHarassOrder(_lg, t);
                        }
                    }
                }
            }
        }
        



        /// <summary>
        /// True only for the name "aelita"; GiveSectorDestructionOrder returns false for anyone
        /// else.
        /// </summary>
        public bool HasSectorDestructionPower()
        {
            return nom == "aelita";
        }
    }
}
