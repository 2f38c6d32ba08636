/*
 * Models the source code of each in-game program as an ordered list of code blocks, a generated
 * text listing of those blocks, a count of issues spread over the blocks, and a coding status that
 * moves as the player works on it. Each constructor call registers the new instance in the static
 * list. PRE_LOAD rebuilds that list from fixed definitions, and Generation or a save load fills in
 * the content. Generation fills block content first, then random issues, then the main listing.
 * That order lets the listing's block highlights reflect the issue counts. Status changes go
 * through SetCodingStatus, which clears all block issues when a program becomes ready to compile
 * or sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
    public class SoftwareCode
    {

        public readonly string nom;
        public readonly bool securedByMasterCode;
        [TextArea(5, 17)]
        public string codeContent = "";
        public CodingStatus codingStatus;
        public readonly CdContentType codeType;
        public readonly ProgramLangage langage;
        
        public int revisionNumber = 100; 
        /// <summary>
        /// Index, within the lines of codeContent, of each block entry, in the same order as
        /// codeBlocks; UpdateCodeContentMarks relies on that order matching.
        /// </summary>
        public int[] blockLineNumsInMain = new int[9]; 
 
        public DateTime creationDate;
        public DateTime lastEditDate;

        /// <summary>
        /// Ordered as INITIALIZATION, the custom blocks, TERMINATE, then EMPTY blocks until there
        /// are at least nine.
        /// </summary>
        public readonly List<SoftwareBlockCode> codeBlocks;

        public bool loadedOnce;
        
        /// <summary>
        /// the needed amount of retakes to clean code before publication (progression of publication);
        /// </summary>
        public int totalRetakesNeeded = 0;

        public SoftwareCode(CdContentType _codeType, ProgramLangage _langage, CodeBlockType[] customBlocks, bool securedByMasterC)
        {
            nom = _codeType.ToString();
            langage = _langage;
            codeType = _codeType;
            codingStatus = CodingStatus.readyToStructure;
            codeBlocks = new List<SoftwareBlockCode>() { new SoftwareBlockCode(_langage, CodeBlockType.INITIALIZATION, false) };

            // Placeholder creation date; LoadSoftwareCode overwrites both dates from the save.
            creationDate = new DateTime(1994, 6, 6);
            lastEditDate = creationDate;
            loadedOnce = false;
            securedByMasterCode = securedByMasterC;

            foreach (CodeBlockType cbt in customBlocks)
            {
                codeBlocks.Add(new SoftwareBlockCode(_langage, cbt, false));
            }
            codeBlocks.Add(new SoftwareBlockCode(_langage, CodeBlockType.TERMINATE, false));

            // Pads up to nine blocks; with more than seven custom blocks nothing is padded.
            while (codeBlocks.Count < 9)
                codeBlocks.Add(new SoftwareBlockCode(_langage, CodeBlockType.EMPTY, false));

            // During play, content is not generated here; DelayedContentGeneration or a save load
            // fills it later. Outside play mode, it is generated at once.
            if (Application.isPlaying)
            {
                liste.Add(this);
            }
            else
            {
                Generation();
                liste.Add(this);
            }
        }

        public string GetLanguageName()
        {
            return langage.ToString();

        }
        public string GetTranslatedName()
        {
            return nom;
        }

        public void Generation()
        {
            // Issues are generated before the main listing so that UpdateCodeContentMarks, run at
            // its end, colours blocks by their fresh issue counts.
            GenerateCodeBlockContent();
            GenerateCodeIssues();
            GenerateMainCodeContent();
        }
        public void GenerateCodeBlockContent()
        {
            foreach (SoftwareBlockCode sbc in codeBlocks)
            {
                // Each block gets a fresh seed for its own type, replacing any earlier content.
                BlockCodeSeed seed = new BlockCodeSeed(true, sbc.blockType);
                sbc.GenerateContent_FromSeed(seed);
            }
        }
        public void GenerateMainCodeContent()
        {
            string listContent = "";
            foreach (SoftwareBlockCode sbc in codeBlocks)
            {
                // EMPTY blocks get a plain line with no mark or colour tags, so later colour swaps
                // leave them unchanged.
                if (sbc.blockType != CodeBlockType.EMPTY)
                    listContent += "<mark=#4683BC20><color=#82AFD9>" + MSG.GetWord("block") + "://" + sbc.blockType.ToString() + "</color></mark>\n";
                else
                    listContent += MSG.GetWord("block") + "://" + MSG.GetWord("empty") + "\n";
                listContent += "*******************************\n";
            }
             
            codeContent = "" +
            "*******************************\n" +
            "//\n" +
            "//" + MSG.GetWord("block") + " - " + MSG.GetWord("foundXoccurences").Replace("[X]", "9") + "\n" +
            "//\n" +
            "******************************\n" +
            "//LIVEMODE: ENABLED\n" +
            "//LIST - " + MSG.GetWord("codeBlocks") + "\n" +
            "******************************\n" +
            "START()\n" +
            "striplines(true)\n" +
            "******************************\n" +
            listContent +
            "END()";
             
            // Records which lines hold a block entry. The header line also contains the block
            // word, but it is followed by " - " rather than "://", so only the listed blocks
            // match.
            string[] codeLines = codeContent.Split('\n');
            int idex = 0;
            blockLineNumsInMain = new int[9];
            for (int I = 0; I < codeLines.Length; I++)
            {
                if (codeLines[I].Contains(MSG.GetWord("block") + "://"))
                {
                    blockLineNumsInMain[idex] = I;
                    idex++;
                }
            }

            UpdateCodeContentMarks();
        }


        public int GetBlockLine_Num(int listID)
        {
            // Only logs; the array access below still runs.
            if (listID > codeBlocks.Count+1)
                MSG.AffCriticalInfo("trying to get blockLine number " + listID + ", higher than actual total of blockLines (" + codeBlocks.Count + ")");
            return blockLineNumsInMain[listID];
        }



        public void GenerateCodeIssues(int totalIssuesLeftToAssign = 10)
        {
            DebugLogList.LogSoftwareCode("generate code issues of " + codeType + " started");
            // Clears previous issues first, so a regeneration replaces the issue layout instead of
            // adding to it.
            foreach (SoftwareBlockCode sbc in codeBlocks)
            {
                sbc.FixAllIssues();
            }
            // With zero requested, the status is not re-evaluated, because the return comes before
            // AutoUpdateReadyToCompile_ReadyToCode.
            if (totalIssuesLeftToAssign == 0)
                return;

            int maxPerBlock = 5;
            if (3 * maxPerBlock < totalIssuesLeftToAssign)
                Debug.LogError("no enough maxPerBlock for total issues to assign");
            // Only non-empty blocks can receive issues. Because the constructor always adds
            // INITIALIZATION and TERMINATE, a single custom block is enough to reach three.
            CodeBlockType[] cbt = codeBlocks.Where(x => x.blockType != CodeBlockType.EMPTY).Select(x => x.blockType).ToArray();
            if (cbt.Length < 3)
            {
                Debug.LogError("no enough blocks to issued found");
                return;
            }

            // The shuffle decides which three blocks receive the issues.
            cbt.Shuffle();
            DebugLogList.LogSoftwareCode(cbt[0] + " | " + cbt[1] + " | " + cbt[2]);

            // The first two blocks get a random draw up to 5 while more than 5 remain, never so
            // low that the later blocks could not hold the rest; the third gets whatever is left.
            // Example: with 10 requested, rolls of 2 then 5 leave 3 for the third block, giving 10
            // in all.
            for (int i = 0; i < 3; i++)
            {
                SoftwareBlockCode sbc = codeBlocks.First(x => x.blockType == cbt[i]);
                int r = 0;

                // Totals of five or less all go to the first shuffled block. For example, with 4
                // requested, the first block gets 4 and the other two get 0.
                if (i < 2 && totalIssuesLeftToAssign > maxPerBlock)
                    r = UnityEngine.Random.Range(Mathf.Min(maxPerBlock, Mathf.Max(0, totalIssuesLeftToAssign - maxPerBlock * (2 - i))), maxPerBlock+1);
                else
                    r = totalIssuesLeftToAssign;
                totalIssuesLeftToAssign -= r;
                sbc.GenerateXIssues(r);

                DebugLogList.LogSoftwareCode("BlockType Has been issued " + r + " times : " + sbc.blockType);
            }
            // Moves readyToEdit to readyToCompile when no issues were placed, or readyToCompile
            // back to readyToEdit when some were.
            AutoUpdateReadyToCompile_ReadyToCode();
            DebugLogList.LogSoftwareCode("generate code issues total = "+GetTotalIssues_AllBlocks());
        }

        public void AutoUpdateReadyToCompile_ReadyToCode()
        {
            // Statuses other than these two are left untouched.
            if (codingStatus == CodingStatus.readyToEdit)
            {
                if (codeBlocks.Any(sbc=>sbc.GetTotalIssues()>0))
                    return;
                // Reached only with zero issues, so the issue clearing inside SetCodingStatus has
                // nothing to do here.
                SetCodingStatus(CodingStatus.readyToCompile);
                return;
            }
            if (codingStatus == CodingStatus.readyToCompile)
            {
                if (codeBlocks.Any(sbc => sbc.GetTotalIssues() > 0))
                    SetCodingStatus(CodingStatus.readyToEdit);
                return;
            }
        }


        /// <summary>
        /// RAZ save line, set games infos, set date
        /// </summary>
        public static void PRE_LOAD()
        {
            // The constructors below register themselves in liste, so their return values need not
            // be kept. The list then holds ten programs, and only the last two are secured by
            // master code.
            liste.Clear();
            liste.TrimExcess();
            new SoftwareCode(CdContentType.materAelita, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.USER_AFFECT, CodeBlockType.TOWER_ANALYSIS, CodeBlockType.CUSTOM_INPUT }, false);
            new SoftwareCode(CdContentType.supersonar, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.DETECTION_THREAD, CodeBlockType.TOWER_ANALYSIS, CodeBlockType.CUSTOM_INPUT}, false);
            new SoftwareCode(CdContentType.monoscan, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.DETECTION_THREAD, CodeBlockType.TOWER_ANALYSIS, CodeBlockType.CUSTOM_INPUT, CodeBlockType.SUPERLISTER }, false);
            new SoftwareCode(CdContentType.superscan, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.DETECTION_THREAD, CodeBlockType.TOWER_ANALYSIS, CodeBlockType.CUSTOM_INPUT, CodeBlockType.AUTOMATOR }, false);
            new SoftwareCode(CdContentType.reboot, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.USER_AFFECT, CodeBlockType.ENVIRONMENT_AFFECT, CodeBlockType.PROCESS_KILLER }, false);
            new SoftwareCode(CdContentType.antiXana, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.QUANTUM_DECOHERENCE, CodeBlockType.SWARM_BEHAVIOR, CodeBlockType.PROCESS_KILLER }, false);
            new SoftwareCode(CdContentType.marabounta, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.USER_AFFECT, CodeBlockType.ENVIRONMENT_AFFECT, CodeBlockType.SWARM_BEHAVIOR }, false);
            new SoftwareCode(CdContentType.securityBoot, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.COMBINAT_OPTIM, CodeBlockType.SYSTEM_CORE, CodeBlockType.CUSTOM_INPUT }, false);
            new SoftwareCode(CdContentType.enhancedRttp, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.NONLINEAR_DIMENSION, CodeBlockType.QUANTUM_SIM, CodeBlockType.BAYESIAN_INF }, true);
            new SoftwareCode(CdContentType.enhancedRttpMk2, ProgramLangage.jadeviper, new CodeBlockType[] { CodeBlockType.NONLINEAR_DIMENSION, CodeBlockType.QUANTUM_SIM, CodeBlockType.BAYESIAN_INF }, true);

        }
        public static readonly List<SoftwareCode> liste = new List<SoftwareCode>();


        /// <summary>
        /// Returns the first program with the matching type. Outside play mode it instead builds a
        /// throwaway program with a fixed block set, which the constructor also adds to liste.
        /// </summary>
        public static SoftwareCode GetByEnum(CdContentType _codeType, bool canBeNull = false)
        {
            if (!Application.isPlaying)
            {
                DebugLogList.LogSoftwareCode("temp software generated");
                return new SoftwareCode(_codeType, ProgramLangage.fortron, new CodeBlockType[] { CodeBlockType.DETECTION_THREAD, CodeBlockType.TOWER_ANALYSIS, CodeBlockType.CUSTOM_INPUT }, false);
            }

            if (liste == null || liste.Count==0)
                Debug.LogError("programCode list is empty");

            if (liste != null)
                foreach (SoftwareCode prg in liste.Where(prg => prg.codeType == _codeType))
                    return prg;

            // With canBeNull the missing case returns null silently, so callers must check for it.
            if (!canBeNull)
                Debug.LogError("couldn't find programCode of type " + _codeType);
            return null;
        }

        /// <summary>
        /// Rebuilds the list and generates content right away, unlike RAZ_fromRestart, which only
        /// rebuilds.
        /// </summary>
        public static void RAZ_duringGame()
        {
            PRE_LOAD();
            DelayedContentGeneration();
        }
        /// <summary>
        /// RAZ save line, set games infos, set date
        /// </summary>
        public static void RAZ_fromRestart()
        {
            PRE_LOAD();
        }
        public static void DelayedContentGeneration()
        {
            foreach (SoftwareCode sc in liste)
            {
                sc.Generation();
                // In the editor this looks up the matching "cd_" inventory item for every program
                // except securityBoot and discards the result.
                if (Application.isEditor && sc.codeType!= CdContentType.securityBoot)
                    InventoryItem.GetByName("cd_" + sc.codeType.ToString());
            }

        }

        public void UpdateCodeContentMarks()
        {
            string[] codeLines = codeContent.Split('\n').ToArray();
            // Block i is matched with line blockLineNumsInMain[i], so this must run after the
            // indices are set, either by GenerateMainCodeContent or from a save.
            for (int i = 0; i < codeBlocks.Count; i++)
            {
                if (codeBlocks[i].GetTotalIssues() > 0)
                    codeLines[GetBlockLine_Num(i)] = codeLines[GetBlockLine_Num(i)].Replace("#4683BC20", "#f7547C20");
                else
                    codeLines[GetBlockLine_Num(i)] = codeLines[GetBlockLine_Num(i)].Replace("#f7547C20", "#4683BC20");
            }
            // Rejoins the lines with "\n" without a trailing newline, which reproduces the
            // original layout.
            codeContent = "";
            for (int i = 0; i < codeLines.Length; i++)
            {
                codeContent += codeLines[i];
                if (i != codeLines.Length - 1)
                    codeContent += "\n";
            }
        }


 
        public void SetCodingStatus(CodingStatus newStatus, bool withNotification = false)
        {
            // The notification reads the old status before it is overwritten, and it is skipped
            // when the status does not change.
            if (withNotification && codingStatus != newStatus)
            {
                RealWorldCanvas.instance.DisplayFd_CodingStatus(
                    InventoryManager.GetFd_FromSoftware(codeType),
                    codingStatus,
                    newStatus);
            }
            codingStatus = newStatus;

            switch (codingStatus)
            {
                // Becoming ready to compile or sync forces every block to zero issues, whatever
                // the current count.
                case CodingStatus.readyToCompile:
                case CodingStatus.readyToSync:
                    foreach (SoftwareBlockCode sbc in codeBlocks.Where(sbc => sbc.GetTotalIssues() > 0))
                    {
                        sbc.FixAllIssues();
                    }
                    break;
            }

        }
        public int GetTotalIssues_AllBlocks()
        {
            int count = 0;
            foreach (SoftwareBlockCode sbc in codeBlocks)
                count += sbc.GetTotalIssues();
            return count;
        }
        public int GetExpectedMemoryLimit()
        {
            // EMPTY padding blocks are included in the sum, at whatever size GetCodeBlockSize
            // gives for EMPTY.
            return codeBlocks.Sum(sbc => IFSCL.Programs.BlockCodeMemoryBox.GetCodeBlockSize(sbc.blockType));
        }
        public void OnStructureCompleted()
        {
            // No notification is shown for this transition.
            SetCodingStatus(CodingStatus.needsRevision,false);
        }

        public void OnCodeSessionCompleted()
        {
            SetCodingStatus(CodingStatus.readyToEdit);
        }

        public void OnReceiveIdea_AelitaHelped_WorkDone()
        {
            SetCodingStatus(CodingStatus.readyToEdit, true);
        }
        public void OnUploadedToAelita()
        {
            SetCodingStatus(CodingStatus.underRevision,true);
        }

        public void OnGivenToAelita()
            {
                SetCodingStatus(CodingStatus.underRevision, true);
            }
        [Unobfuscated]
        public bool TryCompile()
        {
            // Compiling succeeds only once no retakes remain. Otherwise the program is sent back
            // to needsRevision with a notification.
            if (totalRetakesNeeded > 0)
            {
                BubbleThoughtManager.Call(BubbleT.cannot_Compile);
                SetCodingStatus(CodingStatus.needsRevision, true);
                return false;
            }

            // readyToSync also clears all block issues through SetCodingStatus.
            SetCodingStatus(CodingStatus.readyToSync, true);
            return true;
        }


        public static void LoadFromGameSave(SoftwareCodeData data)
        {
            if (data == null)
                return;
            // Each program takes the first saved entry whose type matches. Programs with no entry
            // keep their freshly built state, and entries matching no program are ignored.
            foreach (SoftwareCode sc in liste)
                foreach (SoftwareCodeSubData scSub in data.listeSoft)
                    if (scSub != null && scSub.codeType == (int)sc.codeType)
                    {
                        sc.LoadSoftwareCode(scSub);
                        break;
                    }
        }

        /// <summary>
        /// Saved block entries overwrite codeBlocks by position, so a save must not hold more
        /// entries than codeBlocks.Count.
        /// </summary>
        private void LoadSoftwareCode(SoftwareCodeSubData data)
        {
            totalRetakesNeeded = data.totalRetakesNeeded;
            lastEditDate = DateTime.FromBinary(data.lastEditDate);
            creationDate = DateTime.FromBinary(data.creationDate);
            codingStatus = (CodingStatus)data.status;
            // The line indices come from the save, and codeContent is not rebuilt here.
            blockLineNumsInMain = SaveUtils.StringToInts(data.blockLineNumsInMain, ',');
            loadedOnce = data.loadedOnce;
            int i = 0;
            foreach (SoftwareCodeSubData_Block sbcSub in data.blockCodeSubData)
            {
                codeBlocks[i].blockType = (CodeBlockType)sbcSub.blockType;
                codeBlocks[i].GenerateContent_FromSeed(sbcSub.LoadSeed());
                i++;
            }
            // Only the saved issue total is restored; GenerateCodeIssues spreads it again at
            // random and may switch the just-loaded status between readyToEdit and readyToCompile.
            GenerateCodeIssues(data.totalIssues);

            DebugLogList.LogSave("LOAD/ softwareCode " + nom);
        }
    }


}
