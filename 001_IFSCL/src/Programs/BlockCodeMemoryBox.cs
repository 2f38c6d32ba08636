/*
 * A Unity component that lets the player fill a small set of code-block slots, shows their total
 * memory cost on a gauge against a limit, and runs a timed simulation that checks the slots
 * against the blocks of the target software. Config loads the software and its memory limit, and
 * refills the slots only when that software needs revision. SetCodeBlock edits one slot and
 * redraws through UpdateText. SimulateBlockCodes starts the Simulation coroutine, which ends
 * either in its own success path or in CancelSim; SaveStructure succeeds only after a successful
 * run, and RazStructure stops any run and clears all state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class BlockCodeMemoryBox : MonoBehaviour
    {
        public Animator animator;
        public GameObject[] boxes;
        public GameObject[] baseBoxes;

        public RectTransform resizableTxtContainer;

        public Image gauge;
        public TextMeshProUGUI gaugeQuantityTXT;
        public Image gaugeGradientBG;

        public Image[] cerclons;
        public FContentPrefab program;
        public GameObject gradientWarning;

        public SoftwareCode software;

        public Color[] greens, reds;

        [HideInInspector]
        public bool isSimulating = false;
        /// <summary>
        /// Handle of the running Simulation coroutine, kept so RazStructure can stop it; it is not
        /// cleared when the coroutine finishes.
        /// </summary>
        public Coroutine sim;
        [HideInInspector]
        public bool simulateSuccessful = false;

        [SerializeField]
        public int maxQuantity = 95;
        /// <summary>
        /// Slot contents; the array length is the number of slots, SetCodeBlock rejects ids outside
        /// it, and UpdateText writes to boxes at the same indexes.
        /// </summary>
        public CodeBlockType[] codeBlockTypes = new CodeBlockType[3];

        #region Calc and Total

        /// <summary>
        /// Cost in Kbits of one block: the structural types cost 0, and any type not listed costs
        /// 30. For example, CUSTOM_INPUT, AUTOMATOR and TOWER_ANALYSIS give 15 + 40 + 45 = 100,
        /// which is over the default limit of 95.
        /// </summary>
        public static int GetCodeBlockSize(CodeBlockType block)
        {
            if (IsForgettableBlock(block))
                return 0;

            switch (block)
            {
                case CodeBlockType.CUSTOM_INPUT:
                    return 15;
                case CodeBlockType.AUTOMATOR:
                    return 40;

                case CodeBlockType.USER_AFFECT:
                    return 15;
                case CodeBlockType.TOWER_ANALYSIS:
                    return 45;
                case CodeBlockType.DETECTION_THREAD:
                    return 20;
                default:
                    return 30;
            }
        }

        /// <summary>
        /// Sums the block costs, so an empty array or slots holding only forgettable types give 0.
        /// </summary>
        public int GetTotalQuantityFromBlocks(CodeBlockType[] codeBlockList)
        {
            int count = 0;
            foreach (CodeBlockType block in codeBlockList)
            {
                count += GetCodeBlockSize(block);
            }
            return count;
        }
        #endregion

        #region Utils
        /// <summary>
        /// These four types cost no memory, Config does not place them in slots, and the simulation
        /// skips them.
        /// </summary>
        public static bool IsForgettableBlock(CodeBlockType block)
        {
            return block == CodeBlockType.EMPTY || block == CodeBlockType.INITIALIZATION || block == CodeBlockType.MAIN_CORE || block == CodeBlockType.TERMINATE;
        }
        #endregion

        #region Memory Methods

        public void Show()
        {
            gameObject.SetActive(true);
            gradientWarning.SetActive(false);
            animator.Play("BlockCodeMemoryBoxAppear");
            program.PlayOneShot(BanqueSonore.instance.data.macro_showSoftware);
        }

        public void Config(SoftwareCode softwareCode)
        {
            software = softwareCode;
            maxQuantity = softwareCode.GetExpectedMemoryLimit();

            // For any other coding status the slots keep their current contents.
            if (software.codingStatus != CodingStatus.needsRevision)
                return;

            codeBlockTypes = new CodeBlockType[3];

            int count = 0;
            // Non-forgettable blocks fill consecutive slots from 0, and each call redraws and
            // plays a sound. With more blocks than slots, SetCodeBlock refuses the extra ids with
            // the blockNumTooHigh message.
            foreach (var cb in software.codeBlocks.Where(scb => !IsForgettableBlock(scb.blockType)))
            {
                SetCodeBlock(count, cb.blockType);
                count++;
            }
        }

        public bool SetCodeBlock(int id, CodeBlockType codeBlock)
        {
            // Edits are refused while a simulation runs or while the console takes text input, so
            // the slots cannot change during a check.
            if (isSimulating)
            {
                program.logicAction.AffSentence("anotherActionIsAlreadyInProgress", MSGcolor.grey);
                return false;
            }
            if (ProgramsF.GetAByOS<PrgConsoleCode>(program.osTarget).graph.IsInputtingText())
            {
                program.logicAction.AffSentence("anotherActionIsAlreadyInProgress", MSGcolor.grey);
                return false;
            }
            if (id < 0)
            {
                program.logicAction.AffSentence("blockNumTooLow", MSGcolor.grey);
                return false;
            }
            if (id >= codeBlockTypes.Length)
            {
                program.logicAction.AffSentence("blockNumTooHigh", MSGcolor.grey);
                return false;
            }
            // Fills the [X] and [NUM] placeholders of the message template with the block type and
            // the slot index.
            program.logicAction.AffMultiple(MSG.GetSentence("setCodeBlockX_AT_NUM").Replace("[X]", codeBlock.ToString()).Replace("[NUM]", id.ToString()), MSGcolor.blue);
            codeBlockTypes[id] = codeBlock;
            UpdateText(id);
            program.PlayOneShot(BanqueSonore.instance.data.macro_startCompil);
            return true;
        }

        public void SimulateBlockCodes()
        {
            if (isSimulating)
            {
                program.logicAction.AffSentence("anotherActionIsAlreadyInProgress", MSGcolor.grey);
                return;
            }
            if (ProgramsF.GetAByOS<PrgConsoleCode>(program.osTarget).graph.IsInputtingText())
            {
                program.logicAction.AffSentence("anotherActionIsAlreadyInProgress", MSGcolor.grey);
                return;
            }
            if (software == null)
            {
                MSG.AffDebugInfo("software is null but shouldn't");
                return;
            }

            // The flag is set before the coroutine starts, so further calls are refused until the
            // run ends or is cancelled.
            isSimulating = true;
            program.PlayOneShot(BanqueSonore.instance.data.macro_simStart);
            ProgramsF.GetAByOS<PrgConsoleCode>(program.osTarget).AddSimulateIntro();
            sim = StartCoroutine(Simulation());
        }

        private IEnumerator Simulation()
        {
            ProgramsF.GetAByOS<PrgLecteurFD>(program.osTarget).graph.StartSim();

            // The base boxes animate one after another, 0.1 s apart, before any check runs.
            foreach (GameObject box in baseBoxes)
            {
                box.GetComponentInChildren<Animator>().Play("CodeBlockPreviewSim", 0, 0);
                yield return new WaitForSeconds(0.1f);
            }

            // The memory check comes first, so an overloaded layout fails before any block is
            // compared.
            if (GetTotalQuantityFromBlocks(codeBlockTypes) > maxQuantity)
            {
                CancelSim(AnomalyString.codeBlockMemoryOverload);
                yield break;
            }

            List<CodeBlockType> simulatedBlocks = new List<CodeBlockType>();
            int boxIndex = 0;
            // Walks the software's blocks in order and skips the same four types as
            // IsForgettableBlock. Each remaining block plays the animation on the next box, so
            // boxes must have at least as many entries as there are such blocks.
            foreach (SoftwareBlockCode cb in software.codeBlocks)
            {
                if (cb.blockType == CodeBlockType.INITIALIZATION || cb.blockType == CodeBlockType.MAIN_CORE || cb.blockType == CodeBlockType.EMPTY || cb.blockType == CodeBlockType.TERMINATE)
                    continue;

                simulatedBlocks.Add(cb.blockType);
                boxes[boxIndex].GetComponentInChildren<Animator>().Play("CodeBlockPreviewSim", 0, 0);
                boxIndex++;
                ProgramsF.GetAByOS<PrgConsoleCode>(program.osTarget).AddSimulateBlockCode(cb.blockType);
                program.PlayOneShot(BanqueSonore.instance.data.macro_simWin);
                yield return new WaitForSeconds(0.25f);
            }

            foreach (CodeBlockType blockType in simulatedBlocks)
            {
                // Each block type the software uses must appear in the slots exactly once. With
                // software blocks AUTOMATOR and USER_AFFECT and slots [AUTOMATOR, AUTOMATOR,
                // USER_AFFECT], AUTOMATOR is counted twice and the run is cancelled. Slot types
                // the software does not use are not checked here.
                if (codeBlockTypes.Where(x => x == blockType).ToArray().Length != 1)
                {
                    CancelSim(AnomalyString.codeBlockMissingOrDuplicate);
                    yield break;
                }
                ProgramsF.GetAByOS<PrgConsoleCode>(program.osTarget).AddSimulateBlockCodeCheck(blockType);
                yield return new WaitForSeconds(0.5f);
            }

            // Success path: reports the end, clears the running flag, marks the run successful and
            // resets every box animation.
            ProgramsF.GetAByOS<PrgConsoleCode>(program.osTarget).AddSimulateEnd();
            program.PlayOneShot(BanqueSonore.instance.data.macro_simLine);
            isSimulating = false;
            simulateSuccessful = true;
            MSG.Aff("codeBlockSimSuccess", program.osTarget, MSGcolor.blue);
            PrgResolve.ExecutionMultiple(program.osTarget, "green", program.logicAction.GetFenetreConfig());

            foreach (GameObject box in boxes)
            {
                box.GetComponentInChildren<Animator>().Play("CodeBlockPreviewChange", 0, 0);
            }
            foreach (GameObject box in baseBoxes)
            {
                box.GetComponentInChildren<Animator>().Play("CodeBlockPreviewChange", 0, 0);
            }

            ProgramsF.GetAByOS<PrgLecteurFD>(program.osTarget).graph.EndSim();
        }

        /// <summary>
        /// Shared failure exit for Simulation, which stops right after calling it. It reports the
        /// anomaly, clears both flags, resets the box animations and ends the reader's simulation,
        /// as the success path does.
        /// </summary>
        public void CancelSim(AnomalyString ano)
        {
            program.PlayOneShot(BanqueSonore.instance.data.macro_simFail);
            program.logicAction.CompositeAnomaly(ano);

            isSimulating = false;
            simulateSuccessful = false;

            foreach (GameObject box in boxes)
            {
                box.GetComponentInChildren<Animator>().Play("CodeBlockPreviewChange", 0, 0);
            }
            foreach (GameObject box in baseBoxes)
            {
                box.GetComponentInChildren<Animator>().Play("CodeBlockPreviewChange", 0, 0);
            }

            ProgramsF.GetAByOS<PrgLecteurFD>(program.osTarget).graph.EndSim();
        }

        public bool SaveStructure()
        {
            // Returns false without a message while a simulation is still running.
            if (isSimulating)
            {
                return false;
            }

            if (simulateSuccessful == false)
            {
                MSG.Aff("successfulSimMissing", program.osTarget, MSGcolor.grey);
                return false;
            }
            MSG.Aff("codeBlockSaveSuccess", program.osTarget, MSGcolor.blue);
            return true;
        }

        public void RazStructure()
        {
            // Stopping the coroutine skips its own ending, so a run in progress has its flag
            // cleared and the reader's simulation ended here instead.
            if (sim != null)
                StopCoroutine(sim);
            if (isSimulating)
            {
                isSimulating = false;
                ProgramsF.GetAByOS<PrgLecteurFD>(program.osTarget).graph.EndSim();
            }

            gameObject.SetActive(false);
            software = null;
            // Clears the slots but keeps the same slot count.
            codeBlockTypes = new CodeBlockType[codeBlockTypes.Length];

            simulateSuccessful = false;
        }

        #endregion

        #region Visual

        /// <summary>
        /// A fromID of -1 means no box plays the change animation. Each label is written as
        /// index_TYPE, for example 1_AUTOMATOR.
        /// </summary>
        public void UpdateText(int fromID = -1)
        {
            int i = 0;
            foreach (CodeBlockType block in codeBlockTypes)
            {
                boxes[i].GetComponentInChildren<TextMeshProUGUI>().text = i.ToString() + "_" + block.ToString();
                i++;
            }

            if (fromID != -1)
                boxes[fromID].GetComponentInChildren<Animator>().Play("CodeBlockPreviewChange", 0, 0);
            int totalQuantity = GetTotalQuantityFromBlocks(codeBlockTypes);

            gaugeQuantityTXT.text = totalQuantity.ToString() + "/" + maxQuantity.ToString() + "Kbits";

            // The fill is the share of the limit, for example 60 / 95 ≈ 0.63; when the total is
            // over the limit the ratio goes above 1, and Unity clamps fillAmount to 1.
            gauge.fillAmount = totalQuantity / (float)maxQuantity;
            bool overTheLimit = totalQuantity > maxQuantity;
            SetGaugeWarning(overTheLimit);
        }

        /// <summary>
        /// Index 0 colours the circles and the quantity text, and index 1 the gradient background,
        /// so greens and reds each need at least two entries.
        /// </summary>
        private void SetGaugeWarning(bool toRed)
        {
            if (toRed)
            {
                foreach (Image cerclon in cerclons)
                {
                    cerclon.color = reds[0];
                }
                gaugeQuantityTXT.color = reds[0];
                gaugeGradientBG.color = reds[1];
            }
            else
            {
                foreach (Image cerclon in cerclons)
                {
                    cerclon.color = greens[0];
                }
                gaugeQuantityTXT.color = greens[0];
                gaugeGradientBG.color = greens[1];
            }
            gradientWarning.SetActive(toRed);
        }

        #endregion
    }
}
