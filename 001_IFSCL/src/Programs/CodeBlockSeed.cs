/*
 * Holds the random choices from which a code block's listing is rebuilt, so a stored seed can
 * regenerate the same method layout. A CodeBlockSeed owns thirteen MethodSeeds. Each MethodSeed
 * picks a name index, a type-prefix index and a separator choice, and owns a SubMethodSeed. The
 * SubMethodSeed fixes how many sub-method lines the method has and after which of them the three
 * breakable lines go, and keeps one SubCommandSeed per sub-method line. Slots start at -1 or zero
 * and are filled only when a constructor runs with andGenerate true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    [Serializable]
    public class CodeBlockSeed
    {
        /// <summary>
        /// Filled with exactly 13 entries when generated; GenerateContent_FromSeed reads indexes 0
        /// to 12, so a seed built with andGenerate false must reach that count before it is used.
        /// </summary>
        public List<MethodSeed> methodSeeds = new List<MethodSeed>();

        public CodeBlockSeed(bool andGenerate = true, CodeBlockType _blockType = CodeBlockType.EMPTY)
        {
            if (andGenerate)
            {
                for (int m = 0; m < 13; m++) //13 methods
                {
                    // The block type is passed down so each sub-method line can draw an exotic
                    // prefix index for that type's list.
                    this.methodSeeds.Add(new MethodSeed(true, _blockType));
                }
            }
        }
    }

    [Serializable]
    public class MethodSeed
    {
        public const int methodNameSeedIndex = 0;
        public const int methodPrefixSeedIndex = 1;
        public const int boolSeedId = 2;

        public SubMethodSeed subMethodSeed;
        /// <summary>
        /// Slots 0 to 2 are addressed through the constants above; -1 marks a slot not yet chosen,
        /// and the constructor fills only slots still at -1.
        /// </summary>
        public int[] seedsArray = new int[4] { -1, -1, -1, -1 };
        public MethodSeed(bool andGenerate = false, CodeBlockType _blockType = CodeBlockType.EMPTY)
        {
            if (andGenerate)
            {
                if (this.GetSeed(methodNameSeedIndex) == -1)
                    this.SetSeed(methodNameSeedIndex, UnityEngine.Random.Range(0, SoftwareCodeBlock.methodNames.Length - 1));
                if (this.GetSeed(methodPrefixSeedIndex) == -1)
                    this.SetSeed(methodPrefixSeedIndex, UnityEngine.Random.Range(0, SoftwareCodeBlock.methodsPrefix.Length - 1));
                // Range(0, 5) gives 0 to 4. GenerateContent_FromSeed writes a single star line for
                // 0, a framed separator for 1 or 2, and nothing for 3 or 4.
                if (this.GetSeed(boolSeedId) == -1)
                    this.SetSeed(boolSeedId, UnityEngine.Random.Range(0, 5));

                this.subMethodSeed = new SubMethodSeed(true, _blockType);

            }
        }

        public int GetSeed(int id)
        {
            return this.seedsArray[id];
        }

        public void SetSeed(int id, int newValue)
        {
            this.seedsArray[id] = newValue;
        }
    }

    [Serializable]
    public class SubMethodSeed
    {
        public const int subMethodsMin = 0;
        public const int subMethodsLinesBreak = 1;
        public const int subMethodsLinesBreak_2nd = 2;
        public const int subMethodsLinesBreak_3rd = 3;

        public string nom = "";
        public string typePrefix = "";
        /// <summary>
        /// Slot 0 holds the sub-method line count; slots 1 to 3 hold the sub-method indexes after
        /// which a breakable line is inserted.
        /// </summary>
        public int[] seedsArray = new int[4] { -1, -1, -1, -1 };
        public List<int> seedExoticPrefixes = new List<int>();
        public List<SubCommandSeed> subCommandsSeeds = new List<SubCommandSeed>();
        public string posMethodsBreak = "";
        public string posSubMethodsBreak = "";

        public SubMethodSeed(bool andGenerate, CodeBlockType _blockType = CodeBlockType.EMPTY)
        {
            if (andGenerate)
            {
                // Unity's integer Range excludes the maximum, so a generated method has 6 or 7
                // sub-method lines.
                if (this.GetSeed(subMethodsMin) == -1)
                    this.SetSeed(subMethodsMin, UnityEngine.Random.Range(6, 8));
                if (this.GetSeed(subMethodsLinesBreak) == -1)
                    this.SetSeed(subMethodsLinesBreak, UnityEngine.Random.Range(0, 2)); // line where to issue
                if (this.GetSeed(subMethodsLinesBreak_2nd) == -1)
                    this.SetSeed(subMethodsLinesBreak_2nd, UnityEngine.Random.Range(2, 5)); // line where to issue
                // The ranges 0-1, 2-4 and 5 up to count-1 do not overlap, so the three break
                // positions are distinct and below the line count: with 6 lines the third is
                // always 5, with 7 it is 5 or 6.
                if (this.GetSeed(subMethodsLinesBreak_3rd) == -1)
                    this.SetSeed(subMethodsLinesBreak_3rd, UnityEngine.Random.Range(5, this.GetSeed(subMethodsMin))); // line where to issue


                // GenerateSubMethodsLIST looks up one exotic index per sub-method line, so a seed
                // used for a typed block must have been built with that block type.
                if(_blockType != CodeBlockType.EMPTY) // only decide exotics here if we are in block subtyped, else, decide it on block generation
                {
                    for (int subl = 0; subl < this.GetSeed(subMethodsMin); subl++)
                    {
                        // Drawn over the full prefix list of this block type, one draw per
                        // sub-method line.
                        int exotic_j_prefix_index = UnityEngine.Random.Range(0, SoftwareCodeBlock.GetExoticPrefix(_blockType).Length); // unique id choice for subMethods
                        seedExoticPrefixes.Add(exotic_j_prefix_index);
                    }
                }

                for (int subl = 0; subl < this.GetSeed(subMethodsMin); subl++)
                {
                    SubCommandSeed subCmdSeed = new SubCommandSeed(true);
                    subCommandsSeeds.Add(subCmdSeed);
                }

                // Stored as text such as "1,3,6"; GenerateSubMethodsLIST splits it back into the
                // three sub-method indexes that get a breakable line.
                this.posMethodsBreak = this.GetSeed(subMethodsLinesBreak).ToString() + "," + this.GetSeed(subMethodsLinesBreak_2nd).ToString() + "," + this.GetSeed(subMethodsLinesBreak_3rd).ToString();
                // Three independent indexes into subMethodsBreak, one per break position, so the
                // same break kind can appear more than once in a method.
                this.posSubMethodsBreak = UnityEngine.Random.Range(0, SoftwareCodeBlock.subMethodsBreak.Length).ToString() + "," + UnityEngine.Random.Range(0, SoftwareCodeBlock.subMethodsBreak.Length).ToString() + "," + UnityEngine.Random.Range(0, SoftwareCodeBlock.subMethodsBreak.Length).ToString();
            }
        }

        public int GetSeed(int id)
        {
            return this.seedsArray[id];
        }

        public void SetSeed(int id, int newValue)
        {
            this.seedsArray[id] = newValue;
        }

        public void Set(string _nom, string _typePrefix)
        {
            this.nom = _nom;
            this.typePrefix = _typePrefix;
        }


    }

    [Serializable]
    public class SubCommandSeed
    {
        public const int subcmd_seedToken_Index = 0;
        public const int subcmd_seedSplitValue = 1;
        /// <summary>
        /// All value constants point at slot 1: only one token case runs per seed, and tokens with
        /// several values use the following slots, up to index 4 for feedlibrary.
        /// </summary>
        public const int subcmd_seedProvideValue = 1;
        public const int subcmd_seedAllocateValue = 1;
        public const int subcmd_seedFeedValue = 1;
        public const int subcmd_seedReplace = 1;
        public const int subcmd_seedOrVal = 1;

        public int[] seeds = new int[5];
        public SubCommandSeed(bool andGenerate)
        {
            if (andGenerate)
            {
                this.seeds[subcmd_seedToken_Index] = UnityEngine.Random.Range(0, SoftwareCodeBlock.subMethods.Length); // choix du seed pour le nom de la méthode

                // Slot 0 picks the token. The matching case fills the value slots that
                // GenerateSubCommandFromSeed reads for that same token, and tokens without a case
                // keep zeros.
                switch (SoftwareCodeBlock.subMethods[seeds[0]])
                {
                    case "split":
                        this.seeds[subcmd_seedSplitValue] = UnityEngine.Random.Range(99, 999);
                        break;
                    case "provide":
                        // Range(2, 2) returns 2, so a provide token renders two MEM lines.
                        this.seeds[subcmd_seedProvideValue] = UnityEngine.Random.Range(2, 2);
                        this.seeds[subcmd_seedProvideValue + 1] = UnityEngine.Random.Range(9999, 99999);
                        this.seeds[subcmd_seedProvideValue + 2] = UnityEngine.Random.Range(9, 99);
                        break;
                    case "allocate":
                        this.seeds[subcmd_seedAllocateValue] = UnityEngine.Random.Range(666, 999);
                        break;
                    case "feedlibrary":
                        this.seeds[subcmd_seedFeedValue] = UnityEngine.Random.Range(2, 6);
                        this.seeds[subcmd_seedFeedValue + 1] = UnityEngine.Random.Range(111, 999);
                        this.seeds[subcmd_seedFeedValue + 2] = UnityEngine.Random.Range(111, 999);
                        this.seeds[subcmd_seedFeedValue + 3] = UnityEngine.Random.Range(111, 999);
                        break;
                    case "foreach":
                        // Range(1, 2) returns 1, so a foreach token renders one loop block.
                        this.seeds[subcmd_seedReplace] = UnityEngine.Random.Range(1, 2);
                        break;
                    case "reorder":
                        this.seeds[subcmd_seedOrVal] = UnityEngine.Random.Range(0, 2);
                        break;
                    default:
                        break;
                }

            }
        }


    }

}
