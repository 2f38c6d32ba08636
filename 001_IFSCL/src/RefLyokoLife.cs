/*
 * Holds the reference data for one kind of unit as a Unity asset, and keeps a static registry of
 * every such asset loaded from Resources. Initialiser has to run first: it fills refListe, resets
 * devirtualisation counts and rebuilds each warrior's combo list. After that, Traduire fills the
 * translated names and Get finds an asset by its exact nom. In battle, GetBattleActionsSorted
 * builds an action list from the unit's name, the global navskid state and the stored lists, then
 * reshapes it with a behaviour filter; GetFirstDefaultAttack and GetFirstChargingAttack both read
 * that list. Power level and speed are worked out from the stat fields each time they are asked
 * for.
 */
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL
{
    public class RefLyokoLife : ScriptableObject
    {
        [Header("@GetHead()")]
        public string nom = "";
        /// <summary>
        /// Filled only by Traduire. It stays unset until Traduire has run after Initialiser.
        /// </summary>
        public string nomTraduit;
        /// <summary>
        /// Attack and defense, each between 0 and 6, are the only stat inputs to GetPowerLevel.
        /// </summary>
        [Range(0f, 6f)]
        public float defense;
        [Range(0f, 6f)]
        public float attack;
        /// <summary>
        /// Turned into a number by GetSpeedValue.
        /// </summary>
        public LyokoLifeSpeed speed = LyokoLifeSpeed.normal;
        public bool monsterCounter;
        public int totalDevirt;
        public bool canFly;
        public bool extraDamagesAgainstFly;
        public bool extraDamagesAgainstGround;
        public bool isFlyingMonster;
        public bool isGroundMonster;


        public Mesh model_S3_merged;
        public Mesh model_S4_merged;
        public GameObject UhdRef;
        public Sprite cardBackFace;


        /// <summary>
        /// Copied by GetBattleActionsSorted when translatedOnes is false. Units handled by a
        /// name-based branch there ignore this list.
        /// </summary>
        public List<BattleAction> battleActions = new List<BattleAction>();
        /// <summary>
        /// Copied instead of battleActions when translatedOnes is true.
        /// </summary>
        public List<BattleAction> battleActionsTranslated = new List<BattleAction>();

        /// <summary>
        /// For warriors, Initialiser clears and refills this list. GetComboByName searches it.
        /// </summary>
        public List<Combo> comboListe = new List<Combo>();

        private float powerLevel = 1f;

        /// <summary>
        /// Static and shared by all instances. It is empty until Initialiser replaces it with the
        /// loaded assets.
        /// </summary>
        public static List<RefLyokoLife> refListe = new List<RefLyokoLife>();
        /// <summary>
        /// Iterates refListe, so it does nothing before Initialiser has run. Names containing navs,
        /// over or skid are looked up with MSG.GetName; every other name goes through
        /// MSG.GetCharacter.
        /// </summary>
        public static void Traduire()
        {
            foreach (RefLyokoLife _life in refListe)
            {
                if (_life.nom.Contains("navs") || _life.nom.Contains("over") || _life.nom.Contains("skid"))
                {
                    _life.nomTraduit = MSG.GetName(_life.nom);
                }
                else
                {
                    _life.nomTraduit = MSG.GetCharacter(_life.nom);
                }
            }
        }

        /// <summary>
        /// Upper-cases nom and appends the power level. For example, odd with a power level of 2.25
        /// gives "ODD (PL = 2.25)".
        /// </summary>
        public string GetHead()
        {
            return nom.ToUpper() + " (PL = " + GetPowerLevel().ToString() + ")";
        }
        /// <summary>
        /// The result starts at attack + defense - 1.25, is raised to 0.25 if not positive, gets
        /// name-specific adjustments, and is capped at 3.5 from above only. For example, attack 3
        /// and defense 2 give 3.75, capped to 3.5; attack 0.5 and defense 0.5 give -0.25, raised to
        /// 0.25.
        /// </summary>
        public float GetPowerLevel()
        {
            float result = attack + defense - 1.25f;
            if (result <= 0f)
            {
                result = 0.25f;
            }
            if (nom == "clone_polymorphe")
            {
                result++;
            }
            // This adjustment comes after the 0.25 floor, so it can go negative: a meduse with a
            // base of 0.25 ends at -4.25, and the cap does not lift it.
            if (nom == "meduse")
            {
                result -= 4.5f;
            }
            // Any name containing "taldalor" gets a fixed -0.25, which replaces every earlier step.
            if (nom.Contains("taldalor"))
            {
                result = -0.25f;
            }
            if (result >= 3.5f)
            {
                result = 3.5f;
            }
            return result;
        }


        /// <summary>
        /// Any value not listed, including normal, falls to the default of 15. Putting default
        /// among the other cases does not change which case matches.
        /// </summary>
        public static float GetSpeedValue(LyokoLifeSpeed speed)
        {
            switch (speed)
            {
                case LyokoLifeSpeed.uberslow: return 2f;

                case LyokoLifeSpeed.veryslow: return 5f;

                case LyokoLifeSpeed.slow: return 10f;

                default: return 15f;

                case LyokoLifeSpeed.fast: return 20f;

                case LyokoLifeSpeed.veryfast: return 35f;

                case LyokoLifeSpeed.uberfast: return 99f;
            }

        }
        public float GetCurrentSpeedValue()
        {
            return GetSpeedValue(speed);
        }
        /// <summary>
        /// The order of the result is the order actions are added below; nothing sorts it. The name
        /// branches are tried in sequence, and the first match decides the base list.
        /// </summary>
        public BattleAction[] GetBattleActionsSorted(UnitBehavior filter, bool translatedOnes)
        {

            List<BattleAction> baseAtks = new List<BattleAction>();
            // Checked before skidbladnir and returns at once, so navskids always get these four
            // actions and the behaviour filter never applies to them.
            if (nom.Contains("navskid"))
            {
                return new BattleAction[]
                {
                    BattleAction.torpedo,
                    BattleAction.electrify,
                    BattleAction.shieldShock,
                    BattleAction.dockToSkid
                };
            }
            else if (nom.Contains("skidbladnir"))
            {
                baseAtks.AddMany<BattleAction>(new BattleAction[]
                {
                    BattleAction.torpedo,
                    BattleAction.itanoCircus,
                    BattleAction.regenerateTorpedos
                });
                // Undocking is offered if at least one of the four navskids is docked.
                if (VarG.navskidP.IsDocked() || VarG.navskidR.IsDocked() || VarG.navskidS.IsDocked() || VarG.navskidY.IsDocked())
                {
                    baseAtks.Add(BattleAction.undockNavskids);
                }

                // These three orders are added if at least one navskid is undocked, has no adrift
                // status and IsMater() returns true for it.
                if ((!VarG.navskidP.IsDocked() && VarG.navskidP.adriftStatus == Skid.AdriftStatus.none && VarG.navskidP.IsMater())
                    || (!VarG.navskidR.IsDocked() && VarG.navskidR.adriftStatus == Skid.AdriftStatus.none && VarG.navskidR.IsMater())
                    || (!VarG.navskidS.IsDocked() && VarG.navskidS.adriftStatus == Skid.AdriftStatus.none && VarG.navskidS.IsMater())
                    || (!VarG.navskidY.IsDocked() && VarG.navskidY.adriftStatus == Skid.AdriftStatus.none && VarG.navskidY.IsMater()
                    ))
                {
                    baseAtks.AddMany<BattleAction>(new BattleAction[]
                   {
                            BattleAction.skidGiveTurns,
                            BattleAction.orbitalSecurity,
                            BattleAction.fallbackPosition
                   });
                }
            }
            else if (nom == "aelita" && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA)
            {
                // While this flag is set, the translated list holds only dodge, and the
                // untranslated list holds dodge and three Aelita-specific actions.
                if (translatedOnes)
                {
                    baseAtks.AddMany<BattleAction>(new BattleAction[]
                    {

                    BattleAction.dodge,
                    });
                }
                else
                {
                    baseAtks.AddMany<BattleAction>(new BattleAction[]
                    {
                    BattleAction.dodge,
                    BattleAction.cocoon,
                    BattleAction.creativity,
                    BattleAction.fleeBattleAelita

                    });
                }
            }
            else if (nom == "clone_polymorphe")
            {
                // The clone always gets only martialArts, whatever translatedOnes says and
                // whatever its stored lists hold.
                baseAtks.AddMany<BattleAction>(new BattleAction[]
                {

                    BattleAction.martialArts,
                });
            }
            else
            {
                if (translatedOnes)
                {
                    foreach (BattleAction _atk in battleActionsTranslated)
                    {
                        baseAtks.AddMany<BattleAction>(new BattleAction[]
                    {
                    _atk
                    });
                    }
                }
                else
                {
                    foreach (BattleAction _atk in battleActions)
                    {
                        baseAtks.AddMany<BattleAction>(new BattleAction[]
                    {
                    _atk
                    });
                    }
                }


            }
            // Commander, Cautious and Kamikaze each replace the first action whose reference entry
            // has a charged origin with the behaviour's own action, then append that action once
            // more. With a charged action present the behaviour action appears twice; with none it
            // appears once, at the end. Any other filter value leaves the list unchanged.
            switch (filter)
            {
                case UnitBehavior.Commander:
                    for (int i = 0; i < baseAtks.Count; i++)
                    {
                        if (BattleActionREF.GetByEnum(baseAtks[i]).chargedOrigin != BattleAction.none)
                        {
                            baseAtks[i] = BattleAction.callingReinforcement;
                            break;
                        }
                    }
                    baseAtks.AddMany<BattleAction>(new BattleAction[]
                    {
                        BattleAction.callingReinforcement
                    });
                    break;
                case UnitBehavior.Cautious:
                    for (int j = 0; j < baseAtks.Count; j++)
                    {
                        if (BattleActionREF.GetByEnum(baseAtks[j]).chargedOrigin != BattleAction.none)
                        {
                            baseAtks[j] = BattleAction.selfRepair;
                            break;
                        }
                    }
                    baseAtks.AddMany<BattleAction>(new BattleAction[]
                    {
                        BattleAction.selfRepair
                    });
                    break;
                case UnitBehavior.Kamikaze:
                    for (int k = 0; k < baseAtks.Count; k++)
                    {
                        if (BattleActionREF.GetByEnum(baseAtks[k]).chargedOrigin != BattleAction.none)
                        {
                            baseAtks[k] = BattleAction.kamikaze;
                            break;
                        }
                    }
                    baseAtks.AddMany<BattleAction>(new BattleAction[]
                    {
                        BattleAction.kamikaze
                    });
                    break;
            }
            return baseAtks.ToArray();
        }

        /// <summary>
        /// Linear search on each combo's nom2. The first match wins, and null comes back when
        /// nothing matches, including when the list is empty.
        /// </summary>
        public Combo GetComboByName(string NAME2)
        {
            foreach (Combo _combo in comboListe)
            {
                if (_combo.nom2 == NAME2)
                {
                    return _combo;
                }
            }
            return null;
        }
        /// <summary>
        /// Counts up on the shared asset. Initialiser resets it to 0 for every entry except jeremie
        /// and names containing clone.
        /// </summary>
        public void IncreaseTotalDevirt_InBattle()
        {
            totalDevirt++;
        }

        /// <summary>
        /// Exact, case-sensitive comparison. It returns the first match, or null if refListe is
        /// empty or holds no such name.
        /// </summary>
        public static RefLyokoLife Get(string NOM)
        {
            foreach (RefLyokoLife refLyokoLife in refListe)
            {
                if (refLyokoLife.nom == NOM)
                {
                    return refLyokoLife;
                }
            }
            return null;
        }

        public static void Initialiser()
        {
            // Replaces the whole registry with every RefLyokoLife asset under the DatabaseRef
            // resources path. References to the old list are not updated.
            refListe = Resources.LoadAll<RefLyokoLife>("DatabaseRef").ToList<RefLyokoLife>();
            Debug.Log("loaded LG REF LIFES : " + refListe.Count.ToString());
            for (int i = 0; i < refListe.Count; i++)
            {
                // Jeremie and any name containing clone keep their totalDevirt and their combos
                // untouched.
                if (!(refListe[i].nom == "jeremie") && !refListe[i].nom.Contains("clone"))
                {
                    refListe[i].totalDevirt = 0;
                    if (LyokoGuerrier.IsLyokoGuerrier(refListe[i].nom))
                    {
                        // Clearing first stops combos from piling up when Initialiser runs more
                        // than once.
                        refListe[i].comboListe.Clear();
                        Combo combo = new Combo();
                        Combo combo2 = new Combo();
                        Combo combo3 = new Combo();
                        Combo combo4 = new Combo();
                        Combo combo5 = new Combo();
                        string nom = refListe[i].nom;
                        string text = nom;
                        // A warrior name not matched below, such as taldalor, keeps five
                        // uninitialised combos, and four of them are still added to the list.
                        if (text != null)
                        {
                            // Each warrior pairs with the other four warriors and taldalor. A pair
                            // uses the same partner unit and combo action from both sides: odd and
                            // ulrich both get krabe with comboOddUlrich. The order of the stored
                            // list differs by warrior. For yumi it is aelita, ulrich, odd,
                            // william, because combo2 holds ulrich and combo3 holds odd.
                            if (!(text == "aelita"))
                            {
                                if (!(text == "odd"))
                                {
                                    if (!(text == "ulrich"))
                                    {
                                        if (!(text == "yumi"))
                                        {
                                            // For william, combo4 holds aelita, so the stored
                                            // order is odd, ulrich, yumi, aelita.
                                            if (text == "william")
                                            {
                                                combo4.Init(refListe[i].nom, "aelita", "clone_polymorphe", BattleAction.comboAelitaWilliam);
                                                combo.Init(refListe[i].nom, "odd", "rampant", BattleAction.comboOddWilliam);
                                                combo2.Init(refListe[i].nom, "ulrich", "tarentule", BattleAction.comboUlrichWilliam);
                                                combo3.Init(refListe[i].nom, "yumi", "megatank", BattleAction.comboYumiWilliam);
                                                combo5.Init(refListe[i].nom, "taldalor", "manta", BattleAction.comboWilliamTaldalor);
                                            }
                                        }
                                        else
                                        {
                                            combo.Init(refListe[i].nom, "aelita", "frolion", BattleAction.comboAelitaYumi);
                                            combo3.Init(refListe[i].nom, "odd", "block", BattleAction.comboOddYumi);
                                            combo2.Init(refListe[i].nom, "ulrich", "lgXana", BattleAction.comboUlrichYumi);
                                            combo4.Init(refListe[i].nom, "william", "megatank", BattleAction.comboYumiWilliam);
                                            combo5.Init(refListe[i].nom, "taldalor", "manta", BattleAction.comboYumiTaldalor);
                                        }
                                    }
                                    else
                                    {
                                        combo.Init(refListe[i].nom, "aelita", "manta", BattleAction.comboAelitaUlrich);
                                        combo2.Init(refListe[i].nom, "odd", "krabe", BattleAction.comboOddUlrich);
                                        combo3.Init(refListe[i].nom, "yumi", "lgXana", BattleAction.comboUlrichYumi);
                                        combo4.Init(refListe[i].nom, "william", "tarentule", BattleAction.comboUlrichWilliam);
                                        combo5.Init(refListe[i].nom, "taldalor", "megatank", BattleAction.comboUlrichTaldalor);
                                    }
                                }
                                else
                                {
                                    combo.Init(refListe[i].nom, "aelita", "kankrelat", BattleAction.comboAelitaOdd);
                                    combo2.Init(refListe[i].nom, "ulrich", "krabe", BattleAction.comboOddUlrich);
                                    combo3.Init(refListe[i].nom, "yumi", "block", BattleAction.comboOddYumi);
                                    combo4.Init(refListe[i].nom, "william", "rampant", BattleAction.comboOddWilliam);
                                    combo5.Init(refListe[i].nom, "taldalor", "megatank", BattleAction.comboOddTaldalor);
                                }
                            }
                            else
                            {
                                combo.Init(refListe[i].nom, "odd", "kankrelat", BattleAction.comboAelitaOdd);
                                combo2.Init(refListe[i].nom, "ulrich", "manta", BattleAction.comboAelitaUlrich);
                                combo3.Init(refListe[i].nom, "yumi", "frolion", BattleAction.comboAelitaYumi);
                                combo4.Init(refListe[i].nom, "william", "clone_polymorphe", BattleAction.comboAelitaWilliam);
                                combo5.Init(refListe[i].nom, "taldalor", "megatank", BattleAction.comboAelitaTaldalor);
                            }
                        }
                        // Only the first four combos are added. combo5, the taldalor combo, is built
                        // but never stored, so GetComboByName("taldalor") returns null.
                        refListe[i].comboListe.AddMany<Combo>(new Combo[]
                        {
                            combo,
                            combo2,
                            combo3,
                            combo4
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Any exception while building the list is caught, not only an empty result. It is logged
        /// with the translated name, and the basic attack matching the requested list is returned.
        /// </summary>
        public BattleAction GetFirstDefaultAttack(UnitBehavior _unitBehavior, bool translatedList)
        {
            try
            {
                return GetBattleActionsSorted(_unitBehavior, translatedList)[0];
            }
            catch
            {
                MSG.AffCriticalInfo("couldn't find firstDefaultAttack for " + nomTraduit);
                if (translatedList)
                {
                    return BattleAction.t_basicAttack;
                }
                return BattleAction.basicAttack;
            }
        }

        /// <summary>
        /// Reads the list after the behaviour filter has run, so for Commander, Cautious and
        /// Kamikaze the first charged action has already been replaced. It returns none when no
        /// action has a charged origin.
        /// </summary>
        public BattleAction GetFirstChargingAttack(UnitBehavior _unitBehavior, bool translatedList)
        {
            foreach (BattleAction battleAction in GetBattleActionsSorted(_unitBehavior, translatedList))
            {
                if (BattleActionREF.GetByEnum(battleAction).chargedOrigin != BattleAction.none)
                {
                    return battleAction;
                }
            }
            return BattleAction.none;
        }

        /// <summary>
        /// Unlike LyokoGuerrier.IsLyokoGuerrier, used during loading, this list names jeremie and
        /// taldalor explicitly.
        /// </summary>
        public bool IsLG()
        {
            return nom == "ulrich" || nom == "aelita" || nom == "jeremie" || nom == "odd" || nom == "yumi" || nom == "taldalor" || nom == "william";
        }

        /// <summary>
        /// Matches any name containing over, the same substring Traduire uses to choose
        /// MSG.GetName.
        /// </summary>
        public bool IsOverv()
        {
            return nom.Contains("over");
        }
    }
}
