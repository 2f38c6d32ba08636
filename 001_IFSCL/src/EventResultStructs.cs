/*
 * Serializable event-result records, each tagged with its own EventResult constant, two of which
 * carry the GameObjective to add or complete.
 */
using System;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class EVRA_Base
    {
        [SerializeField]
        public const EventResult resultType = EventResult.none;
    }


    /// <summary>
    /// Adding an objective from EventResultActioner (EVRA)
    /// </summary>
    [Serializable]
    public class EVRA_AddObjective : EVRA_Base
    {
        /// <summary>
        /// This constant hides the base one by name, so EVRA_AddObjective.resultType reads
        /// addObjective while EVRA_Base.resultType stays none.
        /// </summary>
        [SerializeField]
        public const EventResult resultType = EventResult.addObjective;
        public GameObjective gameObjective;
    }

    [Serializable]
    public class EVRA_CompleteObjective : EVRA_Base
    {
        [SerializeField]
        public const EventResult resultType = EventResult.completeObjective;
        public GameObjective gameObjective;
    }
}
