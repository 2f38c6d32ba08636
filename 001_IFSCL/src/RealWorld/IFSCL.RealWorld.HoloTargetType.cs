namespace IFSCL.RealWorld
{
    /// <summary> Defines all the displayed items on the HoloShards in Jeremy's room. </summary>
    public enum HoloTargetType { none, map, carthage, web, skid, lg, mapReplika }
}
