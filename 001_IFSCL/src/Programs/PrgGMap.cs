/*
 * Runs the window for a 3D global map. The current view type drives the window title and changes
 * when map objects are selected, deselected or centred on. The open and close lifecycle overrides
 * show or fade a text container, turn the RTS camera on or off, and start or stop the gmap
 * procedure. A sync mini window can pull TV data, but only while a television program is open.
 * Loading from a save restores monitors, the selected upper tab and the selected object, and only
 * does so when the map is already open.
 */
using DG.Tweening;
using IFSCL.Save;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class PrgGMap : ProgramsF
    {
        /// <summary>
        /// Assigned in Initialisation from the window prefab. Almost every method dereferences it,
        /// so Initialisation must run first.
        /// </summary>
        public FGMapPrefab graph;
        /// <summary>
        /// Shown in the dynamic title. It resets to overall on opening and when an object of the
        /// current type is deselected.
        /// </summary>
        public GlobalMapViewType mapViewType = GlobalMapViewType.overall;
        public int toursAvantFermeture = 3;
        public int toursAvantOuverture = 3;
        public bool locateMode;
        public int a;
        public bool localisation_en_cours;

        /// <summary>
        /// Holds the mini window made by AskSyncInfoFrom. While it is non-null, further sync
        /// requests are refused.
        /// </summary>
        private MiniWindow syncWindow;

        /// <summary>
        /// The three bridge delegates read GlobalMap3D.instance only when they are invoked, not at
        /// construction.
        /// </summary>
        public PrgGMap(params object[] args) : base(args) 
        {
            hasSyncWindow = true;
            // The autobus runs along the map's path and its item is drawn on the map.
            ProgramsBridge.gmapAutobusPathLength = () => GlobalMap3D.instance.pathAutobus.path.length;
            ProgramsBridge.gmapAutobusPointAtDistance = distance => GlobalMap3D.instance.pathAutobus.path.GetPointAtDistance(distance);
            ProgramsBridge.gmapSetAutobusItemPosition = position => GlobalMap3D.instance.autobusItem.transform.position = position;
        }

        /// <summary>
        /// UpdateName follows the assignment so the title, built from mapViewType in
        /// GetDynamicTitleName, shows the new type.
        /// </summary>
        public void SetMapViewType(GlobalMapViewType vType)
        {
            mapViewType = vType;
            UpdateName();
        }

        /// <summary>
        /// When open, this resets to the overall view, enables the RTS camera, offers the camera
        /// tutorial and returns true. Otherwise it shows the procedure's not-initialised message
        /// and returns false. OnOpenStarted ignores the result.
        /// </summary>
        public bool FadeOutRawGyro()
        {
            if (IsOpen(false))
            {
                SetMapViewType(GlobalMapViewType.overall);
                GlobalMap3D.instance.EnableRtsCamera(true);
                ReadmeOverlay.TryShowTuto(ReadmeCat.map3D, SavedProfileOptions.tutoCamControl_DisplayedOnce);
                return true;
            }
            GestionnaireProcedures.gmap.Msg_pas_init();
            return false;
        }

        public void OnObjectDeselected(GlobalMapViewType _cityObjectType)
        {
            // It falls back to overall only when the deselected type is the one being viewed.
            // Outlines are cleared and portraits refreshed in every case.
            if (mapViewType == _cityObjectType) SetMapViewType(GlobalMapViewType.overall);
            GlobalMap3D.instance.UpdateOutlines(false, false, false);
            PortraitPhoneLoc.UpdateDisplayedPortaits();
        }

        public void OnObjectSelected(GmapObject _gmapObject, bool _withSound)
        {
            // The sound is optional. The load path passes false so that restoring a save is
            // silent.
            if (_withSound) ASF_PlayOneShot(BanqueSonore.instance.data.cityMapZoom, 1f);
            GlobalMap3D.SetSelectedObject(_gmapObject);
            SetMapViewType(_gmapObject.gType);
            PortraitPhoneLoc.UpdateDisplayedPortaits();
        }

        #region CameraControlIssue
        /// <summary>
        /// Does nothing while paused or when obj is null. A CityObject's type overrides a
        /// PhoneGuide's because it is applied second.
        /// </summary>
        public void Centrer(GameObject obj = null)
        {
            if (VarG.modePause) return;
            if (!obj) return;

            // Leaves the meteor monitor for the default tab before centring.
            if (graph.GetSelectedMonitor() == graph.monitorMeteor) graph.SelectDefaultTab();
            if (obj.GetComponent<PhoneGuide>()) SetMapViewType(GlobalMapViewType.phone);

            if (obj.GetComponent<CityObject>())
            {
                SetMapViewType(obj.GetComponent<CityObject>().gType);
            }
            GlobalMap3D.instance.EnableRtsCamera(true);
            // In phone view the guide selects itself and the map's own selection is skipped.
            if (mapViewType == GlobalMapViewType.phone)
            {
                obj.GetComponent<PhoneGuide>().SelectFromCommand();
                return;
            }
            GlobalMap3D.instance.SelectFromCommand(mapViewType);
        }

        public void CenterBackToDistrict()
        {
            GlobalMap3D.instance.CenterBackToDistrict();
        }
        #endregion

        #region sync part
        public override void AskSyncInfoFrom(SyncInfoOrigin origin)
        {
            // An existing sync window blocks a new one. Only the tv origin is handled, and other
            // origins do nothing.
            if (GetSyncWindow() != null)
            {
                CompositeDetailled(MSG.GetSentence("alreadySyncingData"), this, true);
            }
            else
            {
                if (origin == SyncInfoOrigin.tv)
                {
                    // Uses the television program closest to this OS.
                    if (GetAByClosestOS<PrgTelevision>().IsOpen(false))
                    {
                        // The window is built under the graph with three colours. When it
                        // completes, it hands attackTarget to graph.Sync_InfoComplete.
                        syncWindow = MiniWindow.CreateInWindow(graph.transform, audioSourceFenetre, new Color32(55, 30, 65, 255), new Color32(83, 47, 90, 255), new Color32(235, 110, 155, 255), () => { graph.Sync_InfoComplete(RealMapItem.attackTarget); });
                    }
                    else
                    {
                        CompositeDetailled(MSG.GetSentence("cannotExtractTvInfo"), this, true);
                    }
                }
            }
        }
        #endregion

        #region UpperTab Issue
        public void SelectUpperTabType(UpperTab _tc, bool audioFeedback = true)
        {
            // A null tab or an empty label falls back to the default tab.
            if (_tc == null || _tc.tabTXT.text == "")
            {
                Debug.Log("fallback to default tab");
                _tc = graph.upperTabManager.GetDefaultTab();
            }
            // Reselecting the current tab does nothing but log. CRB_cartes tabs get a different
            // click sound.
            if (graph.upperTabManager.GetSelected() != _tc)
            {
                Debug.Log("<color=orange>---------SET-tab " + _tc.num + "(" + _tc.tabTXT.text + ")---------</color>");
                if (audioFeedback)
                {
                    if (_tc.realMapItemType == RealMapItemType.CRB_cartes) PlayOneShot(BanqueSonore.instance.data.frontRevirtSelect);
                    else PlayOneShot(BanqueSonore.instance.data.sonCategoryChoiceLG);
                }
                graph.SelectTab(_tc);
            }
            else
            {
                Debug.Log("<color=orange>---------ALREADY SET-tab " + _tc.num + "(" + _tc.tabTXT.text + ")---------</color>");
            }
        }
        #endregion

        public override void OnOpenStarted()
        {
            FadeOutRawGyro();
            graph.OnOpenStarted();
        }

        public override void OnOpenCall()
        {
            // DOKill stops any fade still running on the container, so a pending close fade cannot
            // finish later and hide it. Alpha 0 prepares the fade-in in OnOpenFinished.
            graph.textContainer.gameObject.SetActive(false);
            graph.textContainer.DOKill();
            graph.textContainer.alpha = 0;
            CenterBackToDistrict();
        }

        public override void OnCloseStarted(bool direct = false)
        {
            // Stops the procedure, fades the text over 0.2 seconds, and only deactivates it once
            // the fade completes.
            GestionnaireProcedures.gmap.Stopper(true);
            graph.textContainer.DOFade(0f, 0.2f).OnComplete(() => { graph.textContainer.gameObject.SetActive(false); });
        }

        public override void OnCloseFinished()
        {
            // The camera is disabled before the base close logic runs.
            GlobalMap3D.instance.EnableRtsCamera(false);
            base.OnCloseFinished();
        }

        public override void OnOpenFinished()
        {
            // Starts the procedure for osTarget, then fades the text in over 1 second.
            GestionnaireProcedures.gmap.Initialiser(osTarget);
            graph.textContainer.gameObject.SetActive(true);
            graph.textContainer.DOFade(1, 1);
            base.OnOpenFinished();
        }

        public override string GetDynamicTitleName()
        {
            // The view type is appended only after allPrgLoaded, for example the translated name,
            // then VarG.twoPoints, then "phone".
            if (allPrgLoaded)
                return GetFenetre_TranslatedName() + VarG.twoPoints + mapViewType.ToString();
            else
                return GetFenetre_TranslatedName();
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // graph is set before the base call runs.
            graph = fenetreGameObject.GetComponent<FGMapPrefab>();
            base.Initialisation(fenetreGameObject);
        }

        public override void Raz_FromFenleren()
        {
            graph.RazFromFenleren();
        }

        public override void UpdateTimers()
        {
            IsOpen(false);
        }

        /// <summary>
        /// When the parameter is true, mouse camera control is disabled. This is ignored in
        /// locateMode or when no rtsCam exists.
        /// </summary>
        public override void LockCamControl(bool a)
        {
            if (!locateMode && GlobalMap3D.instance.rtsCam)
                GlobalMap3D.instance.rtsCam.GetComponent<RTSCam.RtsCameraMouse>().enabled = !a;
        }

        public override MiniWindow GetSyncWindow()
        {
            return syncWindow;
        }

        #region notouch - json
        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            // A null save is ignored. Monitors and selection are restored only if the map is open.
            if (data == null) return;
            if (IsOpen(false))
            {
                foreach (GmapMonitorSubData item in data.gmapMonitors)
                {
                    // Entries with itemType 0 are skipped. A non-empty identifier restores a
                    // monitor for that named item, and an empty one adds and displays a monitor by
                    // type.
                    if (item.itemType != 0)
                    {
                        if (item.itemIdentifiant != "")
                        {
                            graph.AddMonitor(RealMapItem.GetByName((RealMapItemType)item.itemType, item.itemIdentifiant, false));
                        }
                        else
                        {
                            graph.AddAndDisplayMonitor((RealMapItemType)item.itemType);
                        }
                    }
                }
                // Forces the tab layout to recompute now instead of at the end of the frame,
                // before a tab is selected.
                LayoutRebuilder.ForceRebuildLayoutImmediate(graph.upperTabManager.GetComponent<RectTransform>());

                // A saved id that yields a null tab falls back to the default tab inside
                // SelectUpperTabType.
                SelectUpperTabType(graph.upperTabManager.GetTabById(data.gmapTabSelected), false);

                graph.upperTabManager.UpdateCases();
                if (data.gmapObjectSelectedName != "")
                {
                    // GameObject.Find looks up active objects by name, so an inactive or renamed
                    // object just logs "object not found".
                    GameObject tmp = GameObject.Find(data.gmapObjectSelectedName);
                    if (tmp)
                    {
                        var gmapObj = tmp.GetComponent<GmapObject>();
                        if (gmapObj)
                        {
                            Debug.Log("object found");
                            OnObjectSelected(gmapObj, false);
                        }
                        else
                        {
                            Debug.Log("object not found");
                        }
                    }
                    else
                    {
                        Debug.Log("object not found");
                    }

                }
            }
            else
            {
                Debug.Log("gmap not opened to set gmapTabSelected from load saveData");
            }
        }
        #endregion
    }
}
