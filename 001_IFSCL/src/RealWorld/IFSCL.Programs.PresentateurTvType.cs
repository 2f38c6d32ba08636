/*
 * PresentateurTvType values, none = 0 (the default) through cypher = 5.
 */
namespace IFSCL.RealWorld
{
    public enum PresentateurTvType { none, claire, claireFuture, patrick, david, cypher }
}
