using System.Collections.Generic;
using System.Linq;

namespace IFSCL.Save
{
    public class SoftwareCodeSubData
    {
        public int codeType = -1; //-1 means not about to do_code
        public int status;
        public long creationDate;
        public long lastEditDate;
        public int totalRetakesNeeded = 999;
        public int totalIssues;
        public string blockLineNumsInMain = "";

        public SoftwareCodeSubData_Block[] blockCodeSubData;

        /// <summary>
        /// Is the code main has been loaded once and therefore doesn't need to keep
        /// the generated code file in the Saved Data section anymore.
        /// </summary>
        public bool loadedOnce = false;

        /// <summary>
        /// Returns SC Data. Used to save do_code systems properly.
        /// </summary>
        public SoftwareCodeSubData(SoftwareCode data)
        {
            codeType = (int)data.codeType;
            status = (int)data.codingStatus;
            // Dates are stored as ToBinary longs so they survive serialization with their
            // DateTimeKind; read them back with DateTime.FromBinary.
            lastEditDate = data.lastEditDate.ToBinary();
            creationDate = data.creationDate.ToBinary();
            totalRetakesNeeded = data.totalRetakesNeeded;
            // Issues are summed across all blocks at save time, so this is a total and not a
            // per-block count.
            totalIssues = data.GetTotalIssues_AllBlocks();
            // Line numbers are flattened into one comma-separated string, e.g. [3, 10, 17] becomes
            // "3,10,17" when IntsToString joins them in order.
            blockLineNumsInMain = SaveUtils.IntsToString(data.blockLineNumsInMain, ',');

            // Each block is snapshotted in list order, so the saved array matches the order of
            // codeBlocks when blocks are rebuilt on load.
            blockCodeSubData = data.codeBlocks.Select(x => new SoftwareCodeSubData_Block(x)).ToArray();
            loadedOnce = data.loadedOnce;
        }
    }

    public class SoftwareCodeSubData_Block
    {
        public int blockType = -1;
        public BlockCodeSeed_Data seedData;

        /// <summary>
        /// Class for all the Structures required to save the state of the SoftwareCode
        /// </summary>
        public SoftwareCodeSubData_Block(SoftwareBlockCode data)
        {
            seedData = new BlockCodeSeed_Data(data.seed);
            blockType = (int)data.blockType;
        }

        public BlockCodeSeed LoadSeed()
        {
            // Only the method seeds are restored; the seed is built with CodeBlockType.EMPTY, and
            // the block's type is kept separately in blockType.
            return new BlockCodeSeed(false, CodeBlockType.EMPTY)
            {
                methodSeeds = seedData.LoadMSeed(),
            };
        }
    }

    public class BlockCodeSeed_Data
    {
        public List<MethodSeedData> methodSeedData = new();

        public List<MethodSeed> LoadMSeed()
        {
            List<MethodSeed> res = new();

            foreach (var mS in methodSeedData)
            {
                res.Add(mS.LoadMS());
            }

            return res;
        }

        /// <summary>
        /// The block's seed
        /// Return the Seeds data after any generated/random and others
        /// are randomised and generated
        /// </summary>
        /// <param name="data"></param>
        public BlockCodeSeed_Data(BlockCodeSeed data)
        {
            // Seeds are copied after generation, so loading replays the same methods rather than
            // generating new ones.
            foreach (var mS in data.methodSeeds)
            {
                methodSeedData.Add(new MethodSeedData(mS));
            }

        }
    }
}
