/*
 * Holds the random seeds for one block of code, as a list of MethodSeed entries that each pass the
 * block type down to their SubMethodSeed.
 */
using System;
using System.Collections.Generic;


namespace IFSCL
{
    [Serializable]
    public class BlockCodeSeed{



        public List<MethodSeed> methodSeeds = new List<MethodSeed>();



        public BlockCodeSeed(bool andGenerate = true, CodeBlockType _blockType = CodeBlockType.EMPTY){

            if(andGenerate){
                // The count is fixed at thirteen, and with andGenerate false the list stays empty.
                for(int i = 0;i<13;++i){
                    methodSeeds.Add(new MethodSeed(true, _blockType));
                }
            }

        }



    }
}
