/*
 * Picks a random sub-method from SoftwareBlockCode.subMethods and fills the rest of a five-slot
 * array with numbers whose ranges depend on which name was picked.
 */
using System;

using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class SubCommandSeed{

        /// <summary>
        /// Slot 0 holds the sub-method index and slots 1 to 4 hold parameters, which stay at 0 when
        /// the picked name has no case here or uses fewer slots.
        /// </summary>
        public int[] seeds = new int[5];


        public SubCommandSeed(bool andGenerate){

            if(andGenerate){

                seeds[0] = UnityEngine.Random.Range(0, SoftwareBlockCode.subMethods.Length);

                switch(SoftwareBlockCode.subMethods[seeds[0]]){

                    case("split"):
                        seeds[1] = UnityEngine.Random.Range(99, 999);
                        break;
                    case("allocate"):
                        seeds[1] = UnityEngine.Random.Range(666, 999);
                        break;
                    // For example, feedlibrary gets a count from 2 to 5 in slot 1 and three values
                    // from 111 to 998 in slots 2 to 4.
                    case("feedlibrary"):
                        seeds[1] = UnityEngine.Random.Range(2, 6);
                        seeds[2] = UnityEngine.Random.Range(111, 999);
                        seeds[3] = UnityEngine.Random.Range(111, 999);
                        seeds[4] = UnityEngine.Random.Range(111, 999);
                        break;
                    case("provide"):
                        seeds[1] = UnityEngine.Random.Range(2, 2);
                        seeds[2] = UnityEngine.Random.Range(9999, 99999);
                        seeds[3] = UnityEngine.Random.Range(9, 99);
                        break;
                    case("foreach"):
                        seeds[1] = UnityEngine.Random.Range(1, 2);
                        break;
                    case("reorder"):
                        seeds[1] = UnityEngine.Random.Range(0, 2);
                        break;
                }

            }

        }


    }

}
