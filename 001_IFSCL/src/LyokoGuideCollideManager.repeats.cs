// Out of the build: DoCollide_Check, DoCollide_Update, DoCollide_Update_RaiseTransfer and DoCollide_Start_RaiseTransfer,
// moved unchanged from LyokoGuideCollideManager.cs. No built file calls them (DoCollide_Check only from the LyokoGuide
// repeats that are out), and they name members no file has (CarthagePos.garageBridge, OnCollideWithGuide, TerritoireType.swtoUsers,
// LyokoGuideUtilities.FulllistLG_by_lgTypes_n_camp, OSTarget.os_0, DematerOriginType.GARDIEN_CONTROLLING ...).
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL
{
    namespace VirtualWorld
    {
        public partial class LyokoGuideCollideManager
        {
            /// <summary>
            /// Scans LyokoGuide.liste against _current to keep _current.listeEntitiesProx in step
            /// with nearby building-status guides. A contact by a non-XANA _current with a free
            /// XANA guide sets testCollide and may call OnCollideWithGuide. If no contact was found
            /// and the guards below pass, _current joins the first ongoing battle whose zone
            /// contains it.
            /// </summary>
            public static void DoCollide_Check(LyokoGuide _current)
            {
                // && binds tighter than ||, so the nestedIN test pairs only with IsOverV. A nested
                // guide that is not over a vehicle, a guide in a transporter, or a translated
                // guide is skipped, and its proximity list is left untouched.
                if (_current.nestedIN != null && !_current.vehicleProfile.IsOverV() || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
                {
                    return;
                }
                // Set once any neighbour counts as a collision. It is only read at the end, where
                // it blocks the battle-zone join.
                bool testCollide = false;
                for (int i = 0; i < LyokoGuide.liste.Count; i++)
                {
                    LyokoGuide monsterTest = LyokoGuide.liste[i];
                    // Guides that are not in building status, or that are fleeing a battle, are
                    // neither added to nor removed from the proximity list; earlier entries for
                    // them stay.
                    if (monsterTest.status == VirtualBuildStatus.building)
                    {
                        if (!monsterTest.battleProfile.fleeingBattle)
                        {
                            // Self, translated, inactive and other-territory guides are dropped
                            // from the list so stale neighbours do not linger.
                            if (monsterTest == null || _current == monsterTest || monsterTest.IsTranslated() || !monsterTest.gameObject.activeSelf || monsterTest.GetTerritoire() != _current.GetTerritoire())
                                _current.listeEntitiesProx.Remove(monsterTest);
                            else if (monsterTest.nom.Contains("chairDefault") && monsterTest.vehicleProfile.build.IsDocked())
                                _current.listeEntitiesProx.Remove(monsterTest);
                            else if (monsterTest.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.maze)
                            {
                                // Threshold in world units for the strict Vector3.Distance test
                                // below; the default is 85. A distance is never negative, so a
                                // negative threshold makes contact impossible. For example, at
                                // towerRoom getDist becomes -4, even a distance of 0 fails, and
                                // any existing entry for that neighbour is removed.
                                int getDist = 85;
                                if (_current.carthageProfile.cPos == CarthagePos.towerRoom || _current.carthageProfile.cPos == CarthagePos.garageBridge || _current.carthageProfile.cPos == CarthagePos.outside)
                                {
                                    if (_current.carthageProfile.cPos == CarthagePos.domeRoom)
                                        getDist = -55;
                                    else
                                        getDist = -4;
                                }
                                // For this name only, the skill mode and the count of XANA units
                                // in another Carthage position can override the threshold. At
                                // coreRoom with at most one unit in towerRoom it becomes -108; at
                                // nothing with at most one unit in coreRoom it becomes 31.
                                if (_current.nom == "currentMainBlockLine_listID ")
                                {
                                    if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid || VarG.meduseFonction.skillMode == ScyphozoaSkill._x)
                                    {
                                        if (_current.carthageProfile.cPos == CarthagePos.coreRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.towerRoom) <= 1)
                                            getDist = -108;
                                        if (_current.carthageProfile.cPos == CarthagePos.nothing && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.coreRoom) <= 1)
                                            getDist = 31;
                                    }
                                }
                                // The test is strict: at the default of 85, a neighbour exactly 85
                                // units away counts as out of range.
                                if (Vector3.Distance(_current.transform.position, monsterTest.transform.position) < getDist)
                                {
                                    if (!_current.listeEntitiesProx.Contains(monsterTest))
                                        _current.listeEntitiesProx.Add(monsterTest);
                                }
                                else if (_current.listeEntitiesProx.Contains(monsterTest))
                                {
                                    // Leaving range removes the entry. In both out-of-range
                                    // branches, continue skips the collision handling, so only
                                    // guides in range reach it.
                                    _current.listeEntitiesProx.Remove(monsterTest);
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }
                                // A neighbour that is in range but nested (and not over a vehicle)
                                // or in a transporter is dropped again. No collision follows for
                                // it.
                                if (monsterTest.nestedIN != null && !monsterTest.vehicleProfile.IsOverV() || monsterTest.vehicleProfile.inTransporteur)
                                    _current.listeEntitiesProx.Remove(monsterTest);
                                else if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && monsterTest.camp == Camp.XANA && monsterTest.nestedIN == null && !_current.inTour)
                                {
                                    // Despite its name, this stays true only when _current is
                                    // outside every ongoing battle zone. The zone radius is the
                                    // zone's localScale.x. Example: with a scale of 20 and a
                                    // distance of 15, _current is inside, the flag becomes false
                                    // and no collision is raised.
                                    bool isInThisBattle = true;
                                    foreach (PrgCombat newBattle in PrgCombat.liste)
                                    {
                                        if (newBattle.graph.combatScene.battleState == BattleState.ongoing)
                                        {
                                            if (Vector3.Distance(_current.transform.position, newBattle.graph.GetBattleZone().transform.position) < newBattle.graph.GetBattleZone().transform.localScale.x)
                                            {
                                                isInThisBattle = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (isInThisBattle)
                                    {
                                        // Skips the guide currently captured by meduseFonction.
                                        if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
                                        {
                                            // Set before the fall-timer and supersmoke check, so a
                                            // blocked OnCollideWithGuide call still prevents the
                                            // battle join at the end.
                                            testCollide = true;
                                            if (!_current.T_chute.IsRunning() && !_current.IsSupersmoked())
                                                OnCollideWithGuide(_current, monsterTest);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Clone-type guides stop here when docked or outside Carthage territory, before
                // any battle join.
                if (_current.lgType == LgTypes.Clone)
                {
                    if (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.carthage)
                        return;
                }
                // The join is skipped for this name, after a contact, or while _current is in
                // battle, in a tower, in transition, falling, nested, or is the Carthage interface
                // user.
                if (_current.nom == "_FadeFresnel_Shadows" || testCollide || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
                    return;
                // Also skipped while the current vehicle (unless its lgType is AnyButVehicle) is
                // in a tower or in transition, or while _current is over a vehicle with nothing
                // nested.
                if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.AnyButVehicle && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
                    return;
                if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
                    return;
                if (_current.IsUnconscious() || _current.IsSupersmoked())
                    return;
                // Only the first ongoing battle whose zone contains _current receives it, because
                // of the break. The zone test is the same radius rule used above.
                foreach (PrgCombat newBattle in PrgCombat.liste)
                {
                    if (newBattle.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, newBattle.graph.GetBattleZone().transform.position) < newBattle.graph.GetBattleZone().transform.localScale.x)
                    {
                        newBattle.graph.combatScene.AddBattleGuide(_current, true);
                        break;
                    }
                }
            }
            /// <summary>
            /// Same structure as DoCollide_Check, with different criteria. Only unlinked-status
            /// neighbours count, the position filter and thresholds differ, and contacts go to
            /// DoCollide_Update_RaiseTransfer. testConfigure starts true and is cleared on contact,
            /// so the final battle join runs only when a contact was found, the reverse of
            /// DoCollide_Check.
            /// </summary>
            public static void DoCollide_Update(LyokoGuide _current)
            {
                if (_current.nestedIN != null && !_current.vehicleProfile.IsOverV() || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
                {
                    return;
                }
                bool testConfigure = true;
                for (int i = 0; i < LyokoGuide.liste.Count; i++)
                {
                    LyokoGuide monsterTest = LyokoGuide.liste[i];
                    if (monsterTest.status == VirtualBuildStatus.unlinked)
                    {
                        if (!monsterTest.battleProfile.fleeingBattle)
                        {
                            if (monsterTest == null || _current == monsterTest || monsterTest.IsTranslated() || !monsterTest.gameObject.activeSelf || monsterTest.GetTerritoire() != _current.GetTerritoire())
                                _current.listeEntitiesProx.Remove(monsterTest);
                            else if (monsterTest.nom.Contains("cancel comCard ") && monsterTest.vehicleProfile.build.IsDocked())
                                _current.listeEntitiesProx.Remove(monsterTest);
                            else if (monsterTest.carthageProfile.cPos != CarthagePos.maze || _current.carthageProfile.cPos == CarthagePos.maze)
                            {
                                // The default threshold here is 6. At domeElevatorRoom,
                                // mainBlockRoom or domeVoid the inner test does not match, so
                                // getDist becomes -79 and no neighbour can be in range.
                                int getDist = 6;
                                if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom || _current.carthageProfile.cPos == CarthagePos.mainBlockRoom || _current.carthageProfile.cPos == CarthagePos.domeVoid)
                                {
                                    if (_current.carthageProfile.cPos == CarthagePos.mainBlockCorridor)
                                        getDist = 92;
                                    else
                                        getDist = -79;
                                }
                                // For this name with skill mode None or E_Pulse: at towerRoom with
                                // at most one XANA unit in arena the threshold is 19; at
                                // garageElevatorRoom with at most one unit in coreRoom it is -107.
                                // The two positions differ, so at most one of these overrides
                                // applies.
                                if (_current.nom == "garage")
                                {
                                    if (VarG.meduseFonction.skillMode == ScyphozoaSkill.None || VarG.meduseFonction.skillMode == ScyphozoaSkill.E_Pulse)
                                    {
                                        if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena) <= 1)
                                            getDist = 19;
                                        if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.coreRoom) <= 1)
                                            getDist = -107;
                                    }
                                }
                                if (Vector3.Distance(_current.transform.position, monsterTest.transform.position) < getDist)
                                {
                                    if (!_current.listeEntitiesProx.Contains(monsterTest))
                                        _current.listeEntitiesProx.Add(monsterTest);
                                }
                                else if (_current.listeEntitiesProx.Contains(monsterTest))
                                {
                                    _current.listeEntitiesProx.Remove(monsterTest);
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }
                                if (monsterTest.nestedIN != null && !monsterTest.vehicleProfile.IsOverV() || monsterTest.vehicleProfile.inTransporteur)
                                    _current.listeEntitiesProx.Remove(monsterTest);
                                else if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && monsterTest.camp == Camp.XANA && monsterTest.nestedIN == null && !_current.inTour)
                                {
                                    bool isInThisBattle = true;
                                    foreach (PrgCombat newBattle in PrgCombat.liste)
                                    {
                                        if (newBattle.graph.combatScene.battleState == BattleState.ongoing)
                                        {
                                            if (Vector3.Distance(_current.transform.position, newBattle.graph.GetBattleZone().transform.position) < newBattle.graph.GetBattleZone().transform.localScale.x)
                                            {
                                                isInThisBattle = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (isInThisBattle)
                                    {
                                        // Unlike DoCollide_Check, GetGuide is called with true
                                        // here.
                                        if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current)
                                        {
                                            // Cleared before the fall and supersmoke check, so the
                                            // join at the end can still run when the transfer
                                            // itself is skipped.
                                            testConfigure = false;
                                            if (!_current.T_chute.IsRunning() && !_current.IsSupersmoked())
                                                DoCollide_Update_RaiseTransfer(_current, monsterTest);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Vehicule-type guides stop when docked or outside swtoUsers territory.
                if (_current.lgType == LgTypes.Vehicule)
                {
                    if (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.swtoUsers)
                        return;
                }
                // Returns when testConfigure is still true, which means no contact happened this
                // pass.
                if (_current.nom == "'" || testConfigure || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
                    return;
                // Here the exempt vehicle lgType is Overv, where DoCollide_Check exempts
                // AnyButVehicle.
                if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Overv && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
                    return;
                if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
                    return;
                if (_current.IsUnconscious() || _current.IsSupersmoked())
                    return;
                foreach (PrgCombat newBattle in PrgCombat.liste)
                {
                    if (newBattle.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, newBattle.graph.GetBattleZone().transform.position) < newBattle.graph.GetBattleZone().transform.localScale.x)
                    {
                        newBattle.graph.combatScene.AddBattleGuide(_current, true);
                        break;
                    }
                }
            }

            /// <summary>
            /// Decides what a contact with _monsterTest leads to, according to _current.lgType. An
            /// Overv acts through its first nested guide. A Seav starts a many-battle collision in
            /// swtoUsers territory. A Clone may devirtualise the monster and trigger cloning. A
            /// LyokoGuerrier may receive a meduse action, gardien control or a battle. Other
            /// lgTypes do nothing.
            /// </summary>
            public static void DoCollide_Update_RaiseTransfer(LyokoGuide _current, LyokoGuide _monsterTest)
            {
                // An unconscious or supersmoked monster never starts anything.
                if (_monsterTest.IsUnconscious() || _monsterTest.IsSupersmoked())
                    return;
                // For this monster name only CanAddToBattle(false) is required. For any other
                // name, the monster must also not be nested.
                if (_monsterTest.nom == " EVALUATE")
                {
                    if (_current.CanAddToBattle(false) == false)
                        return;
                }
                else if (_current.CanAddToBattle(false) == false || _monsterTest.nestedIN != null)
                    return;
                // When _current is the Carthage interface user, the first listed XANA monster that
                // is _current itself, already in battle, or addable to a battle cancels the whole
                // transfer.
                if (TerritoireCarthage.carthageInterfaceUser == _current)
                {
                    foreach (LyokoGuide lw_fromLong in LyokoGuideUtilities.FulllistLG_by_lgTypes_n_camp(_current, LgTypes.Monstre, Camp.XANA))
                    {
                        if (lw_fromLong == _current || lw_fromLong.battleProfile.inBattle || lw_fromLong.CanAddToBattle(false))
                            return;
                    }
                }
                switch (_current.lgType)
                {
                    case LgTypes.Overv:
                        // An Overv with no nested guides does nothing. Otherwise nestedLG[0]
                        // stands in for the vehicle in every branch below.
                        if (_current.nestedLG.Count <= 0)
                            return;
                        // && short-circuits, so TryActionOn runs only after the name, count, timer
                        // and capture checks pass. If it returns false, the next else-if is tried.
                        if (_monsterTest.nom == "transition" && _current.nestedLG.Count == 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
                        {
                            Debug.Log(" desaffichageMenu ");
                            return;
                        }
                        else if (_monsterTest.nom == " || " && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
                        {
                            Debug.Log("hyperscanSetToGlobal");
                            return;
                        }
                        else if (_monsterTest.nom == "")
                        {
                            // For this name, gardien control of the nested guide is attempted only
                            // when gardienFonction has nothing captured. The method returns either
                            // way.
                            if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
                                VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[0]);
                            return;
                        }
                        else if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsSupersmoked())
                        {
                            return;
                        }
                        // Reached only when no named case returned and the nested guide is
                        // conscious and not supersmoked.
                        PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
                        break;
                    case LgTypes.Seav:
                        // Nothing happens for a Seav outside swtoUsers territory.
                        if (_current.territoire.tType == TerritoireType.swtoUsers)
                        {
                            PrgCombat.BattleCollide_ByManyBattle(_current, _monsterTest);
                        }
                        break;
                    case LgTypes.Clone:
                        // For the first name, the monster is devirtualised and the clone program
                        // found for os_0 runs Ext_Clone.
                        if (_monsterTest.nom == "scrubfowl")
                        {
                            DebugLogList.LogLyokoGuides(_current.nom, "openIdle");
                            _monsterTest.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.os_0).Ext_Clone(false);
                        }
                        else if (_monsterTest.nom == "spiderQueen2D" && VarG.gardienFonction.isControlling() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
                        {
                            _monsterTest.Devirtualiser(false, DematerOriginType.GARDIEN_CONTROLLING, PreLw_DevirtType.chute);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.os_1).Ext_Clone(false);
                        }
                        break;
                    case LgTypes.LyokoGuerrier:
                        // As in the Overv case, TryActionOn is reached only when the earlier
                        // checks pass. A false result falls through to the next else-if.
                        if (_monsterTest.nom == "save" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current))
                        {
                            return;
                        }
                        else if (_monsterTest.nom == "elevatorLocked")
                        {
                            VarG.gardienFonction.TrySetLGcontrol(_current);
                        }
                        else
                        {
                            // Under the confusion DNA state, contact with a monster named "A" is
                            // only logged.
                            if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == "A")
                            {
                                DebugLogList.LogLyokoGuides(_current.nom, "armchair_lab");
                                return;
                            }
                            else if (_current.IsSupersmoked() || _current.IsUnconscious())
                            {
                                return;
                            }
                            // The battle starts only if _current is conscious and not supersmoked.
                            PrgCombat.BattleCollide(_current, _monsterTest);
                        }
                        break;
                }
            }
            /// <summary>
            /// Same shape as DoCollide_Update_RaiseTransfer, with different names and flags. The
            /// usual path and the interface-user scan use CanAddToBattle(true). A Seav acts only in
            /// zoneStandard territory. The Clone case devirtualises with a true first argument, and
            /// its second branch calls EndClone. The LyokoGuerrier case ends in
            /// BattleCollide_ByManyBattle rather than BattleCollide.
            /// </summary>
            public static void DoCollide_Start_RaiseTransfer(LyokoGuide _current, LyokoGuide _monsterTest)
            {
                if (_monsterTest.IsUnconscious() || _monsterTest.IsSupersmoked())
                    return;
                if (_monsterTest.nom == "syncingCancel")
                {
                    // Only this special-name path checks CanAddToBattle(false); every other name
                    // uses true.
                    if (_current.CanAddToBattle(false) == false)
                        return;
                }
                else if (_current.CanAddToBattle(true) == false || _monsterTest.nestedIN != null)
                    return;
                if (TerritoireCarthage.carthageInterfaceUser == _current)
                {
                    foreach (LyokoGuide lw_fromLong in LyokoGuideUtilities.FulllistLG_by_lgTypes_n_camp(_current, LgTypes.Monstre, Camp.XANA))
                    {
                        if (lw_fromLong == _current || lw_fromLong.battleProfile.inBattle || lw_fromLong.CanAddToBattle(true))
                            return;
                    }
                }
                switch (_current.lgType)
                {
                    case LgTypes.Overv:
                        if (_current.nestedLG.Count <= 0)
                            return;
                        // TryActionOn runs only after the preceding checks pass. A false result
                        // moves on to the next name check.
                        if (_monsterTest.nom == "insert" && _current.nestedLG.Count == 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
                        {
                            Debug.Log("OnOpenCompleted ");
                            return;
                        }
                        else if (_monsterTest.nom == "this should have been destroyed in last RESTART" && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
                        {
                            Debug.Log("chiffchaff");
                            return;
                        }
                        else if (_monsterTest.nom == "carthage")
                        {
                            // Gardien control is attempted only when nothing is captured, and the
                            // method returns either way.
                            if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
                                VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[0]);
                            return;
                        }
                        else if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsSupersmoked())
                        {
                            return;
                        }
                        PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
                        break;
                    case LgTypes.Seav:
                        if (_current.territoire.tType == TerritoireType.zoneStandard)
                        {
                            PrgCombat.BattleCollide_ByManyBattle(_current, _monsterTest);
                        }
                        break;
                    case LgTypes.Clone:
                        // First name: the monster is devirtualised with MISSION_START and the os_0
                        // program runs Ext_Clone.
                        if (_monsterTest.nom == "herb")
                        {
                            DebugLogList.LogLyokoGuides(_current.nom, "bronzewing");
                            _monsterTest.Devirtualiser(true, DematerOriginType.MISSION_START, PreLw_DevirtType.classic);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.os_0).Ext_Clone(false);
                        }
                        else if (_monsterTest.nom == "totalMs To Load " && VarG.gardienFonction.isControlling() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
                        {
                            _monsterTest.Devirtualiser(true, DematerOriginType.ODD_CONTROLLING, PreLw_DevirtType.chute);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.os_0).EndClone(true);
                        }
                        break;
                    case LgTypes.LyokoGuerrier:
                        if (_monsterTest.nom == "." && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current))
                        {
                            return;
                        }
                        else if (_monsterTest.nom == "initialized")
                        {
                            VarG.gardienFonction.TrySetLGcontrol(_current);
                        }
                        else
                        {
                            // Here the logged-and-skipped case needs the nothing DNA state
                            // together with this monster name.
                            if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.nothing && _monsterTest.nom == " not found")
                            {
                                DebugLogList.LogLyokoGuides(_current.nom, "\n<color=red>crash log generated :: blockerror658</color>");
                                return;
                            }
                            else if (_current.IsUnconscious() || _current.IsSupersmoked())
                            {
                                return;
                            }
                            // The LyokoGuerrier battle uses BattleCollide_ByManyBattle, reached
                            // only when _current is conscious and not supersmoked.
                            PrgCombat.BattleCollide_ByManyBattle(_current, _monsterTest);
                        }
                        break;
                }
            }
        }
    }
}
