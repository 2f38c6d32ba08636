namespace IFSCL.RealWorld
{
    /// <summary>
    /// The watch on a character while he sneaks: whether it runs, on whom, and the countdown
    /// left (SneakingPulseSaveData saves these).
    /// </summary>
    public class SneakingPulseManager
    {
        public bool doMonitor;
        public CharacterBase linkedCharacter;
        public IFSCL.Programs.CountdownUnit countdownUnit;
    }
}
