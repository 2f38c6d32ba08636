/*
 * Resolves a flee attempt against the current battle guide and records the result in two flags.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld.Combat
{
    public class CombatSceneFleeHandler
    {
        [SerializeField] public bool IsLatestFleeSuccessful;
        public bool showFailFlee;

        public void TryFlee(ref BattleGuide currentBattleGuide, int cost)
        {
            // Random.Range with ints excludes the upper bound, so it yields 1, 2 or 3: a
            // one-in-three chance unless the story constant forces success. Success subtracts 99
            // AP; failure subtracts cost and sets showFailFlee, which nothing here resets.
            if (StoryConstantREF.GetByEnum(StoryConstantType.fleeAlwaysSuccessful).IsOn() || Random.Range(1, 4) == 1)
            {
                currentBattleGuide.OperateAP(-99);
                IsLatestFleeSuccessful = true;
                Debug.Log("Flee successful");
            }
            else
            {
                currentBattleGuide.OperateAP(-cost);
                IsLatestFleeSuccessful = false;
                showFailFlee = true;
                Debug.Log("Flee failed");
            }
        }
    }
}
