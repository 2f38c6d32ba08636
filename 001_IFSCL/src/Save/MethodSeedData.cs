/*
 * Saves a MethodSeed as comma-joined seed integers plus a nested SubMethodSeedData, and LoadMS
 * rebuilds the seed from those two parts.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using System;

namespace IFSCL.Save
{
    [Serializable]
    public class MethodSeedData
    {
        public string seedsArray = "";
        public SubMethodSeedData subMethodSeedData;
        public MethodSeedData(MethodSeed data)
        {
            seedsArray = SaveUtils.IntsToString(data.seedsArray, ',');
            subMethodSeedData = new SubMethodSeedData(data.subMethodSeed);
        }

        public MethodSeed LoadMS()
        {
            // Starts from a blank EMPTY seed, then overwrites its fields with the saved values.
            MethodSeed methodSeed = new MethodSeed(false, CodeBlockType.EMPTY);
            methodSeed.seedsArray = SaveUtils.StringToInts(seedsArray, ',');
            methodSeed.subMethodSeed = subMethodSeedData.LoadSMS();
            return methodSeed;
        }
    }
}
