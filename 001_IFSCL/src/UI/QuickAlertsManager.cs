/*
 * Builds one alert bar per loaded gameplay alert and refreshes the alert panel and mission
 * controls. Awake clones the prefab for each alert except crisis lockdown and starts everything
 * hidden. DoUpdate rechecks the bars, may silently start a mission, and toggles the end-mission
 * button, quick mission list and panel. OnClick_EndCustomMission stops the mission only when its
 * conditions hold, then calls DoUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;

namespace IFSCL.UI
{
    public class QuickAlertsManager : InfoBarManager
    {
        public static QuickAlertsManager Instance;
        public GameObject endMissionContainer;
        public GameObject quickMissionList;
        public GameObject baseContainer;
        public AlertBar prefab;

        public List<AlertBar> bars = new List<AlertBar>();

        /// <summary>
        /// Hides the inherited content as soon as the instance is set, so the panel stays hidden
        /// until DoUpdate decides to show it.
        /// </summary>
        public static void SetInstance(QuickAlertsManager _m)
        {
            Instance = _m;
            Instance.content.SetActive(false);
        }

        public void Awake()
        {
            bars.Clear();
            foreach (GameplayAlertREF @object in GameplayAlertList.listeLoaded.content)
            {
                if (@object.obj != GameplayAlertType.crisisLockdown)
                {
                    // Each clone goes under the prefab's own parent, so it lands in the same
                    // layout as the template.
                    AlertBar alertBar = UnityEngine.Object.Instantiate(prefab, prefab.transform.parent);
                    alertBar.Setup(@object);
                    bars.Add(alertBar);
                    alertBar.gameObject.SetActive(false);
                }
            }
            // The prefab is only a template and is never shown itself.
            prefab.gameObject.SetActive(false);
            foreach (AlertBar alertBar2 in bars)
            {
                alertBar2.Display(false);
            }
            baseContainer.SetActive(false);
        }

        public void OnClick_EndCustomMission()
        {
            if (MissionManager.HasAlertsOtherThanLockdown())
            {
                string str = VarG.twoPointsIndispo;
                PopupManager.DisplayImpossible(TypePopup.impossibleInfo, str + MSG.GetPopupSentence("unresolvedAlertsLeft"));
            }
            else if (GestionnaireProcedures.virt.IsActivated() || LyokoGuerrierUtils.IsThereInScanner())
            {
                PopupManager.DisplayImpossible(TypePopup.endMissionTransfScanVirt, "");
            }
            else
            {
                MissionManager.StopIt(true);
                DoUpdate();
                CursorManager.Check();
            }
        }

        public override void DoUpdate()
        {
            // No refresh while a quick scene exists, before the game scene finishes initializing,
            // or during a restart.
            if (QuickScene.instance != null || !GameScene.initEnd || RAZ.restarting)
            {
                return;
            }
            foreach (AlertBar alertBar in bars)
            {
                alertBar.DoCheck();
            }
            // Bars typed crisisLockdown get a second check after every other bar has been checked.
            foreach (AlertBar alertBar2 in bars)
            {
                if (alertBar2.tooltipType == GameplayAlertType.crisisLockdown)
                {
                    alertBar2.DoCheck();
                }
            }
            AlertBar.OnAlertsBarChanged();
            // A mission starts silently only when none is starting or running, a non-lockdown
            // alert exists, HasXanaTowerAlert is false, and the attack notifier is not shown.
            if (!MissionManager.isStarting && !MissionManager.started && MissionManager.HasAlertsOtherThanLockdown() && !MissionManager.HasXanaTowerAlert() && !RealWorldCanvas.instance.attackAlertNotifier.IsDisplayed())
            {
                DebugLogList.LogMission("START MISSION SILENT");
                MissionManager.StartMissionConfirmed();
            }
            if (VarG.gameMode == GameMode.Story)
            {
                endMissionContainer.SetActive(false);
                quickMissionList.SetActive(false);
            }
            else
            {
                endMissionContainer.SetActive(MissionManager.started && !MissionManager.HasAlertsOtherThanLockdown());
                quickMissionList.SetActive(!MissionManager.started);
            }
            baseContainer.SetActive(MissionManager.started);
            // With no mission running outside Story mode, only the list shows, so the panel is
            // hidden and dropped from layout; in Story mode both are off, so it stays shown.
            if (!endMissionContainer.activeSelf && quickMissionList.activeSelf && !MissionManager.started)
            {
                content.SetActive(false);
                layoutElement.ignoreLayout = true;
                return;
            }
            content.SetActive(true);
            layoutElement.ignoreLayout = false;
        }
    }
}
