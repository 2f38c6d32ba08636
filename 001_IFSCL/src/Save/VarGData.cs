/*
 * Captures VarG state at construction. The other, F-key and persistent data objects are taken
 * straight from VarG, and story locks come from StoryConstantList.GenerateSave. The overbike,
 * overboard and overwing cooldowns and each CreatureUnique cooldown are stored through
 * GenerateSave, and the three player attributes keep their current levels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Save
{
    /// <summary>
    /// Contains VarG format and data of copied VarG Data fields
    /// 
    /// No method except constructors there
    /// </summary>
    public class VarGData
    {
        public OtherData otherData;
        public Dictionary<int, int> storyLockData;
        public FKeysData fkeysData;

        public PersistentData persistantData;

        public TimeUnitDateSubSaveData timeOverbike;
        public TimeUnitDateSubSaveData timeOverboard;
        public TimeUnitDateSubSaveData timeOverwing;

        public int playerDiscretion;
        public int playerInspiration;
        public int playerVitality;

        public List<TimeUnitDateSubSaveData> timeUniqueCreatures = new List<TimeUnitDateSubSaveData>();

        public VarGData()
        {
            otherData = VarG.otherData;
            storyLockData = StoryConstantList.GenerateSave();
            fkeysData = VarG.fkeys;

            persistantData = VarG.persistant;

            timeOverbike = VarG.overbike.time_TillReuse.GenerateSave();
            timeOverwing = VarG.overwing.time_TillReuse.GenerateSave();
            timeOverboard = VarG.overboard.time_TillReuse.GenerateSave();

            playerDiscretion = VarG.discretion.currentLevel;
            playerInspiration = VarG.inspiration.currentLevel;
            playerVitality = VarG.vitality.currentLevel;

            // The cooldowns carry no creature id, so they line up with CreatureUnique.liste only
            // by position. An empty liste gives an empty timeUniqueCreatures.
            foreach(CreatureUnique cu in CreatureUnique.liste)
            {
                timeUniqueCreatures.Add(cu.time_TillReuse.GenerateSave());
            }
        }
    }
}
