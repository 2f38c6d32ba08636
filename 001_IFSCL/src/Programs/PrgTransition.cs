/*
 * Runs the transition console window, which scans characters, virtualizes them to a chosen target,
 * devirtualizes them and revirtualizes them from the frontier. The target lives in the shared
 * GameScene.gVirtData. StartCRD resets it and starts the virt procedure, then one SetVirtCRD_*
 * method fills it with a sector and tower, coordinates, a character, a vehicle or the Skidbladnir.
 * Virtualiser checks the request, builds VarG.virtingliste, starts the background animation and
 * sets virtInProgress. OnEndAnimVirt then spawns the guides and calls Terminer_virt.
 * Revirtualization follows the same pattern through ReVirtualiser, OnEndAnimRevirt and
 * TerminerRevirt. The upper tabs decide what the window shows, and SetUpperTabType is the routine
 * that nearly every event handler calls again after refreshing the tab cases.
 */
using IFSCL.UI;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL;
using IFSCL.Save;
using TMPro;
using UnityEngine.Rendering.Universal;


namespace IFSCL.Programs
{
    public class PrgTransition : ProgramsF
    {
	
	/// <summary>
	/// Stores OnEndAnimScan in ProgramsBridge.transitionOnEndAnimScan. Because this is a plain
	/// assignment, the handler of the most recently constructed window replaces any earlier one.
	/// </summary>
	public PrgTransition(params object[] args) : base(args)
	{
		ProgramsBridge.transitionOnEndAnimScan = OnEndAnimScan;
	}
	public AudioSource channel = new AudioSource();
        public FTransitionPrefab graph;

        /// <summary>
        /// Sector shown in the sectors tab. DisplaySector sets it, and it is reset to null on open,
        /// on close and when that sector is destroyed.
        /// </summary>
        public VirtualWorld.Territoire sectorDisplayed;

        /// <summary>
        /// When true, the end of a virtualization, devirtualization or revirtualization closes the
        /// window, and so does DistantClosure.
        /// </summary>
        public bool autoCloseVirtDevirt;

        /// <summary>
        /// Frontier charge read on the previous UpdateFrontCharge pass. A difference from the new
        /// value is what lets the charge sound play.
        /// </summary>
        public float lastSavedCharge;

        /// <summary>
        /// Character of the selected lyokowarrior tab, or none for any other tab. It is read and
        /// written through the selectedLwName property.
        /// </summary>
        public CharacterBase selectedLw;
        /// <summary>
        /// Character shown by the last full SetUpperTabType pass. SetUpperTabType compares it with
        /// the newly selected character to tell UpdateMemoryDisplay whether the character changed.
        /// </summary>
        public CharacterBase lastLwDisplayed;

        /// <summary>
        /// Copy of DnaMode taken at each full SetUpperTabType pass. KillDna resets it to nothing.
        /// </summary>
        public DnaModes lastDnaModeDisplayed;

        public DnaModes dnaMode;

        public bool isDnaCurrentlyDisplayed;

        /// <summary>
        /// Static, so they are shared by every instance and are reset in Initialisation.
        /// Virtualiser sets virtInProgress and Terminer_virt clears it. ReVirtualiser sets
        /// revirtInProgress and CancelRevirt or TerminerRevirt clear it. ScanExecut sets
        /// scanInProgress, OnEndAnimScan and OnCloseFinished clear it, and while it is true
        /// SetUpperTabType refuses to redraw.
        /// </summary>
        public static bool revirtInProgress, virtInProgress, scanInProgress;

        /// <summary>
        /// Reacts only when the destroyed guide belongs to the selected character. The cases are
        /// refreshed first so that the tab looked up next reflects the guide's removal. A null tab
        /// falls back to the default tab inside SetUpperTabType.
        /// </summary>
        public void OnLwGuideDestroyed(LyokoGuerrier _LW)
        {
            if (_LW.character != selectedLw)
                return;

            graph.upperTabManager.UpdateCases();
            SetUpperTabType(GetA_SC<PrgTransition>().graph.GetTransTab_ForLW(_LW, false), true);
        }

        /// <summary>
        /// Clears the view only while the window is open and showing that exact sector.
        /// DisplaySector(null) also switches to the sectors tab.
        /// </summary>
        public void OnSectorDestruction(VirtualWorld.Territoire t)
        {
            if (IsOpen() && sectorDisplayed == t)
            {
                DisplaySector(null);
            }
        }

        public void OnLwMemorySelected(bool fromPreMemoryOpening)
        {
            graph.UpdateMemoryDisplay(false, fromPreMemoryOpening);
        }

        /// <summary>
        /// Refreshes the cases for every loss. The selected tab is re-applied only when the lost
        /// character is the selected one, so its content redraws.
        /// </summary>
        public void OnFrontier_OrNavskidLost_GameOver(CharacterBase _LG)
        {
            graph.upperTabManager.UpdateCases();

            if (selectedLw == _LG)
            {
                SetUpperTabType(graph.upperTabManager.GetSelected());
            }
        }

        /// <summary>
        /// Unlike the frontier handler above, this one does nothing at all, not even a case
        /// refresh, when another character is affected.
        /// </summary>
        public void OnDna_fusionGameOver(CharacterBase _LG)
        {
            if (selectedLwName != _LG)
                return;

            graph.upperTabManager.UpdateCases();

            SetUpperTabType(graph.upperTabManager.GetSelected());
        }

        /// <summary>
        /// For the selected character, the cases are refreshed and the tab is re-applied through
        /// ForceUpdateTransTab. For any other character, the cases are refreshed only if a
        /// lyokowarrior tab with that name exists.
        /// </summary>
        public void OnLwLost(CharacterBase _LG)
        {
            if (!IsOpen())
                return;

            Debug.Log("OnLwLost" + _LG);

            if (_LG == selectedLwName)
            {
                Debug.Log("OnLwLostFollowup" + _LG);
                graph.upperTabManager.UpdateCases();
                ForceUpdateTransTab();
            }
            else
            {
                if (graph.upperTabManager.GetTabByType(UpperTabType.lyokowarrior, _LG.ToString(), true) != null)
                {
                    graph.upperTabManager.UpdateCases();
                }
            }
        }

        public void InterruptProcedures()
        {
            CloseWin(false);
        }

        /// <summary>
        /// Closes the window if a virtualization or revirtualization is running, or if any
        /// character is being scanned or transferred. The return after the first match keeps
        /// CloseWin to a single call.
        /// </summary>
        public void OnCutsceneInterruption()
        {
            if (virtInProgress || revirtInProgress)
            {
                InterruptProcedures();
                return;
            }

            foreach (var LW in LyokoGuerrier.listeLG)
            {
                if (LW.IsScan() || LW.IsTransf())
                {
                    InterruptProcedures();
                    return;
                }
            }
        }

        /// <summary>
        /// While the window is open with a character selected, a mismatch between that character's
        /// tab and the selected tab is resolved by selecting the tab of the character who just
        /// entered the scanographe.
        /// </summary>
        public void OnLwEntersScanographe(LyokoGuerrier _lg)
        {
            graph.upperTabManager.UpdateCases();

            if (GetA_SC<PrgTransition>().IsOpen() && selectedLw != CharacterBase.none &&
                graph.GetTransTab_ForLW(LyokoGuerrier.GetByCharacter(selectedLw), true) !=
                graph.upperTabManager.GetSelected())
            {
                Debug.Log("fix opening selection");
                SelectFromCommand(_lg);
            }
        }

        public void OnLwGuideCreated()
        {
            graph.upperTabManager.UpdateCases();
        }

        public void OnGettingMaterCodes()
        {
            graph.UpdateCases_TXT();
        }

        public void OnScanographe_Change()
        {
            graph.OnScanographe_Change();
        }

        public void OnTransferPrepared()
        {
            if (IsOpen(false))
            {
                graph.upperTabManager.UpdateCases();
            }
        }

        /// <summary>
        /// Only the selected character's change needs the transition scan card to be redrawn.
        /// </summary>
        public void OnXanafieChange(CharacterBase _LG)
        {
            if (IsOpen(false) && selectedLwName == _LG)
            {
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).UpdateCurrentCard();
            }
        }

        /// <summary>
        /// A manual devirtualization opens the window if needed, switches to the devirt tab unless
        /// it is already selected, and queues the character by name. An automatic one only
        /// refreshes the camera cases, tab cases and scanographe gauges.
        /// </summary>
        public void OnLwDevirtConfirmed(string _nom, bool devirtManuelle)
        {
            if (devirtManuelle)
            {
                Execution(false, false);
                if (graph.upperTabManager.GetSelectedTabType() != UpperTabType.devirt)
                {
                    SetUpperTabType(graph.upperTabManager.GetTabByType(UpperTabType.devirt, ""));
                }

                Devirt_ajout(_nom);
            }
            else
            {
                graph.virtFond.UpdateCamCases_LG();
                graph.upperTabManager.UpdateCases();
                graph.stayContent.UpdateScanographesGauges();
            }
        }

        /// <summary>
        /// Nothing is drawn while the window is closed, so the refresh is skipped.
        /// </summary>
        public void OnRAZscanners()
        {
            if (!IsOpen())
                return;

            graph.upperTabManager.UpdateCases();
        }

