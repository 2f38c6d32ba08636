/*
 * Module kinds: none = 0, then admin through classroom = 6.
 */
namespace IFSCL.Programs.TryoN
{
    public enum TryoNetModuleType { none, admin, infirmary, library, dorms, cproom, classroom}
}
