/*
 * No none member, so inside = 0 is what an unset field holds.
 */
namespace IFSCL.RealWorld
{
    public enum CharacterLikesBest { inside, outside, sports, oftenAlone }
}
