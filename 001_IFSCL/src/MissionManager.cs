/*
 * Tracks whether a mission is running and which gameplay alerts are active, all through static
 * state shared by every caller. An attack alert enters through Call, which may rewrite the alert
 * type. In story mode Call then starts the mission at once; in other modes it shows the attack
 * notifier when no mission runs. StartIt sets the started flag through StartMissionConfirmed and
 * raises the crisis lock, while StopIt undoes that, unblocks every warrior and either repositions
 * the team or runs the end-of-mission hooks. UpdateTimerSlow separately keeps activeAlerts in step
 * with the alert bar's conditions, and the Has* queries read that list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL
{
    public class MissionManager
    {
        /// <summary>
        /// True from StartMissionConfirmed until StopIt or Raz_FromRestart; StopIt does nothing
        /// while it is false.
        /// </summary>
        public static bool started;
        public static bool isStarting;
        /// <summary>
        /// Holds each alert at most once, because AddOrRemove checks Contains before adding.
        /// </summary>
        public static List<GameplayAlertType> activeAlerts = new List<GameplayAlertType>();
        /// <summary>
        /// Cleared both when a mission starts and when it stops.
        /// </summary>
        public static bool hasOneAlertSinceMissionStarted;

        public static bool hasDisplayedNoMoreAlertsOnce = false;
        


        public static void StartIt(bool fromFade)
        {
            #region CONSTANT_CHECK
            // When the mission system is locked nothing happens at all: no fade, no started flag,
            // no crisis lock.
            if (StoryConstantList.GetREF(StoryConstantType.missionSystemLocked).IsOn()) { return; }
            #endregion
            // Only callers coming from a fade get the dark fade-out; Call passes false, so story
            // alerts start without one.
            if (fromFade) { IFSCL.UI.FadeManager.instance.DoFadeOut(FadeType.Dark, 1.5f); }
            DebugLogList.LogMission("START MISSION");
            StartMissionConfirmed();

            hasOneAlertSinceMissionStarted = false;
            isStarting = false;

            CathedralLocManager.Instance.crisisLock.SetActive(true);

            // The telephone program is told whether the start came without a fade.
            IFSCL.Programs.PrgTelephone.OnMissionStarted(!fromFade);

        }


        public static void StopIt(bool _withFade = true)
        {
            if (started)
            {
                DebugLogList.LogMission("STOP MISSION (started)");
                if (_withFade) { LaptopDynamic.BringBack_MissionFadeEnds_OrTimeSkip_OrFenleren(); }

                // Outside story mode the team is repositioned for sandbox play instead of running
                // OnFullyStopped. With a fade, any mid-move transport is cancelled first and the
                // reposition waits for the fade-in callback.
                if (VarG.gameMode != GameMode.Story)
                {
                    if (_withFade)
                    {
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgTransporteur>().CancelMidMove();
                        IFSCL.UI.FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, delegate { MissionTeamAssembler.SandboxRepositionTeam(); } );
                    }
                    else
                    {
                        MissionTeamAssembler.SandboxRepositionTeam();
                    }
                }
                else
                {
                    // Story mode runs the scanner, telephone and XANA end hooks right away.
                    OnFullyStopped();
                }

                // These flags and the crisis lock are cleared straight away, even while a sandbox
                // fade-in callback is still pending.
                started = false;
                isStarting = false;

                CathedralLocManager.Instance.crisisLock.SetActive(false);

                DebugLogList.LogMission("STOP MISSION (ended)");
                hasOneAlertSinceMissionStarted = false;
                // Every warrior in the shared list has its blocking profile released, with false
                // passed to Debloquer.
                foreach (LyokoGuerrier lG in LyokoGuerrier.listeLG)
                {
                    lG.blockingProfile.Debloquer(false);
                }

                ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidTrans>(OSTarget.SC).RefreshMissionBloc();
            }      
        }

        public static void OnFullyStopped()
        {
            Scanner.OnTimeSkipped_OrMissionEnded();
            IFSCL.Programs.PrgTelephone.OnMissionEnded();
            Camps.xana.OnTimeSkipped_OrMissionEnded_Normal();
        }


        /// <summary>
        /// Resets only started, isStarting and activeAlerts; the other flags keep their values.
        /// </summary>
        public static void Raz_FromRestart()
        {
            started = false;
            isStarting = false;
            activeAlerts.Clear();
        }

        public static void StartMissionConfirmed()
        {
            started = true;
            ProgramsF.GetAByOS< IFSCL.Programs.PrgSkidTrans>(OSTarget.SC).RefreshMissionBloc();
        }

        public static void Call(AtkAlertType _atkAlertType)
        {
            if (_atkAlertType == AtkAlertType.none)
            {
                return;
            }

            if (_atkAlertType == AtkAlertType.alertTowerActivated)
            {
                // Outside story mode the fenleren core is always flagged as needed; in story mode only
                // while the rttp constant is off.
                if ((VarG.gameMode != GameMode.Story) || !StoryConstantList.GetREF(StoryConstantType.prgRttpLocked).IsOn())
                {
                    FenlerenCore.instance.isNeeded = true;
                }
                
            }



            // Without a shell connection on the SC Lyoko side, core attack and drain alerts are
            // reported as an issue on the fifth sector instead.
            if (!(VarG.scLyoko.IsShellConnected()))
            {
                if (_atkAlertType == AtkAlertType.alertCoreAttacked || _atkAlertType == AtkAlertType.alertCoreDrained)
                {
                    _atkAlertType = AtkAlertType.alert_issueOn5thSector;
                }
            }



            DebugLogList.LogMission("Call AttackAlertNotifier | IsAlreadyStarted? => " + started);
            if (VarG.gameMode == GameMode.Story)
            {
                // In story mode StartIt runs whether or not a mission is already started, and the
                // alert type is never shown.
                StartIt(false);
            }
            else
            {

                if (started == false)
                {
                    // In other modes the notifier appears only when no mission runs, so an alert
                    // during a mission is not displayed here.
                    RealWorldCanvas.instance.attackAlertNotifier.Display(_atkAlertType);
                }
            }
        }


        /// <summary>
        /// Walks every GameplayAlertType value except none, so each pass re-syncs the whole list
        /// with AlertBar.GetCondition.
        /// </summary>
        public static void UpdateTimerSlow()
        {
            System.Array alerts = System.Enum.GetValues(typeof(GameplayAlertType));
            foreach (GameplayAlertType al in alerts)
            {
                if (al != GameplayAlertType.none)
                {
                    AddOrRemove(al);
                }
            }
        }

        public static bool HasAnyAlert()
        {
            return activeAlerts.Count > 0;
        }


        /// <summary>
        /// Returns true as soon as one alert is neither lockdown nor devirtLw; an empty list gives
        /// false.
        /// </summary>
        public static bool HasAlertsOtherThanLockdown_AndDevirt()
        {
            foreach (GameplayAlertType ga in activeAlerts)
            {
                if (ga != GameplayAlertType.crisisLockdown && ga != GameplayAlertType.devirtLw)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool HasXanaTowerAlert()
        {
            return activeAlerts.Contains(GameplayAlertType.deactivateLyokoTower) || activeAlerts.Contains(GameplayAlertType.deactivateReplikaTower);
        }

        public static bool HasAlertsOtherThanLockdown()
        {
            foreach (GameplayAlertType ga in activeAlerts)
            {
                if (ga != GameplayAlertType.crisisLockdown)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A break inside the switch only leaves the switch, so the loop goes on. For example,
        /// [crisisLockdown, useRttp] gives false, while [useRttp, devirtLw] returns true at
        /// devirtLw.
        /// </summary>
        public static bool HasAlertsOtherThanLockdown_AndRttp()
        {
            foreach (GameplayAlertType ga in activeAlerts)
            {
                switch (ga)
                {
                    case GameplayAlertType.crisisLockdown:
                        break;
                    case GameplayAlertType.useRttp:
                        break;
                    case GameplayAlertType.useRttpMeteor:
                        break;
                    default:
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the alert when its bar condition holds and removes it when it does not.
        /// OnAlertsBarChanged is called only if the list actually changed, so a steady condition
        /// triggers no refresh.
        /// </summary>
        public static void AddOrRemove(GameplayAlertType _alert)
        {
            bool changed = false;
            if (AlertBar.GetCondition(_alert))
            {
                if (activeAlerts.Contains(_alert) == false) {
                    Debug.Log("add alert " + _alert.ToString());
                    activeAlerts.Add(_alert);
                    changed = true;
                }              
            }
            else {
                if (activeAlerts.Contains(_alert))
                {
                    Debug.Log("remove alert " + _alert.ToString());
                    activeAlerts.Remove(_alert);
                    changed = true;
                }
            }

            if (changed == true)
            {
                AlertBar.OnAlertsBarChanged();
            }
        }
    }
}
