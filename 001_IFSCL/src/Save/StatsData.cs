/*
 * Holds counters and challenge outcome lists for saved statistics; no code here updates them.
 */
using System.Collections.Generic;

namespace IFSCL.Save
{
    public class StatsData
    {
        public int nbVirt;
        public int nbVirtDiff;
        public int nbFrontiereRescue;

        public int timelineCreated;
        public int nbReboots;
        public int anomalyCaused;
        public int warningCaused;

        public int tempsJeu;

        /// <summary>
        /// Both challenge lists start out empty, not null, so code can iterate or add to them
        /// before anything else assigns them.
        /// </summary>
        public List<GameObjectiveInstance> successfulChallenges = new List<GameObjectiveInstance>();
        public List<GameObjectiveInstance> failedChallenges = new List<GameObjectiveInstance>();
        public bool hasAbandonnedLwForWait;
    }
}
