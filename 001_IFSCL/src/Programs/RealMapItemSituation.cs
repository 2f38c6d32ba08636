namespace IFSCL.Programs
{
    /// <summary>
    /// Which data source a monitor needs, as the number of its container (MonitorScreen.monitorContainerUse):
    /// 0 for an item still standing, 1 for a destroyed one, 2 for either. FGMapPrefab shows the
    /// matching "data source required" badge.
    /// </summary>
    public static class RealMapItemSituation
    {
        public const int Alive = 0;
        public const int Destroyed = 1;
        public const int Both = 2;
    }
}
