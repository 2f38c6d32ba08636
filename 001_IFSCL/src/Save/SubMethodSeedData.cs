/*
 * Flattens a SubMethodSeed into plain strings for saving, and LoadSMS turns them back into a seed.
 * Integer arrays are comma-joined, and the two break positions share one field split on '_'. Each
 * sub-command's seed list is comma-joined and the lists are then '_'-joined, so '_' separates
 * items and ',' separates numbers within an item.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System;
namespace IFSCL.Save
{
    [Serializable]
    public class SubMethodSeedData
    {
        public string nom = "";
        public string typePrefix = "";
        public string seedsArray = "";
        public string posBreakMethodsANDsub = "";
        public string seedExoticPref = "";
        public string subCmdSeedListString = "";
        
        public SubMethodSeedData(SubMethodSeed data)
        {
            this.nom = data.nom;
            this.typePrefix = data.typePrefix;
            this.seedsArray = SaveUtils.IntsToString(data.seedsArray, ',');
            this.seedExoticPref = SaveUtils.IntsToString(data.seedExoticPrefixes.ToArray(), ',');
            // Packed as "methods_sub"; LoadSMS reads split parts [0] and [1], so a '_' inside
            // either position would shift what is read back.
            posBreakMethodsANDsub = data.posMethodsBreak + "_" + data.posSubMethodsBreak;
            
            StringBuilder subCmdSeedListStringBuilder = new StringBuilder("");
            foreach (SubCommandSeed seed in data.subCommandsSeeds)
            {
                subCmdSeedListStringBuilder.Append(SaveUtils.IntsToString(seed.seeds, ','));
                subCmdSeedListStringBuilder.Append('_');
            }
            // Drops the trailing '_' left by the loop, so seeds {1,2} and {3} give "1,2_3_" and
            // then "1,2_3"; skipped when there are no sub-commands.
            if (subCmdSeedListStringBuilder.Length > 0)
            {
                subCmdSeedListStringBuilder.Remove(subCmdSeedListStringBuilder.Length-1, 1);
            }
            subCmdSeedListString = subCmdSeedListStringBuilder.ToString();
        }

        public SubMethodSeed LoadSMS()
        {
            SubMethodSeed subMethodSeed = new SubMethodSeed(false, CodeBlockType.EMPTY);
            subMethodSeed.nom = this.nom;
            subMethodSeed.typePrefix = this.typePrefix;
            subMethodSeed.seedsArray = SaveUtils.StringToInts(this.seedsArray, ',');
            subMethodSeed.seedExoticPrefixes = SaveUtils.StringToInts(this.seedExoticPref, ',').ToList();
            subMethodSeed.posMethodsBreak = posBreakMethodsANDsub.Split('_')[0];
            subMethodSeed.posSubMethodsBreak = posBreakMethodsANDsub.Split('_')[1];

            // An empty list would still split to one empty string, so it is read as no sub-commands.
            foreach (string seedString in string.IsNullOrEmpty(subCmdSeedListString) ? new string[0] : subCmdSeedListString.Split('_'))
            {
                // Each '_'-separated piece becomes one new sub-command, appended in saved order.
                SubCommandSeed subCommandSeed = new SubCommandSeed(false);
                subCommandSeed.seeds = SaveUtils.StringToInts(seedString, ',');
                subMethodSeed.subCommandsSeeds.Add(subCommandSeed);
            }
            return subMethodSeed;
        }
    }
}
