/*
 * Runs the sea map program window by wrapping an FSeaMapPrefab graph component and the SMap3D
 * scene. It shows the 3D map when the window opens and hides it when the window closes, and it
 * forwards selection, target and route commands to them. Route requests are refused unless the
 * window is open, and each one clears the previous route before asking SMap3D for a new one. Sync
 * requests copy the last result of the supersonar or hyperscan program into the graph and open a
 * mini window whose completion callback hands that data on. Initialisation must run first, because
 * almost every other method reads graph.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System.Collections.Concurrent;
using LyokoPluginLoader;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgSeaMap : ProgramsF
    {
        #region study

        /// <summary>
        /// Static, so one progression object built from the replikaMap study config is shared by
        /// every instance.
        /// </summary>
        public static readonly CodeStudyProgression study = new CodeStudyProgression(StudyConfigName.replikaMap);
        #endregion study

        #region Variables publiques
        #endregion

        #region Variables security
        public FSeaMapPrefab graph;
        public Animator animator;
        /// <summary>
        /// Assigned only in AskSyncInfoFrom and returned by GetSyncWindow; while it is non-null,
        /// further sync requests are refused with a message.
        /// </summary>
        MiniWindow syncWindow;
        #endregion

        public PrgSeaMap(params object[] args) : base(args)
        {
            hasSyncWindow = true;
        }

        #region Methodes privees
        /// <summary>
        /// Completion callbacks given to MiniWindow.CreateInWindow; the matching inject field on
        /// graph is set just before the window is created, so the graph already holds the data when
        /// these run.
        /// </summary>
        void Sync_SupersonarInfoComplete()
        {
            graph.Sync_SupersonarInfoComplete();
        }
        void Sync_HyperscanInfoComplete()
        {
            graph.Sync_HyperscanInfoComplete();
        }
        #endregion Methodes privees

        #region Methodes publics
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // Fetched from the window object; the other methods here dereference graph without a
            // null check.
            graph = fenetreGameObject.GetComponent<FSeaMapPrefab>();
        }

        public override bool CanExecute(bool _withErrorMsg = false)
        {
            if (base.CanExecute(_withErrorMsg))
            {
                // Blocks only in Story mode with the smapSystemBroke constant on: it reports the
                // anomaly and returns false; outside story mode the result of the base check
                // stands.
                if (VarG.gameMode == GameMode.Story && StoryConstantList.GetREF(StoryConstantType.smapSystemBroke).IsOn())
                {
                    CompositeAnomaly(AnomalyString.smapSystemBroke);
                    return false;
                }
                return true;
            }
            return false;
        }

        public override void OnOpenStarted()
        {
            // On open, the 3D map is displayed, clamps hidden and visibility rechecked, then
            // SetCurrentTarget(null) clears any leftover target and its info panel.
            SMap3D.Display();
            graph.HideClamps(true);
            SMap3D.CheckVisibility(true);
            SetCurrentTarget(null);
        }

        public void OnRouteDismissed(bool replacedWithNewRoute)
        {
            graph.OnDismissRoute(replacedWithNewRoute);
        }
        public void OnSkidTakingRouteEnded(SupercalculateurHub destination)
        {
            // The arrival effects on the destination hub play before the route is cleared, so the
            // finished route does not stay drawn.
            destination.cached_SmapObject.OnSkidArrivesToHub();
            SMap3D.Instance.ClearRoute(false, false);
            ASF_PlayOneShot(BanqueSonore.instance.data.smapRouteTakenEnded);
        }
        public void OnSkidTakingRoute(SupercalculateurHub origin)
        {
            graph.toile.PlayTakingRoute();
            origin.cached_SmapObject.OnSkidDepartsFromHub();
            SMap3D.Instance.MoveSkidThroughHub();
            ASF_PlayOneShot(BanqueSonore.instance.data.smapRouteTaken);
        }
        public override void OnCloseFinished()
        {
            // Only this call passes true as the first ClearRoute flag; the map is hidden before
            // the base close logic runs.
            SMap3D.Instance.ClearRoute(true, false);
            SMap3D.Hide();
            base.OnCloseFinished();
        }
        public void Select_FromCommand(Supercalculateur sc)
        {
            graph.OnSelectObject(sc.cached_SmapObject.gameObject);
        }
        public void Select_FromCommand(SupercalculateurHub sh)
        {
            graph.OnSelectObject(sh.cached_SmapObject.gameObject);
        }
        public override void AskSyncInfoFrom(SyncInfoOrigin origin)
        {
            // Only one sync can be pending at a time.
            if (GetSyncWindow() != null)
            {
                CompositeDetailled(MSG.GetSentence("alreadySyncingData"), this, true);
                return;
            }

            switch (origin)
            {
                case SyncInfoOrigin.supersonar:

                    // Needs the supersonar open and holding a found result. If the sea map is
                    // closed it is opened with Execution(false, false), and IsOpen is checked
                    // again because opening can fail, for example when CanExecute refuses.
                    if (GetA_SC<PrgSupersonar>().IsOpen(false))
                    {
                        if (GetA_SC<PrgSupersonar>().graph.lastFoundVb != null)
                        {
                            if (!GetA_SC<PrgSeaMap>().IsOpen(false))
                                GetA_SC<PrgSeaMap>().Execution(false, false);
                            if (GetA_SC<PrgSeaMap>().IsOpen(false))
                            {
                                // The result is copied into the graph before the source is cleared
                                // with ClearInfoFromSMap, and the mini window then waits to fire
                                // Sync_SupersonarInfoComplete.
                                graph.injectSupersonarInfo = GetA_SC<PrgSupersonar>().graph.lastFoundVb;
                                GetA_SC<PrgSupersonar>().ClearInfoFromSMap();
                                syncWindow = MiniWindow.CreateInWindow(graph.transform, audioSourceFenetre, new Color32(55, 30, 65, 255), new Color32(83, 47, 90, 255), new Color32(235, 110, 155, 255), Sync_SupersonarInfoComplete, GetA_SC<PrgSupersonar>().graph.syncReadyTooltip);
                            }

                        }
                        else
                            CompositeDetailled(MSG.GetSentence("noLocationFoundFromX").Replace("[X]",MSG.GetWindowTitleName("supersonar")).Replace("[SUBJECT]",MSG.GetWord("signal")),this,true);
                    }
                    else
                        CompositeDetailled(MSG.GetSentence("cannotExtractInfoFromX").Replace("[X]",MSG.GetWindowTitleName("supersonar")).Replace("[SUBJECT]",MSG.GetWord("signal")),this,true); 

                    break;

                // Mirrors the supersonar branch, except that lastFoundSc is read from the
                // hyperscan program itself rather than from its graph.
                case SyncInfoOrigin.hyperscan:
                    
                    if (GetA_SC<PrgHyperscan>().IsOpen(false))
                    {
                        if (GetA_SC<PrgHyperscan>().lastFoundSc != null)
                        {
                            if (!GetA_SC<PrgSeaMap>().IsOpen(false))
                                GetA_SC<PrgSeaMap>().Execution(false, false);
                            if (GetA_SC<PrgSeaMap>().IsOpen(false))
                            {
                                graph.injectHyperscanInfo = GetA_SC<PrgHyperscan>().lastFoundSc;
                                GetA_SC<PrgHyperscan>().ClearInfoFromSMap();
                                syncWindow = MiniWindow.CreateInWindow(graph.transform, audioSourceFenetre, new Color32(55,30,65, 255), new Color32(83,47,90, 255), new Color32(235,110,155, 255), Sync_HyperscanInfoComplete, GetA_SC<PrgHyperscan>().graph.syncReadyTooltip);
                            }
                        }
                        else
                            CompositeDetailled(MSG.GetSentence("noLocationFoundFromX").Replace("[X]",MSG.GetWindowTitleName("hyperscan")).Replace("[SUBJECT]",MSG.GetWord("supercomputer")),this,true);
                    }
                    else
                        CompositeDetailled(MSG.GetSentence("cannotExtractInfoFromX").Replace("[X]",MSG.GetWindowTitleName("hyperscan")).Replace("[SUBJECT]",MSG.GetWord("supercomputer")),this,true); 

                break;

            }
        }

        public void CalculerRoute(int crdX_vmap, int crdZ_vmap)
        {
            if (!IsOpen(false))
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return;
            }
            // Integer map coordinates are divided by 1000 and y is set to 0, so (2500, -1200)
            // becomes (2.5, 0, -1.2). The route starts from the hub nearest that point and is
            // given the point as its end.
            SupercalculateurHub sc = SMap3D.Instance.GetClosestHubFromDestination(new Vector3(crdX_vmap / 1000f, 0f, crdZ_vmap / 1000f));
            if(sc == null)
            {
                Debug.LogError("no hub found at all");
                return;
            }
            // Every route computation here first calls ClearRoute(false, true), so only one route
            // is shown at a time.
            SMap3D.Instance.ClearRoute(false,true);
            SMap3D.Instance.CalculRoute(sc, true,new Vector3(crdX_vmap / 1000f, 0f, crdZ_vmap / 1000f));
        }

        public void CalculerRoute(int worldIdentifier_or_hubIdentifier)
        {
            // The number is tried first as a supercomputer world ID and then as a hub identifier.
            // An undiscovered match counts as no match, so the lookup falls through to the next
            // kind, and when neither kind matches the player gets a cannot-find-destination
            // message.
            Supercalculateur sc = Supercalculateur.GetByWorldID(worldIdentifier_or_hubIdentifier);
            if(sc != null && sc.IsDiscovered())
            {
                CalculerRoute(sc);
                return;
            }
            SupercalculateurHub hub = SupercalculateurHub.GetByIdentifier(worldIdentifier_or_hubIdentifier);
            if(hub != null && hub.IsDiscovered())
            {
                CalculerRoute(hub);
                return;
            }
            CompositeDetailled(MSG.GetSentence("cannotFoundDestination"),this, true);
        }

        public void CalculerRoute(SupercalculateurHub _hubDestination)
        {
            if (!IsOpen(false))
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return;
            }
            SMap3D.Instance.ClearRoute(false, true);
            // A hub destination ends the route at the hub itself, so false is passed and no end
            // point is given.
            SMap3D.Instance.CalculRoute(_hubDestination, false);
        }

        public void CalculerRoute(Supercalculateur _scDestination)
        {
            if (!IsOpen(false))
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return;
            }
            // A supercomputer is reached through its nearest hub, and the route then continues to
            // the supercomputer's coordinatesRmap.
            SupercalculateurHub sc = SMap3D.Instance.GetClosestHubFromDestination(_scDestination);
            if (sc == null)
            {
                Debug.LogError("no hub found at all");
                return;
            }
            SMap3D.Instance.ClearRoute(false, true);
            SMap3D.Instance.CalculRoute(sc, true, _scDestination.coordinatesRmap);
        }

        public void ClearRouteCmd()
        {
            // Unlike the other route commands, this one does not check that the window is open.
            SMap3D.Instance.ClearRoute(false, false);
            Debug.Log("clear route");
        }

        public void DisplayRecapInfos()
        {
            graph.DisplayRecapInfos();
        }
        public void DisplayHubsInfos()
        {
            graph.DisplayHubsInfos();
        }

        public override MiniWindow GetSyncWindow()
        {
            return syncWindow;
        }

        public GameObject GetCurrentTarget()
        {
            return graph.currentTarget;
        }
        public void SetCurrentTarget(GameObject gb = null)
        {
            // Passing null, the default, clears both the graph's current target and its info
            // display.
            graph.SetCurrentTarget(gb, true);
            graph.UpdateCurrentTargetInfo(gb);
        }

        public void OnReconZoneDiscovered(bool silent)
        {
            // All three discovery handlers do nothing while the window is closed and play the same
            // sound unless silent is true.
            if (!IsOpen(false)) return;
            if (!silent)
                ASF_PlayOneShot(BanqueSonore.instance.data.smapAppearDisappearWorld);
        }
        public void OnScDiscovered(bool silent)
        {
            if (!IsOpen(false)) return;
            if (!silent)
                ASF_PlayOneShot(BanqueSonore.instance.data.smapAppearDisappearWorld);
        }
        public void OnHubDiscovered(bool silent)
        {
            if (!IsOpen(false)) return;
            if (!silent)
                ASF_PlayOneShot(BanqueSonore.instance.data.smapAppearDisappearWorld);
        }
        #endregion Methodes publics
    }
    #region Enum
    #endregion
    #region Docs
    #endregion docs

}
