/*
 * No none member, so earthAttackMinimum = 0 is the default; dnaAlterationSub is 10.
 */
namespace IFSCL.UI
{
    public enum CustomGameComparer { earthAttackMinimum, hopperAelita, lwStartOnLyokoMinimum, aelitaMonoscan, skidChallengeBuild, lyokoChallengeBuild, decypherDiaryChallenge, skidMaterCodes, startAttackNoConnexion, lwStartOnCarthageMinimum, dnaAlterationSub }
}
