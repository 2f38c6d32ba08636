/*
 * Stores itself in the static instance field before running the base LocManager Awake, and exposes
 * a public Manhole reference.
 */
using IFSCL.RealWorld;

namespace IFSCL.RealWorld
{
    public class ParkEgoutsLocManager : LocManager
    {
        public static ParkEgoutsLocManager instance;
        public Manhole manholePark;
        //////////////////////////////////////////////////////////////////////
        public override void Awake()
        {
            instance = this;
            base.Awake();
        }
    }
}