        public void OnRAZlists()
        {
            if (!IsOpen())
                return;

            graph.upperTabManager.UpdateCases();
        }

        /// <summary>
        /// Clearing scanInProgress re-enables the redraw in SetUpperTabType. For a health scan of
        /// the selected character, the health issue panel is shown when destabilizedHealth is set
        /// and hidden otherwise.
        /// </summary>
        public void OnEndAnimScan()
        {
            scanInProgress = false;

            graph.barrecharggauche.CrossFade("ChargeGaucheTransApparition", 0.2f);
            graph.icperso.Play("icPersoAnimOnScan");

            if (selectedLwName != CharacterBase.none)
            {
                LyokoGuerrier LG = LyokoGuerrier.GetByCharacter(selectedLwName);
                if (LG.IsHealthScan())
                {
                    if (LG.dnaProtocols.destabilizedHealth)
                    {
                        graph.stayContent.DisplayHealthIssue();
                    }
                    else
                    {
                        graph.stayContent.HideHealthIssue(false);
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies the card size and camera cases after the devirtualization. The first
        /// character still in VarG.scanliste is passed to AffNotFilledBlue, or null when the list
        /// is empty.
        /// </summary>
        public void OnEndAnimDevirt()
        {
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).TransitionWindowUpdate(graph.ShouldCardBeReduced());
            graph.virtFond.UpdateCamCases_LG();
            if (VarG.scanliste.Count > 0)
            {
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffNotFilledBlue(LyokoGuerrier.GetByCharacter(VarG.scanliste[0]));
            }
            else
            {
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffNotFilledBlue(null);
            }

            if (autoCloseVirtDevirt) CloseWin(false);
        }

        /// <summary>
        /// Returns early when the window is not open, closing it only if autoCloseVirtDevirt is
        /// set. Otherwise it first refreshes the target in gVirtData from the live object, in
        /// priority order: tower, then character, then vehicle, then Skidbladnir. A character,
        /// vehicle or Skidbladnir that is no longer virtualized or materialized is cleared from
        /// gVirtData instead.
        /// </summary>
        public void OnEndAnimVirt() //résultats
        {
            if (!IsOpen(true))
            {
                if (autoCloseVirtDevirt) CloseWin(false);
                return;
            }

            Debug.Log("EndAnimVirt START");
            bool isInNoVirt = false;
            bool randomVirt = false;

            // Without virt data there is no target at all, so the method stops here and leaves the
            // procedure untouched.
            if (GameScene.gVirtData == null) { MSG.AffCriticalInfo("Error gvirtData = null"); return; }

            if (GameScene.gVirtData.tour != null)
            {
                Debug.Log("tourTerritoire " + GameScene.gVirtData.tour.GetTerritoire().GetNom());
                GameScene.gVirtData.SetAll(GameScene.gVirtData.tour.crdUtils.GetPosToVirt(), GameScene.gVirtData.tour.GetTerritoire(), GameScene.gVirtData.tour, false);
                Debug.Log("GameScene.gVirtData.territoire ==> " + GameScene.gVirtData.territoire.GetTranslatedName());
            }
            else if (GameScene.gVirtData.lg != null)
            {
                Debug.Log("GameScene.gVirtData.lg ==> " + GameScene.gVirtData.lg.nomTraduit);
                if (GameScene.gVirtData.lg.IsVirt())
                {
                    GameScene.gVirtData.SetAll(GameScene.gVirtData.lg.GetGuide(true).GetPosToVirt(), GameScene.gVirtData.lg.GetGuide(true).GetTerritoire(), null, false);
                }
                else { GameScene.gVirtData.lg = null; }
            }
            else if (GameScene.gVirtData.overv != null)
            {
                Debug.Log("GameScene.gVirtData.overv ==> " + GameScene.gVirtData.overv.nom);
                if (GameScene.gVirtData.overv.IsMater())
                {
                    GameScene.gVirtData.SetAll(GameScene.gVirtData.overv.GetGuide().GetPosToVirt(), GameScene.gVirtData.overv.GetGuide().GetTerritoire(), null, false);
                }
                else { GameScene.gVirtData.overv = null; }
            }
            else if (GameScene.gVirtData.skid == true)
            {
                Debug.Log("GameScene.gVirtData.skid");
                if (VarG.skidbladnir.IsMater())
                {
                    GameScene.gVirtData.SetAll(VarG.skidbladnir.GetGuide().GetPosToVirt(), VarG.skidbladnir.GetGuide().GetTerritoire(), null, true);
                }
                else { GameScene.gVirtData.skid = false; }
            }


            // An error is shown here, and the virtualization is ended without spawning anyone.
            if (GameScene.gVirtData.territoire == null) { MSG.AffCriticalInfo("Error gvirtData.territoire = null"); Debug.LogError("GameScene.gVirtData.territoire Is NULL"); Terminer_virt(); if (autoCloseVirtDevirt) CloseWin(false); return; }

            // A sector that is not in the created state sends everyone to IfSectorDisappeared
            // instead of spawning them.
            if (GameScene.gVirtData.territoire.IsCreated())
            {
                // Virtualizing onto a character who is virtualized, not supersmoked, conscious,
                // free of XANA control and not paralyzed in mid-air marks the target as valid,
                // which exempts it from the no-virt zone test below.
                if (GameScene.gVirtData.lg != null && 
                    GameScene.gVirtData.lg.IsVirt() && 
                    !GameScene.gVirtData.lg.GetGuide(true).IsSupersmoked() && 
                    !GameScene.gVirtData.lg.IsUnconscious() && 
                    GameScene.gVirtData.lg.controle == XanaControlStatus.None && 
                    !GameScene.gVirtData.lg.GetGuide(true).midAirParalysis)
                {
                    isInNoVirt = true;
                }

                Debug.Log("EndAnimVirt Step 1/3 OK");

                // Carthage is never tested for no-virt zones. For other sectors, a target inside
                // such a zone turns every spawn in the loop into a random virtualization with an
                // anomaly.
                if (GameScene.gVirtData.territoire != VarG.carthage && !isInNoVirt && 
                    NoVirtZone.IsInNoVirt(GameScene.gVirtData.GetCrdWorld(), GameScene.gVirtData.territoire))
                {
                    randomVirt = true;
                    Debug.Log("INSIDE NO VIRT ZONE, GO TO RANDOM");
                }

                Debug.Log("EndAnimVirt Step 2/3 OK");

                // Holds the character spawned in the previous iteration, so CheckDnaManip can pair
                // each character with the one before it. It is none for the first character.
                CharacterBase lastSpawned = CharacterBase.none;
                CharacterBase currentLW = CharacterBase.none;

                // The list is walked from its end. A character is spawned only when it has no
                // scanner, or when its scanner is connected and not in health scan mode.
                for (int i = VarG.virtingliste.Count - 1; i >= 0; i--)
                {
                    currentLW = VarG.virtingliste[i];
                    if (Scanner.GetScannerByName(currentLW) == null || (Scanner.GetScannerByName(currentLW).branchement && !Scanner.GetScannerByName(currentLW).healthScanMode))
                    {
                        // Branch order matters: Carthage always goes to the arena, then the
                        // no-virt fallback, then tower, character, vehicle, and finally raw
                        // coordinates. Only the first matching branch runs.
                        if (GameScene.gVirtData.territoire == VarG.carthage)
                        {
                            LyokoGuide.Create(currentLW.ToString(), CRDManager.C("carthage", "arena", false), 0, true);
                        }

                        else if (randomVirt)
                        {
                            RandomVirt(GameScene.gVirtData.territoire, currentLW.ToString());
                            CompositeAnomaly(currentLW.ToString(), MSG.GetWord("errorNoVirtZone"));
                        }

                        else if (GameScene.gVirtData.tour != null)
                        {
                            // A tower is usable when it is available and its sector is a surface
                            // sector or its supercomputer's shell is connected. Otherwise the
                            // character lands at a random spot with a coordinate error.
                            if (GameScene.gVirtData.tour.IsAvailable() &&
                                (GameScene.gVirtData.tour.GetTerritoire().tType == TerritoireType.surface
                                ||
                                GameScene.gVirtData.tour.GetSuperc().IsShellConnected()))
                            {
                                EndGameStats.localStats.nbVirt++;
                                LyokoGuide.Create(currentLW.ToString(), CRDManager.C(GameScene.gVirtData.tour, false), 0, true);
                            }
                            else
                            {
                                RandomVirt(GameScene.gVirtData.territoire, currentLW.ToString());
                                CompositeAnomaly("erreurCoord");
                            }
                        }

                        else if (GameScene.gVirtData.lg != null)
                        {
                            if (GameScene.gVirtData.lg.IsVirt())
                            {
                                EndGameStats.localStats.nbVirt++;
                                LyokoGuide.Create(currentLW.ToString(), CRDManager.C(GameScene.gVirtData.lg, false), 0, true);
                            }
                            else
                            {
                                RandomVirt(GameScene.gVirtData.territoire, currentLW.ToString());
                                CompositeAnomaly("erreurCoord");
                            }
                        }

                        else if (GameScene.gVirtData.overv != null)
                        {
                            if (GameScene.gVirtData.overv.IsMater())
                            {
                                EndGameStats.localStats.nbVirt++;
                                LyokoGuide.Create(currentLW.ToString(), CRDManager.C(GameScene.gVirtData.overv.GetGuide(), false), 0, true);
                            }
                            else
                            {
                                RandomVirt(GameScene.gVirtData.territoire, currentLW.ToString());
                                CompositeAnomaly("erreurCoord");
                            }
                        }
                        else
                        {
                            Debug.Log("TRANSITION WINDOW/ crd locales: " + GameScene.gVirtData.GetCrdLocal());
                            EndGameStats.localStats.nbVirt++;
                            // Casts a ray from 60 units above the target point straight down for
                            // 100 units against the sector and overflight layers. For a local
                            // target of (10, 0, 5), the ray starts at the sector position plus
                            // (10, 60, 5) and stops 40 units below the sector origin.
                            if (Physics.Raycast(
                                GameScene.gVirtData.territoire.transform.position + GameScene.gVirtData.GetCrdLocal() +
                                Vector3.up * 60, Vector3.down, out var hit, 100,
                                LayerMask.GetMask("territoireVmap", "terrainSurvol")))
                            {
                                Debug.Log("sol trouvé pour la virt par crd de " + currentLW);
                                // Keeps the requested local X and Z but takes the local height of
                                // the ground that was hit, so the guide is placed on the terrain.
                                LyokoGuide.Create(currentLW.ToString(),
                                    CRDManager.C(GameScene.gVirtData.territoire,
                                        new Vector3(GameScene.gVirtData.GetCrdLocal().x,
                                            GameScene.gVirtData.territoire.transform
                                                .InverseTransformPoint(hit.point).y, GameScene.gVirtData.GetCrdLocal().z), false),
                                    0, true);
                            }
                            else
                            {
                                Debug.Log("sol non trouvé pour la virt par crd de " + currentLW);
                                // When no ground is found, the guide is created at the raw local
                                // coordinates, including their Y.
                                LyokoGuide.Create(currentLW.ToString(),
                                    CRDManager.C(GameScene.gVirtData.territoire, GameScene.gVirtData.GetCrdLocal(), false), 0, true);
                            }
                        }

                        // Runs for every spawned character, whatever branch placed it, before
                        // lastSpawned moves on.
                        CheckDnaManip(currentLW, lastSpawned);
                        lastSpawned = currentLW;
                    }
                }

                Debug.Log("EndAnimVirt Step 3/3 OK");
            }
            else
            {
                IfSectorDisappeared();
            }


            Debug.Log("TRANSITION WINDOW/ EndAnimVirt END");
            // Ends the procedure in every path that reaches here, whether guides were spawned or
            // the sector had disappeared.
            Terminer_virt();
            if (autoCloseVirtDevirt) CloseWin(false);
        }


        /// <summary>
        /// Walks the list from the front. It applies the same scanner filter as the spawn loop and
        /// puts each matching character into devirtualization with origin VIRTFAILED. A character
        /// id with no matching character only logs an error and is otherwise skipped.
        /// </summary>
        private static void IfSectorDisappeared()
        {
            Debug.Log("EndAnimVirt Step Alternatif 1/2 OK");
            for (int i = 0; i < VarG.virtingliste.Count; i++)
            {
                if (LyokoGuerrier.GetByCharacter(VarG.virtingliste[i]) == null)
                {
                    Debug.LogError("EndAnimVirt ERROR => LW Hasn't been found but should have");
                }
                else if (Scanner.GetScannerByName(VarG.virtingliste[i]) == null ||
                         (Scanner.GetScannerByName(VarG.virtingliste[i]).branchement &&
                          !Scanner.GetScannerByName(VarG.virtingliste[i]).healthScanMode))
                {
                    LyokoGuerrier.GetByCharacter(VarG.virtingliste[i]).SetInDevirt(true, DevirtOriginType.VIRTFAILED, DevirtForceType.NONE);
                }
            }

            Debug.Log("EndAnimVirt Step Alternatif 2/2 OK");
        }

        /// <summary>
        /// Returns before TerminerRevirt when the window is not open. Characters with no recorded
        /// origin sector get a critical message. Lost characters are skipped silently. Everyone
        /// else goes back to the origin sector when it is in the created state, and to Carthage
        /// otherwise.
        /// </summary>
        public void OnEndAnimRevirt()
        {
            if (!IsOpen(true))
                return;

            Debug.Log("EndAnimRevirt called");

            // The revirtualization list is walked backwards. The replika branches skip to the
            // next character.
            for (int i = VarG.revirtliste.Count - 1; i >= 0; i--)
            {
                if (LyokoGuerrier.GetByCharacter(VarG.revirtliste[i]).frontiereProfil.sectorOrigin == null)
                {
                    MSG.AffCriticalInfo(VarG.revirtliste[i] + " doesn't have last sector recorded");
                }
                else if (!LyokoGuerrier.GetByCharacter(VarG.revirtliste[i]).IsPerdu())
                {
                    VirtualWorld.Territoire sectorOrigin = LyokoGuerrier.GetByCharacter(VarG.revirtliste[i]).frontiereProfil.sectorOrigin;

                    if (sectorOrigin.GetSuperc().IsReplika()) 
                    {
                        // A replika origin requires the materialized Skidbladnir to be in that
                        // same sector and not diving. Otherwise this character is skipped with a
                        // query anomaly.
                        if (VarG.skidbladnir == null || !VarG.skidbladnir.IsMater() || !(VarG.skidbladnir.lastRegisteredSector == sectorOrigin) || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidDivingSea || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidCompleteDive)
                        {
                            CompositeDetailled(MSG.GetAnomaly("query_SkidReplika_Pos"), this, true);
                            continue;
                        }

                        // If the replika sector is not in its created state, the character is sent
                        // back there right away through the Skidbladnir or a random tower, and the
                        // loop moves to the next character.
                        if (sectorOrigin.GetStatus() != 0)
                        {
                            dhr(sectorOrigin, VarG.revirtliste[i].ToString());
                            continue;
                        }
                    }

                    // This is only a message. Processing continues and the origin sector's own
                    // status still decides the destination.
                    if (sectorOrigin.GetSuperc().GetStatus() != VirtualBuildStatus.created)
                    {
                        MSG.AffCriticalInfo(VarG.revirtliste[i] + " should have been lost because virtual world '" + sectorOrigin.GetSuperc().nom + "' doesn't exist anymore");
                    }


                    if (sectorOrigin.GetStatus() == VirtualBuildStatus.created)
                    {
                        dhr(sectorOrigin, VarG.revirtliste[i].ToString());
                    }
                    else
                    {
                        dhr(VarG.carthage, VarG.revirtliste[i].ToString());
                    }
                }
            }

            TerminerRevirt();
            if (autoCloseVirtDevirt) CloseWin(false);
        }

        /// <summary>
        /// Spawns a revirtualized character by name. In a replika sector the character goes onto
        /// the Skidbladnir if it is materialized, or to a random tower otherwise. In Carthage it
        /// goes to the arena. Anywhere else it goes to a random tower. Every revirtualized
        /// character restarts at AP 1 and PV 10, and the revirtualization is then confirmed for
        /// that character.
        /// </summary>
        internal static void dhr(VirtualWorld.Territoire _t, string _nom)
        {
            LyokoGuide lkg;
            if (_t.GetSuperc().IsReplika())
            {
                if (VarG.skidbladnir.IsMater())
                {
                    lkg = LyokoGuide.Create(_nom, CRDManager.C(VarG.skidbladnir.GetGuide(), false), 0, true, false);
                }
                else
                {
                    lkg = LyokoGuide.Create(_nom, CRDManager.C(_t.GetRandomTower(), false), 0, true, false);
                }
            }
            else if (_t == VarG.carthage)
            {
                lkg = LyokoGuide.Create(_nom, CRDManager.C(_t, "arena", false), 0, true);
            }
            else
            {
                lkg = LyokoGuide.Create(_nom, CRDManager.C(_t.GetRandomTower(), false), 0, true, false);
            }

            lkg.battleProfile.AP = 1;
            lkg.PV = 10;
            VirtualProtocols.ConfirmRevirt(LyokoGuerrier.GetByName(_nom));
        }


        /// <summary>
        /// Counts the event as a differentiated or a normal virtualization. In Carthage it spawns
        /// directly in the arena and stores a zero position.
        /// </summary>
        public void RandomVirt(VirtualWorld.Territoire _territoire, string nomScan, bool isDiffvirt = false)
        {
            if (isDiffvirt)
            {
                EndGameStats.localStats.nbVirtDiff++;
            }
            else
            {
                EndGameStats.localStats.nbVirt++;
            }

            Debug.Log("RANDOMvirt");


            if (_territoire == VarG.carthage)
            {
                GameScene.gVirtData.SetAll(Vector3.zero, _territoire, null, false);
                LyokoGuide.Create(nomScan, CRDManager.C("carthage", "arena"), 0, true);
                return;
            }

            // Clears any tower, character or vehicle target so that gVirtData describes only the
            // random spot.
            GameScene.gVirtData.lg = null;
            GameScene.gVirtData.overv = null;
            GameScene.gVirtData.tour = null;
            GameScene.gVirtData.territoire = _territoire;
            // Each try draws X from -400 to 400 and Z from -250 to 250, because the integer
            // Random.Range excludes its upper bound. The loop stops at the first spot outside a
            // no-virt zone. If all 1000 tries fail, the last draw is kept.
            for (int i = 0; i < 1000; i++) //1000 attempts max
            {
                GameScene.gVirtData.SetAll(
                    new Vector3(Mathf.FloorToInt(UnityEngine.Random.Range(-400, 401)), 0,
                        Mathf.FloorToInt(UnityEngine.Random.Range(-250, 251))), _territoire, null, false);

                if (!NoVirtZone.IsInNoVirt(GameScene.gVirtData.GetCrdWorld(), _territoire))
                {
                    Debug.Log("randomVirt found after " + i + " attempts");
                    break;
                }
            }

            // The height is forced to 100 whatever was drawn. An accepted draw of (123, 0, -40)
            // therefore spawns the guide at local (123, 100, -40).
            GameScene.gVirtData.coordonneesY = 100;
            GameScene.gVirtData.SetAll(
                new Vector3(GameScene.gVirtData.coordonneesX, GameScene.gVirtData.coordonneesY,
                    GameScene.gVirtData.coordonneesZ), _territoire, null, false);
            LyokoGuide.Create(nomScan,
                CRDManager.C(GameScene.gVirtData.territoire, GameScene.gVirtData.GetCrdLocal(), false), 0, true);
        }


        /// <summary>
        /// Returns true and stores the sector only when the name is recognized and the sector
        /// accepts virtualization. Every failure shows a message and returns false, leaving
        /// gVirtData.territoire unchanged.
        /// </summary>
        private bool SetVirtSector(string _sectorName, bool excludeReplikas)
        {
            if (VirtualWorld.Territoire.IsATerritoire(_sectorName, true, excludeReplikas))
            {
                if (VirtualWorld.Territoire.GetByName(_sectorName).CanBeTargetedForVirt())
                {
                    GameScene.gVirtData.territoire = VirtualWorld.Territoire.GetByName(_sectorName);

                    PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);

                    AffMultiple(
                        MSG.GetWord("territoire") + " " + _sectorName + " " + MSG.GetWord("selected"),
                        MSGcolor.blue);

                    return true;
                }
                else
                {
                    CompositeAnomaly(VirtualWorld.Territoire.GetByName(_sectorName).GetTranslatedName(),
                        MSG.GetWord("virt") + VarG.twoPoints + MSG.GetWord("indispo"));
                    return false;
                }
            }
            else
            {
                Debug.LogWarning("le territoire de virt n'a pas été reconnu => (" + _sectorName + ")");
                CompositeDetailled("indispo", this);
                return false;
            }
        }

        /// <summary>
        /// Expects gVirtData.territoire to be set already, because the range check reads its tower
        /// list. Input that fails the check only shows erreurCoord and leaves the tower as it was.
        /// </summary>
        private void ChoixTourVirt(string a)
        {
            bool wasParsedCorrectly = int.TryParse(a, out int result);

            // An empty or null input means no tower. For Carthage a number is accepted when it is
            // below the global tower count; elsewhere it must name one of the sector's towers.
            if (a == "" || a == null || (wasParsedCorrectly && (GameScene.gVirtData.territoire == VarG.carthage
                    ? result < VirtualWorld.Tour.liste.Count
                    : result >= 1 && result <= GameScene.gVirtData.territoire.towerList.Count)))
            {
                if (GameScene.gVirtData.territoire == VarG.carthage)
                {
                    if (a == "" || a == null)
                    {
                        GameScene.gVirtData.tour = null;
                    }
                    else
                    {
                        // In Carthage, any accepted number raises the carthageVirtLimit anomaly
                        // and selects the first Carthage tower. The confirmation message still
                        // shows the number that was typed.
                        CompositeDetailled(MSG.GetAnomaly("carthageVirtLimit"), this, true);
                        GameScene.gVirtData.tour = VarG.carthage.towerList[0];
                        AffMultiple(MSG.GetWord("tour") + " " + a + " " + MSG.GetWord("selected"),
                            MSGcolor.blue);
                    }
                }
                else if (a == "" || a == null)
                {
                    GameScene.gVirtData.tour = null;
                }
                else
                {
                    // Tower numbers are 1-based. An input of "2" selects towerList[1].
                    GameScene.gVirtData.tour = GameScene.gVirtData.territoire.towerList[int.Parse(a) - 1];
                    
                    PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);

                    AffMultiple(MSG.GetWord("tour") + " " + a + " " + MSG.GetWord("selected"), MSGcolor.blue);
                }
            }
            else
            {
                Aff("erreurCoord", MSGcolor.blue);
            }
        }

        /// <summary>
        /// Coordinates replace any tower choice. The confirmation shows only X and Z.
        /// </summary>
        private void ChoixXYZVirt(VirtualWorld.Territoire gVirtDataTerritoire, Vector3 crdXYZ)
        {
            GameScene.gVirtData.tour = null;
            GameScene.gVirtData.SetAll(crdXYZ, gVirtDataTerritoire);
            AffMultiple(
                MSG.GetWord("crd") + " " + GameScene.gVirtData.coordonneesX + " " +
                GameScene.gVirtData.coordonneesZ + " " + MSG.GetWord("selected"),
                MSGcolor.blue);
        }

        public void EndStartSector()
        {
            if (sectorDisplayed != null)
            {
                graph.virtFond.GetComponent<Animator>().Play("virtFondLyokoSectorSet_anm");
            }
        }

        /// <summary>
        /// Reads sectorDisplayed without a null check, so a sector must be displayed before this is
        /// called. Stop before Play restarts the solo sound from its beginning. The name "carthage"
        /// picks which 3D miniature is visible.
        /// </summary>
        public void ChangeSectorByAnim()
        {
            graph.stayContent.soloAudioSource.Stop();
            graph.stayContent.soloAudioSource.Play();

            graph.virtFond.FadeSectorSetCam();
            SectorMiniature3D.Instance.separatedSector.SetActive(sectorDisplayed.GetNom() != "carthage");
            SectorMiniature3D.Instance.sectorCarthage.SetActive(sectorDisplayed.GetNom() == "carthage");
            SectorMiniature3D.Instance.SetTerritoire(sectorDisplayed.GetNom());


            graph.UpdateCases_TXT();
            UpdateSectorStatus();
        }

        /// <summary>
        /// Updates the 3D miniature status only when the window is open, the sectors tab is
        /// selected and a sector is displayed.
        /// </summary>
        public void UpdateSectorStatus()
        {
            if (!IsOpen(false))
                return;

            if (graph.upperTabManager.GetSelectedTabType() != UpperTabType.sectors || sectorDisplayed == null)
                return;

            SectorMiniature3D.Instance.UpdateSectorStatus(sectorDisplayed);
        }

        /// <summary>
        /// Forces the sectors tab before storing the sector. Passing null clears the display but
        /// still selects that tab.
        /// </summary>
        public void DisplaySector(VirtualWorld.Territoire _t)
        {
            if (graph.upperTabManager.GetSelectedTabType() != UpperTabType.sectors)
            {
                graph.upperTabManager.SelectUpperTab(graph.upperTabManager.GetTabByType(UpperTabType.sectors, ""));
            }

            sectorDisplayed = _t;
            graph.OnDisplaySector(sectorDisplayed, _t);
        }

        /// <summary>
        /// A null tab falls back to the default tab. Leaving the virt tab while the virt procedure
        /// is active is refused if a virtualization is running, and otherwise stops the procedure.
        /// </summary>
        public void SetUpperTabType(UpperTab _tc, bool boutonouauto = false)
        {
            if (_tc == null)
            {
                Debug.Log("fallback to default transTab");
                _tc = graph.upperTabManager.GetDefaultTab();
            }

            if (_tc.tabType != UpperTabType.virt && GestionnaireProcedures.virt.IsActivated())
            {
                if (virtInProgress)
                {
                    MSG.AffMultiple(GestionnaireProcedures.virt.StringEnCours(), Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return;
                }

                GestionnaireProcedures.virt.Stopper(true);
            }

            Debug.Log(
                "<color=orange>---------SET-casevirt " + _tc.num + "(" + _tc.tabTXT.text
                + ")---------</color>");

            // The selection is updated before the scan and diffvirt check below. It therefore
            // changes even when the redraw is refused. A tab whose text does not name a character
            // leaves the selection at none.
            var lastLW_LKName = selectedLwName;
            LyokoGuerrier selectedLW = null;
            selectedLwName = CharacterBase.none;
            if (LyokoGuerrier.IsLyokoGuerrier(_tc.tabTXT.text))
            {
                selectedLW = LyokoGuerrier.GetByName(_tc.tabTXT.text);
                selectedLwName = selectedLW.character;
            }

            // While a scan or a differentiated virtualization is running, only a "selection
            // unavailable" message is shown. A category sound plays only when the tab actually
            // changes.
            if (scanInProgress == false && DiffVirtManager.IsRunning() == false)
            {
                if (graph.upperTabManager.GetSelected() != _tc)
                {
                    if (_tc.tabType == UpperTabType.lyokowarrior)
                    {
                        PlayOneShot(BanqueSonore.instance.data.sonCategoryChoiceLG);
                    }
                    else if (_tc.tabType == UpperTabType.frontrevirt)
                    {
                        PlayOneShot(BanqueSonore.instance.data.frontRevirtSelect);
                    }
                    else
                    {
                        PlayOneShot(BanqueSonore.instance.data.sonCategoryChoice);
                    }
                }

                graph.SetUpperTabTypeGraph(_tc, lastLW_LKName, selectedLwName, selectedLW);
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).TransitionWindowUpdate(graph.ShouldCardBeReduced());
                
                // Character tabs build the character content. Any other tab hides the 3D character
                // model, hides the DNA display and builds generic content with the displayed
                // sector.
                if (_tc.tabType == UpperTabType.lyokowarrior)
                {
                    graph.SetupLwTabContent(selectedLW, selectedLwName, lastLW_LKName, boutonouauto);
                }
                else
                {
                    TransLg3D.Instance.Hide();
                    Debug.Log("STEP 5/6/7/8/9");
                    DesaffAdn();
                    graph.SetupTabContent(_tc, sectorDisplayed);
                }

                // hasChanged is true only when a character was displayed before and differs from
                // the newly selected one. It tells UpdateMemoryDisplay whether to treat the view
                // as a new character.
                var hasChanged = false;
                if (lastLwDisplayed != CharacterBase.none)
                {
                    hasChanged = (lastLwDisplayed != selectedLW.character);
                }

                lastDnaModeDisplayed = DnaMode;
                if (selectedLW != null)
                    lastLwDisplayed = selectedLW.character;
                else
                {
                    lastLwDisplayed = CharacterBase.none;
                }

                graph.UpdateMemoryButtonDisplay(lastLwDisplayed);
                graph.UpdateMemoryDisplay(hasChanged, false);
            }
            else
            {
                AffMultiple(MSG.GetWord("selection") + " " + MSG.GetWord("indispo"), MSGcolor.grey);
            }
        }

        /// <summary>
        /// Re-applies the current tab as an automatic change, so no button behaviour applies. It
        /// does so only when the window is open and a character is selected.
        /// </summary>
        public void ForceUpdateTransTab()
        {
            if (IsOpen() && selectedLwName != CharacterBase.none)
            {
                SetUpperTabType(graph.upperTabManager.GetSelected(), false);
            }
        }

        /// <summary>
        /// A DNA fusion can happen only once per game and only when its option level is above zero.
        /// Random.Range(0, 9) yields 0 to 8 and must be below twice the level: at level 2, values 0
        /// to 3 pass, which is 4 chances in 9. Aelita is exempt while she still needs the Earth
        /// code. A fusion returns early, so the alteration roll below is skipped.
        /// </summary>
        public static void CheckDnaManip(CharacterBase _LG, CharacterBase lastScan)
        {
            if (VarG.otherData.fusionDnaTriggered == false
                && LevelableOption.GetOp(GameOptionName.dnaFusion).currentValue > 0
                && UnityEngine.Random.Range(0, 9) < LevelableOption.GetOp(GameOptionName.dnaFusion).currentValue * 2)
            {
                if (_LG != CharacterBase.aelita || (_LG == CharacterBase.aelita && !LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA))
                {
                    LyokoGuerrier.GetByCharacter(_LG).dnaProtocols.SetSoloState(DnaModes.fusion, false, false);
                    
                    PrgAnomaly.ExecuteComposite("dnaFusedError", GetA_SC<PrgTransition>().osTarget);
                    VarG.otherData.fusionDnaTriggered = true;
                    return;
                }
            }

            // 10 - 1 makes the range 0 to 8. At alteration level 1, the values 0 and 1 pass, which
            // is 2 chances in 9, and the hive mind then receives both the character and the
            // character spawned before it.
            int i = UnityEngine.Random.Range(0, 10 - 1);
            Debug.Log("randomDna " + i);
            if (LevelableOption.GetOp(GameOptionName.dnaAlterations).currentValue > 0 &&
                i < 2 * LevelableOption.GetOp(GameOptionName.dnaAlterations).currentValue)
            {
                Camps.xana.hiveMind.OnVirt_ManipDna(_LG, lastScan);
            }
        }

        /// <summary>
        /// Resets every piece of DNA display state at once. DesaffAdn, opening and closing rely on
        /// this.
        /// </summary>
        public void KillDna()
        {
            DnaMode = DnaModes.nothing;
            lastDnaModeDisplayed = DnaModes.nothing;
            lastLwDisplayed = CharacterBase.none;
            IsDnaCurrentlyDisplayed = false;
        }

        /// <summary>
        /// Checks run in order and each one stops the request: the transition procedure must be
        /// active, the virt procedure must be active, and no virtualization may be running.
        /// </summary>
        public void Virtualiser()
        {
            if (!GestionnaireProcedures.transition.IsActivated())
            {
                GestionnaireProcedures.transition.Msg_pas_init();
            }
            else if (!GestionnaireProcedures.virt.IsActivated())
            {
                GestionnaireProcedures.virt.Msg_pas_init();
            }
            else if (virtInProgress)
            {
                return;
            }
            else
            {
                // A character target must be virtualized. Its current sector becomes the target
                // sector.
                if (GameScene.gVirtData.lg != null)
                {
                    if (GameScene.gVirtData.lg.IsVirt())
                    {
                        GameScene.gVirtData.territoire = GameScene.gVirtData.lg.GetGuide(true).territoire;
                    }
                    else
                    {
                        CompositeDetailled(MSG.GetAnomaly("virtToLwUnavailable").Replace("[X]", GameScene.gVirtData.lg.nomTraduit.UppercaseFirst()), this, true);
                        return;
                    }
                }

                if (GameScene.gVirtData.territoire == VarG.carthage && !VarG.scLyoko.IsShellConnected())
                {
                    CompositeDetailled(MSG.GetAnomaly("shellNotConnected"), this, true);
                    return;
                }

                // Carthage needs scanner access. Missing mater codes only produce a green notice
                // and do not block.
                if (GameScene.gVirtData.territoire == VarG.carthage)
                {
                    if (!VarG.carthage.HasAccessToScanners())
                    {
                        CompositeDetailled(MSG.GetWord("materCode") + " " + MSG.GetWord("missing"), this, true);
                        return;
                    }

                    if (!VarG.carthage.HasMaterCodes())
                    {
                        AffSentence("missingMatercodesBypassedWithSkid", MSGcolor.green);
                    }
                }

                // The Skidbladnir flag can stand in for a missing sector. Anything else needs a
                // sector.
                if (!GameScene.gVirtData.skid && GameScene.gVirtData.territoire == null)
                {
                    AffMultiple(MSG.GetWord("virt") + " " + MSG.GetWord("indispo"), MSGcolor.blue);
                    return;
                }

                int count = VirtualWorld.LyokoGuerrierUtils.GetScanCountNoHealth();
                Debug.Log("VIRTUALISER - scanlistCount (noHealth): " + count);

                // Health-mode scans are not counted, so at least one full scan is needed.
                if (count == 0)
                {
                    AffMultiple(MSG.GetWord("virt") + " " + VarG.twoPointsIndispo + MSG.GetWord("noScann"), MSGcolor.grey);
                    CompositeDetailled(MSG.GetWord("noScann"), this, true);
                    return;
                }

                //vérification si scanner de LW pas en état de fonctionner
                foreach (CharacterBase LW in VarG.scanliste)
                {
                    // A scanner blocks the request when it is neither connected nor in health scan
                    // mode. Only the first such scanner is reported.
                    if (!Scanner.GetScannerByName(LW).branchement && !Scanner.GetScannerByName(LW).healthScanMode)
                    {
                        CompositeAnomaly(MSG.GetAnomaly("scannerUnavailable").Replace("[X]", (Scanner.GetScannerByName(LW).id + 1).ToString()), "");
                        return;
                    }
                }

                if (GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).T_Intervale.IsRunning() ||
                    VirtualWorld.TerritoireCarthage.carthageInterfaceUser != null)
                {
                    GetAByOS<PrgTransition>(OSTarget.SC).CompositeAnomaly(MSG.GetWord("Mmater") + VarG.twoPoints + MSG.GetWord("indispo"),
                        MSG.GetAnomaly("impoInterfaceUtilisation"));
                    return;
                }

                // Rebuilt from the current scans minus health scans. This list is what the
                // end-of-animation handler spawns.
                VarG.virtingliste.Clear();
                foreach (CharacterBase character in VarG.scanliste)
                {
                    if (!Scanner.GetScannerByName(character).healthScanMode)
                    {
                        VarG.virtingliste.Add(character);
                    }
                }

                // A story lock on any character stops the request after the list has been built,
                // so the list stays filled.
                foreach (CharacterBase character in VarG.virtingliste)
                {
                    if (LyokoGuerrier.GetByCharacter(character).storyLock_virt && VarG.gameMode == GameMode.Story)
                    {
                        BubbleThoughtManager.Call(BubbleT.storyIsLockedVirt, "[NAME]",
                            LyokoGuerrier.GetByCharacter(character).nomTraduit.UppercaseFirst());
                        return;
                    }
                }

                // The break makes only the first character's scanographe play the separate virt
                // sound.
                foreach (CharacterBase character in VarG.virtingliste)
                {
                    Scanner.GetScannerByName(character).scanographe.DoSeparateVirtSound();
                    break;
                }

                graph.virtFond.GetComponent<Animator>().Play("virtFondEarthLyoko_anm");
                virtInProgress = true;
            }
        }

