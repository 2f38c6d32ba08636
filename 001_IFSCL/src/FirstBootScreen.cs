/*
 * Runs a console's first-boot sequence: a timeline plays, pauses at the login point for typed
 * input, then lists installed programs and jumps to a later marker. Keyboard input arrives through
 * the static ShortcutsTrigger, which forwards to the current console's screen only when no login
 * is set, the screen is active, and no report, pause, agenda wait or fade is in progress. Typed
 * letters build up in loginInput, capped at seven, and a matching name sets the login and plays
 * the timeline again. readyToInput gates all editing; Signal_BootLogin sets it, and Start and Raz
 * clear it.
 */
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using System.Collections;
using UnityEngine;

using System.Collections.Generic;
using TMPro;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL
{
    public class FirstBootScreen : MonoBehaviour, IKeys
    {
        public Pupitre pupitreLink;
        public PlayableDirector playableFirstBoot;
        public TextMeshProUGUI installProgramsListTXT, installProgramsTXT;
        public TextMeshProUGUI loginInput, loginInputBW;
        public AudioClip listingProgramSfx;
        /// <summary>
        /// While false, AddChar and RemoveChar do nothing, but CheckLogin still runs.
        /// </summary>
        bool readyToInput;
        private Coroutine displayProgramsInstallationCC;
        public TimelineAsset timelineAsset;
        /// <summary>
        /// Mirrors loginInput.text.Length after each add or remove, and is the value the
        /// seven-letter cap and the auto-check are measured against.
        /// </summary>
        public int totalChars_letters;

        void Awake()
        {
            // Start, every signal handler and the sound calls dereference this link, so the screen
            // must sit under a Pupitre in the hierarchy.
            pupitreLink = GetComponentInParent<Pupitre>();
        }

        void Start()
        {
            totalChars_letters = 0;
            pupitreLink.SetLogin(CharacterBase.none); //Reset after previous launch
            loginInput.text = "";
            installProgramsListTXT.text = "";
            installProgramsTXT.text = "";
            readyToInput = false;

            CutsceneTrackManager.AssignBindings(playableFirstBoot, timelineAsset, false);

        } // Start()

        /// <summary>
        /// The listing coroutine is stopped before the object is hidden, so no further list text or
        /// sounds are appended.
        /// </summary>
        public void Raz()
        {
            if (displayProgramsInstallationCC != null)
                StopCoroutine(displayProgramsInstallationCC);

            gameObject.SetActive(false);
            readyToInput = false;
        }

        public void AddChar(char _char)
        {
            if (readyToInput)
            {

                // A press at seven letters adds nothing, but the check below still runs on it.
                if (totalChars_letters < 7)
                {
                    loginInput.text += _char.ToString();
                    totalChars_letters = loginInput.text.Length;
                    BanqueSonore.PlayOneShot_Interface(
                        BanqueSonore.instance.data.scipioLetterAdd,
                        pupitreLink.infos.osTarget);
                }

                // Checks run without the cancel flag, so a mismatch here stays silent. A correct
                // name logs in without Enter: "JEREMY" matches at six letters and "JEREMIE" at
                // seven.
                if (totalChars_letters == 6 || totalChars_letters == 7)
                    CheckLogin(false);

            }
        }

        /// <summary>
        /// Only A–Z are read. Each letter is added as the first character of its KeyCode name, so
        /// KeyCode.J adds 'J'.
        /// </summary>
        private static KeyCode[] desiredKeys = new KeyCode[] {
        KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.F, KeyCode.G, KeyCode.H,
        KeyCode.I, KeyCode.J, KeyCode.K, KeyCode.L, KeyCode.M, KeyCode.N, KeyCode.O, KeyCode.P,
        KeyCode.Q, KeyCode.R, KeyCode.S, KeyCode.T, KeyCode.U, KeyCode.V, KeyCode.W, KeyCode.X,
        KeyCode.Y, KeyCode.Z,
    };

        public static void ShortcutsTrigger()
        {
            if (Pupitre.GetCurrentlyUsed() != null
                && Pupitre.GetCurrentlyUsed().login == CharacterBase.none
                && Pupitre.GetCurrentlyUsed().firstBootScreen
                && Pupitre.GetCurrentlyUsed().firstBootScreen.gameObject.activeSelf)
            {
                // Input is ignored while a user report is open and not yet submitting, or while
                // any pause flag or the agenda waiting time is set.
                if ((UserReportingScript.instance
                     && UserReportingScript.instance.CurrentUserReport != null
                     && !UserReportingScript.instance.IsSubmitting())
                    || VarG.modePauseRebootFENLEREN || VarG.modePause || AgendaDisplay.instance.isWaitingTime)
                    return;

                if (FadeManager.IsFadingScreen())
                    return;

                Pupitre.GetCurrentlyUsed().firstBootScreen.OnKeyboardShortcuts();
            }
        } // ShortcutsTrigger()

        public void OnKeyboardShortcuts()
        {
            // Backspace/Delete and Enter return early, so a letter pressed in the same frame is
            // not also added.
            if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Delete))
            {
                RemoveChar();
                return;
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                CheckLogin();
                return;
            }

            // Several letters pressed in one frame are added in this array's alphabetical order,
            // not the order they were pressed.
            foreach (KeyCode k in desiredKeys)
            {
                if (Input.GetKeyDown(k))
                {
                    AddChar((k.ToString()[0]));
                }
            }
        } // OnKeyboardShortcuts()
        #region Cutscene
        public void Signal_CompleteFirstBoot()
        {
            pupitreLink.ConfirmBoot(false);
        }

        /// <summary>
        /// Clears any earlier login and text, then pauses the director before enabling input.
        /// Playback continues only when CheckLogin finds a match and calls Play.
        /// </summary>
        public void Signal_BootLogin()
        {
            Debug.Log("Signal_ReadyToLogin");
            totalChars_letters = 0;
            pupitreLink.SetLogin(CharacterBase.none);
            loginInput.text = "";
            playableFirstBoot.Pause();
            readyToInput = true;
        }
        public void Signal_LoopToInstall()
        {
            playableFirstBoot.Resume();
        }

        public void Signal_InstallPrograms()
        {
            Debug.Log("Signal_InstallProgramsReady");
            // Stops an earlier run so two listings never write to the same text fields at once.
            if (displayProgramsInstallationCC != null)
                StopCoroutine(displayProgramsInstallationCC);

            displayProgramsInstallationCC =
                        StartCoroutine(DisplayProgramsInstallation());
        }

        IEnumerator DisplayProgramsInstallation()
        {
            installProgramsListTXT.text = "";
            installProgramsTXT.text = MSG.GetWord("installPrograms") + "(-)";

            List<string> allReadyInstalled = new List<string>();
            int i = 0;
            int j = 0;
            // The first pass counts distinct translated names of installed programs into j, the
            // total shown in the counter. For example, three installed programs where two share a
            // translated name give j = 2.
            foreach (var prg in pupitreLink.programs)
            {
                if (prg.installed && !allReadyInstalled.Contains(prg.GetFenetre_TranslatedName()))
                {
                    allReadyInstalled.Add(prg.GetFenetre_TranslatedName());
                    j++;
                }
            } // Count the programs to install

            string prgNames = "";
            foreach (var name in allReadyInstalled)
            {
                prgNames = prgNames + name + " | ";
            }
            Debug.Log("PRG: " + prgNames);
            // The list is emptied so the second pass can reuse it to skip duplicate names in the
            // same way.
            allReadyInstalled.Clear();

            for (int prg = 0; prg < pupitreLink.programs.Count; prg++)
            {
                if (pupitreLink.programs[prg].installed && !allReadyInstalled.Contains(pupitreLink.programs[prg].GetFenetre_TranslatedName()))
                {
                    // Each entry is written as a new lowercase line ending in "...". "OK" is
                    // appended after a 0.05–0.09 s delay, and the header then becomes i/j. Until
                    // the first entry completes, the header shows "(-)".
                    installProgramsListTXT.text += "\n" + pupitreLink.programs[prg].GetFenetre_TranslatedName().ToLower() + "...";
                    allReadyInstalled.Add(pupitreLink.programs[prg].GetFenetre_TranslatedName());
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.09f));

                    installProgramsListTXT.text += "OK";
                    i++;
                    installProgramsTXT.text = MSG.GetWord("installNativePrograms") + "(" + i + "/" + j + ")";
                    BanqueSonore.PlayOneShot_Interface(listingProgramSfx, pupitreLink.infos.osTarget);
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.02f, 0.04f));
                }
            }

            string prgNamesAfterwards = "";
            foreach (var name in allReadyInstalled)
            {
                prgNamesAfterwards = prgNamesAfterwards + name + " | ";
            }
            Debug.Log("PRG_AFTERWARDS: " + prgNamesAfterwards);
            yield return new WaitForSeconds(1.5f);

            // Only the first root track is searched, for a marker whose ToString contains
            // "DestinationComplete". The director seeks to that marker's time, rebuilds the graph
            // and plays. If no marker matches, the timeline is left where it is.
            foreach (IMarker a in (playableFirstBoot.playableAsset as TimelineAsset).GetRootTrack(0).GetMarkers())
            {
                if (a.ToString().Contains("DestinationComplete"))
                {
                    Debug.Log("found destinationComplete");
                    playableFirstBoot.time = a.time;
                    playableFirstBoot.RebuildGraph();
                    playableFirstBoot.Play();
                    break;
                }
            }
        } // DisplayProgramsInstallation()

        #endregion

        public void CheckLogin(bool _withCancel = true)
        {
            // The input is lowercased and stripped of underscores, so "JEREMIE" becomes "jeremie".
            // It is then compared with fixed spellings and with the translated name as an exact
            // string.
            string trueValue = loginInput.text.ToLower().Replace("_", "");
            Debug.Log("checking.. " + trueValue);
            if (trueValue == "jeremie"
                || trueValue == "jérèmie"
                || trueValue == "jerémie"
                || trueValue == "jérémie"
                || trueValue == "jeremy"
                || trueValue == VarG.jeremie.nomTraduit
                )
            {
                // The normalised name replaces the typed text in both the main field and the BW
                // field.
                loginInput.text = trueValue;
                loginInputBW.text = trueValue;
                pupitreLink.SetLogin(CharacterBase.jeremie);
                BanqueSonore.PlayOneShot_Interface(
                BanqueSonore.instance.data.scipioLetterAdd,
                pupitreLink.infos.osTarget);
                playableFirstBoot.Play();
            }
            else if (_withCancel)
            {
                // The error sound and the thought bubble appear only for explicit checks such as
                // Enter, because the automatic six- and seven-letter checks pass false.
                BanqueSonore.PlayOneShot_Interface(
                       BanqueSonore.instance.data.scipioError,
                       pupitreLink.infos.osTarget);
                BubbleThoughtManager.Call(BubbleT.criticalError);
            }
        }

        public void RemoveChar()
        {
            if (readyToInput)
            {

                // The guard keeps Remove from running on an empty string, where index -1 would
                // throw.
                if (totalChars_letters > 0)
                {
                    loginInput.text = loginInput.text.Remove((loginInput.text.Length) - 1, 1);
                    totalChars_letters = loginInput.text.Length;
                    BanqueSonore.PlayOneShot_Interface(
                    BanqueSonore.instance.data.scipioLetterRemove,
                    pupitreLink.infos.osTarget);
                }
            }
        }
    }
}
