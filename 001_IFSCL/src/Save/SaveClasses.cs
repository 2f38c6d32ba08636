using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Save
{
    /// <summary>
    /// This class contains the sub data of a whole DC per sector
    /// <remarks>DO NOT FORGET TO UPDATE <seealso cref="SaveManager.ReloadWorldState"/> IF YOU MODIFY
    /// THE FIELDS OF THIS CLASS. SEE EXISTING INDICATIONS</remarks>
    /// </summary>
    public class SC_SubData
    {
        /// <summary>virtual build status</summary>
        public int vbs = 0;

        /// <summary>maze virtual build status</summary>
        public int maze_vbs = 0;

        /// <summary>flag describing if we should hide our tower names in rmap</summary>
        public bool isDisc = false;
        /// <summary>if we can be found by scanner</summary>
        public bool canBeFnd = false;
        /// <summary>unique world id</summary>
        public int sc_id = -1;
        /// <summary> new unique world id</summary>
        public int sc_worldId = -1;
        /// <summary> if this dc is already cracked</summary>
        public bool crcc = false;
        /// <summary> if a tower was docked during this time</summary>
        public bool hadOneTowerDocked = false;
        /// <summary> the cryptocode of the dc</summary>
        public string crc = "";
        /// <summary> id of the country in country array (coordinatesRMap bug fix)</summary>
        public int countryID = -1;
        /// <summary> id of password from databse</summary>
        public int coPass = -1;
        /// <summary> id of nom from databse</summary>
        public int coName = -1;
        /// <summary>rmap global position, used to regenerate world channel cls for worldMAP</summary>
        public Vector3 crdRMap = Vector3.one;

        /// <summary> nom loaded per scanner</summary>
        public string nomLoaded = "";

        /// <summary> password loaded per scanner</summary>
        public string passwordLoaded = "";

        /// <summary>number of access keys needed to unlock</summary>
        public int acn = -1;

        /// <summary>seed id for replik layout</summary>
        public int repLayoutSeed = -1;

        /// <summary> replik sector ref id </summary>
        public string repSectorRef = "";

        /// <summary>can we get the map for omnitrix ?</summary>
        public bool mazeAvailable = true;

        /// <summary>
        /// player A health
        /// </summary>
        public float aHP = -1f;

        /// <summary>sub datas of each sectors</summary>
        public List<SectorSubData> sectors = new List<SectorSubData>();

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="_obj">the supercalculateur of this scenario</param>
        public SC_SubData(Supercalculateur _obj)
        {
            // Enum values are stored as ints so the snapshot stays a plain serialisable field;
            // renumbering VirtualBuildStatus would change the meaning of existing saves.
            vbs = (int)_obj.GetStatus();
            sc_id = _obj.listID;
            isDisc = _obj.IsDiscovered();
            sc_worldId = _obj.worldIdentifier;
            canBeFnd = _obj.canbeFound;
            crc = _obj.cryptocode;
            crcc = _obj.cryptocodeCracked;
            countryID = _obj.countryID;
            // Password and name are saved both as database ids and as the loaded strings, so both
            // must be kept in step when either changes.
            coPass = _obj.core.passwordID;
            coName = _obj.core.nomID;
            nomLoaded = _obj.core.nomLoaded;
            passwordLoaded = _obj.core.passwordLoaded;
            acn = _obj.accesClefNumerique;
            repSectorRef = _obj.replikaSectorRef;
            repLayoutSeed = _obj.replikaLayoutSeed;
            // Only shield A's health is saved; any other shield's health is not part of this
            // snapshot.
            aHP = _obj.core.shieldA_Hp;
            hadOneTowerDocked = _obj.hadOneTowerDocked_duringThisTime;
            //get maze virtual build status
            if (_obj.mazeManager)
            {
                maze_vbs = (int)_obj.mazeManager.GetStatus();
            }
            else
            {
                // With no maze manager the maze is recorded as ko, so a reload never sees the
                // field's default of 0 and mistakes it for a real build status.
                maze_vbs = (int)VirtualBuildStatus.ko;
            }


            //get sector data
            foreach (Territoire t in _obj.listeTerritoires)
            {
                // Sectors are saved in the order of listeTerritoires, and the reload maps each
                // entry back by position, so that order must not change between saving and
                // loading.
                sectors.Add(new SectorSubData(t));
            }

            //store our map coordinates
            crdRMap = _obj.coordinatesRmap;
        }
    }

    /// <summary>
    /// This class contains the sub data of a sector in a specific DC
    /// <remarks><para>DO NOT FORGET TO UPDATE <seealso cref="SaveManager.ReloadWorldState"/> IF YOU MODIFY
    /// THE FIELDS OF THIS CLASS. SEE EXISTING INDICATIONS</para>    
    /// <para>Dont forget to update the hashtable::SaveManager::CompareWorldStates IF YOU ADD NEW STUFF!</para>
    /// </remarks>
    /// </summary>
    public class SectorSubData
    {
        /// <summary>virtual build status</summary>
        public int vbs = 0;

        /// <summary>flag describing if we got MC codes for this sector</summary>
        public bool materCodesObtenus = false;

        /// <summary>
        /// Way to this tower (tower where the train of the scanner is docked leading to this sector's tower)
        /// <remarks>this case is used to code a progressive opening so that after docking a scanner,
        /// the player can access this sector's frequency gate</remarks>
        /// </summary>
        public string wayTowerRoad = "";

        /// <summary>
        ///  Way to the access tower ("straight" way to the tower)
        ///  <remarks>this case is used to manage the case because of which we can be led to authorize
        ///  the player to join us via another sector</remarks>
        /// </summary>
        public string wayTowerAccess = "";

        /// <summary> sector's seaLevel (-300 by default (outdated or not generated))</summary>
        public int seaLevel = -300;
        /// <summary>same id as the one in <seealso cref="Territoire"/></summary>
        public int destructionCampOrigin;

        /// <summary>towers sub data list</summary>
        public List<TowerSubData> towers = new List<TowerSubData>();

        /// <summary>partage a index in Territoire class</summary>
        public int destructionTowerOrigin = -1;

        /// <summary>partage a index in Territoire class</summary>
        public bool destructionTriggeredFromTower;

        /// <summary>partage a index in Territoire class</summary>
        public System.DateTime dateTime_StartNextStatus;

        /// <summary>partage a index in Territoire class</summary>
        public System.DateTime dateTime_ReachNextStatus;

        /// <summary>
        /// Main constructor
        /// </summary>
        public SectorSubData(Territoire _t)
        {
            // The sector's own status is saved here, while each tower below may replace its own
            // status with notCreated while this sector is in creation.
            vbs = (int)_t.GetStatus();
            materCodesObtenus = _t.HasMaterCodes();
            wayTowerRoad = _t.wayTowerRoad;
            wayTowerAccess = _t.wayTowerAccess;
            // The sea level is stored truncated to int, so a fractional level such as 12.7 reloads
            // as 12; -300 stays the marker for an ungenerated level.
            seaLevel = (int)_t.GetDigitalSeaLevel(false);
            destructionCampOrigin = _t.latestCampDestructionOrigin;
            destructionTowerOrigin = _t.latestTourDestructionOrigin;
            destructionTriggeredFromTower = _t.latestDestructionTriggeredFromTower;
            // Both timestamps are copied as absolute DateTime values, so a pending status change
            // keeps its original schedule after a reload.
            dateTime_StartNextStatus = _t.dateTime_StartNextStatus;
            dateTime_ReachNextStatus = _t.dateTime_ReachNextStatus;
            //get towers
            foreach (var tour in _t.towerList)
            {
                // Towers follow the order of towerList; ID_universel is saved with each one so a
                // tower can also be matched by id.
                towers.Add(new TowerSubData(tour));
            }
        }
    }

    /// <summary>
    /// This class contains the sub data of a given tower in a given DC
    /// </summary>
    public class TowerSubData
    {
        /// <summary> universal ID </summary>
        public int ID_universel;
        
        /// <summary> virtual build status </summary>
        public int vbs = 0;

        /// <summary>was it already analyzed by scanner ?</summary>
        public bool analyzedOnce = false;

        /// <summary>
        /// if regeneration in progess
        /// </summary>
        public bool isRegenerating = false;

        /// <summary>
        /// if the regeneration is about to start because core fs ko
        /// </summary>
        public bool regenFromKo = false;

        /// <summary>inhibitor activated ?</summary>
        public bool inhbiteursActifs = true;
        
        /// <summary>
        /// Defaults to activation by a scientist until the constructor overwrites it from the live
        /// tower.
        /// </summary>
        public int activation = (int)Camp.HOPPER;

        /// <summary> life of the tower </summary>
        public float hp = 100;

        /// <summary>
        /// The tower's sector must be reachable through GetTerritoire, because its status is read
        /// before anything else.
        /// </summary>
        public TowerSubData(Tour _t)
        {
            // A tower whose sector is still being built is saved as not created, so a reload
            // rebuilds it rather than restoring a half-built state; otherwise the tower's own
            // status is kept.
            if (_t.GetTerritoire().GetStatus() == VirtualBuildStatus.inCreation) vbs = (int)VirtualBuildStatus.notCreated;
            else vbs = (int)_t.status;
            ID_universel = _t.inUniverseID;
            analyzedOnce = _t.fow.analyzedOnce;
            inhbiteursActifs = _t.inhibitorsActivated;
            isRegenerating = _t.isRegenerating;
            regenFromKo = _t.regenFromKo;
            activation = (int)_t.activation;
            hp = _t.hp;
        }
    }
    
    /// <summary>
    /// Scanner sub Data
    /// <remarks>do not forget to update <see cref="SaveManager.LoadScanners"/> if you need to add a new field</remarks>
    /// </summary>
    public class ScannerSubData
    {
        /// <summary>
        /// is branch plugged to scanner ?
        /// </summary>
        public bool branch;

        /// <summary>
        /// opening closing status of a scanner (closed by default though)
        /// </summary>
        public int ocs;

        /// <summary>
        /// id in db
        /// </summary>
        public int id;

        /// <summary>
        /// universal id
        /// </summary>
        public int id_int;

        /// <summary>
        /// Scanner.tryHealthModeOnReplug: the health mode is tried when the branch is plugged back.
        /// </summary>
        public bool tryHealthModeOnReplug;

        /// <summary>
        /// The universal id is narrowed to int, so id_int holds whatever value the cast gives.
        /// </summary>
        public ScannerSubData(Scanner scannerInstance)
        {
            // The flag is copied from the scanner of the same id.
            foreach (Scanner realScanner in Scanner.liste)
            {
                if (realScanner != null && realScanner.id == scannerInstance.id)
                {
                    tryHealthModeOnReplug = realScanner.tryHealthModeOnReplug;
                }
            }
            // If the scanographe cannot be read, the failure is logged and ocs stays at 0; the id,
            // branch and universal id below are still saved, so one broken scanner does not abort
            // the whole save.
            try
            {
                ocs = (int)scannerInstance.scanographe.openCloseStatus;
            }
            catch
            {
                // The message carries the scanner's db id so the failing entry can be matched to
                // its saved record.
                MSG.AffCriticalInfo("fail saving properly scannerData " + scannerInstance.id +
                                    ", related scanographe couldn't be found");
            }

            branch = scannerInstance.branchement;
            id = scannerInstance.id;
            id_int = (int)scannerInstance.id_int;
        }
    }
    
    /// <summary>
    /// pupitre sub data class
    /// <remarks>do not forget to update <see cref="SaveManager.LoadPupitre"/> if you need to add a new field</remarks>
    /// </summary>
    public class PupitreSubData
    {
        /// <summary>
        /// manual shutdown forbidden
        /// </summary>
        public bool mShutFbd;

        /// <summary>
        /// pupitre status
        /// </summary>
        public int stat;

        /// <summary>
        /// pupitrelog record
        /// </summary>
        public int log;

        /// <summary>
        /// target os id
        /// </summary>
        public int osTarget = -1;

        /// <summary>
        /// lecteur cd sub data
        /// </summary>
        public LecteurSubData lecteurCdSubData;

        /// <summary>
        /// lecteur fd sub data
        /// </summary>
        public LecteurSubData lecteurFdSubData;

        /// <summary>
        /// Both drives are always given a sub data object, even when a drive is missing, so the
        /// reload never finds them null.
        /// </summary>
        public PupitreSubData(Pupitre pupitreInstance)
        {
            // The target os is stored as an int and defaults to -1 when no snapshot has been
            // taken.
            osTarget = (int)pupitreInstance.infos.osTarget;
            mShutFbd = pupitreInstance.manualShutdownForbidden;
            log = (int)pupitreInstance.login;
            stat = (int)pupitreInstance.GetStatus();
            //fetch data about lecteur cd
            lecteurCdSubData = new LecteurSubData(pupitreInstance.lecteurCd);
            //fetch data about lecteur fd
            lecteurFdSubData = new LecteurSubData(pupitreInstance.lecteurFd);
        }
    }

    /// <summary>
    /// lecteur sub data class
    /// <remarks>do not forget to update <see cref="SaveManager.LoadPupitre"/> if you need to add a new field</remarks>
    /// </summary>
    public class LecteurSubData
    {
        /// <summary>DU of the item currently read by this lecteur</summary>
        public string itUUID = "";

        /// <summary>open close status of this lecteur</summary>
        public int opStatus;

        public LecteurSubData(Lecteur lecteurInstance)
        {
            // A missing drive leaves itUUID empty and opStatus at 0, the same values as an empty
            // drive, so a reload cannot tell a missing drive from an empty one.
            if (lecteurInstance != null)
            {
                // The open close status is only read when an item is loaded; an empty drive always
                // saves opStatus as 0 whatever its real state.
                if (lecteurInstance.currentItem != null)
                {
                    itUUID = lecteurInstance.currentItem.item.UUID;
                    opStatus = (int)lecteurInstance.interactiveElement.openCloseStatus;
                }
                else itUUID = "";
            }
        }
    }

    /// <summary>
    /// Snapshot of both inventories, the player's (A) and the robot's (B), taken when the object is
    /// built; the arrays are readonly so it cannot change after that.
    /// </summary>
    public class InventoryData
    {
        /// <summary>
        /// All items (identified by UUID) of living player (epilogue)
        /// </summary>
        public readonly string[] itms;

        /// <summary>
        /// All studiable items (identified by UUID) of living player (epilogue)
        /// </summary>
        public readonly string[] itmsStud;

        /// <summary>
        /// All items (identified by UUID) of living robot (epilogue)
        /// </summary>
        public readonly string[] itms_B;

        /// <summary>
        /// All studiable items (identified by UUID) of living robot (epilogue)
        /// </summary>
        public readonly string[] itmsStud_B;

        /// <summary>
        /// ID of swap
        /// </summary>
        public readonly int inventorySwapID;

        /// <summary>
        /// Pocket money: waiting flag, balance and the time of the next allowance (InventoryMoney).
        /// </summary>
        public bool waitForMoney;
        public int pocketM;
        public TimeUnitDateSubSaveData time_TillNextPocketM;
        /// <summary>
        /// Money stamps as an earlier version wrote them; read by InventoryMoney's legacy import
        /// only. This version keeps them in its rewind state, so it writes none.
        /// </summary>
        public List<string> moneyStamps = new List<string>();

        public InventoryData()
        {
            waitForMoney = IFSCL.RealWorld.Inventory.InventoryMoney.waitForMoney;
            pocketM = IFSCL.RealWorld.Inventory.InventoryMoney.pocketM;
            time_TillNextPocketM = IFSCL.RealWorld.Inventory.InventoryMoney.time_TillNextPocketM.GenerateSave();

            // Each list is fetched again for every field, so the full and studied arrays describe
            // the same inventory only if nothing changes it during this constructor.
            itms = InventoryManager.GetPossessedItemList(SwapID.A).Select(x => x.item.UUID).ToArray();

            // The studied list holds a subset of the UUIDs in itms, and order follows the
            // possessed list, so a reload can rebuild order and study flags from the two arrays.
            itmsStud = InventoryManager.GetPossessedItemList(SwapID.A).Where(x => x.isStudied).Select(x => x.item.UUID)
                .ToArray();
            //robot
            itms_B = InventoryManager.GetPossessedItemList(SwapID.B).Select(x => x.item.UUID).ToArray();

            // Same filter as for player A, applied to the robot's inventory.
            itmsStud_B = InventoryManager.GetPossessedItemList(SwapID.B).Where(x => x.isStudied)
                .Select(x => x.item.UUID).ToArray();
            // The active swap is saved as an int so the reload knows which of the two inventories
            // was in use.
            inventorySwapID = (int)InventoryManager.currentSwap;
        }
    }
}
