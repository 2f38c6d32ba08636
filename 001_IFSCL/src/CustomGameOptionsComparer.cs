/*
 * Checks custom-game option combinations before a game starts. CantStartCheck tests one rule
 * against the current option levels and the challenge list, and returns true when that rule is
 * broken. CanStartCustomGameCheck walks every rule in enum order, stops at the first broken one,
 * and can show a matching warning popup. The two IncompatibilityCheck overloads map a single
 * option, looked up by its word key, or a single challenge to the rules it takes part in, so the
 * UI can flag it.
 */
using UnityEngine;

using IFSCL.UI;
using IFSCL.Save;

namespace IFSCL
{
    public class CustomGameOptionsComparer
    {
        /// <summary>
        /// A true result means the game cannot start. When a rule's condition is not met, control
        /// breaks out and returns false; so does any comparer value without a case.
        /// </summary>
        public static bool CantStartCheck(CustomGameComparer _comparer)
        {
            switch (_comparer)
            {
                // Broken only when Earth attacks are on and every option in attackPrefList is at
                // 0; any option above 0 returns false at once. With Earth attacks off, the rule
                // passes.
                case CustomGameComparer.earthAttackMinimum:
                    if (LevelableOption.GetOp(GameOptionName.xanaEarthAttacks).ToBool())
                    {
                        foreach (var attackOp in SavedGameOptions.attackPrefList)
                        {
                            if (LevelableOption.GetOp(attackOp).currentValue > 0)
                                return false;
                        }

                        return true;
                    }
                    break;
                // Broken when autoConnexionLC is 0 while xanaFirstAwakening is 1.
                case CustomGameComparer.startAttackNoConnexion:
                    if (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue == 0 && LevelableOption.GetOp(GameOptionName.xanaFirstAwakening).currentValue == 1)
                        return true;
                    break;
                // Broken when lyokoOnStartup is off while aelitaLifeOnStartup is 1.
                case CustomGameComparer.lwStartOnLyokoMinimum:
                    if (!LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue == 1)
                        return true;
                    break;
                // Broken when lyokoOnStartup is on, all four desert, forest, ice and mountain
                // startup options and virtDevirtCodesCarthage are off, and aelitaLifeOnStartup is
                // 1; turning on any one of those options clears it.
                case CustomGameComparer.lwStartOnCarthageMinimum:
                    if (LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && !LevelableOption.GetOp(GameOptionName.lyokoDesertOnStartup).ToBool() && !LevelableOption.GetOp(GameOptionName.lyokoForestOnStartup).ToBool() && !LevelableOption.GetOp(GameOptionName.lyokoIceOnStartup).ToBool() && !LevelableOption.GetOp(GameOptionName.lyokoMountainOnStartup).ToBool() && !LevelableOption.GetOp(GameOptionName.virtDevirtCodesCarthage).ToBool() && LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue == 1)
                        return true;
                    break;
                // Broken when towerScanProgram is 1 and aelitaLifeOnStartup has any value other
                // than 1.
                case CustomGameComparer.aelitaMonoscan:
                    if (LevelableOption.GetOp(GameOptionName.towerScanProgram).currentValue == 1 && !(LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue == 1))
                        return true;
                    break;
                // Both skid rules require lyokoOnStartup on and sector5ExtrasOnStartup equal to 3.
                // This one adds skidSpawn being in the challenge list; the next one adds
                // virtDevirtCodesCarthage being 0.
                case CustomGameComparer.skidChallengeBuild:
                    if (LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue == 3 && ChallengeOption.IsChallengeInList(GameObjective.skidSpawn))
                        return true;
                    break;
                case CustomGameComparer.skidMaterCodes:
                    if (LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue == 3 && LevelableOption.GetOp(GameOptionName.virtDevirtCodesCarthage).currentValue == 0)
                        return true;
                    break;
                // Broken when the lyokoRelease challenge is chosen while lyokoOnStartup is on.
                case CustomGameComparer.lyokoChallengeBuild:
                    if (LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && ChallengeOption.IsChallengeInList(GameObjective.lyokoRelease))
                        return true;
                    break;
                // Broken when the decypherDiary challenge is chosen while diaryDecyphered is on.
                case CustomGameComparer.decypherDiaryChallenge:
                    if (LevelableOption.GetOp(GameOptionName.diaryDecyphered).ToBool() && ChallengeOption.IsChallengeInList(GameObjective.decypherDiary))
                        return true;
                    break;
                default:
                    break;
            }
            return false;
        }


