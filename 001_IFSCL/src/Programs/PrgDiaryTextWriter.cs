/*
 * A program window that forwards its open, close, focus and shortcut events to the
 * FDiaryTextWriterPrefab in graph, and keeps the toolbar's diary hint in step with whether a diary
 * text is waiting to be written. Initialisation must run before anything else, since it fetches
 * graph from the window object and resets both static events. Load_Param_FromSavegame restores the
 * pending diary by UUID for the current OS target, then shows or hides the date input. The static
 * OnOpenSaveWindow and OnSaveComplete raise events that subscribers elsewhere attach to.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using IFSCL.Save;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public class PrgDiaryTextWriter : ProgramsF
    {
        public FDiaryTextWriterPrefab graph;

        public delegate void OnOpeningSaveWindowDelegate();
        public static event OnOpeningSaveWindowDelegate OpenSaveWindowDelegate;

        public delegate void OnSaveCompleteDelegate();
        public static event OnSaveCompleteDelegate SaveCompleteDelegate;

        public PrgDiaryTextWriter(params object[] args) : base(args)
        {
        }

        /// <summary>
        /// Hands the file, which may be null, to graph first. It then turns the toolbar hint on for
        /// a non-null file and off for null.
        /// </summary>
        public void SetNewTextToWrite(TextDiaryFile _textDiaryFile)
        {
            graph.SetNewTextToWrite(_textDiaryFile);

            if (_textDiaryFile == null)
            {
                PupitrePc.instance.toolbar.SetupHintToUseDiary(false);
                return;
            }

            PupitrePc.instance.toolbar.SetupHintToUseDiary(true);
        }

        /// <summary>
        /// True while graph holds a diary text, for example after SetNewTextToWrite was given a
        /// non-null file.
        /// </summary>
        public bool HasDiaryInProgress()
        {
            return graph.diaryToWrite != null;
        }

        public override void OnKeyboardShortcuts()
        {
            // Shortcuts reach graph only while IsOpen(true) holds.
            if (IsOpen(true))
            {
                graph.OnKeyboardShortcuts();
            }
        }

        public override void OnGiveKeyboardFocus()
        {
            graph.OnGiveKeyboardFocus();
            base.OnGiveKeyboardFocus();
        }
        public override void OnKillKeyboardFocus()
        {
            graph.OnKillKeyboardFocus();
            base.OnKillKeyboardFocus();
        }

        public override void OnOpenFinished()
        {
            graph.OnOpenFinished();
            base.OnOpenFinished();
        }

        public override void OnOpenStarted()
        {
            graph.OnOpenStarted();
            // Opening the window turns the toolbar hint off, even if a diary is pending.
            PupitrePc.instance.toolbar.SetupHintToUseDiary(false);
        }

        public override void OnCloseStarted(bool direct = false)
        {
            // Starting a close and finishing a close both hide the date input, with different
            // first arguments.
            graph.HideDateInput(false, false);
        }

        public override void OnCloseFinished()
        {
            graph.HideDateInput(true, false);
            base.OnCloseFinished();
        }

        public override void OnOpenCall()
        {
            graph.HideDateInput(true, false);
        }

        // creation override
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            // Setting the events to null drops any subscribers added before this call.
            // Subscriptions must therefore be made after Initialisation.
            OpenSaveWindowDelegate = null;
            SaveCompleteDelegate = null;
            graph = fenetreGameObject.GetComponent<FDiaryTextWriterPrefab>();
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            // With null data nothing is restored, and the hint is left as it was.
            if(data == null)
                return;

            // Only LP and PC_J read a stored UUID. A stored empty UUID leaves graph's current
            // diary in place. Other targets skip this step but still run the date-input and hint
            // steps below.
            switch (osTarget)
            {
                case OSTarget.LP:
                    if(data.diaryToWriteLP != "")
                        graph.SetNewTextToWrite(TextDiaryFile.GetFileByUUID(data.diaryToWriteLP));
                    break;
                case OSTarget.PC_J:
                    if (data.diaryToWritePC != "")
                        graph.SetNewTextToWrite(TextDiaryFile.GetFileByUUID(data.diaryToWritePC));
                    break;
            }

            Debug.Log("diary: " + graph.diaryToWrite + " | IsOpen() = " + IsOpen(false));

            // The date input is shown only when a diary is pending and the window is open. In
            // every other case it is hidden.
            if(graph.diaryToWrite != null && IsOpen(false))  
                graph.DisplayDateInput(true);
            else  
                graph.HideDateInput(true, false);
            

            // The hint follows the saved flag, not whether a diary was just restored.
            if (data.diaryHintEnabled)
                PupitrePc.instance.toolbar.SetupHintToUseDiary(true);
            else
                PupitrePc.instance.toolbar.SetupHintToUseDiary(false);
        }

        //reinit
        public override void Raz_FromRestart()
        {
            //display
            graph.RazFromRestart();
        }

        public override void CloseWinOnCondition()
        {
            // While the save mini window is active, closing is refused and a grey message is shown
            // instead.
            if (graph.miniWindowSave.gameObject.activeSelf)
            {
                Aff("fermetureIndispo", MSGcolor.grey);
                return;
            }

            CloseWin(false);
        }

        public void OnDiaryExitEnd()
        {
            graph.OnDiaryExitEnd();
        }

        /// <summary>
        /// Has the same effect as SetNewTextToWrite(null): graph is cleared and the hint goes off.
        /// </summary>
        public void FlashbackRemoveTempWrite()
        {
            graph.SetNewTextToWrite(null);
            PupitrePc.instance.toolbar.SetupHintToUseDiary(false);
        }

        public void OnDiaryWritingComplete()
        {
            graph.FillDay();
        }

        public static void OnOpenSaveWindow()
        {
            // With no subscribers this only logs and returns. Otherwise every subscriber is
            // invoked in turn.
            if (OpenSaveWindowDelegate == null) { Debug.Log("OnOpenSaveWindowDelegate has NO DELEGATE"); return; }
            else Debug.Log("OnOpenSaveWindowDelegate has DELEGATE");

            if (OpenSaveWindowDelegate != null)
                OpenSaveWindowDelegate();
        }

        public static void OnSaveComplete()
        {
            // Uses the same null check, logging and invocation as OnOpenSaveWindow, but for the
            // save-complete event.
            if (SaveCompleteDelegate == null) { Debug.Log("SaveCompleteDelegate has NO DELEGATE"); return; }
            else Debug.Log("SaveCompleteDelegate has DELEGATE");

            if (SaveCompleteDelegate != null)
                SaveCompleteDelegate();
        }
    }
}
