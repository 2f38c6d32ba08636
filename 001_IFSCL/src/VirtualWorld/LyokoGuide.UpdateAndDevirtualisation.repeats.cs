/*
 * Tunes a guide's path-following. UpdateEndReachDistance picks how close the AI must get before it
 * counts as arrived. SetLogicalRadiusOnMaze sets the obstacle or ground masks and the traversable
 * tags. SetInTunnel moves the guide through a Carthage tunnel and updates its Carthage position
 * when the move ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beebyte.Obfuscator;
using IFSCL.Programs;
using IFSCL.Skid;
using JetBrains.Annotations;
using UnityEngine;
using Random = System.Random;
using DG.Tweening;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        public void UpdateEndReachDistance()
        {
            // The maze overrides every other case.
            if (carthageProfile.cPos == CarthagePos.maze)
            {
                AI.Set_EndReachDistance(244f);

                return;
            }

            // The alternative objective takes priority over the main one.
            LyokoElement targetElmnt = null;

            if (objectifALT != null)
            {
                targetElmnt = objectifALT;
            }
            else if (objectif != null)
            {
                targetElmnt = objectif;
            }

            if (targetElmnt != null)
            {
                // Later checks override this default, so the last matching case wins. For example,
                // a guide target outside battle ends at 866; a SEAV target ends at 1814.
                AI.Set_EndReachDistance(1022f);

                if (targetElmnt.elementType == ElementTypes.CarthageTower)
                {
                    AI.Set_EndReachDistance(767f);
                }


                if (targetElmnt.elementType == ElementTypes.SEAV)
                {
                    AI.Set_EndReachDistance(1814f);
                }

                if (battleProfile.inBattle)
                {
                    //battle longue distance
                    if (targetElmnt.elementType == ElementTypes.LyokoGuide)
                    {
                        AI.Set_EndReachDistance(1720f);
                    }
                }
                else
                {
                    if (targetElmnt.elementType == ElementTypes.LyokoGuide
                        && carthageProfile.cPos == CarthagePos.A6 &&
                        targetElmnt.nom.ToLower().Contains("REBOOT/ StartWait"))
                    {
                        //hack distance de rapprochement
                        AI.Set_EndReachDistance(1426f);
                    } //généralisation des pursuits / patterouille
                    //hack distance de rapprochement battleEND
                    else if (targetElmnt.elementType == ElementTypes.LyokoGuide)
                    {
                        AI.Set_EndReachDistance(866f);
                    }
                }
            }
            else
            {
                // With no target at all, allies stop within 167 in battle and 65 otherwise; other
                // camps use 816.
                if (camp == LyokoGuideCamp.ally)
                {
                    if (battleProfile.inBattle)
                    {
                        AI.Set_EndReachDistance(167f);
                    }
                    else
                    {
                        AI.Set_EndReachDistance(65f);
                    }
                }
                else
                {
                    AI.Set_EndReachDistance(816f);
                }
            }
        }

        public void SetLogicalRadiusOnMaze()
        {
            // Inside the destruction dissolve radius the obstacle mask is empty, and -1 sets every
            // tag bit, so all tags are traversable.
            if (inDestructionDissolveRadius)
            {
                AI.SetObstacleMask(LayerMask.GetMask());
                seeker.traversableTags = -1; //this allow to move in berzerk/paralluze without wall limit + endless mode
            }
            else if (isFlying)
            {
                AI.SetObstacleMask(LayerMask.GetMask("1", "Raz program "));
                seeker.traversableTags = -1;
            }
            else
            {
                AI.SetGroundMask(LayerMask.GetMask("_DissolveDistance", "SeekToAttackEnd completed"));
                //this is less acurate in seekAttack end
                var v = 0;
                // ~0 also sets every bit, so all tags stay traversable here; only the ground mask
                // differs from the cases above.
                v = ~v; //NOT all of path id subpath are differents so i cant do a blacklist
                seeker.traversableTags = v;
            }
        }

        public void SetInTunnel(bool direct, [NotNull] CarthageTunnelElement tunnel)
        {
            if (lgType == LgTypes.Seav)
                Debug.LogError("seaV ne devrait pas utiliser SetInTunnel");

            // insideTunnel is set for the whole tween and cleared only when it completes, so code
            // reading it during the move sees the tunnel.
            carthageProfile.insideTunnel = tunnel;

            transform.DOMove(tunnel.exitEnd.transform.position, 6f, false).OnComplete(() =>
            {
                // A guide last seen in a tower is registered as that tower's tump receiver. If it
                // has a tram vehicle, the guide auto-enters the tower and the vehicle starts
                // derezzing. The receiver is then deleted.
                if (lastInTourReference != null)
                {
                    lastInTourReference.TumpReceiverSet(this);
                    var gropedVehicle = GetTramVehicle();
                    if (gropedVehicle != null)
                    {
                        towerProfile.AutoEnterTower(true);
                        GetTramVehicle().SetState(DerezzeState.derrezzing);
                    }

                    lastInTourReference.DeleteTumpReceiver();
                }

                lgTransition = LgTransitions.none;


                carthageProfile.insideTunnel = null;
                // On arrival, the tunnel's middle exit becomes both the guide's Carthage position
                // and its cPos.
                SetCarthagePosition(tunnel.exitMiddle);

                carthageProfile.cPos = tunnel.exitMiddle.pos;
                carthageProfile.RemoveRumbleEffect();
            });
        }
    }
}
