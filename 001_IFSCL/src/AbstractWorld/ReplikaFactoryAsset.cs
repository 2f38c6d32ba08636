/*
 * Runs a layered factory level built from child elements and rooms. UpdateEmplacements scans the
 * hierarchy to rebuild the element and room lists and give each element a floor.
 * SetTerritoireAndFactoryLevel binds elements to a territory and shares each floor's security
 * doors among that floor's terminals. Init locks doors, raises the core's force field and spawns
 * monsters at spawn-capable spots. Every lookup helper filters the same listeEmplacements list, so
 * each one reflects only the last scan. DestructionCheck destroys the whole structure once the
 * core, or every cooling system, is gone.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.AbstractWorld
{
    public class ReplikaFactoryAsset : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the most recently awakened component is the one that static callers
        /// such as Raz_FromFENLEREN reach.
        /// </summary>
        public static ReplikaFactoryAsset instance;
        /// <summary>
        /// minFloor and maxFloor bound every per-floor loop inclusively, so the defaults cover five
        /// floors, -2 through 2.
        /// </summary>
        public int minFloor = -2;
        public int maxFloor = 2;
        /// <summary>
        /// Filled by UpdateEmplacements from all child elements, inactive ones included; entries
        /// can be null, which is why every query here skips nulls.
        /// </summary>
        public List<ReplikaFactoryElement> listeEmplacements = new List<ReplikaFactoryElement>();
        public List<ReplikaFactoryRoom> listeRooms = new List<ReplikaFactoryRoom>();
        public bool firstInit = false;
        public static bool cryptTerminalOnStartup;

        public void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Matches case-insensitive substrings of the name returned by GetSuperc, in a fixed order,
        /// so the first keyword found wins; a name containing "ice" anywhere maps to mech2D even if
        /// it also contains "forest". An unmatched name falls back to the spider kind.
        /// </summary>
        public string GetMonsterType()
        {
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("carthage")) { return "orb2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("ice")) { return "mech2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("mountain")) { return "cyberSaurien2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("desert")) { return "cyberScorpion2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("forest")) { return "cyberSpider2D"; }

            return "cyberSpider2D";
        }

        /// <summary>
        /// Same keyword order and fallback as GetMonsterType, giving the boss counterpart of each
        /// regular kind.
        /// </summary>
        public string GetMonsterBossType()
        {
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("carthage")) { return "megaOrb2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("ice")) { return "megaMech2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("mountain")) { return "gigaSaurien2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("desert")) { return "superScorpion2D"; }
            if (VarG.replikaParam.GetSuperc().nom.ToLower().Contains("forest")) { return "spiderQueen2D"; }

            return "spiderQueen2D";
        }

        public void Init()
        {
            // Init runs once per reset. Raz_FromFENLEREN and UpdateEmplacements clear firstInit to
            // allow a re-run.
            if (firstInit) { return; }
            firstInit = true;

            // Rooms are initialised before doors are locked and monsters spawned; the true
            // argument includes inactive rooms.
            foreach (ReplikaFactoryRoom room in GetComponentsInChildren<ReplikaFactoryRoom>(true))
            {
                room.Init();
            }

            foreach (ReplikaFactoryElement elt in listeEmplacements)
            {
                if (elt != null && elt.elementType == ElementTypes.RK_SecurityDoor)
                {
                    elt.GetComponent<ReplikaFactoryDoor>().LockCurrent();
                }
            }

            // Takes the first core in the list.
            GetElementByType(ElementTypes.RK_Core).GetComponent<ReplikaFactoryDestructibleLink>().ActivateForceField();

            foreach (ReplikaFactoryElement item in listeEmplacements)
            {
                if (item == null) { continue; }
                // Only these five element types act as spawn spots.
                if (item.elementType == ElementTypes.superMonsterSpot || item.elementType == ElementTypes.RK_CoolingSystem || item.elementType == ElementTypes.ReplikaMonsterSpot
                    || item.elementType == ElementTypes.matrixConverter || item.elementType == ElementTypes.sender)
                {
                    LyokoGuide.Create(GetMonsterType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, item);
                    // Random.Range with int bounds excludes the upper bound, so this is a 50/50
                    // roll between 0 and 1: each spot gets either one regular monster plus one
                    // boss, or three regular monsters.
                    if (UnityEngine.Random.Range(0, 2) == 0) { LyokoGuide.Create(GetMonsterBossType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, item); }

                    else
                    {
                        LyokoGuide.Create(GetMonsterType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, item);
                        LyokoGuide.Create(GetMonsterType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, item);
                    }
                }
            }
        }

        public void OnCoreForceFieldDisabled()
        {
            // Spawns two regular monsters and one boss at the core's element each time it runs.
            LyokoGuide.Create(GetMonsterType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, GetElementByType(ElementTypes.RK_Core));
            LyokoGuide.Create(GetMonsterType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, GetElementByType(ElementTypes.RK_Core));
            LyokoGuide.Create(GetMonsterBossType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, GetElementByType(ElementTypes.RK_Core));
        }

        public void OnTowerGenerateEnemies()
        {
            // Refuses to spawn while enemies from an earlier call are still tracked, so at most
            // one batch of four exists at a time.
            if (TowerAttack.replikaEnemiesCreatedByTower.Count > 0) { MSG.AffCriticalInfo("OnTowerGenerateEnemies called whereas there's still replikaEnemies created by tower"); return; }

            UnityEngine.Debug.Log("on Tower generate enemies");

            UnityEngine.Debug.Log("no xanawarrior found to translate, we generate scientist or kankrelats");
            // Enemies appear at the group leader's element when there is one, otherwise at the
            // first tower element.
            ReplikaFactoryElement sendFrom = ReplikaGuide.groupLeader;
            if (sendFrom == null) { sendFrom = ReplikaFactoryAsset.instance.GetElementByType(ElementTypes.Tour); }
            // Each created enemy is stored in the shared list that the guard above checks.
            TowerAttack.replikaEnemiesCreatedByTower.Add(LyokoGuide.Create("kankrelat2D", CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, sendFrom));
            TowerAttack.replikaEnemiesCreatedByTower.Add(LyokoGuide.Create("kankrelat2D", CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, sendFrom));
            TowerAttack.replikaEnemiesCreatedByTower.Add(LyokoGuide.Create("kankrelat2D", CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, sendFrom));
            TowerAttack.replikaEnemiesCreatedByTower.Add(LyokoGuide.Create("kankrelat2D", CRDManager.C(VarG.replikaParam, "replikaMonsterSpot", false), 0, false, true, false, null, sendFrom));

        }

        public static void Raz_FromFENLEREN()
        {
            if (instance != null)
            {
                instance.firstInit = false;
                // Init re-runs at once only while the skidbladnir is in the replika; otherwise
                // firstInit stays false until the next Init call.
                if (VarG.skidbladnir.IsInReplika()) { instance.Init(); }
            }
        }

        public void UpdateEmplacements()
        {
            // Clearing firstInit lets the next Init run again on the rebuilt lists.
            firstInit = false;
            listeRooms.Clear();
            listeEmplacements.Clear();

            foreach (ReplikaFactoryElement elt in GetComponentsInChildren<ReplikaFactoryElement>(true))
            {
                listeEmplacements.Add(elt);
            }

            // Terminals are found by the factoryLevel each element already holds, because floors
            // are reassigned only at the end of this method.
            for (int i = minFloor; i <= maxFloor; i++)
            {
                foreach (ReplikaFactoryElement elt in GetAllTerminalsFromLevel(i))
                {
                    elt.GetComponent<ReplikaFactoryTerminalLink>().RAZ();
                }
            }

            List<MeshRenderer> tempMR = new List<MeshRenderer>();

            foreach (ReplikaFactoryRoom room in GetComponentsInChildren<ReplikaFactoryRoom>(true))
            {
                listeRooms.Add(room);
                // The room takes its floor from its nearest ReplikaFactoryLevel ancestor.
                room.level = room.GetComponentInParent<ReplikaFactoryLevel>().level;

                if (room.hidePlane != null)
                {
                    // The hide plane's own sprite gets order 3 and its child sprites 4, so the
                    // children draw over it.
                    if (room.hidePlane.GetComponent<SpriteRenderer>() != null) { room.hidePlane.GetComponent<SpriteRenderer>().sortingOrder = 3; }
                    foreach (Transform t in room.hidePlane.GetComponentsInChildren<Transform>())
                    {
                        // GetComponentsInChildren includes the hide plane's own transform, so it
                        // is skipped here to keep order 3.
                        if (t != room.hidePlane.transform) { t.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4; }
                    }
                }

                tempMR.Clear();

                foreach (MeshRenderer mr in room.GetComponentsInChildren<MeshRenderer>())
                {
                    // Only renderers whose name contains the exact, case-sensitive text "bounds"
                    // become the room's bounds.
                    if (mr.name.Contains("bounds")) { tempMR.Add(mr); }
                }

                // ToArray makes a new array, so clearing tempMR for the next room leaves this
                // room's bounds intact.
                room.bounds = tempMR.ToArray();
            }

            foreach (ReplikaFactoryElement elt in listeEmplacements)
            {
                if (elt == null) { continue; }
                // The level's floor is written first and the room's floor second, so an element
                // inside a room takes the room's floor.
                if (elt.transform.GetComponentInParent<ReplikaFactoryLevel>() != null)
                {
                    elt.factoryLevel = elt.transform.GetComponentInParent<ReplikaFactoryLevel>().level;
                }
                if (elt.transform.GetComponentInParent<ReplikaFactoryRoom>() != null)
                {
                    elt.factoryLevel = elt.transform.GetComponentInParent<ReplikaFactoryRoom>().level;
                }
            }
        }

        public void DBG_TestTerritoireAndFactoryLevel()
        {
            SetTerritoireAndFactoryLevel(null);
        }

        /// <summary>
        /// Repeats the floor assignment from UpdateEmplacements, also caches each element's room
        /// door and sets its territory, then shares the doors on every floor among that floor's
        /// terminals.
        /// </summary>
        public void SetTerritoireAndFactoryLevel(Territoire _t)
        {
            List<ReplikaFactoryDoor> doors = new List<ReplikaFactoryDoor>();
            List<ReplikaFactoryTerminalLink> terminals = new List<ReplikaFactoryTerminalLink>();

            foreach (ReplikaFactoryElement elt in listeEmplacements)
            {
                if (elt == null) { continue; }
                elt.SetTerritoire(_t);
                if (elt.transform.GetComponentInParent<ReplikaFactoryLevel>() != null)
                {
                    elt.factoryLevel = elt.transform.GetComponentInParent<ReplikaFactoryLevel>().level;
                }
                if (elt.transform.GetComponentInParent<ReplikaFactoryRoom>() != null)
                {
                    elt.factoryLevel = elt.transform.GetComponentInParent<ReplikaFactoryRoom>().level;
                    elt.cached_relatedRoomDoor = elt.transform.GetComponentInParent<ReplikaFactoryRoom>().door;
                }
                if (elt.cached_relatedRoomDoor != null) { doors.Add(elt.cached_relatedRoomDoor); }
                if (elt.elementType == ElementTypes.RK_Terminal) { terminals.Add(elt.GetComponent<ReplikaFactoryTerminalLink>()); }
            }

            for (int i = minFloor; i <= maxFloor; i++)
            {
                if (GetAllTerminalsFromLevel(i).Length != 0)
                {
                    // Integer division: 10 doors and 3 terminals give 3 doors per terminal; 2
                    // doors and 3 terminals give 0.
                    int doorsPerTerminal = GetAllDoorsFromLevel(i).Length / GetAllTerminalsFromLevel(i).Length;
                    UnityEngine.Debug.Log("doorsPerTerminal of floor " + i.ToString() + ": " + doorsPerTerminal.ToString()
                        + " | terminals on floor: " + GetAllTerminalsFromLevel(i).Length.ToString()
                        + " | totalDoors on floor: " + GetAllDoorsFromLevel(i).Length.ToString());

                    int terminalIndex = 0;
                    // The first terminal on the floor has its door list emptied before doors are
                    // added.
                    GetAllTerminalsFromLevel(i)[terminalIndex].GetComponent<ReplikaFactoryTerminalLink>().linkedDoors.Clear();
                    int doorIndex = 0;
                    foreach (ReplikaFactoryDoor door in GetAllDoorsFromLevel(i))
                    {
                        GetAllTerminalsFromLevel(i)[terminalIndex].GetComponent<ReplikaFactoryTerminalLink>().AddDoor(door);
                        // The switch is tested after the door is added and uses a strict
                        // greater-than, so with 10 doors and 3 terminals the first terminal gets
                        // doors 0 to 4, the second 5 to 7 and the last 8 and 9. The last terminal
                        // keeps every remaining door. With 0 doors per terminal, door 0 goes to
                        // the first terminal and door 1 moves the index on, so that terminal gets
                        // only one door.
                        if (doorIndex > doorsPerTerminal * (terminalIndex + 1) && terminalIndex < GetAllTerminalsFromLevel(i).Length - 1) { terminalIndex++; }
                        doorIndex++;
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("doorsPerTerminal of floor " + i.ToString() + ": 0");
                }
            }
        }

        public void DestructionCheck()
        {
            // Checks run only while the build status is created.
            if (VarG.replikaParam.GetStatus() == VirtualBuildStatus.created)
            {
                if (GetElementByType(ElementTypes.RK_Core).GetComponent<ReplikaFactoryDestructibleLink>().destroyed)
                {
                    // If a tower in the last registered sector matches the docked tower's ID, that
                    // tower is passed to Detruire; otherwise null is passed.
                    foreach (Tour t in VarG.skidbladnir.lastRegisteredSector.towerList)
                    {
                        if (VarG.skidbladnir.GetDockedTower() == t.inUniverseID)
                        {
                            VarG.replikaParam.Detruire(false, t, global::Camp.NEUTRE, false);
                            return;
                        }
                    }

                    VarG.replikaParam.Detruire(false, null, global::Camp.NEUTRE, false);
                }

                else
                {
                    int temp = 0;
                    int temp2 = 0;
                    foreach (ReplikaFactoryElement a in instance.GetAllElementsOfType(ElementTypes.RK_CoolingSystem))
                    {
                        temp++;
                        if (!a.GetComponent<ReplikaFactoryDestructibleLink>().destroyed) { UnityEngine.Debug.Log("TODO45X feedback: there's still at least one cooling System active"); temp2++; }
                    }

                    // Needs at least one cooling system and none still active, so a factory with
                    // no cooling systems is never destroyed this way.
                    if (temp > 0 && temp2 == 0)
                    {
                        UnityEngine.Debug.Log("TODO45X feedback: all cooling system destroyed, make this kind of destruction delayed-based"); VarG.replikaParam.Detruire(false, null, global::Camp.NEUTRE, false);
                    }
                }
            }
        }

        /// <summary>
        /// -99 means no floor filter. Returns the first match in list order, or null when none
        /// matches.
        /// </summary>
        public ReplikaFactoryElement GetElementByType(ElementTypes _rc, int levelFilter = -99)
        {
            foreach (ReplikaFactoryElement elt in listeEmplacements)
            {
                if (levelFilter != -99)
                {
                    if (elt != null && elt.elementType == _rc && elt.factoryLevel == levelFilter) { return elt; }
                }
                else if (elt != null && elt.elementType == _rc) { return elt; }
            }
            return null;
        }

        public ReplikaFactoryElement[] GetAllElementsOfType(ElementTypes _type, int onlyFactoryLevel = -99)
        {
            if (onlyFactoryLevel != -99)
            {
                return listeEmplacements.Where(item => item != null && item.elementType == _type && item.factoryLevel == onlyFactoryLevel).ToArray();
            }
            return listeEmplacements.Where(item => item != null && item.elementType == _type).ToArray();
        }

        /// <summary>
        /// An element with no ReplikaFactoryDestructibleLink counts as not destroyed and is kept.
        /// </summary>
        public ReplikaFactoryElement[] GetAllElementsOfType_OnlyNonDestroyed(ElementTypes _type, int onlyFactoryLevel = -99)
        {
            if (onlyFactoryLevel != -99)
            {
                return listeEmplacements.Where(item => item != null
                    && (item.GetComponent<ReplikaFactoryDestructibleLink>() == null || !item.GetComponent<ReplikaFactoryDestructibleLink>().destroyed)
                    && item.elementType == _type && item.factoryLevel == onlyFactoryLevel).ToArray();
            }
            return listeEmplacements.Where(item => item != null
                && (item.GetComponent<ReplikaFactoryDestructibleLink>() == null || !item.GetComponent<ReplikaFactoryDestructibleLink>().destroyed)
                && item.elementType == _type).ToArray();
        }

        public ReplikaFactoryElement[] GetListFromLevel(int _level)
        {
            return listeEmplacements.Where(item => item != null && item.factoryLevel == _level).ToArray();
        }

        public ReplikaFactoryElement[] GetAllTerminalsFromLevel(int _level)
        {
            return listeEmplacements.Where(item => item != null && item.elementType == ElementTypes.RK_Terminal && item.factoryLevel == _level).ToArray();
        }

        public ReplikaFactoryElement[] GetAllTerminalsFromLevel_Plan()
        {
            // The floor comes from the graph of the factory plan program, so the result follows
            // the floor shown there.
            return GetAllTerminalsFromLevel(ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>().graph.currentFactoryLevel);
        }

        public ReplikaFactoryDoor[] GetAllDoorsFromLevel(int _level)
        {
            // Cast converts every matching element to ReplikaFactoryDoor, so each security door
            // entry has to be that type.
            return listeEmplacements.Where(item => item != null && item.elementType == ElementTypes.RK_SecurityDoor && item.factoryLevel == _level).Cast<ReplikaFactoryDoor>().ToArray();
        }

        public ReplikaFactoryRoom[] GetAllRoomsFromLevel(int _level)
        {
            // Reads listeRooms, whose room floors are set by UpdateEmplacements.
            return listeRooms.Where(item => item != null && item.level == _level).ToArray();
        }
    }
}
