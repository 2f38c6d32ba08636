/*
 * Declares the enums of the virtual world: maze moves and states, devirtualisation and
 * dematerialisation causes, blocking effects, unit behaviour, the transitions a unit can be in,
 * unit and effect types, map marker states, territories, protection, sea docking, special skills
 * and positions in Carthage. All use default numbering from 0.
 */
namespace IFSCL.VirtualWorld
{
    public enum MazeMoveAction
    {
        stop,
        forward,
        back,
        right,
        left
    }
    /// <summary>
    /// Each unresolved maze state is paired with a transitional -ing state between closed and
    /// opened. resolved_OR_Disabled is the single value for both a solved maze and a disabled one,
    /// so a test on it cannot tell the two apart.
    /// </summary>
    public enum MazeStatus { closed_Unresolved, closing_Unresolved, opened_Unresolved, opening_Unresolved, resolved_OR_Disabled }

    public enum PreLw_DevirtType
    {
        classic, chute, fusion, tunnel, story, maze
    }

    public enum ActionInterface
    {
        none, retrieveData, getMaterCode, increaseVehicleRegen, codeLyoko, codeEarth, destroySector, decypherDiary
    }

    /// <summary>
    /// NONE = 0 is the default, so an unset value reads as NONE rather than as a real cause.
    /// </summary>
    public enum DevirtForceType
    {
        NONE, LOST, FRONT, STORYSKIP
    }

    public enum DevirtOriginType
    {
        NONE, MANUAL, RTTP, VIRTFAILED, DIFFVIRTFAILED
    }
    /// <summary>
    /// Unlike the devirtualisation enums, this one has no none member, so MANUAL = 0 is what an
    /// unset field holds.
    /// </summary>
    public enum DematerOriginType
    {
        MANUAL, RTTP,KILL,MISSION_START,
        // Skidbladnir.OnGuideDemater tests it with KILL, written from that caller (helper skid).
        DEVIRTUALISATION_PLAYER
    }
    /// <summary>
    /// Void is the only member, so it is also the default value 0.
    /// </summary>
    public enum DematerType
    {
        Void
    }
    // BattleState: one copy, IFSCL.BattleState (part 006, EnumsManual.cs), same members.



    public enum BlocageType
    {
        /// <summary>
        /// NONE = 0 means the unit is not blocked; the other members name the blocking effect that
        /// is applied.
        /// </summary>
        NONE,
        COMMON,
        SUPERSMOKED,
        CAPTURED,
        FREEZED,
        CONFUSED,
        PARALYZED,
        UNCONSCIOUS
    }
    public enum UnitBehavior
    {
        None,
        Commander,
        Cautious,
        Kamikaze
    }
    //--------------------------- SPECIFIC
    public enum LgTransitions
    {
        /// <summary>
        /// Values run in declaration order across all the wrapped lines, with none = 0. The skid
        /// members are grouped by phase (going to, entering, reaching, leaving) for each place. A
        /// member added mid-list renumbers every member after it.
        /// </summary>
        none, surface, tour, vehicule, territoire, groupe, tourUp, maze, waitInElevator, coreRoom, toArena
        , toTowerRoom, carthageInterface, toElevatorGarageRoom, toElevatorDomeRoom
        , toDomeBridge
        , toTunnel, toSouthPole, changeLevel
        , inOutElevator, runningAway
        , carthageTeleport
        , waitInSeaForHopper
        , podToPod, skidGoingToTunnel, skidGoingToGarage, skidGoingToGarageOnEnter, skidGoingToPassage
        , skidGoingToTower, skidGoingToSea
        , skidEnteringGarage, skidEnteringTunnel, skidEnteringPassage, skidEnteringWorld, skidEnteringHub
        , skidReachingHub
        , skidReachingWorld, skidReachingTower
        , skidLeavingGarage, skidLeavingPassage, skidLeavingWorld, skidLeavingTower, skidLeavingHub
        , skidLeavingSea
        , skidEmergeSea
        , skidDivingSea, skidCompleteDive, skidWaitInBetween, skidRebalance, usingOffmeshLink, supersmokedOverSea
        , navskidDocking, translated,skidAUTO_TurnToLyoko
        , navskidDrifting,enterTunnel,tourDown, cocoon
    }
    /// <summary>
    /// AnyButVehicle, with value 5, comes after the five concrete types.
    /// </summary>
    public enum LgTypes {LyokoGuerrier,Monstre, Overv, Seav, Clone, AnyButVehicle }
    public enum FxType
    {
        none, mantaBirth, chuteColumn, cloneAnalysis, towerBlip, attack, towerAttacked, towerRegen, teleport, supersmoked,
        towerExpulsion,destructionCarthage,controled,navskidAppear,ascenseurAppear,chuteNoColumn,
        enterHub,exitHub,
        transporter,retrieveNavskid, leftOverExplosion,
        skidExplosion,skidHit,
        reseauWorldDestruction,reseauWorldCreation,
        towerDockingBlocker,
        fleeBattle,towerAnalyzedOn,towerAnalyzedOff,wingsOn,sensePulsations,
        kill_ombraFantomouche,kill_supersmoke,lyokoGuideSpawn,
        dataRetrieved,towerOverloadDestruction,towerLeave,cocoonExpulsion
    }
    /// <summary>
    /// selected is 0, not nothing, so an unset field reads as selected.
    /// </summary>
    public enum mCarteStatus {selected,tower,nothing,cocoon }
    public enum TerritoireType
    {
        /// <summary>
        /// surface = 0 is the default; hub is appended last with value 5.
        /// </summary>
        surface, carthage,reseau,replika,replika_carthage,
        // Skidbladnir.TryGoToSea tests it with replika, written from that caller (helper skid).
        hub
    }
    public enum ProtectionType
    {
        none,
        defense,
        reflectHalfDamages,
        cocooned
    }
    public enum SeaVehicleDockType
    {
        none,
        skidClamp,
        tower,
        garageSkid
    }

    //----------------- SPECIAL
    public enum ScyphozoaSkill
    {
        /// <summary>
        /// _x keeps slot 3, so DrainSkid and DrainCore stay at 4 and 5.
        /// </summary>
        None, VolAdn, Xanatifier, _x, DrainSkid, DrainCore
    }
    public enum CarthagePos
    {
        /// <summary>
        /// nothing = 0 is the default position; the other members name places in Carthage.
        /// </summary>
        nothing,maze,arena, 
        domeElevatorRoom,
        garageElevatorRoom,
        coreRoom, 
        keyRoom, 
        towerRoom,
        garageSkid,domeVoid,domeBridge
    }

}
