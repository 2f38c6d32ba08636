/*
 * Builds, tracks and repairs the text listing of one program code block. GenerateContent_FromSeed
 * expands a CodeBlockSeed into rich-text lines (thirteen method headers, their sub-method calls
 * with three breakable lines each, end lines and separators), splits them into codeContent and
 * caches the header line indexes. GenerateXIssues then picks that many distinct methods from the
 * cache and corrupts one breakable line in each, recording the original and the corrupted text in
 * two dictionaries keyed by line. HasLineIssue and GetIssueLine_Num compare current text with the
 * stored original, and AutoFixOneLineIssue and FixAllIssues write originals back. Generation must
 * precede issue creation, since it resets both dictionaries and the header cache.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using System;
using LanvoVo;
using Translations;
using IFSCL.Save;
using IFSCL.Database;

namespace IFSCL.Programs
{
    [System.Serializable]
    public class SoftwareCodeBlock
    {
        /// <summary>
        /// Selects the exotic prefix list and the block-specific fragment token. An EMPTY block
        /// makes GenerateContent_FromSeed produce no text at all.
        /// </summary>
        public CodeBlockType blockType;
        public ProgramLangage langage;
        public bool isLocked; // 1 if restricted access

        /// <summary>
        /// Set from the number of split lines in GenerateContent_FromSeed; 0 for an EMPTY block.
        /// </summary>
        private int totalLines;
        public string[] codeContent; // actual text contents
        //seed of randomness;
        public CodeBlockSeed seed;
        //used to know if we need to load or continue to use the same blockContent rather than reload
        public int missingDataMerge;
        // exception for matrixes names in fragment_input/output_label, - there is no "reset_01" etc, there is only "reset" which indicate an infinite "reset_00" matrix
        private const string matrixException = "reset";
        //exception for unique systemic scripts in fragment_input/output_label, like _load_ and _unload_, only the instance can be customized with values
        private const string systemicException1 = "load";
        private const string systemicException2 = "unload";
        //exception for unique recomp functions (staticFloor / staticCeil / dynamicFloor / dynamicCeil) in fragment_input/output_label, like _static (~floorize) and _static_ceil
        private const string recompException = "static";
        //exception of special types in fragment_input/output_label
        private const CodeBlockType fragmentException1 = CodeBlockType.INITIALIZATION;
        private const CodeBlockType fragmentException2 = CodeBlockType.AUTOMATOR;
        private const CodeBlockType fragmentException3 = CodeBlockType.USER_AFFECT;
        private const CodeBlockType fragmentException4 = CodeBlockType.TERMINATE;

        /// <summary>
        /// Forgettable types are tested first and return 0, so the switch only sizes the remaining
        /// types; for example AUTOMATOR yields 0.
        /// </summary>
        public static int GetCodeBlockSize(CodeBlockType block) // lines count of each possible code block type
        {
            if (IsForgettableBlock(block))
            {
                return 0; //forgettable return right now
            }

            switch (block) // get block min->max lines range
            {
                case CodeBlockType.USER_AFFECT: // bigger sizes
                case CodeBlockType.CUSTOM_INPUT:
                    return 15;
                case CodeBlockType.DETECTION_THREAD:
                    return 20;
                case CodeBlockType.TOWER_ANALYSIS: // big
                    return 45;
                case CodeBlockType.AUTOMATOR: // big
                    return 40;
                default: // anything between;
                    return 30;
            }
        }

        public static bool IsForgettableBlock(CodeBlockType block) // used to know if the block is considered useless on the initial leger file
        {
            switch (block)
            {
                case CodeBlockType.EMPTY: return true;
                case CodeBlockType.INITIALIZATION: return true;
                case CodeBlockType.TERMINATE: return true;
                case CodeBlockType.AUTOMATOR: return true;
                case CodeBlockType.USER_AFFECT: return true;
                default: return false; // big
            }
        }

        /// <summary>
        /// Line indexes of method header lines, in ascending order as they are built.
        /// GenerateXIssues shuffles a copy, so this order is kept.
        /// </summary>
        public int[] methodsLineNumCached = new int[0]; //used for rollups only

        // issues list
        public Dictionary<int, string> allLinesWithIssues = new Dictionary<int, string>();
        /// <summary>
        /// Both dictionaries are keyed by codeContent line index: allLinesWithIssues holds the
        /// corrupted text, this one the original. A key stays in allLinesWithIssues until a fix
        /// method removes it, even after the player restores the words, which is why HasLineIssue
        /// compares text rather than relying on the key.
        /// </summary>
        public Dictionary<int, string> allLinesNoIssue = new Dictionary<int, string>();

        public SoftwareCodeBlock(ProgramLangage _langage, CodeBlockType _codeBlockType, bool lockedOnStart = false) //creation of a new codeBlock
        {
            this.blockType = _codeBlockType;
            this.langage = _langage;
            codeContent = new string[0]; //always with goods syntax names, used for the merging issues actions
            this.isLocked = lockedOnStart;
        }

        /// <summary>
        /// Each entry puts a block type or exception token into the localized template's [X]
        /// placeholder. The keys match the fragment, matrix, systemic and recomp exceptions that
        /// GenerateSubMethodsLIST applies when the exceptions option is 1.
        /// </summary>
        public static void InitExceptionsStrings()
        {
            //init fragments exception strings
            Debug.Log("InitExceptionsStrings");
            StringValue.GetAndSet("exception_fragment1", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.INITIALIZATION.ToString()));
            StringValue.GetAndSet("exception_fragment2", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.AUTOMATOR.ToString()));
            StringValue.GetAndSet("exception_fragment3", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.USER_AFFECT.ToString()));
            StringValue.GetAndSet("exception_fragment4", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.TERMINATE.ToString()));

            //init matrix exception strings
            StringValue.GetAndSet("exception_matrix", MSG.GetWord("methodName").Replace("[X]", matrixException));

            //init systemic exception strings
            StringValue.GetAndSet("exception_systemic1", MSG.GetWord("methodType").Replace("[X]", systemicException1));
            StringValue.GetAndSet("exception_systemic2", MSG.GetWord("methodType").Replace("[X]", systemicException2));


            StringValue.GetAndSet("exception_recomp", MSG.GetWord("methodType").Replace("[X]", recompException));
        }

        /// <summary>
        /// Returns a new array on each call. SubMethodSeed stores indexes into it, so reordering or
        /// shortening a list changes what stored seeds render, and for EMPTY no index is valid.
        /// </summary>
        public static string[] GetExoticPrefix(CodeBlockType _blockType)
        {
            switch (_blockType) // get unique prefix per blocks - random method unique seed set on creation
            {
                case CodeBlockType.INITIALIZATION: return new string[] { "init", "debut", "add", "prepare", "bootup", "compute", "key-in", "log-in", "open" };
                case CodeBlockType.MAIN_CORE: return new string[] { "core", "include", "main", "charge", "directive", "root", "origin" };
                case CodeBlockType.TERMINATE: return new string[] { "kill", "renderstop", "terminate", "remove", "discontinue", "breakoff", "finish", "conclude", "close" };
                case CodeBlockType.AUTOMATOR: return new string[] { "auto", "shuffle", "reprocess", "self_start", "ai", "artificial", "looparound" };
                case CodeBlockType.CUSTOM_INPUT: return new string[] { "customdata", "input", "keyboardentry", "insert", "properties", "amount", "keylimit" };
                case CodeBlockType.DETECTION_THREAD: return new string[] { "detection", "scan_accross", "reveal", "expose", "unmask", "filter", "find", "search", "identify", "catch", "distance" };
                case CodeBlockType.ENVIRONMENT_AFFECT: return new string[] { "environment", "terrain", "height", "flowlevel", "land", "ground", "air", "landproperties", "level", "atmos" };
                case CodeBlockType.SUPERLISTER: return new string[] { "divide", "unlist", "sort", "prelist", "chart", "record", "arrange", "rundown", "runup", "superlist", "enumerate", "index", "table" };
                case CodeBlockType.SWARM_BEHAVIOR: return new string[] { "bleed", "swarm", "behavior", "movealong", "pathfinding", "3dpath", "asyncmove", "balletsystem", "deathtime" };
                case CodeBlockType.TOWER_ANALYSIS: return new string[] { "tower", "towerfield", "towerrange", "towerbank", "roots", "waytower" };
                case CodeBlockType.USER_AFFECT: return new string[] { "user", "avatar", "dna_encode", "avatarshell", "usertime", "dna_effect", "digitalcostume", "mater", "demater" };
                case CodeBlockType.EMPTY: return new string[] { };
                default: return new string[] { "combinat", "instructions", "procedures", "code", "local", "folder", "file" };
            }
        }

        //public functions of SoftwareCodeBlock class

        public string[] GetCodeContent() 
        {
            return codeContent;
        }

        public int GetTotalLines()
        {
            return totalLines;
        }


        public int GetTotalIssues()
        {
            return allLinesWithIssues.Count;
        }

        /// <summary>
        /// For a given seed and exceptions setting, the method layout comes out the same. Matrix
        /// number lines, separator names and the letters, signs and end words inside subcommands
        /// are drawn anew on each call.
        /// </summary>
        public void GenerateContent_FromSeed(CodeBlockSeed _seed)
        {
            // Renders one method's sub-method lines and appends a breakable line after each of the
            // three seeded positions, choosing its token by break kind and by the exception rules.
            string GenerateSubMethodsLIST(SubMethodSeed sms)
            {
                string subMethodsLIST = ""; // all calls of subMethods for one method
                int buggedLines = 0;
                // Slot 0 is the sub-method line count, 6 or 7 when generated.
                for (int subL = 0; subL < sms.GetSeed(0); subL++) //in the method
                {
                    subMethodsLIST += "<line-indent=29>" + GetExoticPrefix(this.blockType)[sms.seedExoticPrefixes[subL]]; //prefix of special exotic
                    subMethodsLIST += "_" + GenerateSubCommandFromSeed(sms.subCommandsSeeds[subL]) + "</line-indent>\n";

                    //put buggable fragments_inputs on the 3 positions of the most common shared methods

                    int[] _linesCrash = new int[3] { int.Parse(sms.posMethodsBreak.Split(',')[0]), int.Parse(sms.posMethodsBreak.Split(',')[1]), int.Parse(sms.posMethodsBreak.Split(',')[2]) }; // line number of buggable lines
                    int _buggableLineId = 0;
                    foreach (int bugLine in _linesCrash)
                    {
                        if (bugLine == subL)
                        {
                            // _buggableLineId is the position within posMethodsBreak that matched,
                            // so each break position uses its own kind from posSubMethodsBreak.
                            string subMethodsBreakId_string = sms.posSubMethodsBreak.Split(',')[_buggableLineId]; //Id to find the token of ['fragment','matrice','systemique','recomp']

                            string proposedToken = subMethodsBreak[int.Parse(subMethodsBreakId_string)]; //read proposed bugged token

                            if (proposedToken.Contains("fragment"))
                            {
                                // With the exceptions option at 1, the fragment token depends on
                                // the block type; otherwise every block gets fragmentdata.
                                if (SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                                {
                                    //managing exceptions in fragments

                                    if (blockType == CodeBlockType.INITIALIZATION) // block exception fragment
                                    {
                                        subMethodsLIST += "<line-indent=29>fragmentstart</line-indent>\n"; //issue ->random fragment (special fragments only for initialization)
                                    }
                                    else if (blockType == CodeBlockType.AUTOMATOR)  // block exception fragment
                                    {
                                        subMethodsLIST += "<line-indent=29>fragmentauto</line-indent>\n";
                                    }
                                    else if (blockType == CodeBlockType.USER_AFFECT)  // block exception fragment
                                    {
                                        subMethodsLIST += "<line-indent=29>fragmentavatar</line-indent>\n";
                                    }
                                    else if (blockType == CodeBlockType.TERMINATE)  // block exception fragment
                                    {
                                        subMethodsLIST += "<line-indent=29>fragmentends</line-indent>\n";
                                    }
                                    else
                                    {
                                        subMethodsLIST += "<line-indent=29>fragmentdata</line-indent>\n";
                                    }
                                }
                                else
                                {
                                    subMethodsLIST += "<line-indent=29>fragmentdata</line-indent>\n";
                                }
                            }
                            else if (proposedToken.Contains("matrix"))
                            {
                                // Besides the token line, this case adds a line of three numbers
                                // from 111 to 998 joined by underscores, such as 412_870_133. That
                                // line holds no break word, so GenerateXIssues never picks it.
                                int matrixSize = 3;
                                // nom keeps the trailing space from methodNames, hence the
                                // whitespace removal before comparing with reset, load or unload.
                                if (SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                                {
                                    // matrix exceptions
                                    if (sms.nom.RemoveWhitespace() == matrixException)
                                    {
                                        subMethodsLIST += "<line-indent=29>matrixinfinite</line-indent>\n";
                                    }
                                    else
                                    {
                                        subMethodsLIST += "<line-indent=29>matrix66</line-indent>\n";
                                    }
                                }
                                else
                                {
                                    subMethodsLIST += "<line-indent=29>matrix66</line-indent>\n";
                                }
                                subMethodsLIST += "<line-indent=58>"; //random line for issue
                                for (int i = 0; i < matrixSize; i++)
                                {
                                    if (i >= matrixSize - 1)
                                    {
                                        subMethodsLIST += UnityEngine.Random.Range(111, 999).ToString();
                                    }
                                    else
                                    {
                                        subMethodsLIST += UnityEngine.Random.Range(111, 999).ToString() + "_";
                                    }

                                } 
                                subMethodsLIST += "</line-indent>\n"; //random line for NO issue
                                
                            }
                            else if (proposedToken.Contains("systemic"))
                            {
                                if (SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                                {
                                    // systemic exceptions
                                    if (sms.nom.RemoveWhitespace() == systemicException1)
                                    {
                                        subMethodsLIST += "<line-indent=29>systemicload</line-indent>\n";
                                    }
                                    else if (sms.nom.RemoveWhitespace() == systemicException2)
                                    {
                                        subMethodsLIST += "<line-indent=29>systemicunload</line-indent>\n";
                                    }
                                    else
                                    {
                                        subMethodsLIST += "<line-indent=29>systemicglobal</line-indent>\n";
                                    }
                                }
                                else
                                {
                                    subMethodsLIST += "<line-indent=29>systemicglobal</line-indent>\n";
                                }
                            }
                            else if (proposedToken.Contains("recomp"))
                            {
                                // typePrefix is a methodsPrefix entry without spaces and is
                                // compared directly, so a static method gets recompceil.
                                if (SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                                {
                                    // recomp buggable operator exception

                                    if (sms.typePrefix == recompException) // the operator is ceil on line issue
                                    {
                                        subMethodsLIST += "<line-indent=29>recompceil</line-indent>\n";
                                    }
                                    else
                                    {
                                        subMethodsLIST += "<line-indent=29>recompfloor</line-indent>\n";
                                    }
                                }
                                else
                                {
                                    subMethodsLIST += "<line-indent=29>recompfloor</line-indent>\n";
                                }
                            }
                            else
                            {
                                subMethodsLIST += "<line-indent=29>" + proposedToken + "</line-indent>\n"; // random token indicating the line can be bugged - found normal, unexcepted token
                            }
                            // Counts breakable lines added; three distinct positions below the
                            // line count give 3.
                            buggedLines++;
                        }
                        _buggableLineId++;
                    }
                }

                if (buggedLines != 3)
                    Debug.LogWarning(buggedLines + " buggable lines created in method, it should be 3");


                return subMethodsLIST;
            }

            // Reset first, so an EMPTY block leaves no issue entries or header indexes from an
            // earlier generation.
            allLinesNoIssue.Clear();
            allLinesWithIssues.Clear();
            seed = _seed;
            methodsLineNumCached = new int[0];

            if (this.blockType == CodeBlockType.EMPTY)
            {
                totalLines = 0;
                codeContent = new string[0];
                return; //if empty return nvr mind
            }

            //attribut code content MAKING
            string content = "*******************************************\n"; //start line
            content += "START\n"; //methods text lines

            //methods
            for (int meth = 0; meth < 13; meth++)
            {
                // Resolves the seed's name and prefix indexes into text and stores them on the
                // SubMethodSeed, where GenerateSubMethodsLIST reads nom and typePrefix. It must
                // run before the sub-method list is built.
                _seed.methodSeeds[meth].subMethodSeed.Set(methodNames[_seed.methodSeeds[meth].GetSeed(MethodSeed.methodNameSeedIndex)], methodsPrefix[_seed.methodSeeds[meth].GetSeed(MethodSeed.methodPrefixSeedIndex)]);
                // A header line such as "static_load ". The underscore plus the padded name is
                // what header detection below and GetMethodOfLine search for.
                content += _seed.methodSeeds[meth].subMethodSeed.typePrefix + "_" + _seed.methodSeeds[meth].subMethodSeed.nom + "\n"; // line names line
                // The end line is "-end " plus the name, for example "-end load ";
                // GenerateIssueOnMethod stops its scan at the first line containing "-end ".
                content += GenerateSubMethodsLIST(seed.methodSeeds[meth].subMethodSeed) + endMethodLine + _seed.methodSeeds[meth].subMethodSeed.nom + "\n"; // all sub methods lines
                int oddEven = _seed.methodSeeds[meth].GetSeed(MethodSeed.boolSeedId);
                // Values 3 and 4 match no case, so the next header follows directly.
                switch (oddEven) //even = no sep
                {
                    case 0:
                        content += "*******************************************\n";
                        break;

                    case 1:
                    case 2:
                        content += "*******************************************\n";
                        content += GetRandomSeparatorName() + "\n"; //separator line
                        content += "*******************************************\n";
                        break;
                }
          
            }

            try
            {
                content += "END\n";
                //end line
                content += "*******************************************";

                //content formating
                codeContent = content.Split('\n');
                // Newlines embedded by the provide, feedlibrary, listall and foreach subcommands
                // become separate entries in the split, so a call can span several indexes.
                totalLines = codeContent.Length;

                List<int> methodLines = new List<int>(); // buggable linesNumbers
                // A header is a line holding an underscore followed by a padded method name and no
                // "-end". Prefix-to-token joins carry no trailing space and do not match, and the
                // scan runs top to bottom, so the cache comes out ascending.
                for (int line = 0; line < totalLines; line++)
                {
                    foreach (string m in methodNames) //check methodsLines
                    {
                        if (codeContent[line].Contains("_" + m) && !codeContent[line].Contains("-end"))
                            methodLines.Add(line);
                    }
                }
                methodsLineNumCached = methodLines.ToArray();
                
            }
            catch // creation failed, call support //
            {
                // Any exception in this block shows a critical message and leaves codeContent as a
                // single UNKNOWN line.
                MSG.AffCriticalInfo("couldn't generate code block", null, true);

                codeContent = new string[1] { "UNKNOWN" };
            }
        }


        /// <summary>
        /// Reads the value slots that SubCommandSeed filled for the same token. Tokens with no case
        /// here, such as flush, render as the name alone inside the highlight span, and extra lines
        /// from multi-line tokens also fall inside it.
        /// </summary>
        public static string GenerateSubCommandFromSeed(SubCommandSeed subCmdSeed)
        {
            string content = subMethods[subCmdSeed.seeds[SubCommandSeed.subcmd_seedToken_Index]]; //token text - sub method name
            content += "<mark=#4683BC20></line-indent>";

            switch (subMethods[subCmdSeed.seeds[SubCommandSeed.subcmd_seedToken_Index]])
            {
                case "split":
                    content += "(" + subCmdSeed.seeds[1].ToString() + ")"; // code
                    break;

                case "provide":
                    // seeds[1] is the line count, 2 for generated seeds, and each line repeats the
                    // same pair, e.g. MEM += 45210_37.
                    for (int i = 0; i < subCmdSeed.seeds[1]; i++) // how many lines to feed ?
                    {
                        content += "\n<line-indent=58>" + "MEM += " + subCmdSeed.seeds[2].ToString() + "_" + subCmdSeed.seeds[3].ToString() + "</line-indent>";
                    }
                    break;

                case "allocate":
                    // size ceil to attribute
                    content += "(" + subCmdSeed.seeds[1].ToString() + ")";
                    break;

                case "feedlibrary":

                    //LIST FILL gestion
                    for (int i = 0; i < subCmdSeed.seeds[1]; i++) // how many lines to feed ?
                    {
                        // seeds[1] lines, 2 to 5 when generated, each repeating the same three
                        // numbers, e.g. 214_777_390.
                        content += "\n<line-indent=58>" + subCmdSeed.seeds[2].ToString() + "_" + subCmdSeed.seeds[3].ToString() + "_" + subCmdSeed.seeds[4].ToString() + "</line-indent>";
                    }
                    break;

                // listall reads no seed values; its loop line is drawn fresh on each call.
                case "listall":
                    //LIST PRINTOUT

                    content += "\n<line-indent=58>do i =, size(" + GetRandomLetter() + ") " + GetExplicitEnd() + "</line-indent>";
                    break;

                case "foreach":
                    //REPLACE ALL
                    for (int loop = 0; loop < subCmdSeed.seeds[1]; loop++)
                    {
                        content += "\n<line-indent=58>do i =, size(" + GetRandomLetter() + ") " + GetExplicitEnd() + "</line-indent>";
                        for (int i = 0; i < 2; i++)
                        {
                            content += "\n<line-indent=58>" + GetRandomLetter() + " = (/ size(" + GetRandomLetter() + ","+ GetRandomLetter() + ")" + GetRandomSign() + "size(" + GetRandomLetter() + "," + GetRandomLetter() + ") /)</line-indent>";
                        }
                    }
                    break;


                case "reorder":
                    // Slot 1 is 0 or 1 for generated seeds: 0 renders (lower), anything else
                    // (higher).
                    if (subCmdSeed.seeds[1] == 0)
                    {
                        content += "(lower)";
                    }
                    else
                    {
                        content += "(higher)";
                    }
                    break;
            }
            content += "</mark>";

            return content;
        }

        public static string GetExplicitEnd()
        {
            // One word from each list, e.g. "explicit none".
            return exp[UnityEngine.Random.Range(0, exp.Length)] + " " + exp2[UnityEngine.Random.Range(0, exp2.Length)];
        }

        static readonly string[] letters = new string[] { "a", "b", "c", "i", "f", "q", "g", "h", "q" }; // used in program functions code generation
        public static string GetRandomLetter()
        {
            return letters[UnityEngine.Random.Range(0, letters.Length)];
        }

        static readonly string[] signs = new string[] { "<", ">", "<<", ">>", "<=", ">=" }; // used in program functions code generation
        public static string GetRandomSign()
        {
            return signs[UnityEngine.Random.Range(0, signs.Length)];
        }

        static readonly string[] separatorsPrefix = new string[] { "", "public ", "private " };
        static readonly string[] separators = new string[] { "system", "procedure", "collect", "resolver", "configurator" };
        static readonly string[] separatorsSecond = new string[] { "data", "grid", "loop", "log", "confirm", "target", "build" };

        public static string GetRandomSeparatorName()
        {
            int _prefixID, _separatorID, _secondID;
            _prefixID = UnityEngine.Random.Range(0, separatorsPrefix.Length);
            _separatorID = UnityEngine.Random.Range(0, separators.Length);
            _secondID = UnityEngine.Random.Range(0, separatorsSecond.Length);
            // An empty prefix gives names such as "collect grid"; otherwise names such as "private
            // resolver log".
            return separatorsPrefix[_prefixID] + separators[_separatorID] + " " + separatorsSecond[_secondID];
        }

        /// <summary>
        /// Seeds store indexes into methodsPrefix and methodNames, so reordering or removing
        /// entries changes the text stored seeds produce.
        /// </summary>
        public static readonly string[] methodsPrefix = new string[] { "static", "dynamic", "constant" };
        /// <summary>
        /// Each name ends with a space, which header detection and the whitespace-stripped
        /// exception comparisons rely on.
        /// </summary>
        public static readonly string[] methodNames = new string[] { "dyn ", "spawn ", "load ", "unload ", "new ", "rev ", "reset ", "lookup " }; // possible method names
        public static readonly string[] subMethods = new string[] { "split", "provide", "flush", "subsystem.<mark=#4683BC20>on</mark>", "subsystem.<mark=#4683BC20>off</mark>", "eraseentries", "feedlibrary", "collectdata", "allocate", "stabilize", "reorder", "foreach", "listall" }; // possible internal functions names
        /// <summary>
        /// Breakable lines are recognised by these words both in GenerateIssueOnMethod and in
        /// TurnToIssue.
        /// </summary>
        public static readonly string[] subMethodsBreak = new string[] { "fragment", "matrix", "systemic", "recomp" }; // possible breaks names
        static readonly string endMethodLine = "-end ";
        static readonly string[] exp = new string[] { "implicit", "explicit", "diff" };
        static readonly string[] exp2 = new string[] { "none", "true", "false" };

        public int GetIssueLine_Num(int lineIdResearched = 0)
        {
            // An out-of-range request only shows a critical message; the search still runs.
            if (lineIdResearched >= GetTotalIssues()) // demande d'issue incorrect
                MSG.AffCriticalInfo("trying to get issueLine number " + lineIdResearched.ToString() + ", higher than actual total of issues (" + GetTotalIssues().ToString() + ")", null, true);

            // get all lines with issues, return only lines one per one in iteration order
            int lastIssueIndex = 0; //id of how much issues we found
            for (int line = 0; line < codeContent.Length; line++)
            {
                if (HasLineIssue(line, codeContent[line]))
                {
                    if (lastIssueIndex == lineIdResearched)
                        return line;
                    else
                        lastIssueIndex++;
                }
            }

            MSG.AffCriticalInfo("couldn't find issueLine of ID " + lineIdResearched.ToString() + " | last lineIndex tested= " + lastIssueIndex.ToString() + " | totalIssues= " + GetTotalIssues().ToString(), null, true);
            return 0; // not found
        }


        //used to create issues on program lines
        public void GenerateXIssues(int totalIssues)
        {
            // Each issue goes to a different method, so the request cannot exceed the cached
            // header count; when it does, nothing changes.
            if (methodsLineNumCached.Length < totalIssues)
            {
                Debug.LogError("no enough methods (" + methodsLineNumCached.Length.ToString() + ") for the total of issues requested (" + totalIssues.ToString() + "), one issue per method");
                return;
            }

            // randomise lines pos,
            int[] _methodsLineNumCachedMixed = new int[0];

            // This is a copy, so Shuffle leaves methodsLineNumCached in ascending order.
            _methodsLineNumCachedMixed = (int[])methodsLineNumCached.Clone();

            _methodsLineNumCachedMixed.Shuffle();

            // Earlier entries are dropped without restoring codeContent, so lines corrupted by a
            // previous call stay changed but are no longer tracked.
            allLinesWithIssues.Clear();
            allLinesNoIssue.Clear();

            for (int issue = 0; issue < totalIssues; issue++)
            {
                GenerateIssueOnMethod(_methodsLineNumCachedMixed[issue]);
            }

            // Corrupts one randomly chosen breakable line in the method whose header is at
            // methodLine.
            void GenerateIssueOnMethod(int methodLine)
            {
                string methodName = codeContent[methodLine];
                if (!Application.isPlaying)
                    Debug.Log("Generate issues on " + methodName);

                //index all the lines of subMethods
                List<int> codeLinesIndex = new List<int>(); // id of bugggableLines
                // Scans forward from the header for at most 100 lines, stopping at the method's
                // end line, and collects each line containing a break word.
                for (int line = methodLine; line < methodLine + 100; line++)
                {
                    if (codeContent[line].Contains(endMethodLine))
                        break; // end of method

                    foreach (string subMeth in subMethodsBreak) // for each internalMethodType(fragment, matrix...., seeds = 3 per method), choose 3
                    {
                        if (codeContent[line].Contains(subMeth))
                            codeLinesIndex.Add(line);
                    }
                }

                // Generation gives three per method; with fewer, this method gets no issue and
                // fewer issues are created than requested.
                if (codeLinesIndex.Count < 3)
                {
                    Debug.LogError(codeLinesIndex.Count.ToString() + " buggable lines found in method " + methodName + " it should be 3");
                    return;
                }

                //shuffle the indexed possible issues linesID, to choose one randomly by index choice
                codeLinesIndex.Shuffle();

                //make the line clean for formal issue respect
                allLinesNoIssue.Add(codeLinesIndex[0], codeContent[codeLinesIndex[0]]); // register no issue line
                if (codeLinesIndex[0] > codeContent.Length)
                    Debug.LogError("line with NoIssue " + codeLinesIndex[0] + " is outside the bounds of block CodeContent - total lines (" + codeContent.Length + ") in " + blockType.ToString());


                //make issue on the line    
                string buggedline = TurnToIssue(codeLinesIndex[0], codeContent[codeLinesIndex[0]]); // turn issue on
                // The original was saved to allLinesNoIssue before this overwrite, which is what
                // HasLineIssue and the fix methods compare against and restore. Dictionary.Add
                // throws on a repeated key, but keys are unique here because the dictionaries were
                // cleared and methods do not share lines.
                allLinesWithIssues.Add(codeLinesIndex[0], buggedline);
                codeContent[codeLinesIndex[0]] = buggedline;
            }
        }


        public string GetMethodOfLine(int lineNum)
        {
            for (int line = lineNum; line > 0; line--)
            {
                foreach (string m in methodNames) //check methodsLines
                {
                    if (codeContent[line].Contains("_" + m) && !codeContent[line].Contains("-end")) //is the start tag of a method, == the name of the current method
                        return m;
                }
            }
            return "noMethod";
        }


        /// <summary>
        /// Assumes methodsLineNumCached is in ascending order. A line after the last header returns
        /// that header; an empty cache returns "noMethod".
        /// </summary>
        public string GetFullMethodOfLine(int _fromLine) // invalidated by issues... could someday ^^
        {
            //return the last start of method before this line

            string lastMethodApproch = "prevMethod";

            int[] _methodsLineNumCached = methodsLineNumCached;
            foreach (int _methodLine in _methodsLineNumCached)
            {
                if (_methodLine < _fromLine)
                    lastMethodApproch = codeContent[_methodLine];
                else
                {
                    return lastMethodApproch;
                }
            }
            return _methodsLineNumCached.Length > 0 ? lastMethodApproch : "noMethod";
        }

        public bool HasLineIssue(int lineNum, string testLine) // used to check for issues of printing this informations - used to get linedID for issues generation
        {
 
            // Only lines recorded by GenerateXIssues can report an issue. Both texts lose
            // rich-text tags and case before the comparison, so a line restored to the original
            // words reads as fixed even with different markup or casing.
            if (allLinesWithIssues.ContainsKey(lineNum)) // detect if we have the line in dictionnary issues table
            {
                string withoutIssue;
                allLinesNoIssue.TryGetValue(lineNum, out withoutIssue);

                string withoutIssue_plain = MSG.RemoveRichText(withoutIssue).ToLower();
                int withoutIssue_pain_secured_lenght = MSG.RemoveRichText(withoutIssue).Length;

                string testLine_plain = MSG.RemoveRichText(testLine).ToLower();
                int testLine_pain_secured_lenght = MSG.RemoveRichText(testLine).Length;
                if (withoutIssue_plain == testLine_plain) // check if it is correct and untouched, no issue
                {
                    return false; // no issue in this dictionnary line but in the dictionnary
                }
                else
                {
                    DebugLogList.LogSoftwareCode("line withoutIssue: '" + withoutIssue_plain + "'(" + withoutIssue_pain_secured_lenght + ") not equal to testLine: '" + testLine_plain + "'(" + testLine_pain_secured_lenght + ")");
                    return true; //modified.. something has been saved and changed for this issue line.
                }
            }
            else
                return false; // no issue save for this line
        }

        /// <summary>
        /// Chooses the corruption by the first break word found, checked in the order fragment,
        /// matrix, systemic, recomp. A recomp line is stripped of tags and loses its floor or ceil
        /// suffix, leaving a bare recomp token.
        /// </summary>
        public static string TurnToIssue(int lineNum, string testLine)
        {
            if (testLine.Contains("fragment"))
            {
                List<string> choixFragment = new List<string>
                {
                    "003"
               ,    "tower"
               ,    "loc"
               ,    "22"
               ,    "65"
               ,    "221o"
               ,    "system"
               ,    "drive"
               ,    "activation"
               ,    "rerun"
                };
                // Appends a suffix such as tower, giving fragmenttower, whose plain text differs
                // from the fragment tokens generation writes.
                return "<line-indent=29>fragment" + choixFragment[UnityEngine.Random.Range(0, choixFragment.Count - 1)] + "</line-indent>";
            }
            else if (testLine.Contains("matrix"))
            {
                List<int> choixMatrix = new List<int>
                { 22,72, 44, 53, 52, 68, 13 };
                // Produces, for example, matrix44, unlike the generated matrix66 or
                // matrixinfinite.
                return "<line-indent=29>matrix" + choixMatrix[UnityEngine.Random.Range(0, choixMatrix.Count - 1)] + "</line-indent>";
            }
            else if (testLine.Contains("systemic"))
            {
                return "<line-indent=29>systemic</line-indent>"; //too short name for issue check
            }
            else if (testLine.Contains("recomp"))
            {
                //replace strings
                return "<line-indent=29>" + MSG.RemoveRichText(testLine).Replace("recompfloor", "recomp").Replace("recompceil", "recomp") + "</line-indent>";
            }
            else
            {
                Debug.LogError("couldn't bug the line " + testLine);
                // GenerateIssueOnMethod still stores this text and writes it into codeContent.
                return "ERROR";
            }
        }
        public void AutoFixDataMerge()
        {
            if (missingDataMerge > 0)
            {
                // Only positive counts are reset; zero or negative values are left unchanged.
                missingDataMerge = 0; //we missed the fixLog... just auto fix it, else it will returns -1 Merges
                DebugLogList.LogSoftwareCode("AutoFixDataMerge");
            }
        }

        public void AutoFixOneLineIssue()
        {
            bool fixDone = false;
            // Restores a single recorded issue, the first in the dictionary's enumeration order.
            // The break right after Remove keeps the enumeration from continuing over the changed
            // collection.
            foreach (int lineNum in allLinesWithIssues.Keys)
            {
                string withoutIssue;
                allLinesNoIssue.TryGetValue(lineNum, out withoutIssue);

                // The allLinesNoIssue entry is kept; HasLineIssue stops consulting it once the key
                // leaves allLinesWithIssues.
                codeContent[lineNum] = withoutIssue;

                allLinesWithIssues.Remove(lineNum); // delete issue, now it is fixed

                fixDone = true;
                break; //fix 1 by 1, for tutorials
            }
            if (fixDone)
            {
                DebugLogList.LogSoftwareCode("fixDone one issue");
            }
        }

        public void FixAllIssues()
        {
            if (allLinesWithIssues.Count > 0)
            {

                // Restores every recorded line, including ones the player already corrected. A
                // write outside codeContent is only logged and the loop continues.
                foreach (int lineNum in allLinesWithIssues.Keys)
                {
                    string withoutIssue;
                    allLinesNoIssue.TryGetValue(lineNum, out withoutIssue);
                    try
                    {
                        codeContent[lineNum] = withoutIssue;
                    }
                    catch
                    {
                        Debug.LogError("line with NoIssue " + lineNum + " is outside the bounds of block CodeContent - total lines (" + codeContent.Length + ") in " + blockType.ToString());
                    }
                }
                // Originals stay in allLinesNoIssue until the next generation or issue pass clears
                // them.
                allLinesWithIssues.Clear(); // no more registered issues

                DebugLogList.LogSoftwareCode("fixAll issues");
            }
        }

        /// <summary>
        /// Joins lines with a dollar sign and newline between entries and nothing after the last,
        /// so a, b, c becomes a$, b$ and c on three lines; an empty block gives an empty string.
        /// </summary>
        public string GetCodeContentSave()
        {
            string toReturn = "";
            int iTest = 0;
            foreach (string s in codeContent)
            {
                if (iTest < (codeContent.Length - 1))
                {
                    toReturn += s + "$\n";
                }
                else
                {
                    toReturn += s;
                }

                iTest++;
            }
            return toReturn;
        }

        public int GetMissingDataMerge()
        {
            return missingDataMerge;
        }
    }
}
