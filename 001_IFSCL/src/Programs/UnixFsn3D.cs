namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// 3D view of the unix file-system (unixfsn) window, shown while PrgUnixFsn opens and hidden
    /// once it has closed. Written from PrgUnixFsn's calls.
    /// </summary>
    public class UnixFsn3D : Camera3D_Manager
    {
        /// <summary>
        /// The last view to wake; PrgUnixFsn reaches the view through it.
        /// </summary>
        public static UnixFsn3D Instance;

        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }
    }
}
