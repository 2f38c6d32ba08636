/*
 * Drives a map window whose monitor screens, one per map item type, are shown through tabs held by
 * an upper tab manager. Adding or syncing an item hands it to the screen whose type matches, then
 * opens or selects a closable tab. Selecting a tab either hides every screen and clears the
 * selection (for a tab of type none) or shows the matching screen, then refreshes the tab cases.
 * The selected screen is state shared by the data-source banner check, the locate button and the
 * debug countdown helpers. The grid and white border fade over one second with DOTween while
 * playing and are set directly otherwise.
 */
using System;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Programs.Monitor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class FGMapPrefab : FContentPrefab
    {
        #region PUBLIC

        [Header("-------------------------Visual-------------------------")]
        public RawImage rawCityMap;
        public string injectWebItemID;

        public MonitorMeteor monitorMeteor;
        public MonitorAutobus monitorAutobus;
        public MonitorPylon monitorPylon;
        public MonitorFighterAircraft monitorFighterAircraft;
        public MonitorTrain monitorTrain;
        public MonitorGravityCenter monitorGravity;
        public MonitorMilitarySat monitorMilitarySat;
        public MonitorTelecoms monitorTelecom;
        public MonitorScreen monitorWeatherCalculation;
        public MonitorSismicCenter monitorSismicCenter;

        /// <summary>
        /// Searched in order by GetMonitorByType, so the first screen with a given monitorType
        /// wins; also iterated to hide every screen.
        /// </summary>
        public MonitorScreen[] monitorScreensList;


        public MonitorSlowdown monitorSlowdown;


        [Header("-------------------------innerWindowComponent-------------------------")]
        public GameObject monitorContainer1;
        public GameObject monitorContainer2;


        /// <summary>
        /// Banners for the Alive, Destroyed and Both container uses; CheckDataSource leaves at most
        /// one of them active.
        /// </summary>
        public GameObject dataSourceRequired0;
        public GameObject dataSourceRequired1;
        public GameObject dataSourceRequired2;


        public Animator monitorContainerAnm;
        public UpperTabManager upperTabManager;
        public CanvasGroup mapGrid;
        public Image whiteBorder;


        /// <summary>
        /// Null after Start and whenever a tab of type none is selected.
        /// </summary>
        [SerializeField] private MonitorScreen selectedMonitor;

        /// <summary>
        /// Banner background colours: red when the selected screen has no item, blue when it has
        /// one.
        /// </summary>
        public Color bgDataSourceRed;
        public Color bgDataSourceBlue;


        public CanvasGroup textContainer;

        #endregion


        /// <summary>
        /// The item is given to its screen before the tab opens, so the screen already holds it
        /// when the tab is shown.
        /// </summary>
        public void AddMonitor(RealMapItem _item)
        {
            if (_item == null)
            {
                MSG.AffCriticalInfo("trying to add gmap monitor for a null ITEM");
                return;
            }

            GetMonitorByType(_item.GetItemType()).SetSelectedItem(_item);
            upperTabManager.TryOpenNewClosableTab(UpperTabType.monitor, _item);
        }


        /// <summary>
        /// Cases are refreshed before the default tab is chosen; if that tab is already selected,
        /// SelectTab returns early and skips its own refresh.
        /// </summary>
        public void OnOpenStarted()
        {
            upperTabManager.UpdateCases();

            SelectTab(
                upperTabManager.GetDefaultTab());
        }


        public MonitorScreen GetSelectedMonitor()
        {
            return selectedMonitor;
        }


        /// <summary>
        /// A missing or none-type item runs the Probe anomaly on osTarget and stops. Otherwise the
        /// monitor is added for the static RealMapItem.attackTarget rather than for _item, and the
        /// tab is opened by _item's type.
        /// </summary>
        public void Sync_InfoComplete(RealMapItem _item)
        {
            Debug.Log("Sync_InfoComplete");

            if (_item == null || _item.GetItemType() == RealMapItemType.none)
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.Probe, osTarget);
                return;
            }


            AddMonitor(RealMapItem.attackTarget);
            AddAndDisplayMonitor(_item.GetItemType());

            ProgramsF.GetAByClosestOS<PrgTelevision>().graph.autoCloseGauge
                .Display();
        }


        /// <summary>
        /// Reselecting the current tab does nothing. A none-type tab hides all screens, clears the
        /// selection and, because selectedMonitor is then null, CheckDataSource hides all three
        /// banners; any other type selects its screen and shows it if it is hidden.
        /// </summary>
        public void SelectTab(UpperTab _tc)
        {
            
            if (upperTabManager.GetSelected() == _tc)
                return;
            
            Debug.Log("SELECT TAB For upperTab monitor item Type : " + _tc.realMapItemType.ToString());

            upperTabManager.SelectUpperTab(_tc);

            if (_tc.realMapItemType == RealMapItemType.none)
            {
                foreach (var monitorScreen in monitorScreensList)
                {
                    monitorScreen.Display(false);
                }

                selectedMonitor = null;
                CheckDataSource();
            }
            else
            {
                selectedMonitor = GetMonitorByType(_tc.realMapItemType);

                if (!selectedMonitor.IsDisplayed())
                    selectedMonitor.Display(true);
            }

            // Runs last so the tab cases reflect the new selection.
            upperTabManager.UpdateCases();
        }


        public void SelectDefaultTab()
        {
            // Uses the first tab in the list, not GetDefaultTab.
            SelectTab(upperTabManager.tabs[0]);
        }


        /// <summary>
        /// A banner is shown only when the selected screen requires a data source. For example, a
        /// Destroyed container use activates banner 1 and hides banners 0 and 2; an unlisted value
        /// points go at banner 0 but leaves all three inactive.
        /// </summary>
        public void CheckDataSource()
        {
            if (selectedMonitor != null && selectedMonitor.isDataSourceMandatory)
            {
                GameObject go;

                switch (selectedMonitor.monitorContainerUse)
                {
                    case RealMapItemSituation.Alive:
                        go = dataSourceRequired0;
                        break;
                    case RealMapItemSituation.Destroyed:
                        go = dataSourceRequired1;
                        break;
                    case RealMapItemSituation.Both:
                        go = dataSourceRequired2;
                        break;
                    default:
                        go = dataSourceRequired0;
                        break;
                }

                dataSourceRequired0.SetActive(selectedMonitor.monitorContainerUse ==
                                              RealMapItemSituation.Alive);
                dataSourceRequired1.SetActive(selectedMonitor.monitorContainerUse ==
                                              RealMapItemSituation.Destroyed);
                dataSourceRequired2.SetActive(selectedMonitor.monitorContainerUse ==
                                              RealMapItemSituation.Both);

                if (selectedMonitor.GetSelectedItem() == null)
                {
                    Debug.Log("CheckDataSource : has monitor with no item -> display red");
                    // Takes the second Image returned from go and its children and colours it red,
                    // with the localised required-source sentence.
                    go.GetComponentsInChildren<Image>()[1].color = bgDataSourceRed;
                    go.GetComponentInChildren<TextMeshProUGUI>().text = MSG.GetSentence("dataSourceRequired");
                }
                else
                {
                    Debug.Log("CheckDataSource : has monitor with item -> display blue");
                    go.GetComponentsInChildren<Image>()[1].color = bgDataSourceBlue;
                    // Text is the localised word for data source, the separator, then the
                    // identifiant of the screen's item.
                    go.GetComponentInChildren<TextMeshProUGUI>().text =
                        MSG.GetWord("dataSource") + VarG.twoPoints
                        + selectedMonitor
                            .GetSelectedItem().identifiant;
                }
            }
            else
            {
                Debug.Log("CheckDataSource : no selectedMonitor or not mandatory -> hide");
                dataSourceRequired0.SetActive(false);
                dataSourceRequired1.SetActive(false);
                dataSourceRequired2.SetActive(false);
            }
        }


        /// <summary>
        /// Alphas are zeroed here so the first fade-in starts from fully transparent.
        /// </summary>
        public void Start()
        {
            textContainer.alpha = 0;
            textContainer.gameObject.SetActive(false);
            mapGrid.alpha = 0;

            whiteBorder.SetTransparency(0);

            mapGrid.gameObject.SetActive(false);
            whiteBorder.gameObject.SetActive(false);
            dataSourceRequired0.SetActive(false);
            dataSourceRequired1.SetActive(false);
            dataSourceRequired2.SetActive(false);

            monitorSlowdown.UpdateDisplay(false, "");

            selectedMonitor = null;
        }


        public void AddAndDisplayMonitor(RealMapItemType _itemType)
        {
            var hasFailedOpen = false;

            // Looks for an existing tab of this type first; a new closable tab is opened only if
            // none is found.
            var tab = upperTabManager.GetTabByItemType(_itemType, true);

            if (tab == null)
            {
                DebugLogList.LogGMap("couldn't find tab, opening a new one");
                tab =
                    upperTabManager.TryOpenNewClosableTab(UpperTabType.monitor, _itemType);
            }

            if (tab == null)
            {
                DebugLogList.LogGMap("couldn't open a new tab, cancelling all");
                hasFailedOpen = true;
            }

            // When no tab could be found or opened, nothing is selected and the current tab stays.
            if (!hasFailedOpen)
                SelectTab(tab);
        }

        /// <summary>
        /// Only hides the screen; its tab and its item are left as they are.
        /// </summary>
        public void RemoveAndHideMonitor(RealMapItemType _itemType)
        {
            GetMonitorByType(_itemType).Display(false);
        }


        /// <summary>
        /// While playing, fade-in is skipped when alpha is already 1, and fade-out deactivates the
        /// grid only once the tween completes; if alpha is already 0 on fade-out, the grid stays
        /// active.
        /// </summary>
        public void DisplayMapGrid(bool _onOff)
        {
            if (Application.isPlaying)
            {
                if (_onOff)
                {
                    mapGrid.gameObject.SetActive(true);

                    if (mapGrid.alpha != 1)
                        mapGrid.DOFade(1, 1);
                }
                else
                {
                    if (mapGrid.alpha != 0)
                        mapGrid.DOFade(0, 1)
                            .OnComplete(() => mapGrid.gameObject.SetActive(false));
                }
            }
            else
            {
                if (_onOff)
                {
                    mapGrid.gameObject.SetActive(true);
                    mapGrid.alpha = 1;
                }
                else
                {
                    mapGrid.gameObject.SetActive(false);
                    mapGrid.alpha = 0;
                }
            }
        }


        /// <summary>
        /// Same pattern as DisplayMapGrid, using the Image transparency helpers instead of a
        /// CanvasGroup alpha.
        /// </summary>
        public void DisplayWhiteBorder(bool _onOff)
        {
            if (Application.isPlaying)
            {
                if (_onOff)
                {
                    whiteBorder.gameObject.SetActive(true);

                    if (whiteBorder.GetTransparency() != 1)
                        whiteBorder.DOFade(1, 1);
                }
                else
                {
                    if (whiteBorder.GetTransparency() != 0)
                        whiteBorder.DOFade(0, 1)
                            .OnComplete(() => whiteBorder.gameObject.SetActive(false));
                }
            }
            else
            {
                if (_onOff)
                {
                    whiteBorder.gameObject.SetActive(true);
                    whiteBorder.SetTransparency(1);
                }
                else
                {
                    whiteBorder.gameObject.SetActive(false);
                    whiteBorder.SetTransparency(0);
                }
            }
        }


        #region Dbg

        /// <summary>
        /// Acts only when the selected screen holds an attack item.
        /// </summary>
        public void DBG_ResetAtkProgress()
        {
            if (selectedMonitor != null && GetSelectedMonitor().HasAttackItemSelected())
                GetSelectedMonitor().GetSelectedItem().ResetCountdown();
        }


        public void BtnClick_LocateMonitorTarget()
        {
            // Uses Unity's object truth test, so a destroyed screen counts as absent.
            if (selectedMonitor)
                GlobalMap3D.instance.LocateMonitorTarget(GetSelectedMonitor().monitorType);
        }


        public void DBG_AlmostEndCountdown()
        {
            if (selectedMonitor != null && GetSelectedMonitor().HasAttackItemSelected())
                GetSelectedMonitor().GetSelectedItem().AlmostEndCountdown();
        }

        #endregion


        /// <summary>
        /// Linear search; returns null when no screen has this type.
        /// </summary>
        public MonitorScreen GetMonitorByType(RealMapItemType _t)
        {
            foreach (var monitorScreen in monitorScreensList)
            {
                if (monitorScreen.monitorType == _t)
                    return monitorScreen;
            }

            return null;
        }


        /// <summary>
        /// Closes every closable tab and hides every screen, but leaves selectedMonitor as it was.
        /// </summary>
        public void RazFromFenleren()
        {
            upperTabManager.CloseAllClosableTabs();

            foreach (var monitorScreen in monitorScreensList)
            {
                monitorScreen.Display(false);
            }
        }
    }
}
