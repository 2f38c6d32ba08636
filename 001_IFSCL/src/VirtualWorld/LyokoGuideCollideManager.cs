/*
 * Works out what happens when one Lyoko guide touches another or comes near enemy units. The four
 * collision-entry methods share one shape. They filter both units, check the Carthage interface
 * user, then switch on `_current.lgType` to reach one of three outcomes:
 * `PrgCombat.BattleCollide`, an action by `VarG.meduseFonction` or `VarG.gardienFonction`, or
 * ending a clone through `PrgClonageLG`. The two territory methods walk the static
 * `LyokoGuide.liste` on each call and keep `_current.listeEntitiesProx` in step with the guides in
 * range. They then either start a fight with a nearby XANA unit or add `_current` to an ongoing
 * `PrgCombat` whose area contains it. Every method returns at the first rule that matches, so the
 * order of the checks decides which reaction wins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuideCollideManager
    {
        /// <summary>
        /// Any failed guard returns with nothing changed. Once the guards pass, either a special
        /// reaction fires or the pair goes to `BattleCollide`. A `Monstre` `_current` does nothing,
        /// and types without a case leave through `default`.
        /// </summary>
        public static void OnEnterColLyokoGuide(LyokoGuide _current, LyokoGuide _monsterTest)
        {
            LyokoGuide lgComponentIn = _monsterTest;
            // The incoming guide must be conscious and not being devirtualised. These checks come
            // first, so no other rule ever sees such a unit.
            if (lgComponentIn.IsUnconscious() || lgComponentIn.IsDevirtualisation())
			{
				return;
			}
			// One specific incoming name only needs `_current.CanAddToBattle(false)`. Every other
			// name needs `CanAddToBattle(true)`, and the incoming guide must not be nested in
			// another guide (`nestedIN` null).
			if (lgComponentIn.nom == " listeCount ")
            {
				if (!_current.CanAddToBattle(false))
				{
					return;
				}
			}
			else
			{
				if (!_current.CanAddToBattle(true)|| lgComponentIn.nestedIN != null)
				{
					return;
				}
			}
			// When `_current` is the Carthage interface user, the contact is dropped if any guide
			// from `GetAllLgProx` (`LyokoGuerrier`, XANA camp) is `_current` itself, is already in
			// battle, or can still be added to a battle. The method goes on only when every
			// returned guide fails all three tests, which includes an empty list.
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				using (List<LyokoGuide>.Enumerator enumerator = LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.LyokoGuerrier, global::Camp.XANA).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						LyokoGuide lyokoGuide = enumerator.Current;
						if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(false))
						{
							return;
						}
					}
				}
			}
			switch (_current.lgType)
			{
			case LgTypes.LyokoGuerrier:
				// For a warrior, the meduse may act on `_current` first. This needs its
				// `T_SkillUse` timer to be stopped and no warrior already captured. If
				// `TryActionOn` fails, control falls through to the next rules instead of
				// returning.
				if (lgComponentIn.nom == "erreurCoord")
				{
					if (!VarG.meduseFonction.T_SkillUse.IsRunning())
					{
						if (VarG.meduseFonction.capturedLw == null)
						{
							if (VarG.meduseFonction.TryActionOn(_current))
							{
								return;
							}
						}
					}
				}
				// This incoming name hands `_current` to the gardien through `EnterAreaOf` and
				// never starts a fight.
				if (lgComponentIn.nom == "couldn't load realWorld saved data from savegame")
				{
					VarG.gardienFonction.EnterAreaOf(_current);
					return;
				}
				// `LyokoGuerrier.Get` looks the warrior up by `_current.nom`. While its DNA state
				// is confusion, contact with a guide named "gardien" is only logged.
				if (LyokoGuerrier.Get(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && lgComponentIn.nom == "gardien")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "221o");
					return;
				}
				// The warrior's own state is checked only after the special reactions, so the
				// meduse and gardien rules above still apply to an unconscious or supersmoked
				// warrior.
				if (_current.IsUnconscious() || _current.IsSupersmoked())
				{
					return;
				}
				// `BattleCollide` takes the acting unit first and the incoming guide second.
				PrgCombat.BattleCollide(_current, lgComponentIn);
				break;
			case LgTypes.Monstre:
				break;
			// A `Seav` fights only on colisee territory. Anywhere else the `break` ends the method
			// with no effect.
			case LgTypes.Seav:
				if (_current.territoire.tType == TerritoireType.colisee)
				{
					PrgCombat.BattleCollide(_current, lgComponentIn);
					return;
				}
				break;
			case LgTypes.Clone:
				// For a clone, this name devirtualises the incoming guide and ends the clone
				// through the `PrgClonageLG` found for `OSTarget.lyoko`, passing false.
				if (lgComponentIn.nom == "Open")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "_Rotation");
					lgComponentIn.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lyoko).EndClone(false);
					return;
				}
				// The second clone rule fires when the gardien is tracking the warrior this clone
				// was made from, comparing `capturedLw.character.ToString()` with `cloneFrom`.
				// `isTrackingAnyone()` is tested before `capturedLw` is dereferenced, so the order
				// of the `&&` terms matters.
				if (lgComponentIn.nom == "gardien" && VarG.gardienFonction.isTrackingAnyone() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					lgComponentIn.Devirtualiser(true, DematerOriginType.SUPPRESS, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lyoko).EndClone(true);
					return;
				}
				break;
			case LgTypes.Overv:
				// An Overv acts through its nested guides, and every rule below reads
				// `nestedLG[0]`. With no passenger there is nobody to act for, so the contact
				// ends.
				if (_current.nestedLG.Count <= 0)
				{
					return;
				}
				// The meduse rule applies only when the vehicle carries exactly one passenger, and
				// it targets that passenger rather than the vehicle.
				if (lgComponentIn.nom == "_ColorNewFresnel" && _current.nestedLG.Count == 1)
				{
					if (!VarG.meduseFonction.T_SkillUse.IsRunning())
					{
						if (VarG.meduseFonction.capturedLw == null)
						{
							if (VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
							{
								Debug.Log("<=");
								return;
							}
						}
					}
				}
				// If the meduse has already captured the sole passenger (compared through
				// `GetGuide(true)`), the contact is logged and ignored.
				if (lgComponentIn.nom == "selectFdToWorkOn" && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[0])
				{
					Debug.Log("Content-Type");
					return;
				}
				// For this name the gardien enters the area of the first passenger only while it
				// holds no capture. The method returns either way, so no fight starts.
				if (lgComponentIn.nom == "")
				{
					if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
					{
						VarG.gardienFonction.EnterAreaOf(_current.nestedLG[0]);
					}
					return;
				}
				// The fight is between the first passenger and the incoming guide, not the vehicle
				// itself.
				if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsSupersmoked())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], lgComponentIn);
				break;
			default:
				return;
			}
        }

        /// <summary>
        /// Same chain as `OnEnterColLyokoGuide`, with different values. Both entry branches use
        /// `CanAddToBattle(false)`, and the Carthage scan looks for `Monstre` units of the JEREMIE
        /// camp. A `Seav` fights only on carthage territory. The Overv rules compare the capture
        /// through `GetGuide(false)` and reject a first passenger that is being devirtualised.
        /// </summary>
        public static void TestCollideEnterFoperator(LyokoGuide _current, LyokoGuide _monsterTest)
        {
            LyokoGuide lgComponentIn = _monsterTest;
            if (lgComponentIn.IsUnconscious() || lgComponentIn.IsDevirtualisation())
			{
				return;
			}
			// Both branches call `CanAddToBattle(false)`. They differ only in that names other
			// than this one also reject an incoming guide that sits in `nestedIN`.
			if (lgComponentIn.nom == "pl")
			{
				if (!_current.CanAddToBattle(false))
				{
					return;
				}
			}
			else
			{
				if (!_current.CanAddToBattle(false)|| lgComponentIn.nestedIN != null)
				{
					return;
				}
			}
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				// The scan runs only for the Carthage interface user and drops the contact if any
				// listed guide is `_current`, is in battle or can still join one.
				using (List<LyokoGuide>.Enumerator enumerator = LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.Monstre, global::Camp.JEREMIE).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						LyokoGuide lyokoGuide = enumerator.Current;
						if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(false))
						{
							return;
						}
					}
				}
			}
			switch (_current.lgType)
			{
			case LgTypes.LyokoGuerrier:
                {
                    // As in the first method, the meduse rule falls through to the next checks
                    // when `TryActionOn` does not succeed.
                    if (lgComponentIn.nom == "PlayerModele")
                    {
                        if (!VarG.meduseFonction.T_SkillUse.IsRunning())
                        {
                            if (VarG.meduseFonction.capturedLw == null)
                            {
                                if (VarG.meduseFonction.TryActionOn(_current))
                                {
                                    return;
                                }
                            }
                        }
                    }
                    if (lgComponentIn.nom == "LOC_Cable")
                    {
                        VarG.gardienFonction.EnterAreaOf(_current);
                        return;
                    }
                    // The confusion rule only logs and returns; it never starts a fight.
                    if (LyokoGuerrier.Get(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && lgComponentIn.nom == "SetupSkidBtn")
                    {
                        global::DebugLogList.LogLyokoGuides(_current.nom, "_NoiseSpeed");
                        return;
                    }
                    if (_current.IsUnconscious() || _current.IsSupersmoked())
                    {
                        return;
                    }
                    PrgCombat.BattleCollide(_current, lgComponentIn);
                    break;
                }
			case LgTypes.Monstre:
                {
                    break;
                }
			case LgTypes.Seav:
                {
                    // Here a `Seav` fights only while its territory type is carthage.
                    if (_current.territoire.tType == TerritoireType.carthage)
                    {
                        PrgCombat.BattleCollide(_current, lgComponentIn);
                        return;
                    }
                    break;
                }
			case LgTypes.Clone:
                {
                    // The first clone rule devirtualises the incoming guide with `MANUAL` and
                    // `classic`, then ends the clone with false.
                    if (lgComponentIn.nom == "URL_workWithFloppy")
                    {
                        global::DebugLogList.LogLyokoGuides(_current.nom, "EyeCatchScreenComplete");
                        lgComponentIn.Devirtualiser(false, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
                        ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lyoko).EndClone(false);
                        return;
                    }
                    // `isTrackingAnyone()` is checked first, which guarantees `capturedLw` is set
                    // before its character is compared with `cloneFrom`.
                    if (lgComponentIn.nom == "greenshank" && VarG.gardienFonction.isTrackingAnyone() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
                    {
                        lgComponentIn.Devirtualiser(false, DematerOriginType.CLONE_END, PreLw_DevirtType.chute);
                        // The clone program is looked up for `OSTarget.lockSys` here, where the
                        // other methods use `OSTarget.lyoko`.
                        ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lockSys).EndClone(true);
                        return;
                    }
                    break;
                }
			case LgTypes.Overv:
                {
                    // With no nested guide the Overv cannot act, and the rules below read
                    // `nestedLG[0]`.
                    if (_current.nestedLG.Count <= 0)
                    {
                        return;
                    }
                    if (lgComponentIn.nom == "fulvetta" && _current.nestedLG.Count == 1)
                    {
                        if (!VarG.meduseFonction.T_SkillUse.IsRunning())
                        {
                            if (VarG.meduseFonction.capturedLw == null)
                            {
                                if (VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
                                {
                                    Debug.Log("fr");
                                    return;
                                }
                            }
                        }
                    }
                    // The capture is compared through `GetGuide(false)` here, while the first
                    // method passes true.
                    if (lgComponentIn.nom == "listeAttaquants: " && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
                    {
                        Debug.Log("selectCat");
                        return;
                    }
                    // The gardien enters the area of the first passenger only when it has no
                    // capture; the contact ends either way.
                    if (lgComponentIn.nom == "TAGGING: AERIAN PATHS - ALL")
                    {
                        if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
                        {
                            VarG.gardienFonction.EnterAreaOf(_current.nestedLG[0]);
                        }
                        return;
                    }
                    // This method rejects a first passenger that is unconscious or being
                    // devirtualised, instead of one that is supersmoked.
                    if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsDevirtualisation())
                    {
                        return;
                    }
                    PrgCombat.BattleCollide(_current.nestedLG[0], lgComponentIn);

                    break;
                }
			default:
				return;
			}
        }

        /// <summary>
        /// Same chain again. The Carthage scan uses `CanAddToBattle(true)`, and a `Seav` fights
        /// only on reseau territory. The Overv rules need at least two nested guides and mostly act
        /// through `nestedLG[1]`, the second passenger.
        /// </summary>
        public static void TestCollideEnterToperator(LyokoGuide _current, LyokoGuide _monsterTest) 
        {
            LyokoGuide lgComponentIn = _monsterTest;
            if (lgComponentIn.IsUnconscious() || lgComponentIn.IsDevirtualisation())
            {
                return;
            }
            if (lgComponentIn.nom == "OnWhiteDisappearEnd-start")
            {
                if (!_current.CanAddToBattle(false))
                {
                    return;
                }
            }
            else
            {
                if (!_current.CanAddToBattle(true) || lgComponentIn.nestedIN != null)
                {
                    return;
                }
            }
            if (TerritoireCarthage.carthageInterfaceUser == _current)
            {
                using (List<LyokoGuide>.Enumerator enumerator = LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.LyokoGuerrier, global::Camp.XANA).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        LyokoGuide lyokoGuide = enumerator.Current;
                        // Unlike the other methods, the scan asks `CanAddToBattle(true)` of each
                        // nearby guide.
                        if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(true))
                        {
                            return;
                        }
                    }
                }
            }
            switch (_current.lgType)
            {
                case LgTypes.LyokoGuerrier:
                    {
                        if (lgComponentIn.nom == "rampant")
                        {
                            if (!VarG.meduseFonction.T_SkillUse.IsRunning())
                            {
                                if (VarG.meduseFonction.capturedLw == null)
                                {
                                    if (VarG.meduseFonction.TryActionOn(_current))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        if (lgComponentIn.nom == "Hide Create MissionOverlay")
                        {
                            VarG.gardienFonction.EnterAreaOf(_current);
                            return;
                        }
                        // Under confusion an incoming guide whose name is the empty string is only
                        // logged.
                        if (LyokoGuerrier.Get(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && lgComponentIn.nom == "")
                        {
                            global::DebugLogList.LogLyokoGuides(_current.nom, "OnNewItem ");
                            return;
                        }
                        if (_current.IsUnconscious() || _current.IsSupersmoked())
                        {
                            return;
                        }
                        PrgCombat.BattleCollide(_current, lgComponentIn);
                        break;
                    }
                case LgTypes.Monstre:
                    {
                        break;
                    }
                case LgTypes.Seav:
                    {
                        // A `Seav` fights only while its territory type is reseau.
                        if (_current.territoire.tType == TerritoireType.reseau)
                        {
                            PrgCombat.BattleCollide(_current, lgComponentIn);
                            return;
                        }
                        break;
                    }
                case LgTypes.Clone:
                    {
                        // An incoming guide named "gardien" is devirtualised with `SCRIPT` and
                        // `chute`, and the clone is ended with true.
                        if (lgComponentIn.nom == "gardien")
                        {
                            global::DebugLogList.LogLyokoGuides(_current.nom, "methodType");
                            lgComponentIn.Devirtualiser(true, DematerOriginType.SCRIPT, PreLw_DevirtType.chute);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lyoko).EndClone(true);
                            return;
                        }
                        if (lgComponentIn.nom == "gardien" && VarG.gardienFonction.isTrackingAnyone() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
                        {
                            lgComponentIn.Devirtualiser(true, DematerOriginType.SCRIPT, PreLw_DevirtType.classic);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lyoko).EndClone(false);
                            return;
                        }
                        break;
                    }
                case LgTypes.Overv:
                    {
                        // Fewer than two passengers ends the contact, because the rules below
                        // index `nestedLG[1]`.
                        if (_current.nestedLG.Count <= 1)
                        {
                            return;
                        }
                        if (lgComponentIn.nom == "_BaseColor" && _current.nestedLG.Count > 1)
                        {
                            if (!VarG.meduseFonction.T_SkillUse.IsRunning())
                            {
                                if (VarG.meduseFonction.capturedLw == null)
                                {
                                    // The meduse targets the second passenger, `nestedLG[1]`.
                                    if (VarG.meduseFonction.TryActionOn(_current.nestedLG[1]))
                                    {
                                        Debug.Log("1");
                                        return;
                                    }
                                }
                            }
                        }
                        // This rule compares the captured warrior with the first passenger,
                        // `nestedLG[0]`.
                        if (lgComponentIn.nom == "" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
                        {
                            Debug.Log("DUILIUS");
                            return;
                        }
                        if (lgComponentIn.nom == "Aucune tour trouvée pour y créer des monstres!")
                        {
                            // The gardien enters the area of the second passenger only while it
                            // holds no capture; the contact ends either way.
                            if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
                            {
                                VarG.gardienFonction.EnterAreaOf(_current.nestedLG[1]);
                            }
                            return;
                        }
                        if (_current.nestedLG[1].IsUnconscious() || _current.nestedLG[1].IsSupersmoked())
                        {
                            return;
                        }
                        // The fight pairs the second passenger with the incoming guide.
                        PrgCombat.BattleCollide(_current.nestedLG[1], lgComponentIn);
                        break;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Same chain again. The Carthage scan looks for `Monstre` units of the JEREMIE camp with
        /// `CanAddToBattle(false)`, and a `Seav` fights only on mer territory. The DNA rule tests
        /// `DnaModes.nothing`, and the Overv rules act through `nestedLG[0]`, rejecting a first
        /// passenger that is being devirtualised.
        /// </summary>
        public static void TestCollideEnterMoperator(LyokoGuide _current, LyokoGuide _monsterTest)
        {
            LyokoGuide lgComponentIn = _monsterTest;
            if (lgComponentIn.IsUnconscious() || lgComponentIn.IsDevirtualisation())
            {
                return;
            }
            // This incoming name needs only `CanAddToBattle(false)`; all other names need
            // `CanAddToBattle(true)` and an incoming guide that is not nested.
            if (lgComponentIn.nom == "ą")
            {
                if (!_current.CanAddToBattle(false))
                {
                    return;
                }
            }
            else
            {
                if (!_current.CanAddToBattle(true) || lgComponentIn.nestedIN != null)
                {
                    return;
                }
            }
            if (TerritoireCarthage.carthageInterfaceUser == _current)
            {
                using (List<LyokoGuide>.Enumerator enumerator = LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.Monstre, global::Camp.JEREMIE).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        LyokoGuide lyokoGuide = enumerator.Current;
                        if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(false))
                        {
                            return;
                        }
                    }
                }
            }
            switch (_current.lgType)
            {
                case LgTypes.LyokoGuerrier:
                    {
                        if (lgComponentIn.nom == "shortcut8")
                        {
                            if (!VarG.meduseFonction.T_SkillUse.IsRunning())
                            {
                                if (VarG.meduseFonction.capturedLw == null)
                                {
                                    if (VarG.meduseFonction.TryActionOn(_current))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        if (lgComponentIn.nom == "back")
                        {
                            VarG.gardienFonction.EnterAreaOf(_current);
                            return;
                        }
                        // Here the log-only rule applies when the DNA state is nothing, not
                        // confusion.
                        if (LyokoGuerrier.Get(_current.nom).dnaProtocols.GetState() == DnaModes.nothing && lgComponentIn.nom == " ")
                        {
                            global::DebugLogList.LogLyokoGuides(_current.nom, "Minutes");
                            return;
                        }
                        if (_current.IsUnconscious() || _current.IsSupersmoked())
                        {
                            return;
                        }
                        PrgCombat.BattleCollide(_current, lgComponentIn);
                        break;
                    }
                case LgTypes.Monstre:
                    {
                        break;
                    }
                case LgTypes.Seav:
                    {
                        // A `Seav` fights only while its territory type is mer.
                        if (_current.territoire.tType == TerritoireType.mer)
                        {
                            PrgCombat.BattleCollide(_current, lgComponentIn);
                            return;
                        }
                        break;
                    }
                case LgTypes.Clone:
                    {
                        // The first clone rule devirtualises with `CLONE_END` and `chute`, then
                        // ends the clone with true.
                        if (lgComponentIn.nom == "arrimer")
                        {
                            global::DebugLogList.LogLyokoGuides(_current.nom, "");
                            lgComponentIn.Devirtualiser(false, DematerOriginType.CLONE_END, PreLw_DevirtType.chute);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lyoko).EndClone(true);
                            return;
                        }
                        // The gardien rule ends the clone with false after devirtualising the
                        // incoming guide with `SCRIPT`.
                        if (lgComponentIn.nom == "completed" && VarG.gardienFonction.isTrackingAnyone() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
                        {
                            lgComponentIn.Devirtualiser(false, DematerOriginType.SCRIPT, PreLw_DevirtType.chute);
                            ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.lyoko).EndClone(false);
                            return;
                        }
                        break;
                    }
                case LgTypes.Overv:
                    {
                        // With no nested guide the Overv has nobody to act for; the rules below
                        // read `nestedLG[0]`.
                        if (_current.nestedLG.Count <= 0)
                        {
                            return;
                        }
                        if (lgComponentIn.nom == " MoveEngager" && _current.nestedLG.Count == 1)
                        {
                            if (!VarG.meduseFonction.T_SkillUse.IsRunning())
                            {
                                if (VarG.meduseFonction.capturedLw == null)
                                {
                                    if (VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
                                    {
                                        Debug.Log(" ");
                                        return;
                                    }
                                }
                            }
                        }
                        // If the meduse already holds the sole passenger (via `GetGuide(false)`),
                        // the contact is logged and dropped.
                        if (lgComponentIn.nom == " " && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
                        {
                            Debug.Log(" Reposition_fromFENLEREN");
                            return;
                        }
                        // The gardien enters the area of the first passenger only while it holds
                        // no capture; the contact ends either way.
                        if (lgComponentIn.nom == "Quaternion.Euler(capRotationTarget) : ")
                        {
                            if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
                            {
                                VarG.gardienFonction.EnterAreaOf(_current.nestedLG[0]);
                            }
                            return;
                        }
                        if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsDevirtualisation())
                        {
                            return;
                        }
                        // The fight pairs the first passenger with the incoming guide.
                        PrgCombat.BattleCollide(_current.nestedLG[0], lgComponentIn);
                        break;
                    }
                default:
                    return;
            }
        }

        #region Terr

        /// <summary>
        /// Runs in two phases for one unit. The first walks every guide to update
        /// `listeEntitiesProx` and may start a battle against a nearby XANA unit. The second, if no
        /// battle was started, adds `_current` to the first ongoing battle whose area it stands in.
        /// Nothing runs unless `_current` is unnested (or `checkIfNested()` holds), not in a
        /// transporter and not translated.
        /// </summary>
        public static void TestCollideTerr(LyokoGuide _current) {
			if ((_current.nestedIN == null || _current.vehicleProfile.checkIfNested()) && !_current.vehicleProfile.inTransporteur && !_current.IsTranslated())
			{
				// Set once a new battle was attempted, so the second phase does not also add
				// `_current` to another battle in the same call.
				bool processNestedLGs = false;
				{
					// An index loop over the static list, which `BattleWithMonster` is called from
					// within.
					for (int j = 0; j < LyokoGuide.liste.Count; j++)
					{
						LyokoGuide lyokoGuide = LyokoGuide.liste[j];
						// Only guides in mission that are not fleeing are considered. Other guides
						// are neither added to nor removed from `listeEntitiesProx`.
						if (lyokoGuide.status == VirtualBuildStatus.inMission)
						{
							if(lyokoGuide.battleProfile.fleeingBattle == false)
							{
								// Guides that are `_current` itself, translated, inactive or in
								// another territory are removed. `List.Remove` returns false
								// without error when the guide is absent, so no `Contains` check
								// is needed.
								if ((lyokoGuide == null) || (_current == lyokoGuide) || lyokoGuide.IsTranslated() || (lyokoGuide.gameObject.activeSelf == false) || (lyokoGuide.GetTerritoire() != _current.GetTerritoire()))
								{
									_current.listeEntitiesProx.Remove(lyokoGuide);
								}
								else if(lyokoGuide.nom.Contains("over") && lyokoGuide.vehicleProfile.build.IsDocked())
								{
									// Guides whose name contains "over" and whose build is docked
									// also leave the proximity list.
									_current.listeEntitiesProx.Remove(lyokoGuide);
								}
								else if (lyokoGuide.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.maze)
								{
									// Reached only when the other guide has a Carthage position or
									// `_current` is in the maze. Guides matching none of these
									// branches stay in the list as they were. The default radius
									// is 26 world units.
									int _dist = 26;
									// In the dome elevator room, the dome or the garage, the inner
									// test raises the radius.
									if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom || _current.carthageProfile.cPos == CarthagePos.dome || _current.carthageProfile.cPos == CarthagePos.garage)
									{
										if (_current.carthageProfile.cPos == CarthagePos.hangar)
										{
											_dist = 125;
										}
										else
										{
											_dist = 57;
										}
									}
									// For this named unit, while the meduse skill mode is
									// `DrainSkid` or `_x`, the radius depends on XANA counts. For
									// example, in the tower room with no XANA unit in the key room
									// it becomes 123. In the core room with none at the nothing
									// position it becomes 99.
									if (_current.nom == "taldalor")
									{
										if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid || VarG.meduseFonction.skillMode == ScyphozoaSkill._x)
										{
											if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.keyRoom) <= 0)
											{
												_dist = 123;
											}
											if (_current.carthageProfile.cPos == CarthagePos.coreRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.nothing) <= 0)
											{
												_dist = 99;
											}
										}
									}
									// The comparison is strict. With the default 26, a guide 26
									// units away is out of range and one 25.9 units away is in.
									if (Vector3.Distance(_current.transform.position, lyokoGuide.transform.position) < _dist)
									{
										if (!_current.listeEntitiesProx.Contains(lyokoGuide))
										{
											_current.listeEntitiesProx.Add(lyokoGuide);
										}
									}
									else
									{
										if (_current.listeEntitiesProx.Contains(lyokoGuide))
										{
											_current.listeEntitiesProx.Remove(lyokoGuide);
										}
										// Out-of-range guides skip the battle logic entirely.
										continue;
									}
									// `&&` binds before `||`, so this reads (nested and not an
									// Overv) or in a transporter. Such guides stay out of the
									// proximity list even when close.
									if (lyokoGuide.nestedIN != null && !lyokoGuide.vehicleProfile.IsOverV() || lyokoGuide.vehicleProfile.inTransporteur)
									{
										_current.listeEntitiesProx.Remove(lyokoGuide);
									}
									else if (_current.camp != global::Camp.XANA && !_current.battleProfile.inBattle)
									{
										// A battle starts only from a non-XANA `_current` that is
										// not in battle or in a tower, and only against an
										// unnested XANA guide.
										if (lyokoGuide.camp == global::Camp.XANA && lyokoGuide.nestedIN == null && !_current.inTour)
										{
											// The area is taken as occupied when `_current` lies
											// inside any ongoing battle. That is the case when its
											// distance from the battle zone is below the combat
											// area's x scale. For example, a zone at the origin
											// with an area of scale x 40 blocks a unit 30 units
											// away.
											bool areaFree = true;
											foreach (PrgCombat current in PrgCombat.liste)
											{
												if (current.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, current.graph.GetBattleZone().transform.position) < current.graph.GetAreaCombat().transform.localScale.x)
												{
													areaFree = false;
													break;
												}
											}
											if(areaFree)
											{
												// No battle is started for a warrior the meduse
												// holds through `GetGuide(true)`.
												if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current)
												{
													// The flag is set before the fall and supersmoke
													// test, so a unit that cannot fight now still skips
													// joining a battle below.
													processNestedLGs = true;
													if (!_current.T_chute.IsRunning() && !_current.IsSupersmoked())
													{
														BattleWithMonster(_current, lyokoGuide);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// A `Vehicule` joins an ongoing battle only while undocked and on reseau
				// territory.
				if (_current.lgType == LgTypes.Vehicule)
				{
					if (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.reseau)
					{
						return;
					}
				}
				// A unit that has just started a battle above, or that is fighting, in a tower, in
				// transition, falling, nested or using the Carthage interface, does not join an
				// ongoing battle further down.
				if ((_current.nom == "Orientation" || processNestedLGs) || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || (TerritoireCarthage.carthageInterfaceUser == _current))
				{
					return;
				}
				// When `vehicleProfile.current` is set and is not a clone, a vehicle that is in a
				// tower or in transition also keeps the unit out.
				if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Clone)
				{
					if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
					{
						return;
					}
				}
				// An Overv with no passengers never joins a battle.
				if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
				{
					return;
				}
				if (_current.IsUnconscious() || _current.IsSupersmoked())
				{
					return;
				}
				// Joins only the first ongoing battle in `PrgCombat.liste` whose area contains the
				// unit, with `AddBattleGuide`'s second argument false, then stops.
				foreach (PrgCombat current2 in PrgCombat.liste)
				{
					if (current2.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, current2.graph.GetBattleZone().transform.position) < current2.graph.GetAreaCombat().transform.localScale.x)
					{
						current2.graph.combatScene.AddBattleGuide(_current, false);
						return;
					}
				}
				return;
			}
        }


        /// <summary>
        /// Follows the same two phases as `TestCollideTerr`, with different values. It considers
        /// guides whose status is `inDestruction`, uses other radii, and measures the free-area
        /// test against the battle zone's own scale. A found pair goes to the two-argument
        /// `OnCollideWithMonster` only when `_current` is neither falling nor being devirtualised.
        /// </summary>
        public static void OnCollideWithMonster(LyokoGuide _current)
        {
            // `&&` binds before `||`: the method returns when `_current` is nested without
            // `checkIfNested()`, sits in a transporter, or is translated.
            if (_current.nestedIN != null && !_current.vehicleProfile.checkIfNested() || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
            {
                return;
            }
            // Set once a pair was handed on, so the join phase at the end is skipped in the same
            // call.
            bool battleStarted = false;
            for (int j = 0; j < LyokoGuide.liste.Count; j++)
            {
                LyokoGuide lyokoGuide = LyokoGuide.liste[j];
                // Only guides being destroyed and not fleeing are checked against `_current` here.
                if (lyokoGuide.status == VirtualBuildStatus.inDestruction)
                {
                    if (!lyokoGuide.battleProfile.fleeingBattle)
                    {
                        if (lyokoGuide == null || _current == lyokoGuide || lyokoGuide.IsTranslated() || lyokoGuide.gameObject.activeSelf == false || lyokoGuide.GetTerritoire() != _current.GetTerritoire())
                        {
                            _current.listeEntitiesProx.Remove(lyokoGuide);
                        }
                        else if (lyokoGuide.nom.Contains(" demande à sortir de l'élévateur mais est taggué comme n'étant pas dedans") && lyokoGuide.vehicleProfile.build.IsDocked())
                        {
                            _current.listeEntitiesProx.Remove(lyokoGuide);
                        }
                        else if (lyokoGuide.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.maze)
                        {
                            // The default radius is 34. In the garage elevator room, corridor or
                            // elevator shaft the inner test replaces it.
                            int dist = 34;
                            if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom || _current.carthageProfile.cPos == CarthagePos.corridor || _current.carthageProfile.cPos == CarthagePos.elevatorShaft)
                            {
                                if (_current.carthageProfile.cPos == CarthagePos.xanaRoom)
                                {
                                    dist = 41;
                                }
                                else
                                {
                                    dist = -28;
                                }
                            }
                            // For this named unit, while the meduse skill mode is `DrainSkid` or
                            // `Tracking`, the XANA counts below can replace the radius.
                            if (_current.nom == "CARTHAGE")
                            {
                                if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid || VarG.meduseFonction.skillMode == ScyphozoaSkill.Tracking)
                                {
                                    // In the dome elevator room the radius becomes 38 when the
                                    // arena holds at most one XANA unit, so one present unit still
                                    // qualifies.
                                    if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena) <= 1)
                                    {
                                        dist = 38;
                                    }
                                    if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom)
                                    {
                                        if (LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.maze) <= 0)
                                        {
                                            dist = -5;
                                        }
                                    }
                                }
                            }
                            // Vector3.Distance is never negative, so with a radius at or below
                            // zero no guide is ever in range and each one is removed from the
                            // list.
                            if (Vector3.Distance(_current.transform.position, lyokoGuide.transform.position) < dist)
                            {
                                if (!_current.listeEntitiesProx.Contains(lyokoGuide))
                                {
                                    _current.listeEntitiesProx.Add(lyokoGuide);
                                }
                            }
                            else
                            {
                                if (_current.listeEntitiesProx.Contains(lyokoGuide))
                                {
                                    _current.listeEntitiesProx.Remove(lyokoGuide);
                                }
                                continue;
                            }
                            // Nested guides that are not Overv, and guides in a transporter, are
                            // taken back out of the proximity list.
                            if (lyokoGuide.nestedIN != null && !lyokoGuide.vehicleProfile.IsOverV() || lyokoGuide.vehicleProfile.inTransporteur)
                            {
                                _current.listeEntitiesProx.Remove(lyokoGuide);
                            }
                            else if (_current.camp != global::Camp.XANA && !_current.battleProfile.inBattle && lyokoGuide.camp == global::Camp.XANA && lyokoGuide.nestedIN == null && !_current.inTour)
                            {
                                // Here both the centre and the radius come from `GetBattleZone()`.
                                // For example, a zone with scale x 20 covers units closer than 20
                                // to its centre.
                                bool areaFree = true;
                                foreach (PrgCombat item in PrgCombat.liste)
                                {
                                    if (item.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, item.graph.GetBattleZone().transform.position) < item.graph.GetBattleZone().transform.localScale.x)
                                    {
                                        areaFree = false;
                                        break;
                                    }
                                }
                                if (areaFree)
                                {
                                    // A warrior the meduse holds through `GetGuide(false)` does
                                    // not trigger a new encounter.
                                    if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
                                    {
                                        // Set before the fall and devirtualisation checks, so the
                                        // join phase is skipped even when the overload is not
                                        // called.
                                        battleStarted = true;
                                        if (!_current.T_chute.IsRunning())
                                        {
                                            if (!_current.IsDevirtualisation())
                                            {
                                                // Hands the pair to the two-argument overload, which
                                                // does the actual encounter.
                                                OnCollideWithMonster(_current, lyokoGuide);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A Clone joins an ongoing battle only while undocked and on colisee territory.
            if (_current.lgType == LgTypes.Clone)
            {
                if (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.colisee)
                {
                    return;
                }
            }
            // A unit that handed on a pair above, or that is fighting, in a tower, in transition,
            // falling, nested or using the Carthage interface, does not join an ongoing battle.
            if (_current.nom == "-end " || battleStarted || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
            {
                return;
            }
            // When a vehicle is set and is not a `Monstre`, that vehicle being in a tower or in
            // transition keeps the unit out.
            if (_current.vehicleProfile.current)
            {
                if (_current.vehicleProfile.current.lgType != LgTypes.Monstre)
                {
                    if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
                    {
                        return;
                    }
                }
            }
            // An Overv without passengers never joins a battle.
            if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
            {
                return;
            }
            if (_current.IsUnconscious() || _current.IsSupersmoked())
            {
                return;
            }
            // Adds `_current` to the first ongoing battle whose combat area contains it, checked
            // in `PrgCombat.liste` order, then returns.
            foreach (PrgCombat current in PrgCombat.liste)
            {
                if (current.graph.combatScene.battleState == BattleState.ongoing)
                {
                    if (Vector3.Distance(_current.transform.position, current.graph.GetBattleZone().transform.position) < current.graph.GetAreaCombat().transform.localScale.x)
                    {
                        current.graph.combatScene.AddBattleGuide(_current, false);
                        return;
                    }
                }
            }
        }

        #endregion
    }
}
