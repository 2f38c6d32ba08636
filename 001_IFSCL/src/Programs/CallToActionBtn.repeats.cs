// Scrambled repeats of CallToActionBtn moved here unchanged: SetFromElementA-K, RefreshStateA-M,
// ForwardStateA1-L1 and SetGreyVariantA-F. Nothing calls them; they stay out of the build.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    /// <summary>
    /// Logique des boutons d'interactions Replika
    /// </summary>
    public partial class CallToActionBtn
    {
        /// <summary>
        /// Rebinds this button to one interaction. A None value gives it a fixed label. Any other
        /// value looks up its RkInteractionREF and fills the name, cost and character icons from
        /// it. RefreshStateE then sets the grey state, and the final label test decides whether the
        /// object stays active.
        /// </summary>
        public void SetFromElementA(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            // Listeners are cleared first so that repeated calls do not stack handlers; one click
            // then runs only the callback from the latest call.
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                // With rkRef null, every RefreshState method returns at once. The grey state left
                // by an earlier binding therefore stays as it was.
                rkRef = null;
                nameTXT.text = "chargement des options dans le jeu";
                pointsCounter.gameObject.SetActive(true);
            }

            else
            {
                // The lambda invokes onClickCallback only when the button is clicked. A null
                // callback is accepted here and throws only at click time.
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // GetRequiredTEP is read twice. For example, a cost of 3 writes "3" into costTXT
                // and hides pointsCounter. A cost of 0 leaves costTXT holding whatever an earlier
                // call wrote.
                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(false);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(true);
                }

                // The bar appears only when two or more characters are listed. With exactly one,
                // that character's icon can be active while its bar stays hidden.
                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                // Each icon is toggled on its own, by whether restrictedCharas contains the
                // CharacterBase value named on that line.
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.none));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.yumi));
            }

            // This runs after rkRef is assigned, so the refresh reads the new interaction's cost
            // and restrictions rather than the previous one's.
            RefreshStateE();
            // Uses exact, case-sensitive string equality, so the object hides only when the label
            // equals this literal. The None label set above is a different string, so a None
            // button stays active.
            gameObject.SetActive(nameTXT.text != "\n[W1]simulation execution.............. TERMINATED");
        }

        /// <summary>
        /// Binds the same way as SetFromElementA, but RefreshStateF sets the grey state, and
        /// pointsCounter ends hidden on every path, None included.
        /// </summary>
        public void SetFromElementB(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                // This label is not empty, so the empty-text test at the end keeps a None button
                // visible.
                nameTXT.text = " (";
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // A cost of 0 hides the counter just as a positive cost does. The only difference
                // is that costTXT is rewritten only when the cost is above zero.
                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(false);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(false);
                }

                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.dalrenor));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.dalrenor));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
            }

            RefreshStateF();
            // Hides the object only when the label text is empty, which here can only come from
            // GetTextForButton returning an empty string.
            gameObject.SetActive(nameTXT.text != "");
        }

        /// <summary>
        /// Binding variant in which RefreshStateK sets the grey state. The counter shows only for a
        /// resolved interaction whose cost is zero or below.
        /// </summary>
        public void SetFromElementC(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "Behaviors.UpdateInMilliseconds";
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // For example, a cost of 2 writes "2" and hides the counter. A cost of 0 shows the
                // counter and leaves costTXT unchanged.
                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(false);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(true);
                }

                // The bar needs two or more restricted characters. One listed character lights its
                // icon without the bar.
                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.jeremie));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.taldalor));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.taldalor));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.dalrenor));
            }

            // RefreshStateK passes true only when the leader has enough TEP and is either listed
            // or unrestricted.
            RefreshStateK();
            // Same empty-label test as SetFromElementB. The None label here is not empty, so a
            // None button stays visible.
            gameObject.SetActive(nameTXT.text != "");
        }

        /// <summary>
        /// Binding variant in which the counter shows only for a positive cost, the reverse of
        /// SetFromElementC. RefreshStateH drives the greying.
        /// </summary>
        public void SetFromElementD(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "SNK_Poi_";
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                if (rkRef.GetRequiredTEP() > 0)
                {
                    // For example, a cost of 2 writes "2" and shows the counter. A cost of 0 hides
                    // it and leaves costTXT as it was.
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(true);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(false);
                }

                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
            }

            RefreshStateH();
            // The object hides only if the resolved button text matches this literal exactly; the
            // comparison is ordinal and case-sensitive.
            gameObject.SetActive(nameTXT.text != "skidbladnir");
        }

        /// <summary>
        /// Binding variant in which the icons bar shows for any non-empty restriction list.
        /// RefreshStateF sets the grey state.
        /// </summary>
        public void SetFromElementE(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = " doors hasbeenCalled set to FALSE";
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(false);
                }

                else
                {
                    // The counter shows only for a resolved interaction with zero or lower cost;
                    // None and positive costs hide it.
                    pointsCounter.gameObject.SetActive(true);
                }

                // The threshold here is zero, so a single restricted character is enough to show
                // the bar, unlike the two-or-more test in A to D.
                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 0);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.william));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.yumi));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
            }

            RefreshStateF();
            // Exact string equality against this literal decides whether the button stays active.
            gameObject.SetActive(nameTXT.text != "jeremie");
        }

        /// <summary>
        /// Binding variant with a cost threshold of 1, the counter hidden on every path and greying
        /// from RefreshStateD.
        /// </summary>
        public void SetFromElementF(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "dataSource";
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // Because the test is > 1, a cost of exactly 1 skips this branch and leaves
                // costTXT unwritten. A cost of 2 writes "2".
                if (rkRef.GetRequiredTEP() > 1)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(false);
                }

                else
                {
                    // Both branches hide the counter, so the threshold only decides whether
                    // costTXT is rewritten.
                    pointsCounter.gameObject.SetActive(false);
                }

                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 0);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.none));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.taldalor));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
            }

            // RefreshStateD passes true on every path, so a bound button always ends up greyed;
            // only the cost type it passes varies.
            RefreshStateD();
            gameObject.SetActive(nameTXT.text != "banquise");
        }

        /// <summary>
        /// Binding variant in which pointsCounter is shown on every path, including None.
        /// RefreshStateF sets the grey state.
        /// </summary>
        public void SetFromElementG(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "Hyperscan finished stop acceleration";
                pointsCounter.gameObject.SetActive(true);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // The counter is shown whichever branch runs, so the cost only decides whether
                // costTXT gets a new number.
                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(true);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(true);
                }

                // Any non-empty restriction list shows the bar here.
                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 0);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.william));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.dalrenor));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.taldalor));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.yumi));
            }

            RefreshStateF();
            gameObject.SetActive(nameTXT.text != "new ");
        }

        /// <summary>
        /// Binding variant with a cost threshold of 1. The counter shows only when a resolved cost
        /// is 1 or less, and RefreshStateC sets the grey state.
        /// </summary>
        public void SetFromElementH(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "[X]";
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // For example, a cost of 1 takes the else branch, shows the counter and leaves
                // costTXT unchanged. A cost of 4 writes "4" and hides the counter.
                if (rkRef.GetRequiredTEP() > 1)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(false);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(true);
                }

                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.yumi));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.dalrenor));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
            }

            // RefreshStateC always passes the Cards cost type and tests membership only for lists
            // of two or more characters.
            RefreshStateC();
            // The object hides only when the label equals this literal exactly.
            gameObject.SetActive(nameTXT.text != "navskid");
        }

        /// <summary>
        /// Binding variant in which the counter is shown on every path, the cost threshold is 1 and
        /// RefreshStateL sets the grey state.
        /// </summary>
        public void SetFromElementI(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "query_LW_InArena";
                pointsCounter.gameObject.SetActive(true);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // With the counter shown either way, the threshold affects only costTXT: costs of
                // 2 and up are written, and a cost of 1 is not.
                if (rkRef.GetRequiredTEP() > 1)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(true);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(true);
                }

                // The bar needs two or more listed characters.
                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.dalrenor));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.none));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.william));
            }

            RefreshStateL();
            // Visibility depends only on whether the resolved label equals this literal.
            gameObject.SetActive(nameTXT.text != "call/+Items>>");
        }

        /// <summary>
        /// Binding variant with A's cost rule, where the counter is hidden for a positive cost and
        /// shown for zero, except that None hides it. RefreshStateL sets the grey state.
        /// </summary>
        public void SetFromElementJ(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "\n ";
                // A None binding also hides the counter here, so no cost indicator shows on an
                // unbound button.
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // For example, a cost of 5 writes "5" and hides the counter. A cost of 0 shows the
                // counter with costTXT left unchanged.
                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(false);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(true);
                }

                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.dalrenor));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.yumi));
            }

            // RefreshStateL passes true only when the leader lacks enough TEP.
            RefreshStateL();
            gameObject.SetActive(nameTXT.text != "monsterAppearPoints_South - NOT FOUND - CALL RENKO! - ID: ");
        }

        /// <summary>
        /// Binding variant in which the counter is shown on every path, the cost threshold is 0 and
        /// RefreshStateG sets the grey state.
        /// </summary>
        public void SetFromElementK(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.None)
            {
                rkRef = null;
                nameTXT.text = "SystemMemorySize";
                // Unlike most variants, a None binding here shows the counter.
                pointsCounter.gameObject.SetActive(true);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // Both branches show the counter, so only costTXT depends on the cost being above
                // zero.
                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(true);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(true);
                }

                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 1);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.yumi));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.none));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.jeremie));
            }

            // RefreshStateG passes true only when the leader's TEP falls short of the cost.
            RefreshStateG();
            // The final visibility test compares the label to this literal with exact string
            // equality.
            gameObject.SetActive(nameTXT.text != "LegendBlocPrefab");
        }

        /// <summary>
        /// Recomputes the grey state from the group leader. It checks TEP against cost first, then
        /// membership in the restriction list, then the unrestricted case, and each outcome leads
        /// to exactly one SetGrey call.
        /// </summary>
        public void RefreshStateA()
        {
            // Returns without calling SetGrey when no interaction is bound or no leader exists, so
            // the previous grey state remains.
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            // The test is a negated >=. For example, tep 3 against a cost of 5 enters this branch,
            // but tep 5 against 5 does not.
            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(false, BattleActionCostType.Cards);
            }

            else
            {
                if (rkRef.restrictedCharas.Count > 0)
                {
                    // The leader is identified by looking up a LyokoGuerrier from rep.nom and
                    // taking its character. That character is then tested against the restriction
                    // list.
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        // In this method, only a leader outside a non-empty list gets true. For
                        // example, restrictions {odd} with leader yumi gives SetGrey(true, Tep).
                        SetGrey(true, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Tep);
                }
            }
        }

        /// <summary>
        /// Same three tests as RefreshStateA, but past the TEP check the flag is reversed. With
        /// enough TEP, an unrestricted interaction or a listed leader gives true, and everything
        /// else gives false, always with the Tep cost type.
        /// </summary>
        public void RefreshStateB()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            // A shortfall gives false here, the same value as for an excluded leader.
            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(false, BattleActionCostType.Tep);
            }

            else
            {
                if (rkRef.restrictedCharas.Count > 0)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(true, BattleActionCostType.Tep);
                    }
                }

                else
                {
                    SetGrey(true, BattleActionCostType.Tep);
                }
            }
        }

        /// <summary>
        /// Every call passes the Cards cost type. The only inputs that change the flag are the TEP
        /// check and membership in lists of two or more.
        /// </summary>
        public void RefreshStateC()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(false, BattleActionCostType.Cards);
            }

            else
            {
                // Membership is tested only when two or more characters are listed. With a single
                // restricted character, any leader with enough TEP gets true. For example, list
                // {odd}, leader yumi and enough TEP gives true.
                if (rkRef.restrictedCharas.Count > 1)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(false, BattleActionCostType.Cards);
                    }

                    else
                    {
                        SetGrey(true, BattleActionCostType.Cards);
                    }
                }

                else
                {
                    SetGrey(true, BattleActionCostType.Cards);
                }
            }
        }

        /// <summary>
        /// Every path passes true. The cost type is Tep only for a leader outside a list of two or
        /// more, and Cards otherwise.
        /// </summary>
        public void RefreshStateD()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(true, BattleActionCostType.Cards);
            }

            else
            {
                // For example, list {odd, yumi}, leader ulrich and enough TEP gives SetGrey(true,
                // Tep). Leader odd gives SetGrey(true, Cards).
                if (rkRef.restrictedCharas.Count > 1)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(true, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(true, BattleActionCostType.Cards);
                    }
                }

                else
                {
                    SetGrey(true, BattleActionCostType.Cards);
                }
            }
        }

        /// <summary>
        /// Passes true when the leader lacks TEP (with Cards) or is outside a non-empty restriction
        /// list (with Tep). Every other case passes false with Tep.
        /// </summary>
        public void RefreshStateE()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(true, BattleActionCostType.Cards);
            }

            else
            {
                // Any non-empty list is checked, so a single listed character already limits which
                // leaders get false.
                if (rkRef.restrictedCharas.Count > 0)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(true, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Tep);
                }
            }
        }

        /// <summary>
        /// Passes true only for a leader with enough TEP who is outside a non-empty restriction
        /// list, and then with Cards. A TEP shortfall gives false with Tep.
        /// </summary>
        public void RefreshStateF()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(false, BattleActionCostType.Tep);
            }

            else
            {
                // For example, list {yumi}, leader odd and enough TEP gives SetGrey(true, Cards).
                // Leader yumi gives SetGrey(false, Tep).
                if (rkRef.restrictedCharas.Count > 0)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(true, BattleActionCostType.Cards);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Tep);
                }
            }
        }

        /// <summary>
        /// Passes true only when TEP is short, with Tep. Enough TEP always gives false, with Tep
        /// for an excluded leader and Cards otherwise.
        /// </summary>
        public void RefreshStateG()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(true, BattleActionCostType.Tep);
            }

            else
            {
                // For lists of two or more, membership changes only the cost type passed, never
                // the flag.
                if (rkRef.restrictedCharas.Count > 1)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Cards);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Cards);
                }
            }
        }

        /// <summary>
        /// Every path passes false. The cost type is Tep on a shortfall or for an excluded leader,
        /// and Cards otherwise.
        /// </summary>
        public void RefreshStateH()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(false, BattleActionCostType.Tep);
            }

            else
            {
                if (rkRef.restrictedCharas.Count > 0)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Cards);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Cards);
                }
            }
        }

        /// <summary>
        /// Passes true on a TEP shortfall (with Cards) or for a leader outside a list of two or
        /// more (with Tep). Other cases pass false with Tep.
        /// </summary>
        public void RefreshStateI()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(true, BattleActionCostType.Cards);
            }

            else
            {
                // A single-entry list is not checked here, so with enough TEP any leader gets
                // false.
                if (rkRef.restrictedCharas.Count > 1)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(true, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Tep);
                }
            }
        }

        /// <summary>
        /// Passes true with Tep on a shortfall or for a leader outside a list of two or more. With
        /// enough TEP, a listed or unrestricted leader gets false with Cards.
        /// </summary>
        public void RefreshStateJ()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(true, BattleActionCostType.Tep);
            }

            else
            {
                if (rkRef.restrictedCharas.Count > 1)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(true, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Cards);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Cards);
                }
            }
        }

        /// <summary>
        /// Passes true with Tep only when the leader has enough TEP and is listed or unrestricted.
        /// A shortfall or exclusion gives false with Cards.
        /// </summary>
        public void RefreshStateK()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(false, BattleActionCostType.Cards);
            }

            else
            {
                // For example, list {aelita}, leader aelita and enough TEP gives SetGrey(true,
                // Tep). Leader odd gives SetGrey(false, Cards).
                if (rkRef.restrictedCharas.Count > 0)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(false, BattleActionCostType.Cards);
                    }

                    else
                    {
                        SetGrey(true, BattleActionCostType.Tep);
                    }
                }

                else
                {
                    SetGrey(true, BattleActionCostType.Tep);
                }
            }
        }

        /// <summary>
        /// Passes true with Cards only on a TEP shortfall. With enough TEP the flag is false, with
        /// Tep for a leader outside a list of two or more and Cards otherwise.
        /// </summary>
        public void RefreshStateL()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(true, BattleActionCostType.Cards);
            }

            else
            {
                if (rkRef.restrictedCharas.Count > 1)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Cards);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Cards);
                }
            }
        }

        /// <summary>
        /// Every path passes false. The cost type is Cards on a shortfall or for an excluded
        /// leader, and Tep for a listed or unrestricted leader.
        /// </summary>
        public void RefreshStateM()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(false, BattleActionCostType.Cards);
            }

            else
            {
                // Any non-empty list is checked, so a single listed character is enough to switch
                // the cost type to Cards for others.
                if (rkRef.restrictedCharas.Count > 0)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(false, BattleActionCostType.Cards);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.Tep);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.Tep);
                }
            }
        }

        /// <summary>
        /// Has no effect beyond RefreshStateA. ForwardStateA2 behaves identically.
        /// </summary>
        public void ForwardStateA1()
        {
            RefreshStateA();
        }

        public void ForwardStateA2()
        {
            RefreshStateA();
        }

        /// <summary>
        /// Delegates wholly to RefreshStateB, as ForwardStateB2 does.
        /// </summary>
        public void ForwardStateB1()
        {
            RefreshStateB();
        }

        public void ForwardStateB2()
        {
            RefreshStateB();
        }

        /// <summary>
        /// ForwardStateC1, C2 and C3 all run RefreshStateC and nothing else.
        /// </summary>
        public void ForwardStateC1()
        {
            RefreshStateC();
        }

        public void ForwardStateC2()
        {
            RefreshStateC();
        }

        public void ForwardStateC3()
        {
            RefreshStateC();
        }

        /// <summary>
        /// Only calls RefreshStateD, which always passes true.
        /// </summary>
        public void ForwardStateD1()
        {
            RefreshStateD();
        }

        /// <summary>
        /// ForwardStateE1 and E2 both reduce to RefreshStateE.
        /// </summary>
        public void ForwardStateE1()
        {
            RefreshStateE();
        }

        public void ForwardStateE2()
        {
            RefreshStateE();
        }

        /// <summary>
        /// Only calls RefreshStateF.
        /// </summary>
        public void ForwardStateF1()
        {
            RefreshStateF();
        }

        /// <summary>
        /// Only calls RefreshStateG.
        /// </summary>
        public void ForwardStateG1()
        {
            RefreshStateG();
        }

        /// <summary>
        /// ForwardStateH1, H2 and H3 are interchangeable calls to RefreshStateH.
        /// </summary>
        public void ForwardStateH1()
        {
            RefreshStateH();
        }

        public void ForwardStateH2()
        {
            RefreshStateH();
        }

        public void ForwardStateH3()
        {
            RefreshStateH();
        }

        /// <summary>
        /// ForwardStateI1, I2 and I3 each just run RefreshStateI.
        /// </summary>
        public void ForwardStateI1()
        {
            RefreshStateI();
        }

        public void ForwardStateI2()
        {
            RefreshStateI();
        }

        public void ForwardStateI3()
        {
            RefreshStateI();
        }

        /// <summary>
        /// Only calls RefreshStateJ.
        /// </summary>
        public void ForwardStateJ1()
        {
            RefreshStateJ();
        }

        /// <summary>
        /// Only calls RefreshStateK.
        /// </summary>
        public void ForwardStateK1()
        {
            RefreshStateK();
        }

        /// <summary>
        /// Only calls RefreshStateL. No forwarder here reaches RefreshStateM.
        /// </summary>
        public void ForwardStateL1()
        {
            RefreshStateL();
        }

        /// <summary>
        /// Forwards to base.SetGrey with the Tep cost type whatever costType is given.
        /// </summary>
        public override void SetGreyVariantA(bool _onOff, BattleActionCostType costType)
        {
            // _onOff reaches the base call unchanged; only the cost type is fixed.
            base.SetGrey(_onOff, BattleActionCostType.Tep);
        }

        /// <summary>
        /// Forwards to base.SetGrey with the Tep cost type whatever costType is given.
        /// </summary>
        public override void SetGreyVariantB(bool _onOff, BattleActionCostType costType)
        {
            base.SetGrey(_onOff, BattleActionCostType.Tep);
        }

        /// <summary>
        /// Forwards to base.SetGrey with the Tep cost type whatever costType is given.
        /// </summary>
        public override void SetGreyVariantC(bool _onOff, BattleActionCostType costType)
        {
            base.SetGrey(_onOff, BattleActionCostType.Tep);
        }

        /// <summary>
        /// Forwards to base.SetGrey with the Cards cost type whatever costType is given. Base
        /// SetGrey is called directly, so the Tep-only override above is bypassed.
        /// </summary>
        public override void SetGreyVariantD(bool _onOff, BattleActionCostType costType)
        {
            base.SetGrey(_onOff, BattleActionCostType.Cards);
        }

        /// <summary>
        /// Forwards to base.SetGrey with the Cards cost type whatever costType is given.
        /// </summary>
        public override void SetGreyVariantE(bool _onOff, BattleActionCostType costType)
        {
            // The flag passes through as given, so a caller still controls greying but not the
            // cost type.
            base.SetGrey(_onOff, BattleActionCostType.Cards);
        }

        /// <summary>
        /// Forwards to base.SetGrey with the Cards cost type whatever costType is given.
        /// </summary>
        public override void SetGreyVariantF(bool _onOff, BattleActionCostType costType)
        {
            base.SetGrey(_onOff, BattleActionCostType.Cards);
        }
    }
}
