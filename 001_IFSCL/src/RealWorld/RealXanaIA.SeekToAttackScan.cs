/*
 * Coroutines for this creature: one watches for the player while it seeks to attack and teleports
 * it closer after roughly twenty seconds without one in range; the other plays an explosion sound
 * and destroys the creature three seconds later.
 */
using System.Collections;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class RealXanaIA : MonoBehaviour
    {
        private IEnumerator seekToAttackRepeatedScan()
        {
            StoryConstant startLCKST_Usurpateur = StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre);
            DebugLogList.LogXanaATK("SeekToAttackEnd started");
            // Rechecked after each one-second wait, so changing currentAction elsewhere ends the
            // loop.
            while (currentAction == CreatureAction.SEEK_TO_ATTACK)
            {
                if (startLCKST_Usurpateur.IsOn())
                {
                    // Exits without the completion log or a teleport.
                    yield break;
                }
                if (hasPlayerInRange)
                {
                    DebugLogList.LogXanaATK("SeekToAttack reset to 0");
                    seekToAttackTick = 0;
                    yield return new WaitForSeconds(1f);
                    continue;
                }
                // Starting at 0, twenty out-of-range seconds raise the tick to 20; the next pass
                // teleports once and leaves the loop.
                if(seekToAttackTick < 20)
                {
                    seekToAttackTick++;
                    yield return new WaitForSeconds(1f);
                    continue;
                }
                DebugLogList.LogXanaATK("SeekToAttack reset to 0");
                seekToAttackTick = 0;
                TeleportCloserToPlayer();
                break;
            }
            DebugLogList.LogXanaATK("SeekToAttackEnd completed");
            yield break;
        }

        private IEnumerator requestFXBasic()
        {
            realUnitLink.realGuide.audioSource.PlayOneShot(BanqueSonore.instance.data.electricSphere_explode);
            // Destruction follows three seconds after the sound starts.
            yield return new WaitForSeconds(3);
            CompleteDestruction();
            yield break;
        }

    }
}
