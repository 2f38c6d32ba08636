/*
 * Drives a reader panel that, when content is launched, chooses which program to open for the
 * target OS and which of two display objects to show. Launch first defers to the base class, then
 * branches on the content type and on its coding status from SoftwareCode. It records the opened
 * program in playingProgram or leaves it cleared. StartSim and EndSim switch the animator state of
 * mcodeInit, and UpdateVisual sets the icon's colour and transparency from macroOpenedOver,
 * cdAction and selectedType.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class FLecteurFDPrefab : FLecteurTemplate
    {
        /// <summary>
        /// Icon tint that UpdateVisual applies while macroOpenedOver is true.
        /// </summary>
        public Color workingColor;
        /// <summary>
        /// When true, UpdateVisual applies workingColor and skips the white tint and transparency
        /// branch entirely.
        /// </summary>
        public bool macroOpenedOver;

        public GameObject mcodeInit;

        /// <summary>
        /// Read by UpdateVisual: any value other than NONE keeps the icon fully opaque.
        /// </summary>
        public CdContentType selectedType;

        public void StartSim()
        {
            mcodeInit.GetComponent<Animator>().Play("FdMcodeStructureSim", 0, 0f);
        }

        /// <summary>
        /// Only an opened panel whose selection is not none activates; a closed panel or an empty
        /// selection calls Deactivation(true) and returns early.
        /// </summary>
        public void EvaluateActivation(StorageState _selectedType, bool isOpened)
        {
            if (isOpened == false)
            {
                this.Deactivation(true);
                return;
            }
            if (_selectedType == StorageState.none)
            {
                this.Deactivation(true);
                return;
            }
            this.Activation();
        }

        public void EndSim()
        {
            mcodeInit.GetComponent<Animator>().Play("FdMcodeStructureIdle", 0, 0f);
        }

        public override bool Launch(CdContentType pt)
        {
            // A false result from the base class is passed on unchanged, leaving playingProgram
            // and both display objects as they were.
            if (base.Launch(pt) == false) return false;

            this.playingProgram = null;
            // For NONE, every open program of the target OS whose exact type is the editor or the
            // console triggers OnFdRemoved on the instance fetched for that OS; the background
            // object is then shown instead of mcodeInit.
            if (pt == CdContentType.NONE)
            {
                foreach (var item in Pupitre.GetByOS(this.osTarget).programs)
                {
                    if (item.IsOpen(false))
                    {
                        if (item.GetType() == typeof(PrgMacrocodeEditeur))
                        {
                            ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget).OnFdRemoved();
                        }
                    }
                }
                foreach (var item in Pupitre.GetByOS(this.osTarget).programs)
                {
                    if (item.IsOpen(false))
                    {
                        if (item.GetType() == typeof(PrgConsoleCode))
                        {
                            ProgramsF.GetAByOS<PrgConsoleCode>(this.osTarget).OnFdRemoved();
                        }
                    }
                }
                this.mcodeInit.gameObject.SetActive(false);
                this.fondAppli.gameObject.SetActive(true);
            }
            else if (SoftwareCode.GetByEnum(pt, true) == null)
            {
                this.mcodeInit.gameObject.SetActive(false);
                this.fondAppli.gameObject.SetActive(false);
                this.playingProgram = null;
            }
            else if (SoftwareCode.GetByEnum(pt, false).codingStatus == CodingStatus.readyToStructure)
            {
                // readyToStructure prepends a header to the text, opens the console configured for
                // fd_mcodeinit, shows mcodeInit at its idle animation and records the console as
                // playing.
                this.contentTXT.text = FLecteurTemplate.separation + "INITIATE SOURCECODE\n" + this.contentTXT.text;
                ProgramsF.GetAByOS<PrgConsoleCode>(this.osTarget).Execution(true, false);
                ProgramsF.GetAByOS<PrgConsoleCode>(this.osTarget).Configurer(ConfigConsoleType.fd_mcodeinit, IFSCL.SoftwareCode.GetByEnum(pt, true));
                this.mcodeInit.gameObject.SetActive(true);
                this.fondAppli.gameObject.SetActive(false);
                this.mcodeInit.GetComponent<Animator>().Play("FdMcodeStructureIdle", 0);
                this.playingProgram = ProgramsF.GetAByOS<PrgConsoleCode>(this.osTarget);
            }
            else
            {
                this.contentTXT.text = FLecteurTemplate.separation + "LOADING SOURCECODE\n" + this.contentTXT.text;
                // needsRevision shows mcodeInit with nothing playing; underRevision matches
                // neither branch, so only the header is added, playingProgram stays null from the
                // reset above and both display objects keep their previous state.
                if (SoftwareCode.GetByEnum(pt, false).codingStatus == CodingStatus.needsRevision)
                {
                    this.mcodeInit.gameObject.SetActive(true);
                    this.fondAppli.gameObject.SetActive(false);
                    this.mcodeInit.GetComponent<Animator>().Play("FdMcodeStructureIdle", 0);
                    this.playingProgram = null;
                }
                else if (SoftwareCode.GetByEnum(pt, false).codingStatus != CodingStatus.needsRevision && SoftwareCode.GetByEnum(pt, false).codingStatus != CodingStatus.underRevision)
                {
                    // Any other status opens the editor configured for this content type, shows
                    // the background and records the editor as playing.
                    ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget).Execution(true, false);
                    ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget).Configurer(pt);
                    this.mcodeInit.gameObject.SetActive(false);
                    this.fondAppli.gameObject.SetActive(true);
                    this.playingProgram = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(this.osTarget);
                }
            }
            // Every path past the base check reports success, including content types with no code
            // entry.
            return true;
        }

        public override void Start()
        {
            base.Start();
        }

        public override void UpdateVisual()
        {
            if (this.macroOpenedOver)
            {
                this.icon.color = this.workingColor;
            }
            else
            {
                this.icon.color = Color.white;
                // Full opacity while launching or while a type is selected; otherwise 0.35, so an
                // idle panel with selectedType NONE shows a faded white icon.
                if (this.cdAction == CdAction.launching || this.selectedType != CdContentType.NONE)
                {
                    base.icon.SetTransparency(1f);
                }
                else
                {
                    this.icon.SetTransparency(0.35f);
                }
            }
        }
    }
}
