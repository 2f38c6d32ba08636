/*
 * UnstableVirt kinds: none = 0, bypassSkid, securedBlock, instable = 3.
 */
namespace IFSCL.Programs
{
    public enum UnstableVirtType { none, bypassSkid, securedBlock, instable }
}
