/*
 * Configures a Replika interaction button and keeps its greyed state current. SetFromElement takes
 * an interaction type, looks up its reference data, and shows the label, the TEP cost counter and
 * the icons of the characters it is restricted to. It then calls CC, which also runs every frame
 * from Update. CC greys the button when the current group leader lacks the TEP or is not one of
 * the allowed characters.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    /// <summary>
    /// Logique des boutons d'interactions Replika
    /// </summary>
    public partial class CallToActionBtn : SharedActionButton
    {
        public GameObject pointsCounter;
        [SerializeField] public RkInteractionREF rkRef;
        public GameObject iconsBar;
        public Image icon_aelita;
        public Image icon_odd;
        public Image icon_yumi;
        public Image icon_ulrich;
        public Image icon_william;

        public void SetFromElement(RkInteractionType _interaction, UnityAction onClickCallback)
        {
            btn.onClick.RemoveAllListeners();

            if (_interaction == RkInteractionType.none)
            {
                rkRef = null;
                nameTXT.text = "";
                pointsCounter.gameObject.SetActive(false);
            }

            else
            {
                btn.onClick.AddListener(() => { onClickCallback(); });
                rkRef = RkInteractionREF.GetByEnum(_interaction);
                nameTXT.text = rkRef.GetTextForButton();

                // The counter only appears for a positive cost, so a zero-cost interaction shows
                // no points badge.
                if (rkRef.GetRequiredTEP() > 0)
                {
                    costTXT.text = rkRef.GetRequiredTEP().ToString();
                    pointsCounter.gameObject.SetActive(true);
                }

                else
                {
                    pointsCounter.gameObject.SetActive(false);
                }

                // An empty restriction list means any character may use the interaction, so the
                // icon bar is hidden.
                iconsBar.gameObject.SetActive(rkRef.restrictedCharas.Count > 0);
                icon_aelita.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.aelita));
                icon_odd.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.odd));
                icon_ulrich.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.ulrich));
                icon_yumi.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.yumi));
                icon_william.gameObject.SetActive(rkRef.restrictedCharas.Contains(CharacterBase.william));
            }

            CC();
            gameObject.SetActive(nameTXT.text != "");
        }

        /// <summary>
        /// With no reference or no leader, the grey state is left as it was. For example, with a
        /// cost of 5 and a leader holding 3 TEP, the button is greyed before the restriction check
        /// runs.
        /// </summary>
        public void CC()
        {
            if (rkRef == null || ReplikaGuide.groupLeader == null)
                return;

            ReplikaGuide rep = ReplikaGuide.groupLeader;

            if (!(rep.tep >= rkRef.GetRequiredTEP()))
            {
                SetGrey(true, BattleActionCostType.TEP);
            }

            else
            {
                if (rkRef.restrictedCharas.Count > 0)
                {
                    if (!rkRef.restrictedCharas.Contains(LyokoGuerrier.GetByName(rep.nom).character))
                    {
                        SetGrey(true, BattleActionCostType.TEP);
                    }

                    else
                    {
                        SetGrey(false, BattleActionCostType.TEP);
                    }
                }

                else
                {
                    SetGrey(false, BattleActionCostType.TEP);
                }
            }
        }

        /// <summary>
        /// Re-checking every frame lets the grey state follow TEP changes and a change of leader.
        /// </summary>
        public void Update()
        {
            CC();
        }

        public void ForwardCC1()
        {
            CC();
        }

        public void ForwardCC2()
        {
            CC();
        }

        public void ForwardCC3()
        {
            CC();
        }

        /// <summary>
        /// The costType argument is ignored, and the base always receives TEP.
        /// </summary>
        public override void SetGrey(bool _onOff, BattleActionCostType costType)
        {
            base.SetGrey(_onOff, BattleActionCostType.TEP);
        }
    }
}
