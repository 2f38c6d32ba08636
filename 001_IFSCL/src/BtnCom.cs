/*
 * A menu button driven by a PrgComCarte. Init binds it to that owner and to a menu type, and
 * SetName refreshes its label, grey state, cross marker and gauges. The SetColorGauge methods
 * paint the loading gauge full in a colour chosen from a camp. Pointer events show or hide a
 * description through the owner's graph, chosen by buttonAction, and clicks go back to the owner
 * through BTN or BTNcross. The greyed flag is shared state: it blocks Btn and decides whether the
 * vehicle-related actions show or hide their description.
 */
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class BtnCom : MonoBehaviour
    {
        /// <summary>
        /// Set by Init; the pointer and click handlers all dereference it, so Init must run before
        /// any of them.
        /// </summary>
        [HideInInspector] public PrgComCarte acc;
        [HideInInspector] public TypeMenu typeParentMenu;
        public TypeButtonAction buttonAction;
        public GameObject cross, auto, btn;
        /// <summary>
        /// Sent to acc.BTN so the owner knows which entry of the parent menu was clicked.
        /// </summary>
        public int index;
        public TMPro.TextMeshProUGUI txt;
        public bool isSecondary = false;
        /// <summary>
        /// Changed only through SetGrey; while true, Btn does nothing.
        /// </summary>
        public bool greyed = false;
        /// <summary>
        /// Recomputed by SetNameEnd from the loading gauge: false when the gauge is absent or
        /// exactly full, true when it is partly filled.
        /// </summary>
        public bool greyedCharge = false;
        public JaugeQTE jaugeQTE;
        public Image jaugeChargement;
        /// <summary>
        /// jaugeChargementV is a percentage, with -99 meaning hide the gauge. With no txt the
        /// method returns at once and changes nothing, not even the button's visibility.
        /// </summary>
        void SetNameEnd(string _TXT, bool crossON = false, bool DOgrey = false, bool jaugeQTE_ON = false, float jaugeChargementV = -99)
        {
            if (txt == null)
                return;
            gameObject.SetActive(true);
            txt.text = _TXT.UppercaseFirst();
            // Greying runs before the cross check so that an active cross can override the grey
            // text with white.
            SetGrey(DOgrey);
            if (cross != null)
            {
                cross.SetActive(crossON);
                // With no cross shown, a greyed label keeps its grey; only a non-greyed one gets
                // the normal colour.
                if (crossON)
                    txt.color = Color.white;
                else if (!DOgrey)
                    txt.color = ColorParameterList.instance.accTextColor;
            }
            if (jaugeQTE != null)
            {
                if (jaugeQTE_ON == true)
                {
                    if (!jaugeQTE.gameObject.activeSelf)
                        jaugeQTE.gameObject.SetActive(true);
                }
                else if (jaugeQTE.gameObject.activeSelf)
                    jaugeQTE.gameObject.SetActive(false);
            }
            if (jaugeChargement != null)
            {
                // The -99 sentinel returns before greyedCharge is touched, so that flag keeps its
                // previous value.
                if (jaugeChargementV == -99)
                {
                    jaugeChargement.gameObject.SetActive(false);
                    return;
                }
                else if (jaugeChargementV > 0)
                {
                    if (!jaugeChargement.gameObject.activeSelf)
                        jaugeChargement.gameObject.SetActive(true);
                    // The value is a percentage: 50 gives fillAmount 0.5 and 100 gives 1.
                    jaugeChargement.fillAmount = jaugeChargementV / 100;
                }
                else if (jaugeChargement.gameObject.activeSelf)
                {
                    jaugeChargement.fillAmount = 0;
                    jaugeChargement.gameObject.SetActive(false);
                }
                // Only an exactly full gauge clears greyedCharge; for example, 99 leaves
                // fillAmount 0.99 and sets it.
                if (jaugeChargement.fillAmount == 1)
                {
                    if (greyedCharge == true)
                    {
                        greyedCharge = false;
                    }
                    return;
                }
                else if (greyedCharge == false)
                {
                    greyedCharge = true;
                    return;
                }

                return;
            }
            else if (greyedCharge == true)
            {
                greyedCharge = false;
            }
        }
        /// <summary>
        /// The default gaugeAmount of 0, not -99, takes the zero branch, which hides a visible
        /// gauge. The QTE gauge is always hidden here because false is passed for it.
        /// </summary>
        public void SetName(string n, bool crossON, bool DOgrey = false, float gaugeAmount = 0) { SetNameEnd(n, crossON, DOgrey, false, gaugeAmount); }

        /// <summary>
        /// With fog of war enabled, the gauge is hidden whatever the camp. Otherwise JEREMIE gives
        /// green, XANA red, HOPPER white and any other camp cyan.
        /// </summary>
        public void SetColorGauge_ByActivation(Camp _camp, bool fowEnabled)
        {
            if(fowEnabled)
            {
                SetColorGauge_Null();
                return;
            }
            switch(_camp)
            {
                case Camp.JEREMIE:
                    SetColorGauge_Green();
                    return;
                case Camp.XANA:
                    SetColorGauge_Red();
                    return;
                case Camp.HOPPER:
                    SetColorGauge_White();
                    return;
                default:
                    SetColorGauge_Cyan();
                    break;
            }
        }
        /// <summary>
        /// Each colour method shows the gauge at full fill. A later SetName with a gauge value of 0
        /// hides it again.
        /// </summary>
        public void SetColorGauge_Green()
        {
            if (jaugeChargement == null)
                return;
            jaugeChargement.gameObject.SetActive(true);
            jaugeChargement.fillAmount = 1;
            jaugeChargement.color = ColorParameterList.instance.accTextGreen;
        }
        public void SetColorGauge_White()
        {
            if (jaugeChargement == null)
                return;
            jaugeChargement.gameObject.SetActive(true);
            jaugeChargement.fillAmount = 1;
            jaugeChargement.color = Color.white;
        }

        public void SetColorGauge_Red()
        {
            if (jaugeChargement == null)
                return;
            jaugeChargement.gameObject.SetActive(true);
            jaugeChargement.fillAmount = 1;
            jaugeChargement.color = ColorParameterList.instance.accTextRed;
        }
        public void SetColorGauge_Cyan()
        {
            if (jaugeChargement == null)
                return;
            jaugeChargement.gameObject.SetActive(true);
            jaugeChargement.fillAmount = 1;
            jaugeChargement.color = Color.cyan;
        }
        /// <summary>
        /// Hides the gauge and empties it, so the next SetNameEnd check does not see a full gauge
        /// left over.
        /// </summary>
        public void SetColorGauge_Null()
        {
            if (jaugeChargement == null)
                return;
            jaugeChargement.gameObject.SetActive(false);
            jaugeChargement.fillAmount = 0;
        }

        /// <summary>
        /// Auto, QTE and loading gauges start hidden. SetName then writes the label and sets the
        /// cross from its false argument when txt exists.
        /// </summary>
        public void Init(PrgComCarte a, TypeMenu typeM = TypeMenu.principal, string nom = "", bool withCross = false, bool withAuto = false, TypeButtonAction _buttonAction = TypeButtonAction.nothing)
        {
            acc = a;
            typeParentMenu = typeM;
            if (withCross == true && cross != null)
                cross.SetActive(false);
            if (auto != null)
                auto.SetActive(false);
            if (jaugeQTE != null)
                jaugeQTE.gameObject.SetActive(false);
            if (jaugeChargement != null)
                jaugeChargement.gameObject.SetActive(false);
            SetName(nom, false);
            // Also covers a button with no txt, where SetNameEnd returns before activating it.
            if (!this.gameObject.activeSelf)
                this.gameObject.SetActive(true);
            // Passing nothing keeps the action already set on the component, for example one set
            // in the Inspector.
            if (_buttonAction != TypeButtonAction.nothing)
                buttonAction = _buttonAction;
        }

        public void SetActionType(TypeButtonAction _tt)
        {
            buttonAction = _tt;
        }
        /// <summary>
        /// Leaves the white colour of a crossed button untouched.
        /// </summary>
        public void SetTxtColorNormal()
        {
            if (txt != null)
                if (cross == null || (cross != null && cross.activeSelf == false))
                    txt.color = ColorParameterList.instance.accTextColor;
        }
        /// <summary>
        /// Greying applies only on the change from false to true. Un-greying also runs when the
        /// text colour differs from the normal colour, so a label left white after a cross is
        /// restored.
        /// </summary>
        public void SetGrey(bool DOgrey = false)
        {
            if(DOgrey)
            {
                if(greyed == false)
                {
                    if(txt)
                        txt.color = Color.grey;
                    greyed = true;
                }
            }
            else if (greyed == true || txt.color != ColorParameterList.instance.accTextColor)
                {
                    if (txt)
                        txt.color = ColorParameterList.instance.accTextColor;
                    greyed = false;
                }
        }
        /// <summary>
        /// For the four vehicle-related actions, the description appears only while the button is
        /// greyed, telling the player why it is unavailable.
        /// </summary>
        public void OnPointerEnter()
        {
            switch (buttonAction)
            {
                case TypeButtonAction.emplacements:
                    acc.graph.ShowDescription(MSG.GetSentence("emplacements_DESCR"));
                    break;
                case TypeButtonAction.lyokoguerriers:
                    acc.graph.ShowDescription(MSG.GetSentence("lyokoguerriers_DESCR"));
                    break;
                case TypeButtonAction.monstres:
                    acc.graph.ShowDescription(MSG.GetSentence("monstres_DESCR"));
                    break;
                case TypeButtonAction.overv:
                    acc.graph.ShowDescription(MSG.GetSentence("overv_DESCR"));
                    break;
                case TypeButtonAction.reloadAP:
                    acc.graph.ShowDescription(MSG.GetWord("reloadAP_DESCR"));
                    break;
                case TypeButtonAction.remonterSurface:
                    acc.graph.ShowDescription(MSG.GetWord("backUpVehicleDESCR"));
                    break;
                case TypeButtonAction.repairDNA:
                case TypeButtonAction.repairEarthCode:
                case TypeButtonAction.exchangeDNA:
                case TypeButtonAction.monterTour:
                    if (greyed)
                        acc.graph.ShowDescription(MSG.GetWord("letVehicleOutsideDESCR"));
                    break;

            }
        }

        public void OnPointerExit()
        {
            // In battle, with no secondary menu open and no turn pending, any hover exit clears
            // the description before the per-action handling.
            if (acc.graph.secondaryMenu == SecondaryMenu.none && acc.guide.battleProfile.inBattle && !acc.guide.battleProfile.attendsBattleTurn)
                acc.graph.HideDescription();
            switch (buttonAction)
            {
                case TypeButtonAction.lyokoguerriers:
                case TypeButtonAction.monstres:
                case TypeButtonAction.reloadAP:
                case TypeButtonAction.emplacements:
                case TypeButtonAction.overv:
                case TypeButtonAction.remonterSurface:
                    acc.graph.HideDescription();
                    break;
                case TypeButtonAction.repairDNA:
                case TypeButtonAction.repairEarthCode:
                case TypeButtonAction.exchangeDNA:
                case TypeButtonAction.monterTour:
                    // Mirrors OnPointerEnter: these actions only showed a description while
                    // greyed.
                    if (greyed)
                        acc.graph.HideDescription();
                    break;

            }
        }

        /// <summary>
        /// Clicks on a greyed button are ignored.
        /// </summary>
        public void Btn()
        {
            if (greyed == false)
            {
                // The QTE result counts only in battle and only while the QTE gauge exists and is
                // visible; a success plays a sound before it is reported as true.
                if (jaugeQTE != null && acc.guide.battleProfile.inBattle && jaugeQTE.gameObject.activeSelf)
                {
                    if (jaugeQTE.isGood())
                        acc.PlayOneShot(BanqueSonore.instance.data.comCardQTE);
                    acc.BTN(typeParentMenu, index, buttonAction, jaugeQTE.isGood());
                }
                else
                {
                    acc.BTN(typeParentMenu, index, buttonAction, false);
                }

            }
        }
        /// <summary>
        /// Unlike Btn, this is not blocked by the greyed state.
        /// </summary>
        public void CrossBtn()
        {
            acc.BTNcross(typeParentMenu, buttonAction);
        }
    }
}