        /// <summary>
        /// Enum.GetValues yields the rules in ascending numeric order, so the first broken rule
        /// decides which popup appears. Three rules have their own warning, and every other rule
        /// uses optionsIncompatible. With _otherwiseOpenPopup false, the check runs silently; the
        /// result is true only when no rule is broken.
        /// </summary>
        public static bool CanStartCustomGameCheck(bool _otherwiseOpenPopup)
        {
            foreach (CustomGameComparer _comparer in System.Enum.GetValues(typeof(CustomGameComparer)))
            {
                if (CantStartCheck(_comparer))
                {
                    if (_otherwiseOpenPopup)
                    {
                        if (_comparer == CustomGameComparer.earthAttackMinimum)
                        {
                            PopupManager.DisplayWarning(TypePopup.earthAttackMinimum);
                        }
                        else if (_comparer == CustomGameComparer.lwStartOnCarthageMinimum)
                        {
                            PopupManager.DisplayWarning(TypePopup.lwStartOnCarthageMinimum);
                        }
                        else if (_comparer == CustomGameComparer.lwStartOnLyokoMinimum)
                        {
                            PopupManager.DisplayWarning(TypePopup.lwStartOnLyokoMinimum);
                        }
                        else
                        {
                            PopupManager.DisplayWarning(TypePopup.optionsIncompatible);
                        }
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An unknown key returns false, and so does any option without a case. For a known option,
        /// the result is true when any rule that reads that option is currently broken.
        /// </summary>
        public static bool IncompatibilityCheck(string _wordToTranslate)
        {
            if (GameOptionREF.GetOptionRef(_wordToTranslate, true) != null)
            {
                switch (GameOptionREF.GetOptionRef(_wordToTranslate, true).nom)
                {
                    // These options take part in no rule, so they break out to the final false.
                    case GameOptionName.earthTroubles:
                    case GameOptionName.dnaFusion:
                    case GameOptionName.infiniteHolidays:
                    case GameOptionName.weatherOnStartup:
                        break;
                    case GameOptionName.xanaEarthAttacks:
                        return CantStartCheck(CustomGameComparer.earthAttackMinimum);
                    case GameOptionName.lyokoOnStartup:
                        // Example: with lyokoOnStartup on and lyokoRelease chosen,
                        // lyokoChallengeBuild is true, so this returns true whatever the other two
                        // rules give.
                        return CantStartCheck(CustomGameComparer.lyokoChallengeBuild) || CantStartCheck(CustomGameComparer.lwStartOnCarthageMinimum) || CantStartCheck(CustomGameComparer.lwStartOnLyokoMinimum);
                    case GameOptionName.aelitaLifeOnStartup:
                        return CantStartCheck(CustomGameComparer.aelitaMonoscan) || CantStartCheck(CustomGameComparer.lwStartOnCarthageMinimum) || CantStartCheck(CustomGameComparer.lwStartOnLyokoMinimum) || CantStartCheck(CustomGameComparer.aelitaMonoscan);
                    // Both options feed the same rule, so either one reports the same result.
                    case GameOptionName.autoConnexionLC:
                    case GameOptionName.xanaFirstAwakening:
                        return CantStartCheck(CustomGameComparer.startAttackNoConnexion);
                    case GameOptionName.towerScanProgram:
                        return CantStartCheck(CustomGameComparer.aelitaMonoscan);
                    case GameOptionName.sector5ExtrasOnStartup:
                        return CantStartCheck(CustomGameComparer.skidChallengeBuild) || CantStartCheck(CustomGameComparer.skidMaterCodes);
                    case GameOptionName.virtDevirtCodesCarthage:
                        return CantStartCheck(CustomGameComparer.skidMaterCodes) || CantStartCheck(CustomGameComparer.lwStartOnCarthageMinimum);
                    case GameOptionName.diaryDecyphered:
                        return CantStartCheck(CustomGameComparer.decypherDiaryChallenge);
                }
            }
            return false;
        }

        /// <summary>
        /// Only the three challenges tied to rules are checked; any other objective returns false.
        /// </summary>
        public static bool IncompatibilityCheck(GameObjective _challenge)
        {
            switch (_challenge)
            {
                case GameObjective.lyokoRelease:
                    return CantStartCheck(CustomGameComparer.lyokoChallengeBuild);
                case GameObjective.skidSpawn:
                    return CantStartCheck(CustomGameComparer.skidChallengeBuild);
                case GameObjective.decypherDiary:
                    return CantStartCheck(CustomGameComparer.decypherDiaryChallenge);
                default:
                    break;
            }
            return false;
        }
    }
}
