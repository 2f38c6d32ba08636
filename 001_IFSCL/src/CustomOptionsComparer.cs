/*
 * Decides whether the current custom-game option settings contain a combination that blocks
 * starting the game. CantStartCheck evaluates each CustomGameComparer rule by reading current
 * option levels through LevelableOption and the chosen challenges through ChallengeOption.
 * IncompatibilityCheck maps a single option, looked up by its text key, or a single challenge to
 * the rules it takes part in, so that one item can be flagged on its own. CanStartCustomGameCheck
 * walks every rule, stops at the first one that fails, and can show a warning popup. All methods
 * are static and read the shared option state on each call, so results always follow the latest
 * option values.
 */
using System;
using IFSCL.Save;
using IFSCL.UI;

namespace IFSCL
{
    /// <summary>
    /// Class allowing to know if some options are incompatible between them or not.
    /// </summary>
    public class CustomOptionsComparer
    {
        /// <summary>
        /// Check and return if an option is incompatible or not with the IFSCL custom game
        /// </summary>
        public static bool IncompatibilityCheck(string _wordToTranslate)
        {
            // Words that are not game options get null here and fall through to false; the same
            // lookup is repeated for the switch.
            if (GameOptionREF.GetOptionRef(_wordToTranslate, true) != null)
            {
                switch (GameOptionREF.GetOptionRef(_wordToTranslate, true).nom) //WARNING: you must write your option as donor option, to say : "this option - which will be checked - requires that you set this option to this value - donor option -. Otherwise, you will fill this category with options that are incompatible. In other case, you could do X method
                {
                    // These options take part in no rule, so they are never flagged.
                    case GameOptionName.skidOnStartup:
                    case GameOptionName.replikaDiscovered:
                    case GameOptionName.costumes:
                    case GameOptionName.earthTroubles:
                    case GameOptionName.dnaFusion:
                    case GameOptionName.infiniteHolidays:
                    case GameOptionName.weatherOnStartup:
                        return false;
                    case GameOptionName.xanaEarthAttacks: return CantStartCheck(CustomGameComparer.minEarthAttack);
                    // An option is flagged if any rule it takes part in currently fails, so its
                    // checks are joined with OR.
                    case GameOptionName.lyokoOnStartup: return CantStartCheck(CustomGameComparer.lyokoChallengeBuild) || CantStartCheck(CustomGameComparer.aelitaLyoko);
                    case GameOptionName.aelitaLifeOnStartup: return CantStartCheck(CustomGameComparer.aelitaMonoscan) || CantStartCheck(CustomGameComparer.aelitaLyoko) || CantStartCheck(CustomGameComparer.hopperAelita) || CantStartCheck(CustomGameComparer.aelitaMonoscan);
                    case GameOptionName.taldalorHopperAlive: return CantStartCheck(CustomGameComparer.hopperAelita);
                    case GameOptionName.autoConnexionLC:
                    // Both options share one rule, which fails when the first awakening is on
                    // while automatic connection is off.
                    case GameOptionName.xanaFirstAwakening: return CantStartCheck(CustomGameComparer.startAttackNoConnexion);
                    case GameOptionName.towerScanProgram: return CantStartCheck(CustomGameComparer.aelitaMonoscan);
                    case GameOptionName.sector5ExtrasOnStartup: return CantStartCheck(CustomGameComparer.skidChallengeBuild) || CantStartCheck(CustomGameComparer.skidMaterCodes);
                    case GameOptionName.matercodeCarthage: return CantStartCheck(CustomGameComparer.skidMaterCodes);
                    case GameOptionName.diaryDecyphered: return CantStartCheck(CustomGameComparer.decypherDiaryChallenge);
                }
            }
            return false;
        }

        /// <summary>
        /// Flags a challenge only when the rule tying it to a start-up option currently fails; any
        /// other challenge returns false.
        /// </summary>
        public static bool IncompatibilityCheck(GameObjective _challenge)
        {
            switch (_challenge)
            {
                case GameObjective.buildCheckpoint: return CantStartCheck(CustomGameComparer.lyokoChallengeBuild);
                case GameObjective.buildSkidDown: return CantStartCheck(CustomGameComparer.skidChallengeBuild);
                case GameObjective.retrieveDiaryPieces: return CantStartCheck(CustomGameComparer.decypherDiaryChallenge);
                default: break;
            }
            return false;
        }

