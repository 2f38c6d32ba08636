namespace IFSCL.RealWorld
{
    public enum TransitionFG
    {
        nothing,
        scanner,
        monteCharge,
        // Names the RealWorld files use, written from their callers (helper real).
        UpCatRequest
    }

    public enum ControllerType
    {
        fps,
        tps,
        none
    }

    public enum SpecificPlayerAction
    {
        none,
        climb,
        jumpingDown,
        openHatch,
        // Names the real-world files use, written from their callers (helper realworld).
        useRope, openAerationGrid

    }

    // PupitreType: joined into IFSCL.PupitreType (part 006, IFSCL.Core.cs), same members and numbers.

    public enum BootStatus
    {
        shutdown,
        booting,
        shuttingDown,
        booted
    }

    /// <summary>
    /// The trailing changing member marks a transition between the other states.
    /// </summary>
    public enum ScWorkingState
    {
        working,
        shutdown,
        changing,
    }

    /// <summary>
    /// changing is the in-between state while the scanner moves between closed and opened.
    /// </summary>
    public enum ScState
    {
        closedAndLocked,
        closed,
        opened,
        changing,
    }

    /// <summary>
    /// none is the default value 0, meaning no creature.
    /// </summary>
    public enum CreatureType { none, human, monster, swarm, sphere,
        // Names the real-world files use, written from their callers (helper realworld).
        swarmRats, swarmCrows, swarmHornets
}
    public enum CreatureAction
    {
        NONE,
        APPEAR,
        APPEAR_SLOW,
        SEEK_TO_ATTACK,
        WAIT_NEXT_ASSAULT,
        CHARGE_ATTACK,
        DISAPPEAR,
        HOLD_AFTER_ATTACK,
        FORCE_DOOR,
        LIFT_CHARACTER,
        WAIT_LIFT_HACK,
    }

    public enum HandleName
    {
        none,
        mixamorig_RightHand,
        mixamorig_LeftHand,
        Jaw
    }

    public enum MatType
    {
        None,
        Unlit,
        Lit,
        RealToon
    }

    public enum PuzzleHookType
    {
        any,
        circularSmall,
        displayPort,
        usb,
        alim,
        square
    }
    public enum NuclearEnergyOrigin
    {
        sc,
        derivateur
    }
    public enum TriggerType
    {
        tpsClick,
        fpsClick,
        // Names the real-world files use, written from their callers (helper realworld).
        outOfZone, cineZone

    }
    public enum LegacyAttackState
    {
        inactive,
        active
    }

    /// <summary>
    /// Used for numeric checks: either an exact match or a threshold.
    /// </summary>
    public enum ComparisonType
    {
        equals,
        higherOrEquals
    }

    /// <summary>
    /// Each condition names the check applied, either against inventory or against interruptor
    /// flags.
    /// </summary>
    public enum ConditionType
    {
        NONE,
        ITEM_POSSESSED,
        ITEM_NOTPOSSESED,
        INTERRUPTOR_NUM_COMPARE,
        UNIQUE_INTERRUPTOR_ISTRUE,
        UNIQUE_INTERRUPTOR_ISFALSE,
        // Names the RealWorld files use, written from their callers (helper real).
        ISEDITOR_ORBETA, STORY_CONSTANT_ISTRUE, STORY_CONSTANT_ISFALSE, STORY_CONSTANT_EQUALSVALUE, COSTUME_EQUIPPED, COSTUME_NOT_EQUIPPED, ELEVATOR_OPEN_AT, ELEVATOR_OPEN_OR_ALMOST_AT, ELEVATOR_NOTOPEN_AT, ELEVATOR_NOTOPEN_OR_ALMOST_AT
    }

    public enum OSType
    {
        Upsilon91_LyokoBranch,
        Upsilon2000,
        UpsilonMillenium,
        Epsi74
    }

    public enum CableType
    {
        none,
        classic,
        white
    }

    // WeatherType and SkyType: one declaration each, in IFSCL (001_IFSCL/src/Enums.cs, the fuller copy).

    public enum RealCameraType
    {
        fps,
        tps,
        pupitre,
        // Names the real-world files use, written from their callers (helper realworld).
        RealTime, findObject, none, Vr

    }
    /// <summary>
    /// Every member except NONE names one specific story flag that can be true or false.
    /// </summary>
    public enum UniqueInterruptor // interrupteurs
    {
        NONE,
        CH03_TALKED_TOJULIEN,
    }
}
