/*
 * Models the in-game program sources the player edits and compiles, kept in one static registry
 * (liste) that PRE_LOAD fills with one entry per content type. Each entry holds nine code blocks:
 * INITIALIZATION, its custom blocks and TERMINATE, padded with EMPTY. Generation fills each block
 * from a seed, spreads a number of issues over three random non-empty blocks, then builds a "main"
 * listing with one highlighted line per block and records where each block line sits. Coding
 * status moves through SetCodingStatus and AutoUpdateStatus depending on block issues, missing
 * data merges and required retakes. In play mode the constructor does not generate, so
 * DelayedContentGeneration (or a save load) must run before codeContent and blockLineNumsInMain
 * mean anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.UI;
using LanvoVo;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    /// <summary>
    /// One program source: its fixed identity (type, language, master-code flag), its ordered code
    /// blocks, the generated main listing and its coding status.
    /// </summary>
    public class SoftwareCode  
    {
        /// <summary>
        /// Set from the content type's enum name, and returned unchanged by GetTranslatedName.
        /// </summary>
        public readonly string nom;
        public readonly bool securedByMasterCode;
        /// <summary>
        /// Starts at readyToStructure in the constructor and is changed through SetCodingStatus, or
        /// directly when a save is loaded.
        /// </summary>
        public CodingStatus codingStatus;
        public readonly CdContentType codeType;  
        public readonly ProgramLangage langage;
        public  DateTime creationDate; 
        public  DateTime lastEditDate;

        /// <summary>
        /// Position matters: the index of a block here is the index used in blockLineNumsInMain, in
        /// UpdateCodeContentMarks and in save loading.
        /// </summary>
        public readonly List<SoftwareCodeBlock> codeBlocks;
        
        /// <summary>
        /// Main listing text with rich-text mark and color tags; rebuilt by GenerateMainCodeContent
        /// and recolored by UpdateCodeContentMarks.
        /// </summary>
        [TextArea] public string codeContent = "";

        public int revisionNumber = 100;
        public bool loadedOnce;
        /// <summary>
        /// Any value above zero makes TryCompile fail and keeps AutoUpdateStatus from reaching
        /// readyToCompile.
        /// </summary>
        public int totalRetakesNeeded;
        /// <summary>
        /// Line index inside codeContent of each block call, in codeBlocks order; recomputed when
        /// the listing is built, or restored from a save.
        /// </summary>
        public int[] blockLineNumsInMain = new int[9];

        /// <summary>
        /// Registry of every constructed instance, since the constructor appends itself; lookups by
        /// content type return the first match.
        /// </summary>
        public static readonly List<SoftwareCode> liste = new List<SoftwareCode>();

        #region initialization
        
        /// <summary>
        /// called only at start of game, when running
        /// </summary>
        public static void PRE_LOAD()
        {
            // Cleared first because each constructor call appends to the list, so calling PRE_LOAD
            // again would otherwise register duplicates.
            liste.Clear();
            liste.TrimExcess();
            // Each tuple holds the content type, the language, the custom blocks placed between
            // INITIALIZATION and TERMINATE, and the securedByMasterCode flag. Only the two
            // enhancedRttp entries set that flag.
            var userUsableCodes = new[]
            {
                (CdContentType.codeEarth, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.USER_AFFECT,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT
                },false),
               (CdContentType.codeEarthFront, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.USER_AFFECT,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                    CodeBlockType.SIM_MATKEY,
                    CodeBlockType.BAYESIAN_INF,   
                },false),
                (CdContentType.codeLiberator, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.USER_AFFECT,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                    CodeBlockType.EXOGEN_MATKEY,
                    CodeBlockType.PROCESS_KILLER,
                },false),
                (CdContentType.codeHopper, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.USER_AFFECT,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                    CodeBlockType.EVO_OPTIM,
                },false),
                (CdContentType.frontierExpress, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.USER_AFFECT,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                    CodeBlockType.SIM_MATKEY,
                    CodeBlockType.BAYESIAN_INF,
                },false),
                (CdContentType.supersonar, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.DETECTION_THREAD,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                },false),
                (CdContentType.monoscan, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.DETECTION_THREAD,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                    CodeBlockType.SUPERLISTER
                },false),
                (CdContentType.superscan, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.DETECTION_THREAD,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                    CodeBlockType.AUTOMATOR,
                },false),
                (CdContentType.reboot, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.USER_AFFECT,
                    CodeBlockType.ENVIRONMENT_AFFECT,
                    CodeBlockType.PROCESS_KILLER,
                },false),
                (CdContentType.antiXana, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.QUANTUM_DECOHERENCE,
                    CodeBlockType.SWARM_BEHAVIOR,
                    CodeBlockType.PROCESS_KILLER,
                },false),
                (CdContentType.antiXanaMk2, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.QUANTUM_DECOHERENCE,
                    CodeBlockType.SWARM_BEHAVIOR,
                    CodeBlockType.PROCESS_KILLER,
                },false),
                ( CdContentType.antiXanaMk13, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.QUANTUM_DECOHERENCE,
                    CodeBlockType.SWARM_BEHAVIOR,
                    CodeBlockType.PROCESS_KILLER,
                },false),
                (CdContentType.marabounta, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.USER_AFFECT,
                    CodeBlockType.ENVIRONMENT_AFFECT,
                    CodeBlockType.SWARM_BEHAVIOR,
                },false),
                 (CdContentType.securityBoot, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.COMBINAT_OPTIM,
                    CodeBlockType.SYSTEM_CORE,
                    CodeBlockType.CUSTOM_INPUT,
                },false),  
                (CdContentType.enhancedRttp, ProgramLangage.fortron, new CodeBlockType[]
                {
                    CodeBlockType.NONLINEAR_DIMENSION,
                    CodeBlockType.QUANTUM_SIM,
                    CodeBlockType.BAYESIAN_INF,
                },true),
                (CdContentType.enhancedRttpMk2, ProgramLangage.jadeviper, new CodeBlockType[]
                {
                    CodeBlockType.NONLINEAR_DIMENSION,
                    CodeBlockType.QUANTUM_SIM,
                    CodeBlockType.BAYESIAN_INF,
                },true),
                
            };
            foreach (var (contentType, progLangage, extractBlockTypes, securedByMasterC) in userUsableCodes)
            {
                // The new instance is not kept here because the constructor already adds it to
                // liste.
                new SoftwareCode(contentType, progLangage, extractBlockTypes, securedByMasterC);
            }
        }

        /// <summary>
        /// Sums over all blocks, including INITIALIZATION, TERMINATE and the EMPTY padding, so the
        /// result depends on what size GetCodeBlockSize gives for EMPTY.
        /// </summary>
        public int GetExpectedMemoryLimit()
        {
            return codeBlocks.Sum(sbc => SoftwareCodeBlock.GetCodeBlockSize(sbc.blockType));
        }
        /// <summary>
        /// Rebuilds the registry only; content is generated later.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            PRE_LOAD();
        }

        /// <summary>
        /// Rebuilds the registry and regenerates content right away, because in play mode the
        /// constructor does not generate.
        /// </summary>
        public static void RAZ_duringGame()
        {
            PRE_LOAD();
            DelayedContentGeneration();
        }

        public SoftwareCode(CdContentType _codeType, ProgramLangage _langage, CodeBlockType[] customBlocks,bool securedByMasterC)
        {
            nom = _codeType.ToString(); //enumName
            langage = _langage;
            codeType = _codeType;
            codingStatus = CodingStatus.readyToStructure;
            
            // INITIALIZATION always comes first, followed by the custom blocks in the given order
            // and then TERMINATE.
            codeBlocks = new List<SoftwareCodeBlock>{new SoftwareCodeBlock(_langage,CodeBlockType.INITIALIZATION)};
            
            // Every entry starts with the same fixed creation date; a save load replaces both
            // dates.
            creationDate = new DateTime(1994,06,06);
            lastEditDate = creationDate;
            loadedOnce = false;
            securedByMasterCode = securedByMasterC;
            
            foreach (var cbt in customBlocks)
            {
                codeBlocks.Add(new SoftwareCodeBlock(_langage,cbt));
            }
            codeBlocks.Add(new SoftwareCodeBlock(_langage,CodeBlockType.TERMINATE));

            // Pads to nine blocks. For example, codeEarth has 1 + 3 custom + 1 = 5 blocks, so four
            // EMPTY blocks are added.
            while (codeBlocks.Count < 9) //max lines of main
            {
                codeBlocks.Add(new SoftwareCodeBlock(_langage,CodeBlockType.EMPTY));
            }
            
            // Outside play mode content is generated at once; in play mode
            // DelayedContentGeneration does it after the registry is built.
            if (!Application.isPlaying)
            {
                Generation();
            }

            liste.Add(this);
        }
        
        /// <summary>
        /// Generates every registered entry. Only in the editor does it also look up the matching
        /// "cd_" item for each one; securityBoot is skipped for that lookup.
        /// </summary>
        public static void DelayedContentGeneration()
        {
            foreach (var prog in liste)
            {
                prog.Generation();
                if (!Application.isEditor) continue;
                if (prog.codeType == CdContentType.securityBoot) continue;//no icon needed
                ScriptableItem.GetByName("cd_" + prog.codeType,false);
            }
        }
        #endregion init
        
        #region useful getter
        
        /// <summary>
        /// get the programCode matching the content type
        /// </summary>
        /// <param name="_contentType"></param>
        /// <param name="canBeNull"></param>
        /// <returns></returns>
        public static SoftwareCode GetByEnum(CdContentType _contentType, bool canBeNull = false) 
        {
            // Outside play mode this returns a fresh entry with fixed detection blocks. Because it
            // uses the constructor, that entry is also generated and appended to liste on each
            // call.
            if (!Application.isPlaying) //auto generate dummy 
            {
                DebugLogList.LogSoftwareCode("temp software generated");
                return new SoftwareCode(_contentType, ProgramLangage.fortron, new[]
                {
                    CodeBlockType.DETECTION_THREAD,
                    CodeBlockType.TOWER_ANALYSIS,
                    CodeBlockType.CUSTOM_INPUT,
                },false);
            }
            
            // An empty registry is only logged; the search below then finds nothing and null is
            // returned.
            if (liste == null || liste.Count == 0)
                Debug.LogError("programCode list is empty");

            // Returns the first entry whose content type matches.
            if (liste != null)
                foreach (SoftwareCode prg in liste.Where(prg => prg.codeType == _contentType))
                {
                    return prg;
                }

            // canBeNull only silences the error log; null is returned in both cases.
            if(canBeNull == false)
                Debug.LogError("couldn't find programCode of type " + _contentType);
            
            return null;
        }
        
        public string GetLanguageName()
        {
            return langage.ToString();
        }
        
        public string GetTranslatedName()
        {
            return this.nom;
        }
        #endregion

        #region codeContent Generation

        /// <summary>
        /// The order matters: issues are assigned after block content exists, and the main listing
        /// is built last because its mark colors are read from each block's issue count.
        /// </summary>
        public void Generation()
        {
            GenerateCodeBlockContent(); 
            GenerateCodeIssues();//after all generate
            GenerateMainCodeContent();
        }
        
        public void GenerateCodeBlockContent()
        {
            //Generation of code text content for each block.
            foreach (SoftwareCodeBlock block in codeBlocks)
            {
                CodeBlockSeed s = new CodeBlockSeed(true, block.blockType);
                block.GenerateContent_FromSeed(s);
            }
        }

        public void GenerateMainCodeContent()
        {
            string blockCallsString = "";
            foreach (SoftwareCodeBlock block in codeBlocks)
            {
                // Non-empty blocks get a blue mark; UpdateCodeContentMarks later swaps exactly
                // this color code to show issues. EMPTY lines have no mark, so they never change
                // color.
                if (block.blockType != CodeBlockType.EMPTY)
                    blockCallsString += "<mark=#4683BC20><color=#82AFD9>" + MSG.GetWord("block") + "://" + block.blockType + "</color></mark>\n";
                else
                    blockCallsString += MSG.GetWord("block")+ "://" + MSG.GetWord("empty") + "\n";
                blockCallsString += "*******************************\n";
            }

            // The header always reports 9 occurrences, which matches the nine blocks the
            // constructor produces for each entry in PRE_LOAD.
            codeContent =
                "*******************************" +"\n"+
                "//" +"\n"+
                "//" + MSG.GetWord("block") + " - " + MSG.GetWord("foundXoccurences").Replace("[X]", 9.ToString()) +"\n"+
                "//" +"\n"+
                "******************************" +"\n"+
                "//LIVEMODE: ENABLED" +"\n"+
                "//LIST - " + MSG.GetWord("codeBlocks") +"\n"+
                "******************************" + "\n" +
                "START()" + "\n" +
                "striplines(true)" + "\n" +
                "******************************" + "\n" +
                blockCallsString +
                "END()";
            
            //line of blocks number calculation
            string[] lines = codeContent.Split('\n');
            int idBlock = 0;
            blockLineNumsInMain = new int[9];

            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line.Contains(MSG.GetWord("block") + "://"))
                {
                    blockLineNumsInMain[idBlock] = i;
                    idBlock++;
                }
            }
            
            // Applies the issue colors at once, so a freshly built listing already shows which
            // blocks have issues.
            UpdateCodeContentMarks();
        }
        
      
        
        /// <summary>
        /// For each block, the line recorded in blockLineNumsInMain is switched to red if the block
        /// has issues and back to blue otherwise. Both Replace calls do nothing when the target
        /// color is already set, so calling this repeatedly is harmless.
        /// </summary>
        public void UpdateCodeContentMarks()
        {
            //get and split code into lines -> array
            string[] _lines = codeContent.Split('\n');
            //for each line: check if matches with any error or postit
            for(int i = 0; i < codeBlocks.Count; i++)
            {
                if (codeBlocks[i].GetTotalIssues() > 0)
                {
                    _lines[GetBlockLine_Num(i)] = _lines[GetBlockLine_Num(i)].Replace("#4683BC20", "#f7547C20");
                }
                else
                {
                    _lines[GetBlockLine_Num(i)] = _lines[GetBlockLine_Num(i)].Replace("#f7547C20", "#4683BC20");
                }
            }
            //rebuild content using lines edited
            string _newCode = "";
            // Rejoins the lines with newlines between them, so no trailing newline is added that
            // the original did not have.
            for(int i = 0; i < _lines.Length; i++)
            {
                _newCode += _lines[i];
                if (i != _lines.Length - 1)
                {
                    _newCode += "\n";
                }
            }
            codeContent = _newCode;
        }
        #endregion
        
        #region codeIssues

        /// <summary>
        /// Flags every non-empty block as missing a data merge, which AutoUpdateStatus treats like
        /// an open issue.
        /// </summary>
        public void GenerateDataMergeMissing()
        {
            foreach (SoftwareCodeBlock codeBlock in codeBlocks)
            {
                if (codeBlock.blockType == CodeBlockType.EMPTY)
                    continue;
                codeBlock.missingDataMerge = 1;
                AutoUpdateStatus();
            }
        }
        
        /// <summary>
        /// Flags only blocks of the given type. All blocks of that type are flagged, and none are
        /// if the type is absent.
        /// </summary>
        public void GenerateDataMergeMissing(CodeBlockType specificCodeBlock)
        {
            foreach (SoftwareCodeBlock codeBlock in codeBlocks)
            {
                if (codeBlock.blockType != specificCodeBlock)
                    continue;
                codeBlock.missingDataMerge = 1;
                AutoUpdateStatus();
            }
        }
        
        /// <summary>
        /// The default total of 10 is spread over exactly three distinct non-empty blocks.
        /// </summary>
        public void GenerateCodeIssues(int totalIssuesLeftToAssign = 10) //10 issues to find in most complicated soft
        {
            DebugLogList.LogSoftwareCode("generate code issues of " + codeType + " started");
            //put all issues remaining to 0
            foreach (SoftwareCodeBlock codeBlock in codeBlocks)
            {
                // Clears earlier issues first, so the resulting total is exactly what this call
                // assigns.
                codeBlock.FixAllIssues();
            }
            
            // A total of zero leaves every block clean and returns before AutoUpdateStatus runs.
            if (totalIssuesLeftToAssign == 0) return;
           
            // Three blocks with a cap of 5 each can hold 15 issues at most. A larger total is only
            // logged, and the third block then takes more than 5.
            int maxPerBlock = 5; //3co + 2off
            if (3 * maxPerBlock < totalIssuesLeftToAssign)
                Debug.LogError("no enough maxPerBlock for total issues to assign");
            
            //select 3 codeBlock ids -> random of true SoftwareCodeBlocks
            CodeBlockType[] cbt = codeBlocks.Where(x => x.blockType != CodeBlockType.EMPTY).Select(x => x.blockType).ToArray();
            // Needs at least three non-empty blocks. Every PRE_LOAD entry has at least five,
            // counting INITIALIZATION and TERMINATE.
            if (cbt.Length < 3)
            {
                Debug.LogError("no enough blocks to issued found");
                return;
            }
            //mix them
            cbt.Shuffle();
            DebugLogList.LogSoftwareCode(cbt[0] + " | " + cbt[1] + " | " + cbt[2]);
            
            //set issues to chosen blocks : (x+y+z=totalIssues);(x/n+y/n+z/n=splitInto -1);( x,y,z <= maxPerBlock)
            
            for (int i = 0; i < 3; i++)
            {
                // Finds the block by type, so this depends on block types being distinct within
                // one program, as they are in every PRE_LOAD entry.
                SoftwareCodeBlock cd = codeBlocks.First(x => x.blockType == cbt[i]);
                int issuesToMake;

                // Once the remaining total fits within one block's cap, that block takes all of
                // it. Before that, a random draw up to 5 is made, with a lower bound that leaves
                // no more than the later blocks can hold. The third block always takes whatever
                // remains, so the whole total is assigned.
                if (i < 2 && totalIssuesLeftToAssign > maxPerBlock) 
                {
                    // Random.Range with ints excludes its upper bound, so draws fall between the
                    // lower bound and 5. With a total of 10, the first block draws from 1 to 5;
                    // say it draws 2, leaving 8. The second block's lower bound is min(5, max(1,
                    // 8-5)) = 3, so it draws 3 to 5; say 3, leaving 5 for the third block.
                    issuesToMake = Random.Range(Mathf.Min(maxPerBlock, Mathf.Max(1, totalIssuesLeftToAssign - maxPerBlock * (2 - i))), maxPerBlock + 1);
                }
                else
                {
                    issuesToMake = totalIssuesLeftToAssign;
                }
                
                totalIssuesLeftToAssign -= issuesToMake;
                  
                cd.GenerateXIssues(issuesToMake);
                DebugLogList.LogSoftwareCode("BlockType Has been issued " + issuesToMake + " times : " + cd.blockType);
            }
            // Status is re-evaluated once, after all three blocks have their issues.
            AutoUpdateStatus();
            DebugLogList.LogSoftwareCode("generate code issues total = " + GetTotalIssues_AllBlocks());
        }
        
        /// <summary>
        /// get the number of issues in all codeBlocks
        /// </summary>
        /// <returns></returns>
        public int GetTotalIssues_AllBlocks()
        {
            int _n = 0;
            foreach (var cb in this.codeBlocks)
            {
                _n += cb.GetTotalIssues();
            } 
            return _n;
        }
        
        /// <summary>
        /// get Line of codeBlock. 0 is first codeBlock : not true line.
        /// </summary>
        /// <param name="listID"></param>
        /// <returns></returns>
        public int GetBlockLine_Num(int listID) 
        {
            // Only logs when the index is too large; the array access below runs in every case.
            if (listID > codeBlocks.Count +1)  MSG.AffCriticalInfo("trying to get blockLine number " + listID + ", higher than actual total of blockLines (" + codeBlocks.Count + ")");
            return blockLineNumsInMain[listID];
        }
        #endregion
        
        #region status
        
        /// <summary>
        /// display retaking text instead of compiling.
        /// </summary>
        /// <returns></returns>
        public bool TryCompile()
        {
            // Pending retakes turn a compile attempt into a thought bubble and push the status
            // back to needsRevision.
            if (totalRetakesNeeded > 0)
            {
                BubbleThoughtManager.Call(BubbleT.software_NeedsRetakes);
                SetCodingStatus(CodingStatus.needsRevision, true);
                return false;
            }
            
            // Entering readyToSync clears every block's issues through SetCodingStatus.
            SetCodingStatus(CodingStatus.readyToSync, true);
            return true;
        }

        /// <summary>
        /// after aelita helped
        /// </summary>
        public void OnReceiveIdea_AelitaHelped_WorkDone()
        {
            SetCodingStatus(CodingStatus.readyToEdit, true);
        }

        /// <summary>
        /// aelita will compute
        /// </summary>
        public void OnUploadedToAelita()
        {
            // Shares the underRevision status with OnGivenToAelita.
            SetCodingStatus(CodingStatus.underRevision, true);
        }

        /// <summary>
        /// codingStatus set to underRevision : AelitaComputing
        /// </summary>
        public void OnGivenToAelita()
        {
            SetCodingStatus(CodingStatus.underRevision, true);
        }

        /// <summary>
        /// Changes status without a notification, unlike the transitions triggered by Aelita and
        /// compilation.
        /// </summary>
        public void OnStructureCompleted()
        {
            SetCodingStatus(CodingStatus.needsRevision,false);
        }

        public void OnCodeSessionCompleted()
        {
            SetCodingStatus(CodingStatus.readyToEdit,false);
        }

        /// <summary>
        /// set the coding status to newStatus value and do all stuff useful
        /// </summary>
        /// <param name="newStatus"></param>
        /// <param name="withNotification"></param>
        public void SetCodingStatus(CodingStatus newStatus, bool withNotification = false) 
        {
            // The notification is sent only when it was requested and the status actually changes;
            // it receives both the old and the new status.
            if (withNotification && codingStatus != newStatus)
                RealWorldCanvas.instance.DisplayFd_CodingStatus(InventoryManager.GetFd_FromSoftware(this.codeType),codingStatus,newStatus);

            if (codingStatus != newStatus)
                DebugLogList.LogSoftwareCode(nom + " codingStatus set to " + newStatus);
            codingStatus = newStatus;

                // Runs even when the status did not change, so setting readyToCompile or
                // readyToSync again still clears the issues.
                switch (codingStatus)
            {
                case CodingStatus.readyToCompile:
                case CodingStatus.readyToSync:
                    SolveCodeIssues();
                    break;
            }
        }

        /// <summary>
        /// all files has been reviewed : fix all issues of every codeBlock
        /// </summary>
        public void SolveCodeIssues()
        {
            // Takes a snapshot of the blocks with issues before fixing them. Missing data merge
            // flags are not touched here.
            List<SoftwareCodeBlock> blocksWithIssues = codeBlocks.Where(sbc => sbc.GetTotalIssues() > 0).ToList();
            
            foreach (var codeBlocksWithIssue in blocksWithIssues)
            {
                codeBlocksWithIssue.FixAllIssues();
            }
        }
        
                
        /// <summary>
        /// Moves between needsRevision, readyToEdit and readyToCompile based on issues, missing
        /// merges and retakes; other statuses are left as they are. None of these changes sends a
        /// notification.
        /// </summary>
        public void AutoUpdateStatus() 
        {
            switch (codingStatus)
            {
                case CodingStatus.needsRevision:
                    // While retakes are pending, needsRevision stays as it is whatever the block
                    // state.
                    if (totalRetakesNeeded == 0)
                    {
                        if (codeBlocks.Any(sbc => sbc.GetTotalIssues() > 0 || sbc.missingDataMerge > 0))
                        {
                            SetCodingStatus(CodingStatus.readyToEdit);
                            return;
                        }
                    }

                    // This is reached only when no block has issues or missing merges, so the All
                    // check below is true here and the status moves to readyToCompile.
                    if (totalRetakesNeeded == 0)
                    {
                        if (codeBlocks.All(sbc => sbc.GetTotalIssues() == 0 && sbc.missingDataMerge == 0))
                        {
                            SetCodingStatus(CodingStatus.readyToCompile);
                        }
                    }

                    break;

                case CodingStatus.readyToCompile:
                    if (codeBlocks.Any(sbc => sbc.GetTotalIssues() > 0 || sbc.missingDataMerge > 0))
                    {
                        SetCodingStatus(CodingStatus.readyToEdit);
                    }

                    break;

                // A fully clean program goes back to needsRevision if retakes remain, and
                // otherwise to readyToCompile, which also clears issues.
                case CodingStatus.readyToEdit:
                    if (codeBlocks.All(sbc => sbc.GetTotalIssues() == 0 && sbc.missingDataMerge == 0))
                    {
                        if (totalRetakesNeeded > 0)
                        {
                            SetCodingStatus(CodingStatus.needsRevision);
                            return;
                        }

                        SetCodingStatus(CodingStatus.readyToCompile);
                    }

                    break;
            }
        }
        #endregion

        #region Save/Load
        /// <summary>
        /// Matches saved records to registered entries by the content type's integer value. Null
        /// records are skipped, only the first match is applied, and entries with no record keep
        /// their defaults.
        /// </summary>
        public static void LoadFromGameSave(SoftwareCodeData data)
        {
            if (data == null) return;
            foreach (var key in liste)
            {
                foreach (var lsc in data.listeSoft)
                {
                    if (lsc == null || lsc.codeType != (int)key.codeType)
                        continue;
                    key.LoadSoftwareCode(lsc);
                    break;
                }
            }
        }
        
        /// <summary>
        /// load from data and also generate
        /// </summary>
        /// <param name="data"></param>
        private void LoadSoftwareCode(SoftwareCodeSubData data)
        {
            //properties date & status
            totalRetakesNeeded = data.totalRetakesNeeded;
            // Dates are stored in the binary form produced by DateTime.ToBinary.
            lastEditDate = DateTime.FromBinary(data.lastEditDate);
            creationDate = DateTime.FromBinary(data.creationDate);
            codingStatus = (CodingStatus) data.status;
            blockLineNumsInMain = SaveUtils.StringToInts(data.blockLineNumsInMain);
            
            loadedOnce = data.loadedOnce;
            
            //blocks load and generate using seeds
            int i = 0;
            // Blocks are restored by position, so the saved block list must not be longer than
            // codeBlocks. The saved block types overwrite the ones set by the constructor.
            foreach (var blockData in data.codeBlockSubData)
            {
                codeBlocks[i].blockType = (CodeBlockType)blockData.blockType;
                codeBlocks[i].GenerateContent_FromSeed(blockData.LoadSeed());
                codeBlocks[i].missingDataMerge = blockData.missingDataMerge;
                
                i++;
            }
            
            //generate
            GenerateCodeIssues(data.totalIssues);

            DebugLogList.LogSave("LOAD/ softwareCode " +  this.nom);
        }
        #endregion
        
    }
}
