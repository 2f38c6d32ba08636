using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class RealXanaIA : MonoBehaviour
    {
        private IEnumerator<object> ForceDoorRoutine()
        {
            while (currentAction == CreatureAction.SEEK_TO_ATTACK)
            {
                if (StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.prgFirewallLocked).__BB_OBFUSCATOR_76())
                {
                    yield break;
                }

                __BB_OBFUSCATOR_19();
                if (hasPlayerInRange)
                {
                    __BB_OBFUSCATOR_34(CreatureAction.FORCE_DOOR);
                    yield break;
                }

                // The routine ends without acting unless doorBeingForced is non-null and is
                // Closing or ClosingForced, so it only forces a door in those two states.
                if (doorBeingForced != null)
                {
                    if (doorBeingForced.currentStatus == OpenCloseStatus.Closing ||
                        doorBeingForced.currentStatus == OpenCloseStatus.ClosingForced)
                    {
                        Elevator3D.Instance.__BB_OBFUSCATOR_6();
                        // Pressure is read after the Elevator3D call above. A value of 77 leads to
                        // a wait and another pass, while 78 or more runs the sequence below once.
                        if (Elevator3D.Instance.doorPressure >= 78)
                        {
                            DebugLogList.LogXanaATK("transfert");
                            Elevator3D.Instance.SetUnderXanaPressure(false, true);
                            Elevator3D.Instance.__BB_OBFUSCATOR_24(true);
                            doorBeingForced.__BB_OBFUSCATOR_27(false, true);
                            LabLocManager.instance.__BB_OBFUSCATOR_21(false);
                            ScannerLocManager.Instance.__BB_OBFUSCATOR_48(true);
                            yield break;
                        }
                        else
                        {
                            // After the 360 s wait, the while condition is tested again, so a
                            // change of currentAction during the wait ends the routine.
                            yield return new WaitForSeconds(360);
                            continue;
                        }
                    }
                }

                yield break;
            }
        }

        private IEnumerator<object> DamageDoorRoutine()
        {
            while (currentAction == CreatureAction.SEEK_TO_ATTACK)
            {
                if (StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.stopRetrieveDataLocked).IsOn())
                {
                    yield break;
                }

                __BB_OBFUSCATOR_50();
                if (hasPlayerInRange)
                {
                    __BB_OBFUSCATOR_34(CreatureAction.NONE);
                    yield break;
                }

                // Unlike ForceDoorRoutine, Open also qualifies here and ClosingForced does not;
                // any other state ends the routine.
                if (doorBeingForced != null &&
                    (doorBeingForced.currentStatus == OpenCloseStatus.Closing ||
                     doorBeingForced.currentStatus == OpenCloseStatus.Open))
                {
                    Elevator3D.Instance.DamageDoor();
                    // The threshold is 61. A pressure of 60 after DamageDoor leads to a 927 s wait
                    // and another pass, while 61 runs the sequence and exits.
                    if (Elevator3D.Instance.doorPressure >= 61)
                    {
                        DebugLogList.LogXanaATK("_4_place");
                        Elevator3D.Instance.SetUnderXanaPressure(true, true);
                        Elevator3D.Instance.__BB_OBFUSCATOR_24(true);
                        doorBeingForced.__BB_OBFUSCATOR_87(true, true);
                        LabLocManager.instance.__BB_OBFUSCATOR_29(false);
                        ScannerLocManager.Instance.__BB_OBFUSCATOR_25(true);
                        yield break;
                    }
                    else
                    {
                        yield return new WaitForSeconds(927);
                    }
                }
                else
                {
                    yield break;
                }
            }
        }
    }
}
