/*
 * Three levels: NONE = 0 (the default), RESTRICTED = 1, FULL = 2.
 */
namespace IFSCL.Programs
{
    public enum RemoteFeatureType { NONE, RESTRICTED, FULL }
}
