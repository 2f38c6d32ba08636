/*
 * Drives a CD or floppy reader panel: it spins or stops two animators, prepends status messages to
 * a console text, and launches a selected content type either at once or after a delay that
 * depends on the reader. OnSwitchProgram first cancels any pending delayed launch, then either
 * starts the DelayedLaunch coroutine, which calls Launch when its wait ends, or calls Launch
 * directly. Launch checks that the console for the target OS is booted and that the content is
 * compatible, then prints the loading line. The fields cdAction and delayedLaunchCC are shared by
 * the switch, cancel and launch paths, and subclasses extend the behaviour through the virtual
 * members.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.Save;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.RealWorld.Inventory;

namespace IFSCL
{
    public class FLecteurTemplate : FContentPrefab
    {
        public Animator cdTournant;
        public Animator lecteurBarres;
        public TextMeshProUGUI contentTXT;
        public Sprite fond1;
        public Sprite fond2;
        public GameObject fondAppli;
        public TextMeshProUGUI programmeNomTXT;
        public Image icon;
        public CdAction cdAction;
        public Coroutine delayedLaunchCC;
        public LecteurType storageType;

        public ProgramsF playingProgram;

        /// <summary>
        /// Header line of 32 dashes and a newline, placed before every status message.
        /// </summary>
        public static string separation = "--------------------------------\n";

        /// <summary>
        /// Spins the reader only when it is opened and a content type other than NONE is selected;
        /// any other combination deactivates it and cancels a pending launch.
        /// </summary>
        public void EvaluateActivation(CdContentType _selectedType, bool isOpened)
        {
            if (isOpened && _selectedType != CdContentType.NONE)
                Activation();
            else
                Deactivation();
        }
        /// <summary>
        /// Passes false to Deactivation, so a delayed launch that is already pending survives the
        /// reader being opened.
        /// </summary>
        public void OnOpenStarted()
        {
            if (storageType == LecteurType.CD)
                contentTXT.text = separation + "LOADING CEDEROM READER\n" + separation + contentTXT.text;
            else if (storageType == LecteurType.FD)
                contentTXT.text = separation + "LOADING FLOPPY DISK READER\n" + separation + contentTXT.text;

            UpdateVisual();
            Deactivation(false);
        }

        #region LoadingNotification
        /// <summary>
        /// Prepends the message, so the newest line appears at the top of the console.
        /// </summary>
        public void PrintIncompatibility()
        {
            contentTXT.text = separation + "INCOMPATIBLE WITH SELECTED OS \n" + contentTXT.text;
        }

        /// <summary>
        /// The localized word is upper-cased before it is prepended.
        /// </summary>
        public void PrintFailure()
        {
            contentTXT.text = separation + MSG.GetWord("failed").ToUpper() + "\n" + contentTXT.text;
        }

        /// <summary>
        /// Each case builds separation, a loading line and then the previous text. For example,
        /// antiXanaMk2 on a CD gives "LOADING ANTIXANAMK2 PROGRAM". Content types without a case,
        /// and storage types other than CD or FD, leave the text unchanged.
        /// </summary>
        public void PrintLaunch(CdContentType pt)
        {
            Log("Execution cdtype " + pt);

            switch (pt)
            {
                case CdContentType.materAelita:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING MATERIALIZATION PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING MATERIALIZATION SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.monoscan:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING MONOSCAN PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING MONOSCAN SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.superscan:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING SUPERSCAN PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING SUPERSCAN SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.supersonar:
                case CdContentType.supersonarMk2:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING SKID SUPERSONAR PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING SKID SUPERSONAR SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.antiXana:
                case CdContentType.antiXanaMk2:
                case CdContentType.antiXanaMk13:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING " + pt.ToString().ToUpper() + " PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING " + pt.ToString().ToUpper() + " SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.reboot:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING REBOOT ENHANCER PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING REBOOT ENHANCER SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.remoteSc:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING REMOTE SC INSTALLER PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING REMOTE SC INSTALLER SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.enhancedRttp:
                case CdContentType.enhancedRttpMk2:
                    {
                        if (storageType == LecteurType.CD)
                            contentTXT.text = separation + "LOADING ENHANCED RTTP PROGRAM\n" + contentTXT.text;
                        else if (storageType == LecteurType.FD)
                            contentTXT.text = separation + "LOADING ENHANCED RTTP SOURCECODE\n" + contentTXT.text;
                        break;
                    }
                case CdContentType.READY_TO_WRITE:
                    {
                        // Unlike the other cases, this one replaces the whole console text instead
                        // of prepending to it.
                        contentTXT.text = separation + MSG.GetWord("readyToBurn") + "\n" + MSG.GetWord("waitDataSyncShort");
                        break;
                    }
            }
        }

        #endregion
        #region Control Methods
        public void Activation()
        {
            // When a program is already playing, the bar animation is jumped to normalized time 1,
            // which is its end, so it does not replay from the start.
            if (playingProgram != null) {
                Log("activation_ISALREADYTURNING");
                cdTournant.SetBool("isTurning", true);
                lecteurBarres.Play("lecteurBarresAnm", -1, 1f);
                lecteurBarres.speed = 1f;
            }
            else
            {
                Log("activation_ISTURNING");
                cdTournant.SetBool("isTurning", true);
                lecteurBarres.Play("lecteurBarresAnm", -1, 0f);
                lecteurBarres.speed = 1f;
            }
            UpdateVisual();
        }

        /// <summary>
        /// With the default andCancelLaunch true, a pending delayed launch is stopped and a
        /// launching state is reset to none before the animators are stopped.
        /// </summary>
        public virtual void Deactivation(bool andCancelLaunch = true)
        {
            if (andCancelLaunch && delayedLaunchCC != null)
            {
                if (cdAction == CdAction.launching)
                    cdAction = CdAction.none;

                Log("DelayedLaunch CANCEL");
                StopCoroutine(delayedLaunchCC);
                delayedLaunchCC = null;
            }

            // The animator and image work is skipped while the object is inactive.
            if (gameObject.activeSelf)
            {
                cdTournant.SetBool("isTurning", false);
                // Setting speed to 1, playing from time 0 and then setting speed to 0 freezes the
                // bars on their first frame.
                lecteurBarres.speed = 1f;
                lecteurBarres.Play("lecteurBarresAnm", -1, 0f);
                lecteurBarres.speed = 0f;

                // Restores the first background sprite.
                fondAppli.GetComponent<Image>().sprite = fond1;

                UpdateVisual();
            }
        }

        /// <summary>
        /// An empty hook that subclasses override. It is called after every activation,
        /// deactivation and open.
        /// </summary>
        public virtual void UpdateVisual()
        {

        }

        #endregion
        #region macrosDeCommande

        public void OnSwitchProgram(CdContentType pt = CdContentType.NONE, bool _loadingDelay = false)
        {
            // Program switches are ignored while saved game data is loading.
            if (SaveGameManager.isLoadingSavedGameData == true)
                return;

            Log("OnSwitchProgram " + pt + " | loadingDelay = " + _loadingDelay);

            // Only one delayed launch may be pending at a time, so any earlier one is stopped
            // before a new switch is handled.
            if (delayedLaunchCC != null)
            {
                if (cdAction == CdAction.launching)
                    cdAction = CdAction.none;

                Log("DelayedLaunch CANCEL");
                StopCoroutine(this.delayedLaunchCC);
                delayedLaunchCC = null;
            }

            if (_loadingDelay)
            {
                // The launching state is set before the coroutine starts. Launch, or a cancel,
                // sets it back to none.
                cdAction = CdAction.launching;
                delayedLaunchCC = StartCoroutine(DelayedLaunch(pt));
            }
            else
            {
                Launch(pt);
            }
        }

        /// <summary>
        /// Waits 3 seconds for a CD, 2 for a floppy and 1 for any other storage type, then calls
        /// Launch.
        /// </summary>
        public IEnumerator DelayedLaunch(CdContentType pt)
        {
            Log("DelayedLaunch START");

            if (storageType == LecteurType.CD)
                yield return new WaitForSeconds(3f);
            else if (storageType == LecteurType.FD)
                yield return new WaitForSeconds(2f);
            else
                yield return new WaitForSeconds(1f);

            Log("DelayedLaunch END");
            Launch(pt);
        }

        #endregion

        #region choosen behaviors
        /// <summary>
        /// Clears the launching state first, so it is reset even when the launch fails. It returns
        /// false when the console for the target OS is not booted, with no console message, and
        /// also returns false, after printing the incompatibility, when the content does not match
        /// the OS.
        /// </summary>
        public virtual bool Launch(CdContentType pt)
        {
            Log("LAUNCH");
            if (cdAction == CdAction.launching)
                cdAction = CdAction.none;

            if (Pupitre.GetByOS(logicAction.osTarget).GetStatus() != BootStatus.booted)
            {
                Log("cancel launch, pupitre isn't booted");
                return false;
            }

            if (!IsCompatibleWithOs(pt))
            {
                PrintIncompatibility();
                return false;
            }

            PrintLaunch(pt);
            return true;
        }

        /// <summary>
        /// The base reader accepts every content type. Subclasses can override this to reject some
        /// of them.
        /// </summary>
        public virtual bool IsCompatibleWithOs(CdContentType pt)
        {
            return true;
        }
        #endregion

        #region Tools
        /// <summary>
        /// Resets the action state and empties the console text when the component starts.
        /// </summary>
        public virtual void Start()
        {
            cdAction = CdAction.none;
            contentTXT.text = "";
        }

        /// <summary>
        /// Sends every message to the reader's debug log list.
        /// </summary>
        void Log(string s)
        {
            global::DebugLogList.LogLecteur(s);
        }
        #endregion
    }
}
