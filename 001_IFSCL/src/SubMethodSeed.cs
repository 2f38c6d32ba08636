/*
 * Generates the layout of one sub-method: how many sub-commands it has, where break strings fall,
 * and, for non-EMPTY block types, one exotic prefix index per sub-command. Seed 0 sets the count
 * and bounds seed 3, so it must be drawn first, and seeds 1 to 3 are then joined into
 * posMethodsBreak. nom and typePrefix stay empty until Set is called.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class SubMethodSeed{


        public string nom = "";
        public string typePrefix = "";

        public int[] seedsArray = new int[]{-1, -1, -1, -1};

        public List<int> seedExoticPrefixes = new List<int>();
        public List<SubCommandSeed> subCommandsSeeds = new List<SubCommandSeed>();

        public string posMethodsBreak = "";
        public string posSubMethodsBreak = "";

        public SubMethodSeed(bool andGenerate, CodeBlockType _blockType = CodeBlockType.EMPTY){

                if(andGenerate){

                    if(GetSeed(0) == -1) SetSeed(0, UnityEngine.Random.Range(6, 8));
                    if(GetSeed(1) == -1) SetSeed(1, UnityEngine.Random.Range(0, 2));
                    if(GetSeed(2) == -1) SetSeed(2, UnityEngine.Random.Range(2, 5));
                    // The upper bound is seed 0 and is exclusive, so with seed 0 at 6 this is
                    // always 5, and with 7 it is 5 or 6.
                    if(GetSeed(3) == -1) SetSeed(3, UnityEngine.Random.Range(5, GetSeed(0)));


                    // EMPTY blocks skip this step and leave seedExoticPrefixes empty, while
                    // subCommandsSeeds still gets seed 0 entries.
                    if(_blockType != CodeBlockType.EMPTY)
                        for(int i = 0;i<GetSeed(0);i++){
                            int exoticP = UnityEngine.Random.Range(0, SoftwareBlockCode.GetExoticPrefix(_blockType).Length);
                            seedExoticPrefixes.Add(exoticP);
                        }

                    for(int i = 0;i<GetSeed(0);i++){
                        subCommandsSeeds.Add(new SubCommandSeed(true));
                    }
                    // For example, seeds of 1, 3 and 5 give "1,3,5".
                    posMethodsBreak = GetSeed(1) + "," + GetSeed(2) + "," + GetSeed(3);
                    posSubMethodsBreak =  UnityEngine.Random.Range(0, SoftwareBlockCode.subMethodsBreak.Length) + "," +
                                            UnityEngine.Random.Range(0, SoftwareBlockCode.subMethodsBreak.Length) + "," +
                                            UnityEngine.Random.Range(0, SoftwareBlockCode.subMethodsBreak.Length);

                }

        }

        public void Set(string _nom, string _typePrefix){

            nom = _nom;
            typePrefix = _typePrefix;
        }

        public int GetSeed(int id){
            return seedsArray[id];
        }

        public void SetSeed(int id, int newValue){
            seedsArray[id] = newValue;
        }


    }
}
