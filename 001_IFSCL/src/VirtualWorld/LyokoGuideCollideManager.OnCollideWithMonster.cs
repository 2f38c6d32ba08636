/*
 * Decides what a guide's contact with a monster guide does. It first drops the contact if the
 * monster is unconscious or supersmoked or the guide cannot join a battle, then branches on the
 * guide's type. An Overv carrying guides hands the contact to its first nested guide. A clone may
 * end itself together with a meduse or gardien. A warrior may be taken by the meduse or gardien
 * powers. The remaining cases start a fight through PrgCombat.BattleCollide. VarG.meduseFonction
 * and VarG.gardienFonction hold the shared capture state, and their captured guide decides whether
 * a new capture can begin.
 */
using System;
using IFSCL.Programs;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuideCollideManager
    {
        public static void OnCollideWithMonster(LyokoGuide _current, LyokoGuide _monsterTest)
        {
            if (_monsterTest.IsUnconscious() || _monsterTest.IsSupersmoked()) return;
            // The meduse asks CanAddToBattle with true. Any other monster asks with false and is
            // also ignored while it is nested in another guide.
            if (_monsterTest.nom == "meduse")
            {
                if (!_current.CanAddToBattle(true)) return;
            }
            else
            {
                if (!_current.CanAddToBattle(false) || _monsterTest.nestedIN != null) return;
            }
            // While the Carthage interface user is the current guide, a single nearby warrior outside
            // the XANA camp that is the guide itself, in battle, or able to join one is enough to
            // cancel the whole contact.
            if (TerritoireCarthage.carthageInterfaceUser == _current)
            {
                foreach (var proxGuide in LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.LyokoGuerrier, Camp.XANA))
                {
                    if (proxGuide == _current || proxGuide.battleProfile.inBattle || proxGuide.CanAddToBattle(false)) return;
                }
            }

            switch (_current.lgType)
            {
                // Only an Overv with at least one nested guide lands here. An empty Overv matches
                // no case, so the contact does nothing.
                case LgTypes.Overv when _current.nestedLG.Count > 0:

                    // A capture of the single passenger is tried only while the skill timer is
                    // idle and nothing is captured. The contact ends only if TryActionOn succeeds;
                    // otherwise the checks below run.
                    if (_monsterTest.nom == "meduse" && _current.nestedLG.Count == 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
                    {
                        Debug.Log("confirm action");
                        return;
                    }

                    // If the meduse already holds this very passenger, no fight starts.
                    if (_monsterTest.nom == "meduse" && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[0])
                    {
                        Debug.Log("medusecollide with overv but cannot act");
                        return;
                    }

                    if (_monsterTest.nom == "gardien")
                    {
                        // A gardien contact always ends here, whether or not control was
                        // attempted.
                        if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
                        {
                            VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[0]);
                        }
                        return;
                    }

                    // The fight goes to the first passenger, not to the Overv itself.
                    if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsSupersmoked()) return;
                    PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
                    break;
                // A Seav fights only in reseau territory; elsewhere no case matches.
                case LgTypes.Seav when _current.territoire.tType == TerritoireType.reseau:
                    PrgCombat.BattleCollide(_current, _monsterTest);
                    break;

                case LgTypes.Clone:

                    if (_monsterTest.nom == "meduse")
                    {
                        DebugLogList.LogLyokoGuides(_current.nom, "clone est détruit au contact de la méduse (elle n'avait personne sous son contrôle), et reciproquement");
                        _monsterTest.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                        ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).EndClone(false);
                        return;
                    }

                    // The gardien and the clone end together only if the gardien's captured
                    // warrior's character string equals the clone's cloneFrom.
                    if (_monsterTest.nom == "gardien" && VarG.gardienFonction.IsUsingItsPower() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
                    {
                        _monsterTest.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
                        ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SC).EndClone(false);
                        return;
                    }
                    
                    // Any other monster touching a clone starts no battle.
                    break;

                case LgTypes.LyokoGuerrier:
                    
                    // The same idle-timer and no-capture checks apply as for passengers. If the
                    // capture fails, a meduse contact falls through to the confusion check.
                    if (_monsterTest.nom == "meduse" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current)) return;
                    if (_monsterTest.nom == "gardien")
                    {
                        // Unlike the Overv path, control is attempted without first checking
                        // capturedLw.
                        VarG.gardienFonction.TrySetLGcontrol(_current);
                        return;
                    }
                    // A confused warrior that the meduse did not capture avoids battle with it.
                    if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == "meduse")
                    {
                        DebugLogList.LogLyokoGuides(_current.nom, " ne peut s'engager en combat avec meduse car est confus");
                        return;
                    }
                    if (_current.IsUnconscious() || _current.IsSupersmoked()) return;
                    PrgCombat.BattleCollide(_current, _monsterTest);
                    break;
            }
        }
    }
}
