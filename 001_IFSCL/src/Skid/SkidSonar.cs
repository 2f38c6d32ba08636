/*
 * Scans for undiscovered things around a guide's world position, asking both the hub and the
 * supercomputer to check within a radius chosen by the module's boosted or damaged state.
 */
namespace IFSCL.Skid
{
    public class SkidSonar : SkidModule
    {
        public float defaultDistance = 1000f;
        public float boostedDistance = 2000f;
        public float damagedDistance = 500f;


        public SkidSonar(SkModule _module, string _cmdShortcut, string _bookClue) : base(_module, _cmdShortcut, _bookClue)
        {
        }

        /// <summary>
        /// Each branch passes the same radius to both discovery calls, and nothing is returned.
        /// </summary>
        public void Execute(IFSCL.VirtualWorld.LyokoGuide _lg)
        {
            // Boosted is tested before damaged, so a module with both flags set scans at 2000, not
            // 500.
            if (boosted)
            {
                IFSCL.VirtualWorld.SupercalculateurHub.CheckDistanceToDiscover(_lg.transform.position, boostedDistance);
                IFSCL.VirtualWorld.Supercalculateur.CheckDistanceToDiscover(_lg.transform.position, boostedDistance);
            }
            else if (damaged)
            {
                IFSCL.VirtualWorld.SupercalculateurHub.CheckDistanceToDiscover(_lg.transform.position, damagedDistance);
                IFSCL.VirtualWorld.Supercalculateur.CheckDistanceToDiscover(_lg.transform.position, damagedDistance);
            }
            else
            {
                IFSCL.VirtualWorld.SupercalculateurHub.CheckDistanceToDiscover(_lg.transform.position, defaultDistance);
                IFSCL.VirtualWorld.Supercalculateur.CheckDistanceToDiscover(_lg.transform.position, defaultDistance);
            }
        }
    }
}
