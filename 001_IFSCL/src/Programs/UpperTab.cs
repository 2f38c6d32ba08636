/*
 * Drives one upper tab's label, colour and animations from its tabType and, for monitor tabs, from
 * the real-map item it holds. Open, Close and UpdateStatus all finish by calling
 * UpdateTxtAndIllumination, so the displayed text and colour follow those fields after each call.
 * Clicks go to PrgGMap for monitor tabs and to PrgTransition for all others. Those programs then
 * call UpdateStatus with the selected tab, which plays the select or unselect animation.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public class UpperTab : MonoBehaviour
    {
        public TextMeshProUGUI tabTXT;
        /// <summary>
        /// Set by OnValidate from the object's name. For example, "tab (3)" becomes "3" and parses
        /// to 3. If parsing fails, TryParse leaves num at 0.
        /// </summary>
        public int num;

        public Animator animator;

        public UpperTabType tabType;

        public bool closable;

        /// <summary>
        /// Holds the identifier passed to Open. Close resets it to an empty string.
        /// </summary>
        public string realMapItemIdentifiant = "";

        public GameObject closeButton;

        public RealMapItemType realMapItemType;

        public Image imageCase;

        /// <summary>
        /// A monitor tab with no item shows one of two states. If closable, it is blanked, dimmed
        /// and has its close button hidden. If not closable, it shows the localized default word.
        /// </summary>
        void UpdateTxtAndIllumination()
        {
            switch (tabType)
            {
                case UpperTabType.sectors:
                case UpperTabType.virt:
                case UpperTabType.devirt:
                case UpperTabType.diffvirt:
                    tabTXT.text = tabType.ToString();
                    break;
                // The label here differs from the enum name, unlike the four cases above.
                case UpperTabType.frontrevirt:
                    tabTXT.text = "revirt";
                    break;
                case UpperTabType.monitor:
                    if (realMapItemType == RealMapItemType.none)
                    {
                        //Default text
                        if (closable)
                        {
                            tabTXT.text = "";
                            IllumineOff();
                            closeButton.gameObject.SetActive(false);
                        }
                        else
                        {
                            tabTXT.text = MSG.GetWord("defaut"); // "Default..."
                            IllumineVirt();
                        }
                    }
                    else
                    {
                        if (closable)
                        {
                            closeButton.gameObject.SetActive(true);
                        }

                        // The localization key is the item type's enum name with "Monitor"
                        // appended.
                        tabTXT.text = MSG.GetWord(realMapItemType.ToString() + "Monitor");
                        IllumineVirt();
                    }
                    break;
                default:
                    tabTXT.text = "";
                    IllumineOff();
                    break;
            }
        }

        public void SetText(string _ss)
        {
            tabTXT.text = _ss;
        }

        /// <summary>
        /// Only the item type and identifier are stored; the tab's own tabType field is left as it
        /// is.
        /// </summary>
        public void Open(UpperTabType _tabType, RealMapItemType _realMapItemType, string _realMapIdentifiant)
        {
            realMapItemType = _realMapItemType;
            realMapItemIdentifiant = _realMapIdentifiant;
            UpdateTxtAndIllumination();
        }

        public void OnValidate()
        {
            int.TryParse(this.name.Replace(")", "").Replace("tab (", ""), out num);
        }

        public void OnClickClose()
        {
            if (realMapItemType != RealMapItemType.none)
            {
                // If the monitor being closed is the one currently displayed, the graph first
                // moves to its default tab, and only then is this tab reset.
                if (ProgramsF.GetA_SC<PrgGMap>().graph.GetMonitorByType(realMapItemType).IsDisplayed())
                {
                    ProgramsF.GetA_SC<PrgGMap>().graph.SelectDefaultTab();
                }
            }
            // Close resets the item type to none, so a closable monitor tab ends up blank with its
            // close button hidden.
            Close();
        }
        public void Close()
        {
            realMapItemType = RealMapItemType.none;
            realMapItemIdentifiant = "";
            UpdateTxtAndIllumination();
        }

        public void OnClickSetUpperTab()
        {
            if (tabType == UpperTabType.monitor)
            {
                ProgramsF.GetA_SC<PrgGMap>().SelectUpperTabType(this, true);
            }
            else
            {
                ProgramsF.GetA_SC<PrgTransition>().SetUpperTabType(this, true);
            }
        }

        public void UpdateStatus(UpperTab _selectedTransTab)
        {
            // Reference comparison: only the exact tab instance passed in is selected.
            if (this == _selectedTransTab)
            {
                Select();
            }
            else
            {
                Unselect();
            }
            UpdateTxtAndIllumination();
        }

        public void Select()
        {
            // Selection animations use layer 1 and restart at normalized time 0. This keeps them
            // separate from the illumination animations on layer 0.
            if (gameObject.activeInHierarchy)
                animator.Play("tabSelectON", 1, 0f);
        }

        public void Unselect()
        {
            if (gameObject.activeInHierarchy)
                animator.Play("tabSelectOFF", 1, 0f);
        }

        public void IllumineOff()
        {
            imageCase.color = ColorParameterList.instance.btnTransBase;

            // A normalized time of 1 starts the idle state at its end.
            if (gameObject.activeInHierarchy)
                animator.Play("tabAnmIdle", 0, 1f);
        }

        public void IllumineTransf()
        {
            imageCase.color = ColorParameterList.instance.btnTransTransf;

            // This is the only illumination that plays "tabAnm", without a start time.
            if (gameObject.activeInHierarchy)
                animator.Play("tabAnm", 0);
        }

        public void IllumineScan()
        {
            imageCase.color = ColorParameterList.instance.btnTransScann;

            if (gameObject.activeInHierarchy)
                animator.Play("tabAnmIdle", 0, 1f);
        }

        public void IllumineVirt()
        {
            // Same colour as IllumineTransf, but paired with the idle animation instead of
            // "tabAnm".
            imageCase.color = ColorParameterList.instance.btnTransTransf;

            if (gameObject.activeInHierarchy)
                animator.Play("tabAnmIdle", 0, 1f);
        }

        public void IllumineHealthScan()
        {
            imageCase.color = ColorParameterList.instance.btnTransHealthScan;

            if (gameObject.activeInHierarchy)
                animator.Play("tabAnmIdle", 0, 1f);
        }
    }
}
