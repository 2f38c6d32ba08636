/*
 * Builds and edits the text of one code block as an array of lines. GenerateContent_FromSeed turns
 * a BlockCodeSeed into 13 methods, each with a header, body lines from GenerateContentIssue and
 * GenerateSubCommandFromSeed, and an '-end' line, then caches the indices of the header lines.
 * GenerateXIssues needs that cache: it picks methods at random and overwrites one breakable line
 * in each (a fragment, matrix, systemic or recomp line) with a variant from TurnToIssue. It keeps
 * the original and the altered text in two dictionaries keyed by line index, which HasLineIssue,
 * GetIssueLine_Num, AutoFixOneLineIssue and FixAllIssues read or restore from. Much of the text
 * comes from the seed, but separators, loop lines, matrix numbers and issue variants use
 * UnityEngine.Random, so two builds from one seed can differ in those lines.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using IFSCL.Save;

namespace IFSCL
{
public class SoftwareBlockCode
{
    /// <summary>
    /// Selects the word list for body-line prefixes and, when the exceptions setting is 1, which
    /// fragment line is written.
    /// </summary>
    public CodeBlockType blockType;
    public ProgramLangage langage;
    public bool isLocked;
    /// <summary>
    /// Set from the line count after a build, or 0 for an EMPTY block.
    /// </summary>
    private int totalLines = 0;
    /// <summary>
    /// One entry per displayed line, produced by splitting the built text on '\n', so a multi-line
    /// sub-command takes several indices.
    /// </summary>
    public string[] codeContent;
    public BlockCodeSeed seed;
    /// <summary>
    /// Indices of method header lines in ascending order, filled by the forward scan in
    /// GenerateContent_FromSeed; GenerateXIssues and GetFullMethodOfLine depend on it, and it stays
    /// empty until a build runs.
    /// </summary>
    public int[] methodsLineNumCached = new int[0];
    /// <summary>
    /// Maps a line index to the altered text planted there; an entry is removed only when
    /// AutoFixOneLineIssue or FixAllIssues restores that line.
    /// </summary>
    public Dictionary<int, string> allLinesWithIssues = new Dictionary<int, string>();
    /// <summary>
    /// Maps a line index to the text the line had before it was altered; entries remain after a fix
    /// and are cleared only by a new build or by GenerateXIssues.
    /// </summary>
    public Dictionary<int, string> allLinesNoIssue = new Dictionary<int, string>();

    /// <summary>
    /// Triggers for the exception lines in GenerateContentIssue: the matrix and systemic triggers
    /// are compared with the method name and the recomp trigger with the type prefix, and none
    /// applies unless macrocodeRulesExceptions is 1.
    /// </summary>
    private const string matrixException = "reset";
    private const string systemicException1 = "load";
    private const string systemicException2 = "unload";
    private const string recompException = "static";

    private const CodeBlockType fragmentException1 = CodeBlockType.INITIALIZATION;
    private const CodeBlockType fragmentException2 = CodeBlockType.AUTOMATOR;
    private const CodeBlockType fragmentException3 = CodeBlockType.USER_AFFECT;
    private const CodeBlockType fragmentException4 = CodeBlockType.TERMINATE;


    /// <summary>
    /// Returns a new array on each call; the seedExoticPrefixes values used to index it must stay
    /// below the list length for the block type, for example 6 for TOWER_ANALYSIS. EMPTY gets no
    /// words, and types without a case share the default list.
    /// </summary>
    public static string[] GetExoticPrefix(CodeBlockType _blockType)
    {
        switch (_blockType)
        {
            case CodeBlockType.INITIALIZATION:
                return new string[9] { "init", "debut", "add", "prepare", "bootup", "compute", "key-in", "log-in", "open" }; ;

            case CodeBlockType.MAIN_CORE:
                return new string[7] { "core", "include", "main", "charge", "directive", "root", "origin" };

            case CodeBlockType.TERMINATE:
                return new string[9] { "kill", "renderstop", "terminate", "remove", "discontinue", "breakoff", "finish", "conclude", "close" };

            case CodeBlockType.AUTOMATOR:
                return new string[7] { "auto", "shuffle", "reprocess", "self_start", "ai", "artificial", "looparound" };

            case CodeBlockType.CUSTOM_INPUT:
                return new string[7] { "customdata", "input", "keyboardentry", "insert", "properties", "amount", "keylimit" };

            case CodeBlockType.DETECTION_THREAD:
                return new string[11] { "detection", "scan_accross", "reveal", "expose", "unmask", "filter", "find", "search", "identify", "catch", "distance" };

            case CodeBlockType.ENVIRONMENT_AFFECT:
                return new string[10] { "environment", "terrain", "height", "flowlevel", "land", "ground", "air", "landproperties", "level", "atmos" };

            case CodeBlockType.SUPERLISTER:
                return new string[13] { "divide", "unlist", "sort", "prelist", "chart", "record", "arrange", "rundown", "runup", "superlist", "enumerate", "index", "table" };

            case CodeBlockType.SWARM_BEHAVIOR:
                return new string[9] { "bleed", "swarm", "behavior", "movealong", "pathfinding", "3dpath", "asyncmove", "balletsystem", "deathtime" };

            case CodeBlockType.TOWER_ANALYSIS:
                return new string[6] { "tower", "towerfield", "towerrange", "towerbank", "roots", "waytower" };

            case CodeBlockType.USER_AFFECT:
                return new string[9] { "user", "avatar", "dna_encode", "avatarshell", "usertime", "dna_effect", "digitalcostume", "mater", "demater" };

            case CodeBlockType.EMPTY:
                return new string[0];

            default:
                return new string[7] { "combinat", "instructions", "procedures", "code", "local", "folder", "file" };
        }
    }

    /// <summary>
    /// Picked uniformly by index, so 'q', listed twice, comes up with chance 2/9 and each other
    /// letter with 1/9.
    /// </summary>
    private static readonly string[] letters = new string[9] { "a", "b", "c", "i", "f", "q", "g", "h", "q" };
    private static readonly string[] signs = new string[6] { "<", ">", "<<", ">>", "<=", ">=" };
    /// <summary>
    /// The empty prefix gives names like 'system data'; the others give names like 'public collect
    /// loop'.
    /// </summary>
    private static readonly string[] separatorsPrefix = new string[3] { "", "public ", "private " };
    private static readonly string[] separators = new string[5] { "system", "procedure", "collect", "resolver", "configurator" };
    private static readonly string[] separatorsSecond = new string[7] { "data", "grid", "loop", "log", "confirm", "target", "build" };
    public static readonly string[] methodsPrefix = new string[3]{"static", "dynamic", "constant"};
    /// <summary>
    /// Each name ends with a space, so searching for '_' plus a name matches the header
    /// 'static_load ' but does not find '_load ' inside 'static_unload '.
    /// </summary>
    public static readonly string[] methodNames = new string[8] {  "dyn ", "spawn ", "load ", "unload ", "new ", "rev ", "reset ", "lookup " };
    /// <summary>
    /// Indexed by SubCommandSeed.seeds[0]; only some of these names take extra text in
    /// GenerateSubCommandFromSeed.
    /// </summary>
    public static readonly string[] subMethods = new string[13] { "split", "provide", "flush", "subsystem.<mark=#4683BC20>on</mark>", "subsystem.<mark=#4683BC20>off</mark>", "eraseentries", "feedlibrary", "collectdata", "allocate", "stabilize", "reorder", "foreach", "listall" };
    /// <summary>
    /// The kinds of breakable line: posSubMethodsBreak holds indices into this array, and
    /// GenerateXIssues finds breakable lines by searching for these words.
    /// </summary>
    public static readonly string[] subMethodsBreak = new string[4] { "fragment", "matrix", "systemic", "recomp" };
    /// <summary>
    /// Written before the method name to close each method; GenerateXIssues stops its scan at the
    /// first line containing it, and the header searches skip lines containing '-end'.
    /// </summary>
    private static readonly string endMethodLine = "-end ";
    /// <summary>
    /// GetExplicitEnd combines these with exp2 into 9 possible endings, such as 'diff none'.
    /// </summary>
    private static readonly string[] exp = new string[3] { "implicit", "explicit", "diff" };
    private static readonly string[] exp2 = new string[3] { "none", "true", "false" };

    /// <summary>
    /// Builds the display text for each exception rule from localized templates, putting the block
    /// type or the trigger word in place of '[X]', and passes it to StringValue.GetAndSet under a
    /// fixed key.
    /// </summary>
    public static void InitExceptionsStrings()
    {
        Debug.Log("InitExceptionsStrings");
        StringValue.GetAndSet("exception_fragment1", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.INITIALIZATION.ToString()));
        StringValue.GetAndSet("exception_fragment2", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.AUTOMATOR.ToString()));
        StringValue.GetAndSet("exception_fragment3", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.USER_AFFECT.ToString()));
        StringValue.GetAndSet("exception_fragment4", MSG.GetWord("blockType").Replace("[X]", CodeBlockType.TERMINATE.ToString()));

        StringValue.GetAndSet("exception_matrix", MSG.GetWord("methodName").Replace("[X]", matrixException));

        StringValue.GetAndSet("exception_systemic1", MSG.GetWord("methodType").Replace("[X]", systemicException1));
        StringValue.GetAndSet("exception_systemic2", MSG.GetWord("methodType").Replace("[X]", systemicException2));

        StringValue.GetAndSet("exception_recomp", MSG.GetWord("methodType").Replace("[X]", recompException));
    }

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so every index of the array can be
    /// returned.
    /// </summary>
    public static string GetRandomLetter()
    {
        return letters[UnityEngine.Random.Range(0, letters.Length)];
    }

    public static string GetRandomSign()
    {
        return signs[UnityEngine.Random.Range(0, signs.Length)];
    }

    /// <summary>
    /// Three independent picks give 3 × 5 × 7 = 105 possible names.
    /// </summary>
    public static string GetRandomSeparatorName()
    {
        int prefixId = UnityEngine.Random.Range(0, separatorsPrefix.Length);
        int separatorId = UnityEngine.Random.Range(0, separators.Length);
        int secondId = UnityEngine.Random.Range(0, separatorsSecond.Length);

        return separatorsPrefix[prefixId] + separators[separatorId] + " " + separatorsSecond[secondId];
    }

    public static string GetExplicitEnd()
    {
        return exp[UnityEngine.Random.Range(0, exp.Length)] + " " + exp2[UnityEngine.Random.Range(0, exp2.Length)];
    }

    /// <summary>
    /// Builds the text of one body command from its seed. seeds[0] picks the name; depending on
    /// that name, seeds[1] is an argument, a repeat count or a lower/higher switch, and seeds[2..4]
    /// are numbers printed in the repeated lines. Names without a case get no extra text, and
    /// embedded '\n' characters make the result span several lines once the block is split.
    /// </summary>
    public static string GenerateSubCommandFromSeed(SubCommandSeed subCmdSeed)
    {
        string subCmd = subMethods[subCmdSeed.seeds[0]];
        subCmd += "<mark=#4683BC20></line-indent>";

        string subCmdName = subMethods[subCmdSeed.seeds[0]];

        switch (subCmdName)
        {
            case "split":
                subCmd += "(" + subCmdSeed.seeds[1].ToString() + ")";
                break;

            case "provide":
                // With seeds[1] = 2, seeds[2] = 4 and seeds[3] = 7, this adds two lines 'MEM +=
                // 4_7'; a count of zero or less adds none.
                for (int i = 0; i < subCmdSeed.seeds[1]; i++)
                {
                    subCmd += "\n<line-indent=58>MEM += " + subCmdSeed.seeds[2].ToString() + "_" + subCmdSeed.seeds[3].ToString() + "</line-indent>";
                }
                break;

            case "allocate":
                subCmd += "(" + subCmdSeed.seeds[1].ToString() + ")";
                break;

            case "feedlibrary":
                for (int i = 0; i < subCmdSeed.seeds[1]; i++)
                {
                    subCmd += "\n<line-indent=58>" + subCmdSeed.seeds[2].ToString() + "_" + subCmdSeed.seeds[3].ToString() + "_" + subCmdSeed.seeds[4].ToString() + "</line-indent>";
                }
                break;

            case "listall":
                // Uses no seed values, so this line is random on every build.
                subCmd += "\n<line-indent=58>do i =, size(" + GetRandomLetter() + ") " + GetExplicitEnd() + "</line-indent>";
                break;

            // Each pass adds three random lines, one loop line and two assignments, so seeds[1] =
            // 2 adds six lines.
            case "foreach":
                for (int i = 0; i < subCmdSeed.seeds[1]; i++)
                {
                    subCmd += "\n<line-indent=58>do i =, size(" + GetRandomLetter() + ") " + GetExplicitEnd() + "</line-indent>";

                    for (int j = 0; j < 2; j++)
                    {
                        subCmd += "\n<line-indent=58>" + GetRandomLetter() + " = (/ size(" + GetRandomLetter() + "," + GetRandomLetter() + ")" + GetRandomSign() + "size(" + GetRandomLetter() + "," + GetRandomLetter() + ") /)</line-indent>";
                    }
                }
                break;

            case "reorder":
                // Only 0 gives 'lower'; any other value, negative ones included, gives 'higher'.
                if (subCmdSeed.seeds[1] == 0)
                {
                    subCmd += "(lower)";
                }
                else
                {
                    subCmd += "(higher)";
                }
                break;
        }

        subCmd += "</mark>";
        return subCmd;
    }

    /// <summary>
    /// Writes the body of one method: GetSeed(0) command lines, with breakable lines inserted after
    /// each command whose index appears in posMethodsBreak. Both position strings need at least
    /// three comma-separated integers. For example, posMethodsBreak '0,2,2' with posSubMethodsBreak
    /// '1,0,3' puts a matrix line and its number line after command 0, then a fragment line and a
    /// recomp line after command 2.
    /// </summary>
    private string GenerateContentIssue(SubMethodSeed sms)
    {
        string bh = "";

        int totalBuggableLines = 0;

        // GetSeed(0) must not exceed the lengths of seedExoticPrefixes and subCommandsSeeds, which
        // are both indexed by i.
        for (int i= 0; i < sms.GetSeed(0); i++)
        {
            bh += "<line-indent=29>" + GetExoticPrefix(blockType)[sms.seedExoticPrefixes[i]];
            bh += "_" + GenerateSubCommandFromSeed(sms.subCommandsSeeds[i]) + "</line-indent>\n";

            // Parsed again for every command; int.Parse throws on a non-number, and the exception
            // reaches the caller.
            int[] subMethodsPos = new int[3]{
                    int.Parse(sms.posMethodsBreak.Split(',')[0]),
                    int.Parse(sms.posMethodsBreak.Split(',')[1]),
                    int.Parse(sms.posMethodsBreak.Split(',')[2])};

            int posCount = 0;
            // All three positions are tested, so two equal positions insert two lines after the
            // same command, and a position at or beyond GetSeed(0) inserts nothing.
            foreach (int posMtdBreak in subMethodsPos)
            {
                if(posMtdBreak == i)
                {
                    // posCount keeps each position paired with its kind by their order in the two
                    // strings.
                    string prefixPosStr = sms.posSubMethodsBreak.Split(',')[posCount];

                    string subMtds_Name = subMethodsBreak[int.Parse(prefixPosStr)];

                    if (subMtds_Name.Contains("fragment"))
                    {
                        // With the setting at 1, the four exception block types get their own
                        // fragment line; otherwise, and for every other type, the line is
                        // 'fragmentdata'.
                        if(SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                        {
                            if(blockType == CodeBlockType.INITIALIZATION)
                            {
                                bh += "<line-indent=29>fragmentstart</line-indent>\n";
                            }
                            else if(blockType == CodeBlockType.AUTOMATOR)
                            {
                                bh += "<line-indent=29>fragmentauto</line-indent>\n";
                            }
                            else if(blockType == CodeBlockType.USER_AFFECT)
                            {
                                bh += "<line-indent=29>fragmentavatar</line-indent>\n";
                            }
                            else if(blockType == CodeBlockType.TERMINATE)
                            {
                                bh += "<line-indent=29>fragmentends</line-indent>\n";
                            }
                            else
                            {
                                bh += "<line-indent=29>fragmentdata</line-indent>\n";
                            }
                        }
                        else
                        {
                            bh += "<line-indent=29>fragmentdata</line-indent>\n";
                        }
                    }
                    else if (subMtds_Name.Contains("matrix"))
                    {
                        int totalColumns = 3;
  
                        if(SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                        {
                            // The methodNames entries passed to Set end with a space, so the name
                            // is compared with whitespace removed.
                            if (sms.nom.RemoveWhitespace() == matrixException)
                            {
                                bh += "<line-indent=29>matrixinfinite</line-indent>\n";
                            }
                            else
                            { 
                                bh += "<line-indent=29>matrix66</line-indent>\n";
                            }
                        }
                        else
                        {
                            bh += "<line-indent=29>matrix66</line-indent>\n";
                        }
                        
                        // A second line of three numbers, such as '512_130_877', follows the
                        // matrix line; it holds no breakable word, so GenerateXIssues never picks
                        // it.
                        bh += "<line-indent=58>";

                        for(int col = 0; col < totalColumns; col++)
                        {
                            if(col >= totalColumns - 1)
                            {
                                // Random.Range(111, 999) gives 111 to 998, so each number has
                                // three digits.
                                bh += UnityEngine.Random.Range(111, 999).ToString();
                            }
                            else
                            {
                                bh += UnityEngine.Random.Range(111, 999).ToString() + "_";
                            }
                        }

                        bh += "</line-indent>\n";
                    }
                    else if (subMtds_Name.Contains("systemic"))
                    {
                        if(SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                        {
                            if (sms.nom.RemoveWhitespace() == systemicException1)
                            {
                                bh += "<line-indent=29>systemicload</line-indent>\n";
                            }
                            else if (sms.nom.RemoveWhitespace() == systemicException2)
                            {
                                bh += "<line-indent=29>systemicunload</line-indent>\n";
                            }
                            else
                            {
                                bh += "<line-indent=29>systemicglobal</line-indent>\n";
                            }
                        }
                        else
                        {
                            bh += "<line-indent=29>systemicglobal</line-indent>\n";
                        }

                    }
                    else if (subMtds_Name.Contains("recomp"))
                    {
                        if(SavedSettingsOptions.macrocodeRulesExceptions.currentValue == 1)
                        {
                            // Unlike the name checks, the type prefix is compared as it stands;
                            // the methodsPrefix entries contain no spaces.
                            if (sms.typePrefix == recompException)
                            {
                                bh += "<line-indent=29>recompceil</line-indent>\n";
                            }
                            else
                            {
                                bh += "<line-indent=29>recompfloor</line-indent>\n";
                            }
                        }
                        else
                        {
                            bh += "<line-indent=29>recompfloor</line-indent>\n";
                        }
                    }
                    else
                    {
                        bh += "<line-indent=29>" + subMtds_Name + "</line-indent>\n";
                    }

                    // Counts inserted positions, so a matrix line and its number line count as
                    // one.
                    totalBuggableLines++;
                }
                posCount++;
            }
        }

        // GenerateXIssues expects three breakable lines per method; with fewer it plants no issue
        // in that method and logs an error.
        if(totalBuggableLines != 3)
        {
            Debug.LogWarning(totalBuggableLines.ToString() + " buggable lines created in method, it should be 3");
        }

        return bh;
    }

    /// <summary>
    /// Walks upward from lineNum down to index 1 and returns the first methodNames entry found in a
    /// header line, trailing space included, or 'noMethod'. A header line returns its own name, and
    /// lineNum must be below codeContent.Length.
    /// </summary>
    public string GetMethodOfLine(int lineNum)
    {
        for (int i = lineNum; i > 0; i--)
        {
            foreach(string mtd in methodNames)
            {
                if (codeContent[i].Contains("_" + mtd) &&! codeContent[i].Contains("-end"))
                {
                    return mtd;
                }
            }
        }
        return "noMethod";
    }

    public string GetFullMethodOfLine(int _fromLine)
    {
        // Returned unchanged when _fromLine is at or above the first header; because the compare
        // below is strict, a header line maps to the method before it.
        string methodUsed = "prevMethod";

        // This relies on methodsLineNumCached being in ascending order, which holds because it is
        // filled by a forward scan. Returns the last header above _fromLine. A line after the
        // final header returns that header. An empty cache returns "noMethod".
        foreach (int methodLineNum in methodsLineNumCached)
        {
            if(methodLineNum < _fromLine)
            {
                methodUsed = codeContent[methodLineNum];
            }
            else
            {
                return methodUsed;
            }
        }
        return methodsLineNumCached.Length > 0 ? methodUsed : "noMethod";
    }

    /// <summary>
    /// Joins the lines with '$\n' between them and nothing after the last: {'A','B'} gives 'A$\nB',
    /// and an empty block gives ''.
    /// </summary>
    public string GetCodeContentSave()
    {
        string s = "";

        int count = 0;
        foreach (string ccLine in codeContent)
        {
            if (count < codeContent.Length - 1)
            {
                s += ccLine + "$\n";
            }
            else
            {
                s += ccLine;
            }
            count++;
        }

        return s;
    }

    /// <summary>
    /// Leaves codeContent empty with no seed; GenerateContent_FromSeed must run before the line and
    /// issue methods have any content to work on.
    /// </summary>
    public SoftwareBlockCode(ProgramLangage _langage, CodeBlockType _codeBlockType, bool lockedOnStart = false)
    {
        blockType = _codeBlockType;
        langage = _langage;
        codeContent = new string[0];
        isLocked = lockedOnStart;
    }

    /// <summary>
    /// Returns the array itself, so writes through it change this block.
    /// </summary>
    public string[] GetCodeContent()
    {
        return codeContent;
    }

    /// <summary>
    /// Rebuilds the block from _seed and drops all issues. methodSeeds needs at least 13 entries,
    /// and GetSeed(0) and GetSeed(1) must index methodNames and methodsPrefix. An EMPTY block
    /// returns with no lines and an empty header cache.
    /// </summary>
    public void GenerateContent_FromSeed(BlockCodeSeed _seed)
    {
        allLinesNoIssue.Clear();
        allLinesWithIssues.Clear();

        seed = _seed;
        methodsLineNumCached = new int[0];

        if (blockType == CodeBlockType.EMPTY)
        {
            totalLines = 0;
            codeContent = new string[0];
            return;
        }

        // None of the star lines, START or END contains a method name, so the header scans skip
        // them.
        string fullCode = "*******************************************\n";

        fullCode += "START\n";


        for (int k = 0; k < 13; k++)
        {
            // Set must run before the header line and GenerateContentIssue, which both read
            // typePrefix and nom from the sub-method seed.
            _seed.methodSeeds[k].subMethodSeed.Set(
                    methodNames[_seed.methodSeeds[k].GetSeed(0)],
                    methodsPrefix[_seed.methodSeeds[k].GetSeed(1)]);

            // Produces a header such as 'static_load ', the form the scans below look for.
            fullCode += _seed.methodSeeds[k].subMethodSeed.typePrefix + "_"
                    + _seed.methodSeeds[k].subMethodSeed.nom
                    + "\n";

            fullCode += GenerateContentIssue(seed.methodSeeds[k].subMethodSeed) +
                        endMethodLine + _seed.methodSeeds[k].subMethodSeed.nom + "\n";

            // A value of 0 adds one star line, 1 or 2 add a named separator between two star
            // lines, and any other value adds nothing, so the next header follows the '-end' line
            // directly.
            switch (_seed.methodSeeds[k].GetSeed(3))
            {
                case 0:
                    fullCode += "*******************************************\n";
                    break;
                case 1:
                case 2:
                    fullCode += "*******************************************\n";
                    fullCode += GetRandomSeparatorName() + "\n";
                    fullCode += "*******************************************\n";
                    break;
            }
        }

        try {
            fullCode +=  "END\n";
            fullCode +=  "*******************************************";

            // This split fixes the line indices used by the header cache and by both issue
            // dictionaries.
            codeContent = fullCode.Split('\n');

            totalLines = codeContent.Length;

            List<int> methodLines = new List<int>();

            // A line is cached once for each methodNames entry it matches.
            for (int ctt = 0; ctt < totalLines; ctt++)
            {
                foreach(string mtdName in methodNames)
                {
                    if (codeContent[ctt].Contains("_" + mtdName) &&! codeContent[ctt].Contains("-end"))
                    {
                        methodLines.Add(ctt);
                    }
                }
            }

            methodsLineNumCached = methodLines.ToArray();
        }
        catch{
            MSG.AffCriticalInfo("couldn't generate code block");

            // On failure the block becomes a single 'UNKNOWN' line.
            codeContent = new string[1] { "UNKNOWN" };
        } 
    }

    public int GetTotalIssues()
    {
        return allLinesWithIssues.Count;
    }

    /// <summary>
    /// Restores the first issue the dictionary enumeration yields. The loop breaks right after
    /// Remove, because continuing to enumerate a Dictionary after changing it throws. Nothing
    /// happens when there are no issues.
    /// </summary>
    public void AutoFixOneLineIssue()
    {
        bool removedOneIssue = false;
        foreach (int issueLine in allLinesWithIssues.Keys)
        {
            string lineNoIssue;
            allLinesNoIssue.TryGetValue(issueLine, out lineNoIssue);
            codeContent[issueLine] = lineNoIssue;

            allLinesWithIssues.Remove(issueLine);

            removedOneIssue = true;
            break;
        }
        
        if(removedOneIssue) 
        {
            DebugLogList.LogSoftwareCode("fixDone one issue");
        }
    }

    public int GetTotalLines()
    {
        return totalLines;
    }
    
    /// <summary>
    /// Returns the codeContent index of the lineIdResearched-th line, counted from 0 in line order,
    /// whose current text HasLineIssue still finds different from its original. Lines edited back
    /// to their original are skipped. When no match is found it logs and returns 0, which is also a
    /// valid line index.
    /// </summary>
    public int GetIssueLine_Num(int lineIdResearched = 0)
    {
        if(lineIdResearched >= GetTotalIssues())
        {
            MSG.AffCriticalInfo("trying to get issueLine number " + lineIdResearched.ToString() + ", higher than actual total of issues (" + GetTotalIssues().ToString() + ")");
        }

        int curLine = 0;

        for(int i = 0; i < codeContent.Length; i++)
        {
            if(HasLineIssue(i, codeContent[i]))
            {
                if(curLine == lineIdResearched)
                {
                    return i;
                }

                curLine++;
            }
        }

        MSG.AffCriticalInfo("couldn't find issueLine of ID " + lineIdResearched.ToString() + " | last lineIndex tested= " + curLine.ToString() + " | totalIssues= "+ GetTotalIssues());

        return 0;
    }

    /// <summary>
    /// Clears earlier issues and plants totalIssues new ones, one in each of that many methods
    /// picked at random from the header cache. If there are fewer methods than requested, it
    /// returns before changing anything.
    /// </summary>
    public void GenerateXIssues(int totalIssues)
    {
        if (methodsLineNumCached.Length < totalIssues)
        {
            Debug.LogError("no enough methods (" + methodsLineNumCached.Length.ToString() + ") for the total of issues requested (" + totalIssues.ToString() + "), one issue per method");
            return;
        }

        // Works on a copy, so the ascending header order that GetFullMethodOfLine needs is left as
        // it is.
        int[] randLines = methodsLineNumCached.ToArray();
        randLines.Shuffle();

        allLinesWithIssues.Clear();
        allLinesNoIssue.Clear();

        for (int i = 0; i < totalIssues; i++)
        {
            GenerateIssueOnMethod(randLines[i]);
        }

        void GenerateIssueOnMethod(int methodLine)
        {
            string method = codeContent[methodLine];

            // Logs only when the application is not playing.
            if (!Application.isPlaying) Debug.Log("Generate issues on " + method);

            List<int> lines = new List<int>();

            // The method's '-end' line must come within 100 lines and before the end of
            // codeContent, or the indexing goes out of range.
            for (int i = methodLine; i < methodLine + 100; i++)
            {
                if (codeContent[i].Contains(endMethodLine))
                {
                    break;
                }
                foreach (string subMtds in subMethodsBreak)
                {
                    if (codeContent[i].Contains(subMtds))
                    {
                        lines.Add(i);
                    }
                }
            }

            // Fewer than three candidate lines leave this method without an issue.
            if (lines.Count < 3)
            {
                int warnCount = lines.Count;
                Debug.LogError(warnCount.ToString() + " buggable lines found in method " + method + " it should be 3");
            }
            else
            {
                // After the shuffle, lines[0] is a random breakable line of this method; its
                // original text is saved before it is overwritten so the fix methods can restore
                // it.
                lines.Shuffle();

                allLinesNoIssue.Add(lines[0], codeContent[lines[0]]);

                if (lines[0] > codeContent.Length)
                {
                    Debug.LogError("line with NoIssue " + lines[0] + " is outside the bounds of block CodeContent - total lines (" + codeContent.Length + ") in " + blockType);
                }

                string ct = TurnToIssue(lines[0], codeContent[lines[0]]);

                allLinesWithIssues.Add(lines[0], ct);

                codeContent[lines[0]] = ct;
            }
        }
    }

    /// <summary>
    /// Returns a broken version of a breakable line, testing its kind in the order fragment,
    /// matrix, systemic, recomp. Fragment and matrix lines get a suffix from their lists, systemic
    /// loses its suffix, and recomp has 'recompfloor' or 'recompceil' cut back to 'recomp'; for
    /// example, 'matrix66' becomes 'matrix22' or another listed number. A line of none of these
    /// kinds gives 'ERROR'.
    /// </summary>
    public static string TurnToIssue(int lineNum, string testLine)
    {
        if(testLine.Contains("fragment"))
        {
            List<string> fragments = new List<string>(){
            "003",
            "tower",
            "loc",
            "22",
            "65",
            "221o",
            "system",
            "drive",
            "activation",
            "rerun"
            };
            return "<line-indent=29>fragment" + fragments[UnityEngine.Random.Range(0, fragments.Count - 1)] + "</line-indent>";
        }
        else if(testLine.Contains("matrix"))
        { 
            
            List<int> matrixNums = new List<int>(){
            22,
            72,
            44,
            53,
            52,
            68,
            13
            };

            return "<line-indent=29>matrix" + matrixNums[UnityEngine.Random.Range(0, matrixNums.Count - 1)].ToString() + "</line-indent>";
        }
        else if(testLine.Contains("systemic"))
        {
            return "<line-indent=29>systemic</line-indent>";
        }
        else if (testLine.Contains("recomp"))
        {
            return "<line-indent=29>" + MSG.RemoveRichText(testLine).Replace("recompfloor", "recomp").Replace("recompceil", "recomp") + "</line-indent>";
        }
        else
        { 
            Debug.LogError("couldn't bug the line " + testLine);
            return "ERROR";
        }
    }

    /// <summary>
    /// True only for a planted issue whose testLine, after MSG.RemoveRichText and ToLower, still
    /// differs from the saved original, so a line edited back to the original in any letter case
    /// counts as fixed. Lines that were never altered return false.
    /// </summary>
    public bool HasLineIssue(int lineNum, string testLine)
    {
        if(allLinesWithIssues.ContainsKey(lineNum))
        {
            string lineSave;
            allLinesNoIssue.TryGetValue(lineNum, out lineSave);
            string s1 = MSG.RemoveRichText(lineSave).ToLower();
            string s2 = MSG.RemoveRichText(testLine).ToLower();

            // These lengths are used only in the log message below.
            int RemoveRichTextLine = MSG.RemoveRichText(lineSave).Length;
            int RemoveRichTestLine = MSG.RemoveRichText(testLine).Length;

            if(s1 == s2)
            {
                return false;
            }
            else
            {
                DebugLogList.LogSoftwareCode("line withoutIssue: '" + s1 + "'(" + RemoveRichTextLine + ") not equal to testLine: '" + s2 + "'(" + RemoveRichTestLine + ")");
            }

            return true;
        }
        else{
            return false;
        }
    }

    /// <summary>
    /// Writes back every saved original, then clears the issue list; clearing after the loop avoids
    /// changing the Dictionary while it is being enumerated. The originals remain in
    /// allLinesNoIssue.
    /// </summary>
    public void FixAllIssues()
    {
        if (allLinesWithIssues.Count > 0)
        {
            foreach (int issueLine in allLinesWithIssues.Keys)
            {
                string lineToPut;
                allLinesNoIssue.TryGetValue(issueLine, out lineToPut);

                try
                {
                    codeContent[issueLine] = lineToPut;
                }
                catch
                {
                    Debug.LogError("line with NoIssue " + issueLine + " is outside the bounds of block CodeContent - total lines (" + codeContent.Length + ") in " + blockType);
                }

            }

            allLinesWithIssues.Clear();

            DebugLogList.LogSoftwareCode("fixAll issues");
        }
    }
}
}
