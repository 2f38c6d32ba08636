/*
 * Snapshot classes for the virtual world, each filling its fields in its constructor from global
 * singletons and static lists. VirtualWorldData gathers supercalculators, hubs, the replika,
 * garage skid status, grid positions and the data sphere. VehiclesData and OverVehiclesData record
 * vehicles, and SkidbladnirData records the ship with one NavskidData per navskid. Enum states are
 * stored as ints. The objects they read must exist when a constructor runs.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using LyokoAPI;
using IFSCL.Skid;

namespace IFSCL.Save
{
    public class VirtualWorldData
    {
        /// <summary>
        /// Copies the data sphere's active flag, position and tower id from
        /// AbstractVirtualWorld.instance at construction.
        /// </summary>
        public class DataSphereData
        {
            public bool active = false;
            public Vector3 pos = Vector3.zero;
            public int towerIdUniv = -1;
            public DataSphereData()
            {
                active = AbstractVirtualWorld.instance.dataSphere.activeSelf;
                pos = AbstractVirtualWorld.instance.dataSphere.transform.position;
                towerIdUniv = AbstractVirtualWorld.instance.dataSphereTowerID;
            }
        }
        public int garageSkidVbs = 0;
        public int replikaMorphListID = -1;
        public List<Vector3> gridPositionsSc = new List<Vector3>();
        public List<SC_SubData> superc = new List<SC_SubData>();
        public List<SCHub_SubData> hubs = new List<SCHub_SubData>();
        /// <summary>
        /// This initializer already builds a DataSphereData before the constructor body runs, so
        /// AbstractVirtualWorld.instance must exist for any construction, and the body reads the
        /// sphere a second time.
        /// </summary>
        public DataSphereData dataSphereData = new DataSphereData();
        public VirtualWorldData()
        {
            foreach(Supercalculateur sc in Supercalculateur.listeSc)
            {
                superc.Add(new SC_SubData(sc));
            }
            foreach (SupercalculateurHub sh in SupercalculateurHub.listeSh)
            {
                hubs.Add(new SCHub_SubData(sh));
            }
            // -1 marks a snapshot where the replika has no supercalculator.
            if(VarG.replikaParam.superc != null)
            {
                replikaMorphListID = VarG.replikaParam.superc.listID;
            }
            else
            {
                replikaMorphListID = -1;
            }
            garageSkidVbs = (int)VarG.garageSkid.GetStatus();
            // Assigns the same list object, not a copy, so later changes to VarG.gridPositionsSc
            // also appear in this snapshot.
            this.gridPositionsSc = VarG.gridPositionsSc;
            dataSphereData = new DataSphereData();
        }
    }

    public class VehiclesData
    {
        public List<VehicleSubData> vehicles = new List<VehicleSubData>();
        public VehiclesData()
        {
            vehicles = new List<VehicleSubData>(); ;
            // Each vehicle in Vehicle.vehiclesList gets one entry, in list order.
            foreach (Vehicle v in Vehicle.vehiclesList)
            {
                // Exact type match: only an object whose runtime type is SeaVehicle itself passes
                // its driver. Every other vehicle passes null, which makes chara 0.
                if (v.GetType() == typeof(SeaVehicle))
                {
                    SeaVehicle seaV = v as SeaVehicle;
                    vehicles.Add(new VehicleSubData(v.nom, seaV.seaDriver, (int)v.GetStatus(), v.GetGuide()));
                }
                else
                {
                    vehicles.Add(new VehicleSubData(v.nom, null, (int)v.GetStatus(), v.GetGuide()));
                }

            }
        }
    }

    public class OverVehiclesData
    {
        public bool overbikeNextMaterBugged = false;
        public bool overwingNextMaterBugged = false;
        public bool overboardNextMaterBugged = false;
        /// <summary>
        /// Copies the nextMaterBuggued flag from each of the three global over-vehicles.
        /// </summary>
        public OverVehiclesData()
        {
            overbikeNextMaterBugged = VarG.overbike.nextMaterBuggued;
            overwingNextMaterBugged = VarG.overwing.nextMaterBuggued;
            overboardNextMaterBugged = VarG.overboard.nextMaterBuggued;
        }
    }

    public class VehicleSubData
    {
        public int chara = 0;
        public int vbs = 0;
        public string nom = "";
        public Vector3 localPos = Vector3.zero;
        public string tName = "";
        public uint pv = 100;
        /// <summary>
        /// chara and tName are filled only from live state. Missing rider or guide falls back to 0,
        /// empty name, zero position and 100.
        /// </summary>
        public VehicleSubData(string _nom, LyokoGuerrier _charaLG, int _vbuildStatus = 0, LyokoGuide _g = null)
        {
            nom = _nom;
            // The rider is stored as 0 when there is none, when GetGuide(true) finds no guide, or
            // when the rider is in devirt. Otherwise the character enum is stored as an int.
            if(_charaLG == null || _charaLG.GetGuide(true) == null || _charaLG.IsInDevirt())
            {
                chara = 0;
            }
            else
            {
                chara = (int)_charaLG.character;
            }
            vbs = _vbuildStatus;
            // Position, sector name and pv are taken only when the guide is on a territory. The
            // position is local to its parent transform.
            if(_g != null && _g.GetTerritoire() != null)
            {
                tName = _g.GetTerritoire().nom;
                localPos = _g.transform.localPosition;
                pv = (uint)_g.PV;
            }
            else
            {
                tName = "";
                localPos = Vector3.zero;
                pv = 100;
            }
        }
    }

    public class SkidbladnirData
    {
        public int vbs = 0;
        public int shield = 100;
        public int hull = 100;
        public bool gotDamagedSinceLastReceiveTransm = false;
        public float torpedos = 0;
        public int towerDockUnivID = -1;
        public Vector3 worldPos = Vector3.zero;
        public bool garageSkidDock = false;
        public bool wasGoingToGarage = false;
        public bool wasLeavingWorld = false;
        public bool wasLeavingWorldWaiting = false;
        public bool wasLeavingHub = false;
        public bool wasReachingWorld = false;
        public bool wasReachingHub = false;

        public int carthagePos = -1;
        public string tName = "";
        public List<NavskidData> navskids = new List<NavskidData>();
        /// <summary>
        /// Reads Skidbladnir.instance, so the ship object must exist even when absent from the
        /// world. Then it records every navskid whatever the ship's status.
        /// </summary>
        public SkidbladnirData()
        {
            vbs = (int)Skidbladnir.instance.GetStatus();
            // Combat stats, dock and location are read only when the ship is materialized or being
            // destroyed. Otherwise shield and hull stay 100, torpedos 0 and towerDockUnivID -1.
            if (Skidbladnir.instance.IsMater() || Skidbladnir.instance.GetStatus() == VirtualBuildStatus.inDestruction)
            {
                shield = Skidbladnir.instance.GetGuide().SEA_SHIELD;
                hull = Skidbladnir.instance.GetGuide().HULL;
                torpedos = Skidbladnir.instance.GetTORPEDO_Count();
                carthagePos = (int)Skidbladnir.instance.GetGuide().carthageProfile.cPos;
                if (Skidbladnir.instance.IsDockedToTower())
                {
                    towerDockUnivID = Skidbladnir.instance.GetDockedTower();
                }
                else
                {
                    towerDockUnivID = -1;
                }
                // During destruction the sector and position come from the values the ship stored
                // when destruction began, and the garage and transition flags are left false.
                if (Skidbladnir.instance.GetStatus() == VirtualBuildStatus.inDestruction)
                {
                    tName = Skidbladnir.instance.lastSectorWhileDestroying;
                    worldPos = Skidbladnir.instance.worldPosOnDestroying;
                }
                else
                {
                    tName = Skidbladnir.instance.lastRegisteredSector.nom;
                    worldPos = Skidbladnir.instance.GetGuide().transform.position;
                    // True only when the ship's dock type is the garage skid.
                    garageSkidDock = Skidbladnir.instance.dockedType == SeaVehicleDockType.garageSkid;
                    // Each transition flag is set by its own equality test on the guide's current
                    // lgTransition. The going-to-garage flag accepts both garage transitions.
                    if (Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidGoingToGarageOnEnter ||
                        Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidGoingToGarage)
                    {
                        wasGoingToGarage = true;
                    }
                    // When waiting between worlds with a sortirCC set, the saved position moves to
                    // the exit origin of the linked guide's supercalculator. The sector becomes
                    // the network name.
                    if(Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidWaitInBetween && VarG.skidbladnir.sortirCC != null)
                    {
                        worldPos = VarG.skidbladnir.linkedLGuide.GetSuperc().GetTransform_ExitOrigin().position;
                        tName = VarG.reseauParam.nom;
                        wasLeavingWorldWaiting = true;
                    }
                    if (Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidLeavingWorld)
                    {
                        wasLeavingWorld = true;
                    }
                    if (Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidLeavingHub)
                    {
                        wasLeavingHub = true;
                    }
                    if (Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidReachingWorld)
                    {
                        wasReachingWorld = true;
                    }
                    if (Skidbladnir.instance.GetGuide().lgTransition == LgTransitions.skidReachingHub)
                    {
                        wasReachingHub = true;
                    }
                }
                
            }
            foreach (Navskid navskid in Navskid.listeNavskid)
            {
                navskids.Add(new NavskidData(navskid));
            }
        }
    }
    public class NavskidData
    {
        public int vbs = (int)VirtualBuildStatus.absent;
        public string nom = "";
        public int shield = 100;
        public int hull = 100;
        public float torpedos = 0;
        public Vector3 worldPosOnSkidDestroying = Vector3.zero;
        /// <summary>
        /// Stats are read only for a materialized navskid, so other navskids keep 100, 100 and 0.
        /// </summary>
        public NavskidData(Navskid _navskid)
        {
            vbs = (int)_navskid.GetStatus();
            nom = _navskid.nom;
            if (_navskid.IsMater())
            {
                shield = _navskid.GetGuide().SEA_SHIELD;
                hull = _navskid.GetGuide().HULL;
                torpedos = _navskid.GetTORPEDO_Count();
            }
            // The position is kept only for a navskid fixed to the ship while the global
            // Skidbladnir is being destroyed. In every other case it stays Vector3.zero.
            if(_navskid.adriftStatus == Skid.AdriftStatus.fixedToSkidOnDestroying && VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
            {
                worldPosOnSkidDestroying = _navskid.transform.position;
            }
        }
    }

    public class SCHub_SubData
    {
        public Vector3 coordinatesRmap = Vector3.zero;
        public Vector3 yADD = Vector3.zero;
        public bool locationDiscovered = false;
        public bool cryptocodeCracked = false;
        public string nom = "";
        public bool connected = true;
        /// <summary>
        /// Field-by-field copy of the hub's map coordinates, offset, discovery, cracking, name and
        /// connection state.
        /// </summary>
        public SCHub_SubData(SupercalculateurHub _obj)
        {
            this.coordinatesRmap = _obj.coordinatesRmap;
            this.yADD = _obj.yADD;
            this.locationDiscovered = _obj.locationDiscovered;
            this.nom = _obj.nom;
            this.connected = _obj.connected;
            this.cryptocodeCracked = _obj.cryptocodeCracked;
        }
    }
}
