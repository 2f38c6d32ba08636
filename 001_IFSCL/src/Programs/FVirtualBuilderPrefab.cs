/*
 * Builds a text log one line at a time: AddLine queues lines, StartCR empties the display and
 * starts the typing timer, and each timer reach in Update appends the oldest queued line, while
 * StopCR stops the timer and drops pending lines.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public class FVirtualBuilderPrefab : FContentPrefab
    {
        public TextMeshProUGUI textInfo;
        /// <summary>
        /// Queue of pending lines, consumed from the front so lines appear in the order they were
        /// added.
        /// </summary>
        public List<string> linesToAdd = new List<string>();
        public MainTimer T_typing = new MainTimer(0.1f);
        public TextMeshProUGUI currentBuildTxt;
        public TextMeshProUGUI[] namesTXT;
        public Animator animator;
        public TextMeshProUGUI readyTxt;

        /// <summary>
        /// The display indicators for the build steps.
        /// </summary>
        public Image[] buildStepIndicator;
        public InfiniteWaitBar infiniteWaitBar;
        public InfiniteWaitBar[] infiniteWaitBarSeparated;
        public Sprite indicatorAdded;
        public Sprite indicatorReady;
        public AudioSource audioSourceBuildingLoop;

        /// <summary>
        /// Adds a given text to the <see cref="linesToAdd"/> list.
        /// </summary>
        public void AddLine(string l)
        {
            linesToAdd.Add(l);
        }

        /// <summary>
        /// Lays the resume text out again after RefreshResume has rewritten its lines.
        /// </summary>
        public void UpdateSize()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(textInfo.rectTransform);
        }

        public void StopCR()
        {
            T_typing.Stop();
            linesToAdd.Clear();
        }

        void Update()
        {
            if (VarG.modePause || RAZ.restarting)
                return;
            if (!GameScene.initEnd)
                return;
            // At most one line is appended per reach; when the queue is empty nothing is written
            // for that reach.
            if (T_typing.IncrementReach())
            {
                if (linesToAdd.Count > 0)
                {
                    // Text is appended, never replaced, so the display keeps every line since the
                    // last StartCR.
                    textInfo.text += linesToAdd[0];
                    linesToAdd.RemoveAt(0);
                }
            }
        }

        public void StartCR()
        {
            // Only the display is cleared; lines already queued remain and are typed after
            // restart.
            textInfo.text = "";
            T_typing.Start();
        }

        void Start() { readyTxt.text = MSG.GetWord("ready"); }
    }
}
