/*
 * Static queries and event handlers over the shared guide list LyokoGuide.liste, plus a few that
 * walk LyokoGuerrier.listeLG. The queries filter guides by territory, supercomputer, camp, type,
 * saved order or Carthage position, and return new lists, arrays, counts or flags. Many counters
 * skip nested guides (nestedIN != null) and add 1 + nestedLG.Count for each guide that holds
 * others, so each group member is counted once. The event handlers (reboot, skid undock, maze)
 * devirtualise, detranslate or move guides in place. The supersmoked flag is cached:
 * IsThereSupersmoked reports the last UpdateIsThereSupersmoked result, and RAZfromRestart_FENLEREN
 * clears it.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.Programs;
using UnityEngine;
using IFSCL.Skid;
using System;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// All members are static. The only state kept between calls is the cached supersmoked flag;
    /// every other answer is recomputed from the global lists on each call.
    /// </summary>
    public class LyokoGuideUtilities
    {
        /// <summary>
        /// Result of the last UpdateIsThereSupersmoked scan; IsThereSupersmoked only returns this
        /// value and never scans on its own. Reset to false by RAZfromRestart_FENLEREN.
        /// </summary>
        static bool cachedIsThereSupersmoked = false;

        #region External

        /// <summary>
        /// Counts XANA guides that are not translated and whose Carthage position equals pos. Each
        /// guide counts once for itself, because nestedIN is not filtered and nestedLG is not
        /// added. The territory is not checked, only carthageProfile.cPos. Example: three XANA
        /// guides with cPos == maze, one of them translated, gives 2.
        /// </summary>
        public static int GetTotalXanaUnits_InCarthagePosition(CarthagePos pos)
        {

            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    !_lg.IsTranslated() &&
                    _lg.camp == Camp.XANA &&
                    _lg.carthageProfile.cPos == pos)
                {
                    count++;
                }
            }
            return count;
        }



        /// <summary>
        /// A guide inside a cocoon cannot be chased: harass orders aimed at one are dropped.
        /// </summary>
        public static void UpdateOrders_OnCocoonEntered()
        {
            foreach (LyokoGuide g in LyokoGuide.liste)
            {
                if (g.orderProfile.savedOrder != LyokoOrder.harass)
                    continue;
                // The harass target is found by the name stored in savedOrderStringValue. When no
                // guide is returned (null), or the target is not in a cocoon, the order stays as
                // it was.
                LyokoGuide target = LyokoGuide.GetByName(g.orderProfile.savedOrderStringValue);
                if (target != null && target.inCocoon)
                    g.orderProfile.StopHarcelement();
            }
        }

        /// <summary>
        /// Returns every guide in territoireSearched that passes IsOfType(ofType), other than
        /// thisGuide. _camp == Camp.NONE accepts any camp. constrainToTowerID == -1 turns the tower
        /// filter off; any other value keeps only guides in a tower whose univID_accessibleTower
        /// equals it. When noSameGroup is true, thisGuide must be non-null, because its nesting
        /// fields are read.
        /// </summary>
        public static List<LyokoGuide> GetAllGuidesIn(Territoire territoireSearched = null, LgTypes ofType = LgTypes.LyokoGuerrier, LyokoGuide thisGuide = null, bool noSameGroup = false, Camp _camp = Camp.NONE, int constrainToTowerID = -1)
        {

            List<LyokoGuide> allLGInMVirt = new List<LyokoGuide>();
            foreach (LyokoGuide lg in LyokoGuide.liste)
            {
                if (lg != thisGuide)
                {
                    // Example: with constrainToTowerID = 4, a guide counts only if
                    // towerProfile.inTour is true and its accessible tower ID is 4. A guide merely
                    // near tower 4 but not inside it is left out.
                    if (constrainToTowerID == -1 ||
                        (lg.towerProfile.inTour && lg.towerProfile.univID_accessibleTower == constrainToTowerID))
                    {
                        // Guides in any transition are dropped, except those in the tourUp or
                        // tourDown transitions, which are still treated as present.
                        if (!lg.IsInTransition() || lg.lgTransition == LgTransitions.tourUp || lg.lgTransition == LgTransitions.tourDown)
                        {
                            if (noSameGroup)
                            {
                                // The group rule only applies when thisGuide is nested in another
                                // guide or holds nested guides. An ungrouped thisGuide falls
                                // through to the general test below. Example: A is nested in B and
                                // C is also nested in B; when searching for A, B is skipped as its
                                // container and C as its sibling.
                                if (thisGuide.nestedIN || thisGuide.nestedLG.Count > 0)
                                {
                                    if (thisGuide.nestedIN == lg || (thisGuide.nestedIN != null && thisGuide.nestedIN == lg.nestedIN))
                                        continue;
                                    else
                                    {
                                        bool nestedStop = false;
                                        // The nested guides of thisGuide are also excluded, so a
                                        // container never finds the guides it carries.
                                        foreach (LyokoGuide nestedLG in thisGuide.nestedLG)
                                        {
                                            if (nestedLG == lg)
                                                nestedStop = true;
                                        }
                                        if (!nestedStop &&
                                            lg.GetTerritoire() == territoireSearched &&
                                            lg.IsOfType(ofType)
                                            )
                                        {
                                            if (_camp != Camp.NONE)
                                            {
                                                if (lg.camp == _camp)
                                                {
                                                    allLGInMVirt.Add(lg);
                                                }
                                                else { continue; }
                                            }
                                            else
                                            {
                                                allLGInMVirt.Add(lg);
                                            }
                                        }
                                        else { continue; }
                                        // This continue keeps a grouped search away from the
                                        // general test below, which would otherwise add the same
                                        // guide a second time.
                                        continue;
                                    }
                                }
                            }

                            // The general path for an ungrouped thisGuide or noSameGroup == false.
                            // It applies the same territory, type and camp filters, without any
                            // group exclusion.
                            if (lg.GetTerritoire() == territoireSearched && lg != thisGuide && lg.IsOfType(ofType))
                            {
                                if (_camp != Camp.NONE)
                                {
                                    if (lg.camp == _camp)
                                    { allLGInMVirt.Add(lg); }
                                }
                                else { allLGInMVirt.Add(lg); }

                            }
                        }
                    }
                }
            }
            return allLGInMVirt;
        }


        /// <summary>
        /// Same selection and group exclusion as the territory overload, but it matches on
        /// GetSuperc() == mondeVirtuel. It applies no transition or tower filter. With the default
        /// null, only guides whose GetSuperc() returns null match.
        /// </summary>
        public static List<LyokoGuide> GetAllGuidesIn(Supercalculateur mondeVirtuel = null, LgTypes ofType = LgTypes.LyokoGuerrier, LyokoGuide thisGuide = null, bool noSameGroup = false, Camp _camp = Camp.NONE)
        {
            List<LyokoGuide> allLGInMVirt = new List<LyokoGuide>();
            foreach (LyokoGuide lg in LyokoGuide.liste)
            {
                if (lg == thisGuide)
                    continue;

                // Under noSameGroup, a grouped thisGuide excludes its container, the container's
                // other nested guides and its own nested guides. The continue at the end stops the
                // ungrouped test from adding anything twice.
                if (noSameGroup && (thisGuide.nestedIN || thisGuide.nestedLG.Count > 0))
                {
                    if (thisGuide.nestedIN == lg || (thisGuide.nestedIN != null && thisGuide.nestedIN == lg.nestedIN))
                        continue;

                    bool nestedStop = false;
                    foreach (LyokoGuide nestedLG in thisGuide.nestedLG)
                    {
                        if (nestedLG == lg)
                            nestedStop = true;
                    }
                    if (!nestedStop && lg.GetSuperc() == mondeVirtuel && lg.IsOfType(ofType) &&
                        (_camp == Camp.NONE || lg.camp == _camp))
                    {
                        allLGInMVirt.Add(lg);
                    }
                    continue;
                }

                if (lg.GetSuperc() == mondeVirtuel && lg.IsOfType(ofType) &&
                    (_camp == Camp.NONE || lg.camp == _camp))
                {
                    allLGInMVirt.Add(lg);
                }
            }
            return allLGInMVirt;
        }


        /// <summary>
        /// The complement of the Supercalculateur overload of GetAllGuidesIn: it has the same type,
        /// camp and group rules but keeps guides whose GetSuperc() differs from mondeVirtuel. With
        /// the default null it returns matching guides on any non-null supercomputer.
        /// </summary>
        public static List<LyokoGuide> GetAllGuidesOutside(Supercalculateur mondeVirtuel = null, LgTypes ofType = LgTypes.LyokoGuerrier, LyokoGuide thisGuide = null, bool noSameGroup = false, Camp _camp = Camp.NONE)
        {
            List<LyokoGuide> allLGOutside = new List<LyokoGuide>();
            foreach (LyokoGuide lg in LyokoGuide.liste)
            {
                if (lg == thisGuide)
                    continue;

                // Same group exclusion as GetAllGuidesIn. A grouped thisGuide never reaches the
                // ungrouped test below.
                if (noSameGroup && (thisGuide.nestedIN || thisGuide.nestedLG.Count > 0))
                {
                    if (thisGuide.nestedIN == lg || (thisGuide.nestedIN != null && thisGuide.nestedIN == lg.nestedIN))
                        continue;

                    bool nestedStop = false;
                    foreach (LyokoGuide nestedLG in thisGuide.nestedLG)
                    {
                        if (nestedLG == lg)
                            nestedStop = true;
                    }
                    if (!nestedStop && lg.GetSuperc() != mondeVirtuel && lg.IsOfType(ofType) &&
                        (_camp == Camp.NONE || lg.camp == _camp))
                    {
                        allLGOutside.Add(lg);
                    }
                    continue;
                }

                if (lg.GetSuperc() != mondeVirtuel && lg.IsOfType(ofType) &&
                    (_camp == Camp.NONE || lg.camp == _camp))
                {
                    allLGOutside.Add(lg);
                }
            }
            return allLGOutside;
        }


        /// <summary>
        /// Scans the guide list and stores whether at least one guide reports IsSupersmoked(). The
        /// scan stops at the first hit, so the cost depends on where that guide sits in the list.
        /// Null entries are skipped. The flag becomes false only after a full scan finds no hit.
        /// </summary>
        public static void UpdateIsThereSupersmoked()
        {
            foreach (LyokoGuide lg in LyokoGuide.liste)
            {
                if (lg != null)
                {
                    if (lg.IsSupersmoked())
                    {
                        cachedIsThereSupersmoked = true;
                        return;
                    }
                }
            }
            cachedIsThereSupersmoked = false;
        }

        /// <summary>
        /// This is an O(1) read of the cache. It stays stale until UpdateIsThereSupersmoked runs
        /// again.
        /// </summary>
        public static bool IsThereSupersmoked()
        {
            return cachedIsThereSupersmoked;
        }


        /// <summary>
        /// Unlike GetTotalXanaUnits_InCarthagePosition, this also requires the guide's territory to
        /// be VarG.carthage, and it does not skip translated guides. It returns on the first XANA
        /// guide found at _pos.
        /// </summary>
        public static bool IsThereEnemies_InCarthagePos(CarthagePos _pos)
        {
            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                LyokoGuide _lg = LyokoGuide.liste[i];

                if (_lg.camp == Camp.XANA && _lg.GetTerritoire() == VarG.carthage && _lg.carthageProfile.cPos == _pos)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the supersmoked cache so that IsThereSupersmoked reports false until the next
        /// update scan.
        /// </summary>
        public static void RAZfromRestart_FENLEREN()
        {
            cachedIsThereSupersmoked = false;
        }

        //---------------------------------------
        // LOADING FIGHTERS
        //---------------------------------------

        public static List<LyokoGuide> GetAllFighters_FromIdenticBattle(LyokoGuide fightingLG, bool opposite, bool excludeAelitaNoAttacks = false, bool excludeTaldalor = false)
        {
            // The result stays empty when fightingLG has no current combat scene. Otherwise it
            // lists the linked guides of battle guides in that scene on the searched camp.
            List<LyokoGuide> allLGInMVirt = new List<LyokoGuide>();

            if (fightingLG.battleProfile.currentCombatScene)
            {
                Camp tSearch = Camp.NONE;
                // This picks which camp to search. Example: a XANA fighter with opposite = true
                // searches JEREMIE, and a JEREMIE fighter with opposite = false also searches
                // JEREMIE. Every other case, including a fighter of any other camp, searches XANA.
                if ((fightingLG.camp == Camp.XANA && opposite) || (fightingLG.camp == Camp.JEREMIE && !opposite))
                {
                    tSearch = Camp.JEREMIE;
                }
                else
                {
                    tSearch = Camp.XANA;
                }
                foreach (BattleGuide bG in fightingLG.battleProfile.currentCombatScene.allBattleGuides)
                {
                    // A battle guide must still exist, be on the searched camp, not be linked to
                    // the fighter itself, and not be named as an over vehicle.
                    if (bG.DoExists() &&
                        bG.camp == tSearch &&
                         bG.linkedGuide != fightingLG &&
                         !OverVehicle.IsOverV(bG.nom))
                    {
                        // "aelita" is left out only when the caller asks for it and
                        // LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA is set. "taldalor" is
                        // left out only when excludeTaldalor is true.
                        if (!(excludeAelitaNoAttacks && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && bG.nom == "aelita"))
                        {
                            if (!(excludeTaldalor && bG.nom == "taldalor"))
                            {
                                allLGInMVirt.Add(bG.linkedGuide);
                            }
                        }
                    }
                }
            }

            string debug = "";
            foreach (LyokoGuide g in allLGInMVirt)
            {
                debug = debug + " " + g.nom;

            }
            return allLGInMVirt;
        }





        public static List<LyokoGuide> GetAllLgProx(LyokoGuide LG, LgTypes ofType, Camp _excludeSide = Camp.NONE)
        {
            // Only LG's own proximity list is searched, not the global list. The type must equal
            // ofType exactly, unlike IsOfType in GetAllGuidesIn, and the guide must be fully
            // created and not translated.
            List<LyokoGuide> allLGInPool = new List<LyokoGuide>();

            foreach (LyokoGuide lg in LG.listeEntitiesProx)
            {
                if (lg != LG && lg.lgType == ofType && lg.status == VirtualBuildStatus.created && !lg.IsTranslated())
                {
                    // _excludeSide == Camp.NONE keeps every camp. Any other value drops guides of
                    // that camp. Example: _excludeSide = Camp.XANA returns only non-XANA
                    // neighbours.
                    if (_excludeSide == Camp.NONE)
                    {
                        allLGInPool.Add(lg);
                    }
                    else if (_excludeSide != Camp.NONE && lg.camp != _excludeSide)
                    {
                        allLGInPool.Add(lg);
                    }
                }
            }
            return allLGInPool;
        }


        #region LYOKO MANAGER // RAF LYOKO
        //  RAZ 
        public static void ClearAllFromCurrentReplika()
        {
            // Devirtualises (KILL) every guide on a replika supercomputer. The list is walked by
            // index from the end, which keeps the walk valid if a devirtualised guide is removed
            // from the list during it. Guides already in destruction are skipped, so they are not
            // devirtualised a second time.
            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                LyokoGuide lg = LyokoGuide.liste[i];

                if (lg != null && lg.status != VirtualBuildStatus.inDestruction)
                {
                    if (lg.GetSuperc().IsReplika())
                    {
                        lg.Devirtualiser(false, DematerOriginType.KILL);
                    }
                }
            }
        }

        public static void KillAllMonstersOf(Supercalculateur _supercalculateur)
        {

            // Handles only XANA guides on _supercalculateur. Backward index iteration keeps the
            // loop valid if entries leave the list during it.
            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                LyokoGuide lg = LyokoGuide.liste[i];

                if (lg.GetSuperc() == _supercalculateur && lg != null && lg.camp == Camp.XANA)
                {

                    // Warriors on the XANA side are not devirtualised directly. They go through
                    // PreLW_Devirt with the chute type. Every other XANA guide is devirtualised
                    // with KILL.
                    if (lg.lgType == LgTypes.LyokoGuerrier)
                    {
                        lg.PreLW_Devirt(PreLw_DevirtType.chute);
                    }
                    else
                    {
                        lg.Devirtualiser(false, DematerOriginType.KILL);
                    }
                }
            }
        }

        public static void KillAllMonsters(string[] exceptions = null)
        {

            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                // Affects only guides of type Monstre. Any other type, including XANA warriors, is
                // left alone.
                LyokoGuide lg = LyokoGuide.liste[i];

                if (lg == null) continue;

                if (lg.lgType == LgTypes.Monstre)
                {
                    bool exive = true;
                    if (exceptions != null)
                    {
                        foreach (string monster in exceptions)
                        {
                            if (lg.nom == monster)
                            {
                                // A name in exceptions spares a monster, except for "gardien". The
                                // guardian is spared only while gardienFonction.capturedLw is
                                // non-null. Example: exceptions = { "gardien" } with no captured
                                // warrior still devirtualises the guardian.
                                if (lg.nom != "gardien" || VarG.gardienFonction.capturedLw != null)
                                {
                                    exive = false;
                                    break;
                                }
                            }
                        }
                    }

                    if (exive)
                        lg.Devirtualiser(false, DematerOriginType.KILL);
                }
            }
        }

        // 2 - ON PRE LOAD ADD 
        public static void CheckMaxNumberMonsters(Territoire _t, bool latestIsDirectTranslation, bool latestIsNotInMaze, string latestNom)
        {
            // Counts untranslated XANA guides in territory _t. When latestIsDirectTranslation is
            // true no guide passes the test, so count stays 0.
            int count = 0;
            foreach (LyokoGuide lg in LyokoGuide.liste)
            {
                if (lg != null && lg.GetTerritoire() == _t && lg.camp == Camp.XANA && !latestIsDirectTranslation && !lg.IsTranslated())
                {
                    count++;
                }
            }

            // This only logs a warning and never blocks the addition. Example: seven counted
            // guides, a latest guide outside the maze and no direct translation give 7 > 6, so the
            // warning is logged. Exactly six does not trigger it.
            if (count > 6 && latestIsNotInMaze && !latestIsDirectTranslation)
            {
                Debug.LogWarning("Nombre max de monstre par territoire surpassé! ajoute malgré tout : " + latestNom + ", territoire : " + _t.GetTranslatedName());
            }
        }
        #endregion

        public static int GetTotalMonsterCountIn(Territoire _territoire, Camp _camp, bool excludeTranslated = true)
        {
            // Counts guides of _camp in _territoire whatever their lgType, so warriors and clones
            // count as well as monsters. Nested guides are counted as separate entries.
            // excludeTranslated = false also counts translated guides.
            int k = 0;
            foreach (LyokoGuide lg in LyokoGuide.liste)
            {
                if (lg != null && lg.GetTerritoire() == _territoire && lg.camp == _camp)
                {
                    if (!excludeTranslated || (excludeTranslated && !lg.IsTranslated()))
                        k++;
                }
            }

            return k;
        }

        public static int GetTotalMonsterType_OnSector(Territoire tSearch, string _monsterName)
        {
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                // Only guides not nested in another are tested. Each match adds itself plus
                // everything nested in it, and the nested guides' names are not checked. Example:
                // a matching guide holding two nested guides adds 3.
                if (
                    _lg != null
                    && _lg.nestedIN == null
                    && _lg.nom == _monsterName
                    && _lg.GetTerritoire() == tSearch
                    && !_lg.IsTranslated()
                    )
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }


        #endregion


        #region GetXanaUnits - TOWERS


        //--BOT
        public static bool IsThereXanaWarriorInTower(LyokoOrder withSpecificOrder)
        {
            // Walks warriors, not guides. A warrior qualifies when it is under any XANA control,
            // virtualised, has a guide, is in a tower or in the tour transition, and is not
            // translated on the replika.
            foreach (LyokoGuerrier LW in LyokoGuerrier.listeLG)
            {
                if (LW.controle != XanaControlStatus.None && LW.IsVirt() && LW.GetGuide(true) != null)
                {
                    if (LW.GetGuide(true).towerProfile.inTour || LW.GetGuide(true).lgTransition == LgTransitions.tour)
                    {
                        if (!LW.IsTranslatedOnReplika())
                        {
                            // LyokoOrder.nothing means any order is accepted, so the first
                            // qualifying warrior returns true. With a specific order, the first
                            // qualifying warrior alone decides the result, and later warriors are
                            // never checked.
                            if (withSpecificOrder == LyokoOrder.nothing)
                            {
                                return true;
                            }
                            else
                            {
                                if (LW.GetGuide(true).orderProfile.savedOrder == withSpecificOrder)
                                    return true;
                                else
                                    return false;
                            }
                        }
                    }
                }
            }
            return false;
        }



        public static bool IsThereEnemies_AttackingTowerLWisIn()
        {

            // First collects the accessible tower IDs of virtualised non-XANA warriors that are
            // inside a tower. The same ID may be added more than once, which only repeats a check.
            System.Collections.Generic.List<int> towersIDtoSearch = new System.Collections.Generic.List<int>();

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsVirt() && lg.GetGuide(true) != null && lg.GetGuide(true).camp != Camp.XANA)
                {
                    if (lg.GetGuide(true).towerProfile.inTour)
                    {
                        towersIDtoSearch.Add(lg.GetGuide(true).towerProfile.univID_accessibleTower);
                    }
                }
            }

            foreach (int GetUniverseVirtObjectID in towersIDtoSearch)
            {

                // A tower counts as attacked when any untranslated XANA clone, warrior or monster
                // has the attackTower order with savedOrderIntValue equal to that tower ID. The
                // first attacked tower returns true.
                if (GetTotalLG_AttackingTower(GetUniverseVirtObjectID, LgTypes.Clone, Camp.XANA) > 0 ||
                    GetTotalLG_AttackingTower(GetUniverseVirtObjectID, LgTypes.LyokoGuerrier, Camp.XANA) > 0 ||
                     GetTotalLG_AttackingTower(GetUniverseVirtObjectID, LgTypes.Monstre, Camp.XANA) > 0)
                {
                    return true;
                }
            }
            return false;
        }


        public static bool IsThereEnemies_AttackingTowerLWisIn(LyokoGuerrier lg)
        {
            List<int> towersIDtoSearch = new List<int>();

            // This single-warrior form returns false at once unless lg is virtualised, has a
            // non-XANA guide and that guide is in a tower. Otherwise it checks only that one tower
            // ID.
            if (lg.IsVirt() && lg.GetGuide(true) != null && lg.GetGuide(true).camp != Camp.XANA && lg.GetGuide(true).towerProfile.inTour)
            {
                towersIDtoSearch.Add(lg.GetGuide(true).towerProfile.univID_accessibleTower);
            }
            else
            {
                return false;
            }

            foreach (int GetUniverseVirtObjectID in towersIDtoSearch)
            {

                if (GetTotalLG_AttackingTower(GetUniverseVirtObjectID, LgTypes.Clone, Camp.XANA) > 0 ||
                    GetTotalLG_AttackingTower(GetUniverseVirtObjectID, LgTypes.LyokoGuerrier, Camp.XANA) > 0 ||
                     GetTotalLG_AttackingTower(GetUniverseVirtObjectID, LgTypes.Monstre, Camp.XANA) > 0)
                {
                    return true;
                }
            }
            return false;
        }


        public static bool IsThereEnemies_TargettingLW(LyokoGuerrier lg)
        {

            // A warrior that is not virtualised or has no guide is never reported as targeted.
            if (lg.IsVirt() && lg.GetGuide(true) != null)
            {
                for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
                {
                    LyokoGuide lgGuide = LyokoGuide.liste[i];

                    if (lgGuide.camp == Camp.XANA)
                    {
                        // A harass order names its target by string, so it is compared with the
                        // warrior's character.ToString(). Example: an untranslated XANA guide
                        // harassing that exact string returns true.
                        if (lgGuide.orderProfile.savedOrder == LyokoOrder.harass && lgGuide.orderProfile.savedOrderStringValue == lg.character.ToString())
                        {
                            if (!lgGuide.IsTranslated()) return true;
                        }

                        // A warrior nested inside an untranslated XANA guide also counts as
                        // targeted.
                        if (lg.GetGuide(true).nestedIN == lgGuide)
                        {
                            if (!lgGuide.IsTranslated()) return true;
                        }

                    }
                }
            }
            return false;
        }




        #endregion

        public static bool IsThereEnemies_TargettingCore()
        {
            // Requires a XANA guide in VarG.carthage with the attackCore order. Translated guides
            // are not excluded here.
            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                LyokoGuide _lg = LyokoGuide.liste[i];

                if (_lg.camp == Camp.XANA && _lg.GetTerritoire() == VarG.carthage && _lg.orderProfile.savedOrder == LyokoOrder.attackCore)
                {
                    return true;
                }
            }
            return false;
        }

        public static int GetTotalLG_AttackingCore()
        {
            // Counts core attackers of any camp that are not translated, with group counting.
            // Example: one leader holding two nested guides plus one lone attacker gives 4.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    !_lg.IsTranslated() &&
                    _lg.nestedIN == null &&
                     _lg.orderProfile.savedOrder == LyokoOrder.attackCore
                    )
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }


        #region IsMonsterTarget


        public static bool IsThereEnemies_AttackingSkid_OnReplikaGround()
        {
            // Adds the three typed counts (Clone, LyokoGuerrier, Monstre) for XANA. Translated
            // guides are already excluded by the typed overload.
            if (GetTotalLG_AttackingSkid_OnReplikaGround(LgTypes.Clone, Camp.XANA) > 0 ||
                    GetTotalLG_AttackingSkid_OnReplikaGround(LgTypes.LyokoGuerrier, Camp.XANA) > 0 ||
                    GetTotalLG_AttackingSkid_OnReplikaGround(LgTypes.Monstre, Camp.XANA) > 0)
            {
                return true;
            }
            return false;
        }

        public static int GetTotalLG_AttackingSkid_OnReplikaGround(Camp _camp)
        {
            // This camp-only overload ignores lgType and does not exclude translated guides, so it
            // can count more than the three typed counts added together.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    _lg.camp == _camp &&
                    _lg.nestedIN == null &&
                    _lg != null &&
                    _lg.orderProfile.savedOrder == LyokoOrder.attackSkidOnReplika
                    )
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }


        public static int GetTotalLG_AttackingSkid_OnReplikaGround(LgTypes lgT, Camp _camp)
        {
            // Same order test as the camp-only overload, limited to one lgType, with translated
            // guides excluded.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    !_lg.IsTranslated() &&
                    _lg.camp == _camp &&
                    _lg.nestedIN == null &&
                    _lg != null &&
                    _lg.lgType == lgT &&
                    _lg.orderProfile.savedOrder == LyokoOrder.attackSkidOnReplika
                    )
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }




        public static int GetTotalLG_AttackingSkid_InGarage()
        {
            // Only XANA guides with the attackSkidInGarage order are counted. Translated guides
            // are included, and a group counts as 1 + its nested guides.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (_lg.camp == Camp.XANA &&
                    _lg.orderProfile.savedOrder == LyokoOrder.attackSkidInGarage &&
                    _lg.nestedIN == null)
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }
        #endregion


        #region XANAIA ANTI 3/4/5 ATTACK


        public static int GetTotalGuides_AttaquantDefendantTours(Territoire tSearch, Camp _camp)
        {
            // Attackers and defenders of towers are counted together for one camp and territory.
            // Only the tower order is checked, not which tower it targets.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    _lg.nestedIN == null &&
                    /// true pour eviter d'etre compté deux fois avec un groupe
                    _lg != null)
                {
                    if (_lg.orderProfile.savedOrder == LyokoOrder.attackTower ||
                              _lg.orderProfile.savedOrder == LyokoOrder.defendTower)
                    {
                        if (_lg.GetTerritoire() == tSearch &&
                        _lg.camp == _camp)
                        {
                            count = count + 1 + _lg.nestedLG.Count;
                        }
                    }
                }
            }
            return count;
        }


        #endregion

        #region CAN GET DEPLOYING INTEL
        public static int GetTotalLGtype_OnSector(Territoire tSearch, LgTypes lgT)
        {
            // Counts every camp of one exact lgType in tSearch, translated guides included. A
            // group adds its holder plus its nested guides.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    _lg != null &&
                    _lg.nestedIN == null &&
                     _lg.lgType == lgT &&
                    _lg.GetTerritoire() == tSearch
                    )
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }
        #endregion


        #region TEST POSEUR


        public static bool IsPodAvailable(LyokoGuide LG, LyokoElement _pod, bool _isTowerPod)
        {
            // The sea vehicle name is taken from the pod object's name by removing "pod_" and
            // "towerPod_". Example: "pod_a" becomes "a". A pod whose vehicle is not materialised
            // is never available.
            if (!SeaVehicle.GetByName(_pod.name.Replace("pod_", "").Replace("towerPod_", "")).IsMater())
            {
                return false;
            }

            foreach (LyokoGuerrier LW in LyokoGuerrier.listeLG)
            {
                // Only other virtualised warriors with a guide can block the pod. LG itself is
                // ignored, so it never blocks its own pod.
                if (LW.IsVirt() && LW.GetGuide(true) != null && LW.GetGuide(true) != LG)
                {

                    // A warrior guide within 1.5 units of the pod, or one heading to it through a
                    // podToPod transition, makes the pod unavailable.
                    if (Vector3.Distance(LW.GetGuide(true).transform.position, _pod.transform.position) < 1.5f)
                    {
                        return false;
                    }

                    if (LW.GetGuide(true).objectif == _pod && LW.GetGuide(true).lgTransition == LgTransitions.podToPod)
                    {
                        return false;
                    }

                    // ONLY IF latest seav is in navskid
                    if (LW.IsInSkidbladnirOrNavskid(false))
                    {
                        // A warrior aboard the Skidbladnir or a Navskid holds the pod of its
                        // current sea vehicle. Tower pods are looked up in SkidbladnirVmap and
                        // other pods in VarG.carthageParam, both by the vehicle's name.
                        if (_isTowerPod)
                        {
                            if (_pod == SkidbladnirVmap.instance.GetPodFromName(LW.GetCurrentSeaV().nom))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (_pod == VarG.carthageParam.GetPodFromName(LW.GetCurrentSeaV().nom))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }


        #endregion




        public static int GetTotalLG_DefendantTour(int numTour, LgTypes lgT, Camp _camp)
        {
            // Matches defendTower orders whose savedOrderIntValue equals numTour, for one type and
            // camp. Translated guides are counted, unlike GetTotalLG_AttackingTower.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    _lg.nestedIN == null &&
                    _lg != null &&
                    _lg.lgType == lgT &&
                     _lg.orderProfile.savedOrder == LyokoOrder.defendTower && _lg.orderProfile.savedOrderIntValue == numTour &&
                     _lg.camp == _camp
                    )
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }


        public static int GetTotalLG_AttackingTower(int numTour, LgTypes lgT, Camp _camp)
        {
            // Matches attackTower orders whose savedOrderIntValue equals numTour.
            // IsThereEnemies_AttackingTowerLWisIn passes a tower's univID_accessibleTower here, so
            // both values must use the same numbering. Translated guides are skipped.
            int count = 0;
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (
                    !_lg.IsTranslated() &&
                    _lg.nestedIN == null &&
                    _lg != null &&
                    _lg.lgType == lgT &&
                     _lg.orderProfile.savedOrder == LyokoOrder.attackTower && _lg.orderProfile.savedOrderIntValue == numTour &&
                     _lg.camp == _camp
                    )
                {
                    count = count + 1 + _lg.nestedLG.Count;
                }
            }
            return count;
        }


        public static bool IsThereCloseFromTower(Tour _tower, bool _excludeXana)
        {
            // Any untranslated guide whose accessible tower ID equals the tower's inUniverseID
            // counts as close. Being inside the tower is not required. _excludeXana = true ignores
            // XANA guides.
            foreach (LyokoGuide g in LyokoGuide.liste)
            {
                if (g != null && !g.IsTranslated())
                {
                    if (g.towerProfile.univID_accessibleTower == _tower.inUniverseID)
                    {
                        if (!_excludeXana || (_excludeXana && g.camp != Camp.XANA))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static LyokoGuide[] GetAllXanaUnits_OnSector(Territoire tSearch)
        {
            List<LyokoGuide> _lgs = new List<LyokoGuide>();
            // Returns only guides not nested in another, so a XANA group appears once, through the
            // guide that holds it. The array is a snapshot taken at call time.
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (_lg != null && _lg.nestedIN == null && _lg.camp == Camp.XANA && _lg.GetTerritoire() == tSearch && !_lg.IsTranslated())
                {
                    _lgs.Add(_lg);
                }
            }
            return _lgs.ToArray();
        }





        public static void OnReboot(Supercalculateur _sc)
        {
            // Only guides of _sc are hit. The rest of the skip rules are listed in the comment
            // below.
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (_lg != null)
                {
                    if (_lg.GetSuperc() == _sc)
                    {
                        // Sea vehicles, units in the Navskid or in the cockpit, "taldalor", "gardien"
                        // and guides not fully created are never hit by the reboot. Warriors
                        // inside a guardian are spared as well.
                        if (!_lg.vehicleProfile.IsSeaV() &&
                        !_lg.vehicleProfile.inNavskid &&
                        !_lg.vehicleProfile.inSkidbladnirCockpit &&
                        _lg.nom != "taldalor" && _lg.status == VirtualBuildStatus.created && _lg.nom != "gardien")
                        {
                            if (!_lg.IsWarriorInsideGuardian())
                            {
                                _lg.HitWithReboot();
                            }
                        }
                    }
                }
            }
        }

        public static void OnSkidUndock()
        {
            // Any guide sitting on a pod outside VarG.carthage is made to leave it. Separately,
            // every translated JEREMIE guide is detranslated through the warrior of the same name,
            // in any territory.
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (_lg != null)
                {
                    if (_lg.GetTerritoire() != VarG.carthage && _lg.skidPodProfile.IsOnAnyPod())
                    {
                        _lg.skidPodProfile.DoExitPod();
                    }
                    if (_lg.IsTranslated() && _lg.camp == Camp.JEREMIE)
                    {
                        LyokoGuerrier.GetByName(_lg.nom).Detranslater(DetranslationType.SKID_UNDOCK);
                    }
                }
            }
        }



        public static void OnSkidLeavingReplika()
        {
            // When the Skidbladnir leaves the replika, every translated XANA guide is detranslated
            // as a monster. Untranslated and non-XANA guides are untouched.
            foreach (LyokoGuide _lg in LyokoGuide.liste)
            {
                if (_lg != null && _lg.camp == Camp.XANA)
                {
                    if (_lg.IsTranslated())
                    {
                        _lg.DetranslateAsMonster();
                    }
                }
            }
        }

        public static void OnRebootEnds(Supercalculateur sc)
        {
            // EndRebootFreeze is called on every guide in the list, whatever its supercomputer,
            // and sc is passed on. Entries are not null-checked here, unlike in OnReboot.
            foreach (LyokoGuide lg in LyokoGuide.liste)
            {
                lg.EndRebootFreeze(sc);
            }
        }





        public static void ManageLyokoGuides_OnMazeResolved()
        {
            Debug.Log("ManageLyokoGuides_OnMazeClosing");
            // Walks backwards so that devirtualising guides does not disturb the index walk.
            // Guides already in destruction are skipped.
            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                LyokoGuide lg = LyokoGuide.liste[i];

                if (lg != null && lg.status != VirtualBuildStatus.inDestruction)
                {
                    // JEREMIE warriors in the key room get their Carthage objective cleared, and
                    // their com card shows its main menu if they carry one. JEREMIE warriors still
                    // in the maze are teleported to the key room. JEREMIE warriors elsewhere are
                    // untouched.
                    if (LyokoGuerrier.IsLyokoGuerrier(lg.nom) && LyokoGuide.liste[i].camp == Camp.JEREMIE)
                    {
                        if (lg.carthageProfile.cPos == CarthagePos.keyRoom)
                        {
                            lg.carthageProfile.UpdateCarthageObjective(null);

                            if (lg.HasComCard())
                            {
                                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();
                            }
                        }
                        else if (lg.carthageProfile.cPos == CarthagePos.maze)
                        {
                            lg.carthageProfile.TeleportToKeyRoom();
                        }
                    }
                    else
                    {
                        // Any other guide still in the maze, whether XANA or a non-warrior, is
                        // devirtualised with KILL.
                        if (lg.carthageProfile.cPos == CarthagePos.maze)
                        {
                            lg.Devirtualiser(false, DematerOriginType.KILL);
                        }
                    }
                }
            }
        }


        public static void ManageLyokoGuides_OnMazeClosing()
        {
            Debug.Log("ManageLyokoGuides_OnMazeClosing");
            // Backward index walk. Guides already in destruction are skipped so that they are not
            // killed again.
            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                LyokoGuide lg = LyokoGuide.liste[i];

                if (lg != null && lg.status != VirtualBuildStatus.inDestruction)
                {
                    if (lg.carthageProfile.cPos == CarthagePos.maze)
                    {

                        // JEREMIE warriors in the maze are woken and sent to the arena. Every
                        // other guide in the maze is devirtualised.
                        if (LyokoGuerrier.IsLyokoGuerrier(lg.nom) && LyokoGuide.liste[i].camp == Camp.JEREMIE)
                        {
                            LyokoGuerrier.GetByName(lg.nom).WakeUp();

                            lg.carthageProfile.RunAwayToArena();
                        }
                        else
                        {
                            lg.Devirtualiser(false, DematerOriginType.KILL);
                        }
                    }
                    // This runs whether or not the guide was in the maze. Any guide still in the
                    // maze transition has its entry cancelled, so nothing finishes entering a
                    // closing maze.
                    if (lg.lgTransition == LgTransitions.maze)
                    {
                        lg.carthageProfile.CancelEnterMaze();
                    }
                }
            }
        }
        #region MAZE TP MANAGER

        public static bool CanEmbark(LyokoGuerrier LGuerrier, bool checkEmpty = true)
        {

            // checkEmpty = false skips the seat test, leaving only the warrior's own readiness.
            if (checkEmpty && !Skidbladnir.instance.HasEmptyPilotPlace_OrEmptyNavskid())
            {
                Debug.Log("canEmbark " + LGuerrier.nomTraduit + ": false (no nav/skid place)");
                return false;
            }

            // Ready means: virtualised, not paralysed in mid-air, not in battle, not already
            // aboard, not in a tower, not supersmoked, not under XANA control, not held by
            // meduseFonction, and in the same territory as the Skidbladnir's guide. IsVirt() is
            // tested first, so later GetGuide(true) reads only run for a virtualised warrior.
            bool pretOeMV = (LGuerrier.IsVirt() && !LGuerrier.GetGuide(true).midAirParalysis && !LGuerrier.GetGuide(true).battleProfile.inBattle && !LGuerrier.IsInSkidbladnirOrNavskid(false) && !LGuerrier.GetGuide(true).towerProfile.inTour && !LGuerrier.GetGuide(true).IsSupersmoked() && LGuerrier.controle == XanaControlStatus.None && !VarG.meduseFonction.HasUnderControl(LGuerrier) && LGuerrier.GetGuide(true).territoire == VarG.skidbladnir.GetGuide().territoire);
            Debug.Log("canEmbark " + LGuerrier.nomTraduit + ": " + pretOeMV);
            return pretOeMV;
        }



        #endregion


        public static bool IsThereEnemies_InGarageWithSkid()
        {
            // Garage enemies matter only while the Skidbladnir counts as docked to the garage.
            // Otherwise the answer is false without scanning.
            if (!VarG.skidbladnir.IsKindaDockedToGarage())
            {
                return false;
            }
            for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
            {
                LyokoGuide _lg = LyokoGuide.liste[i];

                // Requires a XANA guide in VarG.carthage at CarthagePos.garageSkid. Translated
                // guides are not excluded.
                if (_lg.GetTerritoire() == VarG.carthage && _lg.carthageProfile.cPos == CarthagePos.garageSkid && _lg.camp == Camp.XANA)
                {
                    return true;
                }

            }
            return false;
        }
    }
}