        /// <summary>
        /// Check if custom game can be enabled/used
        /// </summary>
        /// <param name="_otherwiseOpenPopup">Should open popup ?</param>
        public static bool CanStartCustomGameCheck(bool _otherwiseOpenPopup)
        {
            // Rules are tried in the order Enum.GetValues gives them (sorted by underlying value),
            // so the first failing rule in that order picks the popup.
            foreach (CustomGameComparer val in Enum.GetValues(typeof(CustomGameComparer)))
            {
                if (CantStartCheck(val))
                {
                    if (_otherwiseOpenPopup)
                    {
                        // The earth-attack rule has its own warning; every other failing rule
                        // shares the generic incompatibility warning.
                        if (val == CustomGameComparer.minEarthAttack)
                            PopupManager.DisplayWarning(TypePopup.earthAttackMinimum);
                        else
                            PopupManager.DisplayWarning(TypePopup.optionsIncompatible);
                    }
                    // Returns at the first failure, so at most one popup opens per call.
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Return true if current custom game triggers that incompatibility (it can't be started)
        /// </summary>
        public static bool CantStartCheck(CustomGameComparer _comparer)
        {
            // Each case returns true when its forbidden combination is present, meaning the custom
            // game cannot start.
            switch (_comparer)
            {
                case CustomGameComparer.minEarthAttack:
                    {
                        // With earth attacks off, the attack preferences do not matter and the
                        // rule passes.
                        if(!LevelableOption.GetOp(GameOptionName.xanaEarthAttacks).ToBool())
                        {
                            return false;
                        }
                        else
                        {
                            // With earth attacks on, at least one option in attackPrefList must be
                            // above zero; if every one is at 0, the loop ends and the rule fails.
                            foreach (GameOptionName opName in SavedGameOptions.attackPrefList)
                            {
                                if(LevelableOption.GetOp(opName).currentValue>0)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                    }
                // Example: autoConnexionLC at 0 with xanaFirstAwakening at 1 returns true; every
                // other pair of values returns false.
                case CustomGameComparer.startAttackNoConnexion:return LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue==0 && LevelableOption.GetOp(GameOptionName.xanaFirstAwakening).currentValue==1;
                // aelitaLifeOnStartup at level 1 or 2 needs taldalorHopperAlive on; at any other
                // level this rule passes.
                case CustomGameComparer.hopperAelita: return !LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool() && (LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue==1||LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue==2);
                // aelitaLifeOnStartup at level 1 also needs lyokoOnStartup on.
                case CustomGameComparer.aelitaLyoko: return !LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue==1;
                // towerScanProgram at level 1 is allowed only together with aelitaLifeOnStartup at
                // level 1.
                case CustomGameComparer.aelitaMonoscan: return LevelableOption.GetOp(GameOptionName.towerScanProgram).currentValue==1 && !(LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue==1);
                // This rule and the next apply only while lyokoOnStartup is on and
                // sector5ExtrasOnStartup is at level 3.
                case CustomGameComparer.skidChallengeBuild: return LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue == 3 && ChallengeOption.IsChallengeInList(GameObjective.buildSkidDown);
                case CustomGameComparer.skidMaterCodes: return LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue == 3 && LevelableOption.GetOp(GameOptionName.matercodeCarthage).currentValue == 0;
                // Having Lyoko at start-up conflicts with choosing the checkpoint-building
                // challenge.
                case CustomGameComparer.lyokoChallengeBuild: return LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool() && ChallengeOption.IsChallengeInList(GameObjective.buildCheckpoint);
                // An already decyphered diary conflicts with the challenge of retrieving its
                // pieces.
                case CustomGameComparer.decypherDiaryChallenge: return LevelableOption.GetOp(GameOptionName.diaryDecyphered).ToBool() && ChallengeOption.IsChallengeInList(GameObjective.retrieveDiaryPieces);
                // Any value without a case never blocks the start.
                default: return false;
            }
        }
    }
}
