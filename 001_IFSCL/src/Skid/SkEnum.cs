using UnityEngine;


namespace IFSCL.Skid
{
    /// <summary>
    /// none is 0, meaning no module.
    /// </summary>
    public enum SkModule
    {
        none,
        shields,
        sonar,
        stabilizers,
        torpedos,
        clamps,
        digitalKey,
        turboHelix,
        retroBrakes,
        propulsors,
        mainAxis,
    }
    /// <summary>
    /// The order follows the power steps: not powered, then ready, then received.
    /// </summary>
    public enum RawPowerState { NotPowered, ReadyToReceivePower, PowerReceived}
    // fixedToSkidOnDestroying: a navskid held on the ship while it is destroyed; VirtualWorldData saves
    // its position then (added from that caller, helper ui3).
    public enum AdriftStatus { none,drifting,scrambledSignal,fixedToSkidOnDestroying}
}
