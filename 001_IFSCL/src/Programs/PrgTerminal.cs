/*
 * A command terminal window that exists once per OS target. It turns keyboard input (Enter,
 * arrow-key history, Ctrl+A and F4–F12 shortcuts) into commands, which are tried by
 * CommandsClassic first and then by CommandsOther. It also shows the remaining energy and a system
 * line with OS type, version, login and date. Focus changes switch the input field between
 * editable and read-only and toggle the unfocus panel. latestDayDisplayed links OnDateChanged and
 * UpdateTimers, so the date line is rebuilt only when the day changes. Command history is restored
 * from the save by OS key and cleared on restart and on Fenleren.
 */
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
namespace IFSCL.Programs
{
    public class PrgTerminal : ProgramsF
    {
        /// <summary>
        /// Day of year last written into the system line. DayOfYear is never below 1, so -1 makes
        /// the first UpdateTimers call while the window is open build the line.
        /// </summary>
        private int latestDayDisplayed = -1;
        public FTerminalPrefab graph;
        /// <summary>
        /// Only the supercomputer instance puts its methods into ProgramsBridge; other OS targets
        /// return early, so the bridge delegates point at the SC terminal constructed last.
        /// </summary>
        public PrgTerminal(params object[] args) : base(args)
        {
            if (osTarget != OSTarget.SC) return;
            ProgramsBridge.terminalExecuteOrCloseSC = ExecuteOrClose;
            ProgramsBridge.terminalCallFShortcutSC = CallFShortcut;
        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FTerminalPrefab>();
            this.graph.SetActionLink(this);
            this.graph.unfocusPanel.SetActive(false);
            this.graph.SetInputFieldText("");
            // This check only logs; it does not change the limit.
            if (this.graph.inputField.characterLimit != 35)
            {
                Debug.LogError("the chars limit must be set to 35, at 50 the following text disappears if 50 chars are added");
            }
        }
        //MODES EVENTS
        public void OnPauseEnabled()
        {
            // Typed text is saved when pause starts and restored by OnPauseDisabled, so the two
            // calls must bracket the pause.
            if (IsOpen(false))
            {
                this.graph.SaveCurrentInputField();
            }
        }
        public void OnPauseDisabled()
        {
            if (IsOpen(false))
            {
                this.graph.LoadCurrentInputField();
            }
        }
        //UPDATES
        public void UpdateEnergyDisplay()
        {
            // The stamp is prepared even when the window is closed; only the display depends on
            // IsOpen(false).
            EndGameStats.PrepareStampEnergyConsumption();
            if (IsOpen(false))
            {
                this.graph.OnEnergyChange();
                // The label is shown at size 13, followed by the raw current rate, e.g.
                // "<size=13>label : </size>72".
                this.graph.energieTXT.text = "<size=13>" + MSG.GetWord("energieRestante")
                + " : </size>" + Camps.jeremie.energyProvider.tauxACTUEL;
            }
        }
        public void OpenEnergie()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.terminalButton);
            // The button sound plays even when CanExecute is false; in that case nothing opens.
            if (ProgramsF.GetAByClosestOS<PrgEnergieStat>().CanExecute())
            {
                ProgramsF.GetAByClosestOS<PrgEnergieStat>().Execution();
            }
        }
        public void OpenAdn()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.terminalButton);
            if (ProgramsF.GetAByClosestOS<PrgTransition>().CanExecute())
            {
                ProgramsF.GetAByClosestOS<PrgTransition>().Execution();
            }
        }
        public void OpenSystemInfo()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.terminalButton);
            // Shows a popup only; no program is executed.
            PopupManager.DisplayFutureOnlyPopup();
        }
        public void CallFShortcut(string a)
        {
            // F-key shortcuts are ignored during pause, while the reboot program (supercomputer)
            // is running, and during fades. An unassigned key holds "", which is skipped.
            if (!VarG.modePause && !ProgramsF.GetAByOS<PrgReboot>(OSTarget.SC).IsRunning() && !FenlerenCore.instance.IsInFadings())
            {
                if (a != "")
                {
                    ClavierCMD(a);
                }
            }
        }
        public void OnDateChanged()
        {
            // Day and month are padded to two digits and the year to four, so day 5 is written
            // "05".
            this.graph.systemInfoTXT.text = IFSCL.RealWorld.Pupitre.GetByOS(this.osTarget).infos.osType.ToString() + " - Version " + VarG.followTxtVersionWithDots
                + "\nLOGIN: " + IFSCL.RealWorld.Pupitre.GetByOS(this.osTarget).GetLoginText().ToUpper() + " | DATE: "
                + TimeManager.ABSTRACT_TIME.dateTime.Day.ToString("00") + "/"
                + TimeManager.ABSTRACT_TIME.dateTime.Month.ToString("00") + "/"
                + TimeManager.ABSTRACT_TIME.dateTime.Year.ToString("0000");
            // UpdateTimers compares against this value, so the string is not rebuilt every tick.
            this.latestDayDisplayed = TimeManager.ABSTRACT_TIME.dateTime.DayOfYear;
        }
        public void OnLoginChanged()
        {
            // The login is part of the same system line, so the whole line is rebuilt.
            OnDateChanged();
        }
        public override void OnOpenCall()
        {
            // The terminal opens read-only with the unfocus panel shown until OnGiveKeyboardFocus
            // runs.
            OnKillKeyboardFocus();
            this.graph.ClearLatestValues();
            this.graph.CheckInputField();
        }
        public override void OnStoryConstantChanged()
        {
            // When fully open, the animation plays from normalized time 0 so the change is
            // visible. In the IsOpen(false) branch it jumps to time 1, so the end state is applied
            // without a transition.
            if (IsOpen())
            {
                if (StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).IsOn())
                {
                    this.graph.GetComponent<Animator>().Play("terminalInputHideIdle", 0, 0f);
                }
                else
                {
                    Debug.Log("Should terminal");
                    this.graph.GetComponent<Animator>().SetBool("ShowInput", true);
                    this.graph.GetComponent<Animator>().Play("terminalInputShow", 0, 0f);
                }
            }
            else if (IsOpen(false))
            {
                if (StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).IsOn())
                {
                    this.graph.GetComponent<Animator>().Play("terminalInputHideIdle", 0, 1);
                }
                else
                {
                    this.graph.GetComponent<Animator>().SetBool("ShowInput", true);
                    this.graph.GetComponent<Animator>().Play("terminalInputShow", 0, 1);
                }
            }
        }
        public override void OnKeyboardShortcuts()
        {
            // The graph handles its own shortcuts first. F4–F12 act only while the supercomputer
            // interface camera is in use, and each goes through CallFShortcut's pause, reboot and
            // fade checks.
            this.graph.OnKeyboardShortcuts();

            if (Pupitre.IsUsingInterfaceCam(PupitreType.supercalculateur))
            {
                if (Input.GetKeyDown(KeyCode.F4))
                {
                    CallFShortcut(VarG.fkeys.F4command);
                }
                if (Input.GetKeyDown(KeyCode.F5))
                {
                    CallFShortcut(VarG.fkeys.F5command);
                }
                if (Input.GetKeyDown(KeyCode.F6))
                {
                    CallFShortcut(VarG.fkeys.F6command);
                }
                if (Input.GetKeyDown(KeyCode.F7))
                {
                    CallFShortcut(VarG.fkeys.F7command);
                }
                if (Input.GetKeyDown(KeyCode.F8))
                {
                    CallFShortcut(VarG.fkeys.F8command);
                }
                if (Input.GetKeyDown(KeyCode.F9))
                {
                    CallFShortcut(VarG.fkeys.F9command);
                }
                if (Input.GetKeyDown(KeyCode.F10))
                {
                    CallFShortcut(VarG.fkeys.F10command);
                }
                if (Input.GetKeyDown(KeyCode.F11))
                {
                    CallFShortcut(VarG.fkeys.F11command);
                }
                if (Input.GetKeyDown(KeyCode.F12))
                {
                    CallFShortcut(VarG.fkeys.F12command);
                }
            }

            // The lock blocks history, Ctrl+A and Enter. F-keys above have already run, but
            // ClavierCMD also returns early when locked, so they do nothing.
            if (StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).IsOn())
            {
                return;
            }
            if (IsOpen())
            {
                // niveauCmd indexes dernieresCommandes. Down decrements only when it is above 0
                // and the field is non-empty, so the first Down on an empty field shows the
                // current entry without moving. Up stops at Count-1: with 3 entries and index 0,
                // Up gives 1, then 2, then stays at 2.
                if (this.graph.dernieresCommandes.Count >= 1)
                {
                    if (Input.GetKeyDown(KeyCode.DownArrow))
                    {
                        if (this.graph.niveauCmd > 0 && this.graph.GetInputFieldText() != "")
                        {
                            this.graph.niveauCmd--;
                        }
                        this.graph.SetInputFieldText(this.graph.dernieresCommandes[this.graph.niveauCmd]);
                        // The caret is put at the end of the recalled text so typing appends to
                        // it.
                        this.graph.inputField.MoveTextEnd(false);
                        this.graph.inputField.caretPosition = this.graph.inputField.text.Length;
                    }
                    if (Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        if (this.graph.niveauCmd < this.graph.dernieresCommandes.Count - 1)
                        {
                            this.graph.niveauCmd++;
                        }
                        this.graph.SetInputFieldText(this.graph.dernieresCommandes[this.graph.niveauCmd]);
                        this.graph.inputField.MoveTextEnd(false);
                        this.graph.inputField.caretPosition = this.graph.inputField.text.Length;
                    }
                }
                // AltGr is excluded so AltGr chords that also register Left Control do not trigger
                // it. GetKey fires on every frame while held, unlike the GetKeyDown checks.
                if (Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.AltGr) && Input.GetKey("a"))
                {
                    this.graph.MoveInputFieldNext();
                }
            }
            // Checked even when the window is closed; CallEnter itself re-checks focus, pause and
            // open state.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                CallEnter();
            }
        }
        public void CallEnter()
        {
            // Only the terminal that is the current focused window reacts, so Enter cannot run
            // commands in several terminals at once.
            if (ReferenceEquals(FenetreFocusManager.GetCurrent(), this) && !VarG.modePause && IsOpen())
            {
                string EnterValue = this.graph.GetInputFieldText();
                // Any clip on the window source is stopped before the enter sound is played on a
                // duplicate.
                this.audioSourceFenetre.Stop();
                this.audioSourceFenetre.clip = null;
                PlayDuplicateAudio(BanqueSonore.instance.data.enterKey);
                // The text is stripped before the empty test, so input that strips to "" gets the
                // empty feedback. The field is cleared before the command is dispatched.
                EnterValue = MSG.StripString(EnterValue);
                this.graph.SetInputFieldText("");
                if (EnterValue != "")
                {
                    this.graph.DoEnterFeedback();
                    // SystemReCheck returns false, so every non-empty entry reaches ClavierCMD.
                    if (SystemReCheck(EnterValue) == false)
                    {
                        ClavierCMD(EnterValue);
                    }
                }
                else
                {
                    this.graph.DoEnterEmptyFeedback();
                }
            }
        }
        public bool SystemReCheck(string s)
        {
            return false;
        }
        public void AffErreur()
        {
            Aff("commandFalse", MSGcolor.grey);
        }
        public void ClavierCMD(string cmd)//_____CallSendCommande_____
        {
            if (StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).IsOn())
            {
                return;
            }

            // recup keeps the raw text for AfterClavierCMD; cmd is changed below.
            string recup = cmd;

            if (cmd != "")
            {
                // Only one trailing ';', '.' or ',' is removed: "help;;" becomes "help;".
                if (cmd.Substring(cmd.Length - 1, 1) == ";" || cmd.Substring(cmd.Length - 1, 1) == "." || cmd.Substring(cmd.Length - 1, 1) == ",")
                {
                    cmd = cmd.Remove(cmd.Length - 1, 1);//RETIRE LE ;
                }
            }
            // In parenthesis mode, "open(x)" becomes "open.x": ")" is dropped and "(" becomes ".".
            if (SavedSettingsOptions.parenthesisMode.ToBool())
            {
                cmd = cmd.Replace(")", "");
                cmd = cmd.Replace("(", ".");
            }

            // The stack trace is turned off for this single log line, then set to ScriptOnly
            // whatever it was before.
            Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);
            Debug.Log("CMD: " + cmd);
            Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.ScriptOnly);

            // CommandsOther is tried only when CommandsClassic returns false, and the error is
            // shown only when both return false.
            bool returnValue = CommandsClassic.ClavierCMD(cmd);
            if (!returnValue)
            {
                returnValue = CommandsOther.ClavierCMD(cmd);
            }
            if (!returnValue)
            {
                AffErreur();
            }
            // Runs even after an error and receives the original text, trailing punctuation
            // included. It does not run when input is locked.
            this.graph.AfterClavierCMD(recup);
        }
        public override void UpdateTimers()
        {
            // Polled each timer tick; the string is rebuilt only when the stored day differs from
            // the current one.
            if (IsOpen(false) && latestDayDisplayed != TimeManager.ABSTRACT_TIME.dateTime.DayOfYear)
            {
                OnDateChanged();
            }
        }
        public override void KeepKeyboardFocus()
        {
            // Focus is taken back only when the input field has lost it, which avoids reselecting
            // it every call.
            if (!this.graph.IsInputFieldFocused())
            {
                OnGiveKeyboardFocus();
            }
        }
        /// <summary>
        /// Unlocks and selects the field before CheckInputField runs, then lets the base class
        /// finish.
        /// </summary>
        public override void OnGiveKeyboardFocus()
        {
            this.graph.SetInputFieldReadOnly(false);
            this.graph.unfocusPanel.SetActive(false);
            this.graph.SelectInputField();
            this.graph.CheckInputField();
            base.OnGiveKeyboardFocus();
        }
        public override void OnKillKeyboardFocus()
        {
            // Mirrors OnGiveKeyboardFocus: read-only and panel shown before CheckInputField runs
            // and the base runs.
            graph.SetInputFieldReadOnly(true);
            this.graph.unfocusPanel.SetActive(true);
            this.graph.CheckInputField();
            base.OnKillKeyboardFocus();
        }
        public override void OnPupitreStatusChanged()
        {
            this.graph.CheckInputField();
        }
        public override void OnOpenStarted()
        {
            this.graph.SetInputFieldText("");
            this.UpdateEnergyDisplay();
            // Find returns null when no child has that name, hence the check. The last sibling is
            // drawn on top in Unity UI ordering.
            RectTransform re = (RectTransform)this.graph.transform.Find("commandes Input Caret");
            if (re != null)
            {
                re.SetAsLastSibling();
            }
            // Applies the current input-lock animation state when the window opens.
            OnStoryConstantChanged();
        }
        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
            this.graph.CheckInputField();
        }
        public override void OnCloseStarted(bool direct = false)
        {
            this.graph.CheckInputField();
        }
        /// <summary>
        /// Returning false keeps the terminal open through an Fenleren, while Raz_FromFenleren still clears
        /// its history.
        /// </summary>
        public override bool CanCloseOnFenleren()
        {
            return false;
        }

        public static void OnDNAchanged()
        {
            // Forwards the change to the three terminals (LP, PC_J, SC); each one ignores it
            // unless open.
            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LP).Private_OnDNAchanged();
            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC_J).Private_OnDNAchanged();
            ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).Private_OnDNAchanged();

        }
        private void Private_OnDNAchanged()
        {
            if (IsOpen())
            {
                // Plays the red animation if any DNA problem exists, otherwise green; nothing
                // happens when the adn object is hidden.
                if (this.graph.adn.activeInHierarchy)
                {
                    if (DnaProtocols.oneWith_DnaProblem)
                    {
                        this.graph.adn.GetComponent<Animator>().Play("adnRedAnim");
                    }
                    else
                    {
                        this.graph.adn.GetComponent<Animator>().Play("adnGreenAnim");
                    }
                }
            }
        }
        public override void OnMinimizedComplete()
        {
            base.OnMinimizedComplete();
            this.graph.CheckInputField();
        }
        public override void OnMaximizedComplete()
        {
            base.OnMaximizedComplete();
            this.graph.CheckInputField();
        }

        public static string RemoveWhitespace(string input)
        {
            // The buffer is sized to the input and j counts the kept characters, so " a b " gives
            // "ab". A null input throws on Length.
            int j = 0;
            int charCount = input.Length;
            char[] newString = new char[charCount];
            for (int i = 0; i < charCount; i++)
            {
                char ch = input[i];
                if (!char.IsWhiteSpace(ch))
                {
                    newString[j++] = ch;
                }
            }
            return new string(newString, 0, j);
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            // With null data, or no entry for this OS key, the current history text is left as it
            // is.
            if (data == null)
            {
                return;
            }

            if (data.terminalHistory.ContainsKey((int)this.osTarget))
            {
                this.graph.history.text = data.terminalHistory[(int)this.osTarget];
            }
        }
        public override void Raz_FromRestart()
        {
            // Fenleren calls this too, so history is cleared even though CanCloseOnFenleren keeps
            // the window open.
            this.graph.ClearAllHistory();
        }
        public override void Raz_FromFenleren()
        {
            Raz_FromRestart();
        }
    }
}
