/*
 * Shows one energy expense as a row in the energy statistics panel, with the expense name, its
 * upkeep, the current total drawn and an expandable list of detail lines. Setup binds a Depense
 * and chooses red or green colours. UpdateInfo is the main refresh: it sums matching EnergieNeeder
 * entries for the JEREMIE camp, rewrites the texts and colours, and resizes the row. Display
 * decides visibility, and expanding or collapsing forces immediate layout rebuilds of both the row
 * and the panel's block content so neighbouring rows reflow. A change in the total after the first
 * refresh asks the panel graph to rebuild.
 */
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Programs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace IFSCL
{
    /// <summary>
    /// Each instance is tied to one Depense through linkedDepense, which must be set by Setup
    /// before UpdateInfo or Display run, since both read it.
    /// </summary>
    public class DepenseBlock : MonoBehaviour
    {
        public GameObject detailViewport;
        public Image detailBg;
        public bool isExpanded;
        public Depense linkedDepense;
        public TextMeshProUGUI detailTXT;
        public TextMeshProUGUI nomTXT;
        public TextMeshProUGUI energyRefTXT;
        public TextMeshProUGUI energyTotalTXT;
        public Image tab;
        public bool isRed;
        /// <summary>
        /// Recomputed by UpdateInfo as "total above zero"; OnClick refuses to expand while it is
        /// false but still allows collapsing.
        /// </summary>
        public bool canExpand;
        /// <summary>
        /// When true, UpdateInfo hides the whole row whenever the summed energy is zero or less.
        /// </summary>
        public bool hideWhenZero;
        /// <summary>
        /// Its height is switched between 20 (nothing drawn) and 30 (energy drawn) by UpdateInfo,
        /// keeping its current width.
        /// </summary>
        public RectTransform mainSizeContainer;

        /// <summary>
        /// Fills the static texts, picks the colour scheme and resets the tab arrow to its
        /// collapsed angle. The total text starts as "-" until UpdateInfo computes a value, and
        /// visibility goes through Display, so gated expense types stay hidden even when
        /// displayedOnStartup is true.
        /// </summary>
        public void Setup(Depense _depense, bool asRed = false, bool displayedOnStartup = true, bool _hideWhenZero = false)
        {
            linkedDepense = _depense;
            hideWhenZero = _hideWhenZero;
            nomTXT.text = _depense.GetTranslatedName();
            // The reference column shows the Depense upkeep as a negative figure, e.g. a maintien
            // of 12 shows "-12".
            energyRefTXT.text = "-" + _depense.maintien;
            energyTotalTXT.text = "-";

            if (asRed)
                SetAsRed();
            else
                SetAsGreen();
            tab.rectTransform.localRotation = Quaternion.Euler(0, 0, 0);
            Display(displayedOnStartup);

        }

        /// <summary>
        /// Starts every row collapsed whatever state the prefab was saved in.
        /// </summary>
        void Start()
        {
            detailViewport.SetActive(false);
            isExpanded = false;
        }

        /// <summary>
        /// A collapsed row with nothing drawn ignores clicks; an expanded row can always be
        /// collapsed.
        /// </summary>
        public void OnClick()
        {
            if (!isExpanded && !canExpand)
                return;

            SwitchExpand();
        }

        void SwitchExpand()
        {
            if (isExpanded)
                CollapseDetails();
            else
                ExpandDetails();
        }

        /// <summary>
        /// Only the detail text and background take the red or green tint here; the name, tab and
        /// total colours are applied later by UpdateInfo using isRed.
        /// </summary>
        public void SetAsRed()
        {
            detailTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.lightRed;
            detailBg.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.darkRed;
            isRed = true;
        }

        public void SetAsGreen()
        {
            detailTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.lightGreen;
            detailBg.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.darkGreen;
            isRed = false;
        }

        /// <summary>
        /// Hides the detail area and turns the tab back to 0 degrees. The panel content is rebuilt
        /// before this row, so the surrounding list shrinks straight away.
        /// </summary>
        public void CollapseDetails()
        {
            Debug.Log("COLLAPSE details");
            detailViewport.SetActive(false);
            tab.rectTransform.localRotation = Quaternion.Euler(0, 0, 0);
            isExpanded = false;

            LayoutRebuilder.ForceRebuildLayoutImmediate(ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.overblock.blockContent.GetComponent<RectTransform>());
            LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
        }

        /// <summary>
        /// Turns the tab to -90 degrees and activates the viewport before UpdateInfo, because
        /// UpdateInfo only writes the detail text while the viewport is active.
        /// </summary>
        public void ExpandDetails()
        {
            Debug.Log("EXPAND details");
            detailViewport.SetActive(true);
            tab.rectTransform.localRotation = Quaternion.Euler(0, 0, -90);
            isExpanded = true;

            UpdateInfo();

            LayoutRebuilder.ForceRebuildLayoutImmediate(ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.overblock.blockContent.GetComponent<RectTransform>());
            LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
        }

        /// <summary>
        /// -1 marks "never refreshed", so the first UpdateInfo call records a total without
        /// triggering a graph rebuild.
        /// </summary>
        public int previousTotal = -1;

        /// <summary>
        /// Scans the global EnergieNeeder list for needers whose typeDepense equals this Depense
        /// and whose JEREMIE rate is positive. Their JEREMIE energy is summed and their added
        /// strings are joined one per line. Example: two matching needers drawing 5 and 3 give a
        /// total of 8, a total text of "-8" and two detail lines.
        /// </summary>
        public void UpdateInfo()
        {
            int heighestCampEnergy = 0;
            string detailContent = "";

            // The old detail text is kept so the layout is rebuilt only when the shown content
            // actually changes.
            string tempDetailContent = detailTXT.text;
            foreach (EnergieNeeder need in EnergieNeeder.liste)
            {
                if (need.typeDepense == this.linkedDepense)
                {
                    if (need.GetTauxByName(Camp.JEREMIE) > 0)
                    {
                        heighestCampEnergy += need.GetCamp_energie(Camp.JEREMIE);

                        // The newline goes between entries only, so the detail text has no leading
                        // blank line.
                        if (detailContent == "")
                            detailContent += need.typeDepenseAddString;
                        else
                            detailContent += "\n" + need.typeDepenseAddString;
                    }
                }
            }

            // Display can still hide the row for gated expense types even when onOff is true.
            if (hideWhenZero)
                Display(heighestCampEnergy > 0);
            else
                Display(true);

            // While collapsed the detail text is emptied, so it adds no height to the layout.
            if (detailViewport.activeSelf)
                detailTXT.text = detailContent;
            else
                detailTXT.text = "";

            //CHECK Taille
            if (detailViewport.activeSelf && tempDetailContent != detailContent)
            {
                // The content changed size while visible, so the panel and row are re-laid out now
                // instead of waiting for the next layout pass.
                LayoutRebuilder.ForceRebuildLayoutImmediate(ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.overblock.blockContent.GetComponent<RectTransform>());
                LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
            }

            // With nothing drawn the row is shown in blue with "-" as total, and an open detail
            // area is closed because there is nothing to list.
            if (heighestCampEnergy <= 0)
            {
                if (isExpanded)
                    CollapseDetails();

                energyTotalTXT.text = "-";

                nomTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.blue;
                tab.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.blue;
                energyTotalTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.blue;
            }
            else
            {
                // A positive total is coloured by the scheme chosen in Setup or SetAsRed and
                // SetAsGreen.
                if (isRed)
                {
                    nomTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.red;
                    tab.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.red;
                    energyTotalTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.red;
                }
                else
                {
                    nomTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.green;
                    tab.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.green;
                    energyTotalTXT.color = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.green;
                }

                energyTotalTXT.text = "-" + heighestCampEnergy;

            }

            // The total label is hidden and the row shrunk when nothing is drawn, which also
            // blocks OnClick from expanding.
            canExpand = heighestCampEnergy > 0;
            energyTotalTXT.gameObject.SetActive(canExpand);
            if (canExpand == false)
                mainSizeContainer.sizeDelta = new Vector2(mainSizeContainer.sizeDelta.x, 20);
            else
                mainSizeContainer.sizeDelta = new Vector2(mainSizeContainer.sizeDelta.x, 30);

            // Only a real change after the first refresh triggers a graph rebuild; e.g. totals 8
            // then 8 do nothing, 8 then 10 rebuild.
            if (heighestCampEnergy != previousTotal && previousTotal != -1)
            {
                //graphTrigger
                ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SC).graph.Anm_ForceRebuild();
            }

            previousTotal = heighestCampEnergy;
        }

        /// <summary>
        /// Sets the row's active state to onOff only when the expense type's gate passes: a related
        /// program installed, Carthage discovered, a specific CD owned or loaded, or a CD content
        /// type selected. When the gate fails the row is deactivated regardless of onOff. Types
        /// without a case simply follow onOff.
        /// </summary>
        public void Display(bool onOff)
        {
            // Any SystemException from these lookups is reported through MSG.AffCriticalInfo
            // instead of propagating, leaving the row's active state as it was.
            try
            {
                switch (linkedDepense.depenseType)
                {
                    // All four skid-related types share one gate on the SC skid control program.
                    case DepenseType.skidbladnir:
                    case DepenseType.navskid:
                    case DepenseType.garageSkid:
                    case DepenseType.skidTeleport:
                        if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    //gérés depuis PSOvervehicule
                    case DepenseType.overvehicule:
                        if (ProgramsF.GetAByOS<PrgOvervehicule>(OSTarget.SC).installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    // Territory and tunnel sector rows depend on game progress flags rather than
                    // an installed program.
                    case DepenseType.territoireMain:
                    case DepenseType.tunnelSector:
                        if (VarG.otherData.carthageDiscovered == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    //gérés depuis PSVirtualBuilder
                    case DepenseType.virtualbuilder:
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    //gérés depuis PSCryptoSmasher
                    case DepenseType.cryptosmasher:
                        if (ProgramsF.GetA_SC<PrgCryptoSmasher>().installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    case DepenseType.cloneae:
                        if (ProgramsF.GetA_SC<PrgClonageLG>().installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    // Any one of the three scan programs being installed is enough to show the
                    // metascan row.
                    case DepenseType.metascan:
                        if (ProgramsF.GetAByOS<PrgMonoscan>(OSTarget.SC).installed == true ||
                            ProgramsF.GetA_SC<PrgSuperscan>().installed == true ||
                            ProgramsF.GetA_SC<PrgHyperscan>().installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    //gérés depuis PSFirewall
                    case DepenseType.firewall:
                        if (ProgramsF.GetAByOS<PrgFirewall>(OSTarget.SC).installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    //gérés depuis le CD
                    case DepenseType.reboot:
                        // The reboot row appears if the reboot CD is in the inventory or is
                        // currently loaded in the console's CD reader.
                        if (InventoryManager.GetPossessedInstance(InventoryItem.GetByName("cd_reboot")) == true ||
                            PupitreSc.instance.lecteurCd.currentItem.item == InventoryItem.GetByName("cd_reboot"))
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    //gérés depuis PSJeremification
                    case DepenseType.jeremification:
                    case DepenseType.spectre:
                        if (ProgramsF.GetAByOS<PrgJeremification>(OSTarget.SC).installed == true)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    //gérés depuis le CD
                    case DepenseType.marabounta:
                        // The following CD-driven rows depend on the content type currently
                        // selected in the CD reader program, not on ownership of the disc.
                        if (ProgramsF.GetA_SC<PrgLecteurCD>().graph.selectedType == CdContentType.marabounta)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    case DepenseType.antiXana_proto:
                        if (ProgramsF.GetA_SC<PrgLecteurCD>().graph.selectedType == CdContentType.antiXana)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    case DepenseType.antiXana_Mk2:
                        if (ProgramsF.GetA_SC<PrgLecteurCD>().graph.selectedType == CdContentType.antiXanaMk2)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    case DepenseType.antiXana_Mk13:
                        if (ProgramsF.GetA_SC<PrgLecteurCD>().graph.selectedType == CdContentType.antiXanaMk13)
                        { gameObject.SetActive(onOff); }
                        else
                        { gameObject.SetActive(false); }
                        break;

                    // SetActive is skipped when the state already matches.
                    default:
                        if (gameObject.activeSelf != onOff)
                            gameObject.SetActive(onOff);
                        break;
                }
            }
            catch (System.SystemException ex)
            {
                MSG.AffCriticalInfo("error displaying DepenseBlock" + ex);
            }
        }
    }
}
