// Plain member of MissionTeamAssembler that MissionManager calls, moved out of MissionTeamAssembler.SharkTourSandbox.cs
// (a copy under scrambled names; out of the build).
using System;
using System.Collections.Generic;
using UnityEngine;

using IFSCL;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;

namespace IFSCL
{
    public partial class MissionTeamAssembler
    {
        /// <summary>
        /// Resets the team for the sandbox: it stops the mission, fades to dark, returns each
        /// eligible bot to a starting place, then devirtualises materialised vehicles.
        /// </summary>
        public static void SandboxRepositionTeam()
        {
            MissionManager.OnFullyStopped();

            // The fade is shorter in the editor (0.1) than in a build (0.9); the other arguments
            // are the same in both calls.
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeOut(FadeType.Dark, 0.1f, null, 0f);
            }
            else
            {
                FadeManager.instance.DoFadeOut(FadeType.Dark, 0.9f, null, 0f);
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Only bots known from SC are moved. The player and Taldalor are never touched.
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == XanaControlStatus.None)
                {
                    // Bots on Earth are woken, moved to a random place outside the factory and
                    // given their end-of-mission handling. Of the bots away from Earth, only
                    // Aelita is handled, and only while aelitaBoundToEarth is false; the others
                    // stay where they are.
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.OnMissionEnds();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        lg.WakeUp();
                        // Inside the Skidbladnir or Navskid she is not revirtualised; only a
                        // leftover tower tag on her guide is cleared.
                        if (lg.IsInSkidbladnirOrNavskid(false))
                        {
                            if (lg.GetGuide(true).inTour)
                            {
                                MSG.AffCriticalInfo("aelita is tagged in tower but shouldn't, untagging...");
                                lg.GetGuide(true).towerProfile.SetInTourFalse();
                            }
                        }
                        else if (lg.GetGuide(true).GetSuperc().IsReplika())
                        {
                            lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
                        }
                        else
                        {
                            lg.virtualProtocols.RandomDirectVirt(false, true);
                        }
                    }
                }
            }
            // Every materialised vehicle is devirtualised with MISSION_START as its origin,
            // whoever is aboard.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.MISSION_START);
                }
            }
        }
    }
}
