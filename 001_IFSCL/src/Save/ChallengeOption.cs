/*
 * Holds a static table of nine challenge slots, each pairing a GameObjective with an integer
 * value, and builds it before the first scene loads. AddNew writes a slot, RemoveChallengeOption
 * clears one and moves the remaining filled slots to the front, and ClearList rebuilds the table.
 * LoadIntoNewGame hands every slot's objective to GameObjectiveREF.AddNew.
 */
using System;
using System.Collections.Generic;
using FullSerializer;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Save
{
    public class ChallengeOption
    {
        public GameObjective challenge;
        public static ChallengeOption[] listeGame;

        /// <summary>
        /// Unity runs this once after assemblies load, so listeGame exists before any scene code
        /// reads it. Each later call replaces the array with nine new entries, so existing
        /// references to the old entries no longer point into the table.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterAssembliesLoaded)]
        public static void GenerateEmptyChallenges()
        {
            listeGame = new ChallengeOption[9];
            for (int i = 0; i < listeGame.Length; i++)
            {
                listeGame[i] = new ChallengeOption(new GameObjective(), -1);
            }

        }
        
        /// <summary>
        /// -1 marks a slot with no value; GenerateEmptyChallenges gives every new slot this value,
        /// and RemoveChallengeOption puts it back on the slot it clears.
        /// </summary>
        public int numValue = -1;
        public ChallengeOption(GameObjective _ref, int _numValue)
        {
            challenge = _ref;
            numValue = _numValue;
        }

        /// <summary>
        /// An index from 0 to 8 overwrites that slot and returns. Any other index reaches the
        /// second loop, which writes the same objective and value into every slot whose challenge
        /// equals default(GameObjective).
        /// </summary>
        public static void AddNew(GameObjectiveREF challengeREF, int _numValue, int _idInCustomList)
        {
            int i = 0;
            foreach (var VARIABLE in listeGame)
            {
                if (i == _idInCustomList)
                {
                    VARIABLE.challenge = challengeREF.obj;
                    VARIABLE.numValue = _numValue;
                    return;
                }

                i++;
            }

            foreach (var VARIABLE in listeGame)
            {
                if (VARIABLE.challenge == default(GameObjective))
                {
                    VARIABLE.challenge = challengeREF.obj;
                    VARIABLE.numValue = _numValue;
                }
            }

        }

        public static void ClearList()
        {
            GenerateEmptyChallenges();
        }

        public static void RemoveChallengeOption(int _idInCustomList)
        {
            int i = 0;
            foreach (var VARIABLE in listeGame)
            {
                if (i == _idInCustomList)
                {
                    VARIABLE.challenge = default(GameObjective);
                    VARIABLE.numValue = -1;
                    break;
                }

                i++;
            }
            
            // Kept entries stay in slot order and are copied into the freshly built array.
            // Example: with X, Y and Z in slots 0 to 2, removing index 1 leaves X in slot 0 and Z
            // in slot 1. An index outside 0 to 8 clears nothing, but the table is still rebuilt.
            List<ChallengeOption> myList = new List<ChallengeOption>();
            foreach (var VARIABLE in listeGame)
            {
                if (VARIABLE.challenge != default(GameObjective))
                {
                    myList.Add(VARIABLE);
                }
            }

            GenerateEmptyChallenges();
            i = 0;
            foreach (var VARIABLE in listeGame)
            {
                if (i >= myList.Count)
                {
                    break;
                }

                VARIABLE.challenge = myList[i].challenge;
                VARIABLE.numValue = myList[i].numValue;
                i++;
            }
        }

        public static void LoadIntoNewGame()
        {
            foreach (var VARIABLE in listeGame)
            {
                GameObjectiveREF.AddNew(VARIABLE.challenge, true, BubbleT.none, false);
            }
        }

        
        public static bool IsChallengeInList(GameObjective _gb)
        {
            foreach (var VARIABLE in listeGame)
            {
                if (VARIABLE.challenge == _gb)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
