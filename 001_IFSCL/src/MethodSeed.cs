/*
 * Draws random indexes into SoftwareBlockCode's method-name and prefix tables plus one small
 * number, then builds a SubMethodSeed for the same block type.
 */
using System;

using UnityEngine;


namespace IFSCL
{
    [Serializable]
    public class MethodSeed{

        /// <summary>
        /// Entries hold -1 until set, and the constructor fills only the first three, and only
        /// while they are still -1.
        /// </summary>
        public int[] seedsArray = new int[]{-1, -1, -1, -1};

        public SubMethodSeed subMethodSeed;


        public MethodSeed(bool andGenerate = false, CodeBlockType _blockType = CodeBlockType.EMPTY){

            if(andGenerate){
                if(GetSeed(0) == -1) SetSeed(0, UnityEngine.Random.Range(0, SoftwareBlockCode.methodNames.Length-1));
                if(GetSeed(1) == -1) SetSeed(1, UnityEngine.Random.Range(0, SoftwareBlockCode.methodsPrefix.Length-1));
                // Integer Range excludes its maximum, so this yields 0 to 4.
                if(GetSeed(2) == -1) SetSeed(2, UnityEngine.Random.Range(0, 5));
                subMethodSeed = new SubMethodSeed(true, _blockType);
            }

        }

        public int GetSeed(int id){
            return seedsArray[id];
        }

        public void SetSeed(int id, int newValue){
            seedsArray[id] = newValue;
        }


    }
}