        public void CallVirtIllumination()
        {
            Debug.Log("callVirtIllumination");
            graph.virtFond.CallVirtIllumination();
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).graph.DoReverseAnim();
        }

        /// <summary>
        /// StartCRD runs first, so the target starts from a reset state before the vehicle is
        /// stored. The character and tower targets are cleared.
        /// </summary>
        public void SetVirtCRD_overv(string overvS)
        {
            StartCRD();
            var overv = OverVehicle.GetByName(overvS);

            PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);
            GameScene.gVirtData.lg = null;
            GameScene.gVirtData.tour = null;
            GameScene.gVirtData.overv = overv;
            graph.UpdateCases_TXT();
        }

        /// <summary>
        /// Marks the Skidbladnir as the target. Virtualiser accepts this even without a sector.
        /// </summary>
        public void SetVirtCRD_skid()
        {
            StartCRD();
            PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);
            GameScene.gVirtData.lg = null;
            GameScene.gVirtData.tour = null;
            GameScene.gVirtData.overv = null;
            GameScene.gVirtData.skid = true;
            graph.UpdateCases_TXT();
        }

        public void SetVirtCRD_lyokoguerrier(string LG)
        {
            StartCRD();

            LyokoGuerrier lg = LyokoGuerrier.GetByName(LG);
            PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);
            
            GameScene.gVirtData.lg = lg;
            GameScene.gVirtData.tour = null;
            GameScene.gVirtData.overv = null;
            graph.UpdateCases_TXT();
        }

        /// <summary>
        /// On a rejected sector, only a log is written. gVirtData keeps the reset state left by
        /// StartCRD.
        /// </summary>
        public void SetVirtCRD_secteurTour(string _sectorName, string tour, bool excludeReplikas)
        {
            Debug.Log("SetVirtCRD_secteurTour: sectorName= " + _sectorName + " | tour=" + tour);
            StartCRD();

            GameScene.gVirtData.lg = null;
            GameScene.gVirtData.overv = null;
            if (SetVirtSector(_sectorName, excludeReplikas))
            {
                ChoixTourVirt(tour);
                graph.UpdateCases_TXT();
            }
            else
            {
                Debug.Log("le territoire de virt n'a pas été défini => (" + _sectorName +
                          ") Il a possiblement été détruit entre temps");
            }
        }

        /// <summary>
        /// Returns whether the sector was accepted. The coordinates are stored only on success.
        /// </summary>
        public bool SetVirtCRD_secteurXYZ(string _sectorName, float crdX, float crdY, float crdZ,
            bool excludeReplikas)
        {
            StartCRD();
            GameScene.gVirtData.lg = null;
            GameScene.gVirtData.overv = null;
            GameScene.gVirtData.tour = null;
            if (SetVirtSector(_sectorName, excludeReplikas))
            {
                ChoixXYZVirt(GameScene.gVirtData.territoire, new Vector3(crdX, crdY, crdZ));
                graph.UpdateCases_TXT();
                return true;
            }

            return false;
        }

        public void Devirt_ajout(string n)
        {
            DevirtWaitEndConfirm(n);
        }

        /// <summary>
        /// Requires an active transition procedure. The character is handed to the transition scan
        /// card's Devirt, and the camera cases, tabs and gauges are then refreshed.
        /// </summary>
        public void DevirtWaitEndConfirm(string nom)
        {
            if (!GestionnaireProcedures.transition.IsActivated())
            {
                GestionnaireProcedures.transition.Msg_pas_init();
                return;
            }

            PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).Devirt(nom);
            AffMultiple("devirt : " + nom, MSGcolor.blue);
            graph.virtFond.UpdateCamCases_LG();
            graph.upperTabManager.UpdateCases();
            graph.stayContent.UpdateScanographesGauges();
        }

        /// <summary>
        /// Opens the window itself only when canAutoOpen is set. A scan is refused when the
        /// character has no tab, is already scanned or at the frontier, is virtualized, or has an
        /// unconnected scanner.
        /// </summary>
        public void ScanExecut(LyokoGuerrier _LG, bool canAutoOpen = false, bool isHealthScan = false)
        {
            if (IsOpen() || canAutoOpen)
            {
                if (!IsOpen())
                {
                    Execution(false, false);
                }

                UpperTab transTabForLW = graph.GetTransTab_ForLW(_LG, false);
                if (transTabForLW == null)
                {
                    AffMultiple(MSG.GetWord("cannotBeScanned").Replace("[X]", _LG.nomTraduit.UppercaseFirst()),
                        MSGcolor.grey);
                    return;
                }

                if (_LG.IsScan() || _LG.IsFront())
                {
                    AffMultiple(_LG.nomTraduit + " " + MSG.GetWord("dejaScan"),
                        MSGcolor.grey);
                    return;
                }

                if (_LG.IsVirt())
                {
                    AffMultiple(_LG.nomTraduit + " " + MSG.GetWord("dejaScanVirt"),
                        MSGcolor.grey);
                    return;
                }

                if (!Scanner.GetScannerByName(_LG.character).branchement)
                {
                    CompositeAnomaly(MSG.GetAnomaly("scannerUnavailable")
                        .Replace("[X]", (Scanner.GetScannerByName(_LG.character).id + 1).ToString()), "");
                    return;
                }

                // The tab is selected before scanInProgress is set. Once the flag is on,
                // SetUpperTabType would only show "selection unavailable".
                SetUpperTabType(transTabForLW, true);
                scanInProgress = true;
                graph.tableauxBleus.GetComponent<Animator>().Play("activTableauBleu");

                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).Scanner(_LG);
                TransLg3D.Instance.lg3dSwap.SetCharacterModel(_LG.character, _LG.GetLyokoCostumeType());
                TransLg3D.Instance.animator.Play("TransLG_scan");
                TransLg3D.Instance.StartRotationNoRewind();
                _LG.DoScanner(isHealthScan);
                TransLg3D.Instance.UpdateMaterials(_LG);
                graph.upperTabManager.UpdateCases();
            }
            else
            {
                GestionnaireProcedures.transition.Msg_pas_init();
            }
        }

        /// <summary>
        /// Turns a health scan into a full scan. It checks for a tab and a connected scanner but
        /// not the scan or virtualization state, and it hides the health issue panel afterwards.
        /// </summary>
        public void HScanToScan(LyokoGuerrier _LG, bool canAutoOpen = false)
        {
            if (IsOpen() || canAutoOpen)
            {
                if (!IsOpen())
                {
                    Execution(false, false);
                }

                UpperTab transTabForLW = graph.GetTransTab_ForLW(_LG);
                if (transTabForLW == null)
                {
                    AffMultiple(MSG.GetWord("cannotBeScanned").Replace("[X]", _LG.nomTraduit.UppercaseFirst()),
                        MSGcolor.grey);
                    return;
                }

                if (!Scanner.GetScannerByName(_LG.character).branchement)
                {
                    CompositeAnomaly(MSG.GetAnomaly("scannerUnavailable")
                        .Replace("[X]", (Scanner.GetScannerByName(_LG.character).id + 1).ToString()), "");
                    return;
                }

                SetUpperTabType(transTabForLW, true);
                _LG.DoHScanToScan();
                TransLg3D.Instance.UpdateMaterials(_LG);
                graph.upperTabManager.UpdateCases();
                graph.stayContent.HideHealthIssue(true);
            }
            else
            {
                GestionnaireProcedures.transition.Msg_pas_init();
            }
        }

        /// <summary>
        /// Needs a completed DNA analysis. When the DNA view is off, it is turned on only for a
        /// character at the frontier or virtualized. When it is on, it is turned off only if
        /// _orClose is set.
        /// </summary>
        public void ExecutDNA(CharacterBase _character2 = CharacterBase.none, bool _canAutoOpen = false,
            bool _orClose = true)
        {
            LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(_character2);

            if (lg.dnaProtocols.analyzed)
            {
                if (IsOpen() || _canAutoOpen)
                {
                    if (!IsOpen())
                    {
                        Execution(false, false);
                    }

                    UpperTab transTabForLW = graph.GetTransTab_ForLW(lg);
                    if (transTabForLW == null)
                    {
                        return;
                    }

                    if (!lg.dnaProtocols.affichageADN)
                    {
                        if (lg.IsFront() || lg.IsVirt())
                        {
                            lg.dnaProtocols.affichageADN = true;
                            SetUpperTabType(transTabForLW);
                            graph.tableauxBleus.GetComponent<Animator>().Play("activTableauBleu");
                        }
                        else
                        {
                            AffMultiple(lg.nomTraduit + " " + MSG.GetWord("noVirt"), MSGcolor.grey);
                            return;
                        }
                    }
                    else if (_orClose)
                    {
                        lg.dnaProtocols.affichageADN = false;
                        SetUpperTabType(transTabForLW, true);
                    }
                }
                else
                {
                    GestionnaireProcedures.transition.Msg_pas_init();
                }
            }
            else
            {
                CompositeAnomaly(MSG.GetWord("needsAnalysis").Replace("[LW]", lg.nomTraduit), "");
            }
        }

        /// <summary>
        /// Optionally clears the DNA flag on one character, then hides the DNA graph and resets the
        /// window's DNA state.
        /// </summary>
        public void DesaffAdn(LyokoGuerrier andDisableOnCurrentLG = null)
        {
            if (andDisableOnCurrentLG != null)
            {
                andDisableOnCurrentLG.dnaProtocols.affichageADN = false;
            }

            graph.OnDnaHidden();
            KillDna();
        }

        /// <summary>
        /// Applies only to the selected character. A character not at the frontier gets a dissolve
        /// value of 0, while one at the frontier gets progressionEffacement / 100: an erasure
        /// progress of 45 gives 0.45.
        /// </summary>
        public void MajEffacement(CharacterBase _LG)
        {
            if (selectedLwName == _LG)
            {
                LyokoGuerrier LG = LyokoGuerrier.GetByCharacter(selectedLwName);
                if (!LG.IsFront())
                {
                    TransLg3D.Instance.LGModel.GetComponent<MeshRenderer>().material.SetFloat("_DissolveFrontiere", 0);
                }
                else
                {
                    TransLg3D.Instance.LGModel.GetComponent<MeshRenderer>().material.SetFloat("_DissolveFrontiere",
                        LG.frontiereProfil.progressionEffacement / 100.0f);
                }
            }
        }

        /// <summary>
        /// The sound plays only when the charge has changed, is non-zero and the window's audio
        /// source is silent. The text shows floor(charge × 1000) × 9.999 with four digits: a charge
        /// of 1 shows "9999" and 0 shows "0000".
        /// </summary>
        public void UpdateFrontCharge()
        {
            if (selectedLwName != CharacterBase.none && LyokoGuerrier.GetByCharacter(selectedLwName).IsFront())
            {
                graph.transitionFrontier.charge.fillAmount = LyokoGuerrier.GetByCharacter(selectedLwName).frontiereProfil.GetChargeTotale();
                if (lastSavedCharge != LyokoGuerrier.GetByCharacter(selectedLwName).frontiereProfil.GetChargeTotale() && LyokoGuerrier.GetByCharacter(selectedLwName).frontiereProfil.GetChargeTotale() != 0f && audioSourceFenetre.isPlaying == false)
                {
                    ASF_PlayOneShot(BanqueSonore.instance.data.sonFrontiereCharge,1f);
                }
                lastSavedCharge = LyokoGuerrier.GetByCharacter(selectedLwName).frontiereProfil.GetChargeTotale();
                graph.transitionFrontier.chargeTXT.text = string.Format("{0:0000}", Mathf.FloorToInt(LyokoGuerrier.GetByCharacter(selectedLwName).frontiereProfil.GetChargeTotale() * 1000) * 9.999f); 
            }
        }

        public void AffDnaExchange()
        {
            if (IsOpen())
            {
                if (selectedLwName != CharacterBase.none)
                {
                    SetUpperTabType(graph.upperTabManager.GetSelected());
                }
            }
            else
            {
                GestionnaireProcedures.transition.Msg_pas_init();
            }
        }

        /// <summary>
        /// Builds one line per sector, made of the id, a space and the translated name. It returns
        /// an empty string when there are no sectors.
        /// </summary>
        public string GetTXTlisteTerritoires()
        {
            string liste = "";
            foreach (VirtualWorld.Territoire t in VarG.scLyoko.listeTerritoires)
            {
                liste = liste + t.sectorID + " " + t.GetTranslatedName() + "\n";
            }

            return liste;
        }

        public void DistantClosure()
        {
            if (autoCloseVirtDevirt) CloseWin(false);
        }

        /// <summary>
        /// Needs the Lyoko connection to be CONNECTED. With the transition procedure active, a
        /// raised transfer bar is moved back down.
        /// </summary>
        public void Scann_start()
        {
            if (GetAByOS<PrgConnexionLyoko>(osTarget).GetStatus() != ConnexionStatus.CONNECTED)
            {
                AffMultiple(MSG.GetWord("indispo") + " " + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("noinit"),
                    MSGcolor.grey);
            }
            else
            {
                if (GestionnaireProcedures.transition.IsActivated())
                {
                    if (BarreTransfert.movedUp)
                    {
                        BarreTransfert.MoveTransfBar();
                    }
                }
                else
                {
                    GestionnaireProcedures.transition.Msg_pas_init();
                }
            }
        }

        public override void UpdateTimersFast()
        {
            if (IsOpen() && selectedLwName != CharacterBase.none)
            {
                graph.UpdateTimersFast(DnaMode, selectedLwName);
            }
        }

        public CharacterBase selectedLwName
        {
            get => selectedLw;
            set => selectedLw = value;
        }

        public DnaModes DnaMode
        {
            get => dnaMode;
            set => dnaMode = value;
        }

        public bool IsDnaCurrentlyDisplayed
        {
            get => isDnaCurrentlyDisplayed;
            set => isDnaCurrentlyDisplayed = value;
        }

        /// <summary>
        /// Null data is ignored. The saved tab is applied only when the window is open. An unknown
        /// id yields null, which SetUpperTabType replaces with the default tab.
        /// </summary>
        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            if (data == null)
                return;

            if (IsOpen())
                SetUpperTabType(graph.upperTabManager.GetTabById(data.linkTabSelected), true);
        }

        /// <summary>
        /// Blocks while a system launch is recent or while the transfer bar is moving up. Messages
        /// are shown only when _withErrorMsg is true, and the base checks run last.
        /// </summary>
        public override bool CanExecute(bool _withErrorMsg = false)
        {
            if (StoryConstantREF.GetByEnum(StoryConstantType.systemLaunchIsRecent).IsOn())
            {
                if (_withErrorMsg)
                {
                    PrgAnomaly.ExecuteComposite(AnomalyString.systemLaunchRecent, OSTarget.SC);
                }

                return false;
            }

            if (BarreTransfert.isMovingUp)
            {
                if (_withErrorMsg)
                {
                    GestionnaireProcedures.transf.Msg_en_cours();
                }

                return false;
            }

            return base.CanExecute(_withErrorMsg);
        }

        /// <summary>
        /// Resets the three static flags, binds the window prefab and starts with no sector
        /// displayed.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            revirtInProgress = false;
            virtInProgress = false;
            scanInProgress = false;

            graph = fenetreGameObject.GetComponent<FTransitionPrefab>();
            graph.OnInit(audioSourceFenetre, this);

            sectorDisplayed = null;
            graph.virtFond.Init();

            AnalysisBasic3D.Instance.Hide(true);
            graph.analysisEnsembleObj.SetActive(false);

            // Removing before adding keeps a repeated initialisation from subscribing the handler
            // twice.
            GestionnaireProcedures.virt.OnStateChangeDelegate -= OnVirtProcedureChanged;
            GestionnaireProcedures.virt.OnStateChangeDelegate += OnVirtProcedureChanged;

            DiffVirtManager.Initialisation(graph);
        }

        /// <summary>
        /// The virt locker is shown while the virt procedure is active or a revirtualization runs.
        /// </summary>
        public void OnVirtProcedureChanged()
        {
            if (IsOpen(false))
            {
                graph.virtLocker.SetActive(GestionnaireProcedures.virt.IsActivated() || revirtInProgress);
            }
        }

        /// <summary>
        /// While transfer is in virtual mode, the execute command only reports an out-of-service
        /// anomaly.
        /// </summary>
        public override void OnCmd_Exe()
        {
            if (VarG.otherData.transferPtcModeVirtual)
            {
                CompositeAnomaly(AnomalyString.transferOutOfService);
            }
            else
            {
                Virtualiser();
            }
        }

        public override void OnCmd_Stop()
        {
            Terminer_virt();
        }

        public override void OnOpenCall()
        {
            KillDna();
            if (BarreTransfert.movedUp)
            {
                BarreTransfert.MoveTransfBar(); //put down transfer bar
            }
        }

        /// <summary>
        /// A pre-selected tab that names a character who is not transferring marks the card as
        /// scanned at opening. gVirtData and the sector are reset before the tab is applied.
        /// </summary>
        public override void OnOpenStarted()
        {
            Holo3D.InstanceLinkWindow.SetTarget(HoloTargetType.map);
            graph.seaLevelTXT.text = "---";
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).SetTheParent(fGameObject);
            graph.upperTabManager.UpdateCases();
            var lgTest = graph.upperTabManager.tabOnOpening != null
                ? LyokoGuerrier.GetByName(graph.upperTabManager.tabOnOpening.tabTXT.text)
                : null;
            if (lgTest != null && !lgTest.IsTransf() && !lgTest.IsWanabeTransf())
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).scannedWhenOpen = true;
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).OpenWin(false, false);

            graph.OnOpenStarted();
            GameScene.gVirtData.raz();
            sectorDisplayed = null;
            graph.UpdateCases_TXT();
            
            // Without a pre-selected tab, the default tab is forced open. A frontier revirt tab
            // also starts the revirt procedure.
            if (graph.upperTabManager.tabOnOpening == null)
            {
                graph.SetForceTransTabOpen(graph.upperTabManager.GetDefaultTab());
            }
            else
            {
                SetUpperTabType(graph.upperTabManager.tabOnOpening, false);
                if (graph.upperTabManager.tabOnOpening.tabType == UpperTabType.frontrevirt)
                {
                    StartRevirt();
                }
            }

            OnVirtProcedureChanged();
        }

        /// <summary>
        /// The transition procedure is initialised before the base class finishes opening.
        /// </summary>
        public override void OnOpenFinished()
        {
            GestionnaireProcedures.transition.Initialiser(osTarget);

            base.OnOpenFinished();
        }

        public override void OnMinimizedComplete()
        {
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).HideComplete();
        }

        /// <summary>
        /// The selected tab is re-applied so that its content is redrawn.
        /// </summary>
        public override void OnMaximizedComplete()
        {
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).UnhideComplete();
            SetUpperTabType(graph.upperTabManager.GetSelected(), false);
        }

        /// <summary>
        /// Ends the differentiated virtualization when it is active, then ends the virt and
        /// transition procedures with their messages.
        /// </summary>
        public override void OnCloseStarted(bool direct = false)
        {
            PrgCarteScann.GetSpecific(CarteScannType.trans, 0).CloseWin(false);
            if (GestionnaireProcedures.diffvirt.IsActivated())
            {
                DiffVirtManager.Raz();
            }

            GestionnaireProcedures.virt.Terminer(true);
            GestionnaireProcedures.transition.Terminer(true);
            KillDna();
        }

        /// <summary>
        /// Ends virtualization without a message. A running revirtualization is cancelled,
        /// otherwise it is terminated. DisplaySector(null) runs here too, so the sectors tab is
        /// selected on close.
        /// </summary>
        public override void OnCloseFinished()
        {
            scanInProgress = false;
            graph.surlum.SetActive(false);
            graph.casetextebas.speed = 1.5f;
            graph.casetextevirt.speed = 1.5f;

            Terminer_virt(false);
            if (revirtInProgress)
            {
                CancelRevirt();
            }
            else
            {
                TerminerRevirt();
            }

            graph.DisplayRevirtTab(false);
            DisplaySector(null);
            Scanner.OnVirt_ViderEnScan();
            Holo3D.InstanceLinkWindow.HideAll();
            TransLg3D.Instance.Hide();
            base.OnCloseFinished();
        }

        /// <summary>
        /// Refused while virtualizing, while the map is locating, or when no character is
        /// virtualized. Otherwise the window is run in devirt mode.
        /// </summary>
        public void Commencer_devirt()
        {
            if (!GestionnaireProcedures.transition.IsActivated())
            {
                GestionnaireProcedures.transition.Msg_pas_init();
            }
            else
            {
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    AffMultiple(MSG.GetWord("procDevirtImpo") + " - " + MSG.GetWord("procVirtEnCours"),
                        MSGcolor.grey);
                }
                else if (GetAByOS<PrgVMap>(OSTarget.SC).isLocating)
                {
                    AffMultiple(MSG.GetWord("procDevirtImpo") + " - " + MSG.GetWord("locEnCours"), MSGcolor.grey);
                }
                else if (VarG.virtliste.Count <= 0)
                {
                    AffMultiple(MSG.GetWord("procDevirtImpo") + " - " + MSG.GetWord("AucunVirt"),
                        MSGcolor.grey);
                }
                else
                {
                    Execution(true, false);
                    graph.UpdateCases_TXT();
                }
            }
        }

        /// <summary>
        /// Selects the first tab whose text resolves to that character. It does nothing when none
        /// matches.
        /// </summary>
        public void SelectFromCommand(LyokoGuerrier LG)
        {
            foreach (UpperTab tab in graph.upperTabManager.tabs)
            {
                if (LyokoGuerrier.GetByName(tab.tabTXT.text) == LG)
                {
                    SetUpperTabType(tab, true);
                    return;
                }
            }
        }

        public void StartRevirt()
        {
            GestionnaireProcedures.frontrevirt.Initialiser(osTarget);
            graph.transitionFrontier.carreauxSept.Raz(false);
            graph.DisplayRevirtTab(true);
        }

        /// <summary>
        /// Refused without the transition procedure, without the frontrevirt procedure, or while a
        /// revirtualization is already running. Otherwise it plays the revirt animation and locks
        /// virt controls.
        /// </summary>
        public void ReVirtualiser()
        {
            if (!GestionnaireProcedures.transition.IsActivated())
            {
                GestionnaireProcedures.transition.Msg_pas_init();
            }
            else if (!GestionnaireProcedures.frontrevirt.IsActivated())
            {
                GestionnaireProcedures.frontrevirt.Msg_pas_init();
            }
            else if (revirtInProgress)
            {
                GestionnaireProcedures.frontrevirt.Msg_deja_init();
            }
            else
            {

                Debug.Log("REVIRTUALISER - revirtlistCount: " + VarG.revirtliste.Count);
                graph.virtFond.GetComponent<Animator>().Play("virtFondRevirt_anm");
                revirtInProgress = true;
                OnVirtProcedureChanged();
            }
        }
        
        /// <summary>
        /// Acts only when frontrevirt is active. It stops the procedure and empties the revirt
        /// list, but leaves the card charge and blue display alone, unlike TerminerRevirt.
        /// </summary>
        public void CancelRevirt()
        {
            if (GestionnaireProcedures.frontrevirt.IsActivated())
            {
                Debug.Log("CancelRevirt procedure call");
                GestionnaireProcedures.frontrevirt.Stopper(true);
                revirtInProgress = false;
                OnVirtProcedureChanged();
                VarG.revirtliste.Clear();
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).TransitionWindowUpdate(graph.ShouldCardBeReduced());
                graph.virtFond.UpdateCamCases_LG();
            }
        }

        public void TerminerRevirt()
        {
            if (GestionnaireProcedures.frontrevirt.IsActivated())
            {
                Debug.Log("TerminerRevirt procedure call");
                GestionnaireProcedures.frontrevirt.Terminer(true);
                revirtInProgress = false;
                OnVirtProcedureChanged();
                VarG.revirtliste.Clear();
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).TransitionWindowUpdate(graph.ShouldCardBeReduced());
                graph.virtFond.UpdateCamCases_LG();
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).ChargeVirt(null);
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffNotFilledBlue();
            }
        }

        /// <summary>
        /// Always clears the flag and VarG.virtingliste. When the procedure is not active, it
        /// reports "not initialised" only if withMSG is true.
        /// </summary>
        public void Terminer_virt(bool withMSG = true)
        {
            virtInProgress = false;
            VarG.virtingliste.Clear();
            graph.upperTabManager.UpdateCases();
            if (GestionnaireProcedures.virt.IsActivated())
            {
                GestionnaireProcedures.virt.Terminer(withMSG);
            }
            else
            {
                if (withMSG)
                {
                    GestionnaireProcedures.virt.Msg_pas_init();
                }
            }
        }

        /// <summary>
        /// Unless bypassing, it checks each scanner paired with a character in devirtualization. An
        /// unconnected scanner raises an anomaly. The method goes on only if at least one paired
        /// scanner is connected.
        /// </summary>
        public void Terminer_devirt(bool _bypassScannerIssues)
        {
            if (!_bypassScannerIssues)
            {
                var lwInScanButWithScannerBroken = false;
                foreach (Scanner scan in Scanner.liste)
                {
                    foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                    {
                        if (scan.id_int == lg.character && lg.IsInDevirt())
                        {
                            if (!scan.branchement)
                            {
                                CompositeAnomaly(
                                    MSG.GetAnomaly("scannerUnavailable").Replace("[X]", (scan.id + 1).ToString()), "");
                            }
                            else
                            {
                                lwInScanButWithScannerBroken = true;
                            }
                        }
                    }
                }

                if (!lwInScanButWithScannerBroken)
                {
                    return;
                }
            }

            //Devirt et si rien => fermeture fenetre si besoin
            if (VarG.devirtliste.Count > 0)
            {

                graph.virtFond.OnDevirtEnd();
                Scanner.Vider_PossibleDevirt();
            }

            if (VarG.devirtliste.Count == 0 &&
                graph.upperTabManager.GetSelectedTabType() == UpperTabType.devirt)
            {
                PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffNotFilledBlue(null);
            }
            if (autoCloseVirtDevirt) CloseWin(false);
        }

        /// <summary>
        /// Cases are refreshed first so the requested tab exists when it is looked up by type and
        /// translated name.
        /// </summary>
        public void SetForceTransTab_OnOpening(UpperTabType _caseType, string lyokogNameTranslated = "")
        {
            Debug.Log("set forceTransTabOpen to " + _caseType.ToString() + " " + lyokogNameTranslated);
            graph.upperTabManager.UpdateCases();
            graph.SetForceTransTabOpen(graph.upperTabManager.GetTabByType(_caseType, lyokogNameTranslated, false));
        }

        /// <summary>
        /// Clears the tower through ChoixTourVirt(""), resets gVirtData, starts the virt procedure
        /// and switches to the virt tab. Because the target tab is virt, SetUpperTabType does not
        /// stop the procedure it just started.
        /// </summary>
        public void StartCRD()
        {
            ChoixTourVirt("");
            GameScene.gVirtData.raz();
            GestionnaireProcedures.virt.Initialiser(osTarget);
            SetUpperTabType(graph.upperTabManager.GetTabByType(UpperTabType.virt, ""), true);
        }
    }
}
