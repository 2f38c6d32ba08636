/*
 * Runs a virtual-shell window that binds one supercomputer (virtual world) to a window, asks for
 * that world's core password, and on a match plays the confirm and expanding animations before
 * connecting the shell. A static instance list holds every shell: GetByMV and SetFromMV pair a
 * world with the shell already linked to it or else with a free one, and each shell's list index
 * serves as its savegame slot. Both connecting and disconnecting go through DoConnectShell, which
 * forwards to the linked world's ConnectShell. Closing tells the scanner, map, factory and
 * transporter programs that the world's shell is gone, and for VarG.scLyoko also closes the
 * Carthage windows. Savegame loading links the world before opening, then reopens connected shells
 * at the end of their opening animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using Beebyte.Obfuscator;
using IFSCL;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    [Skip]
    public class PrgVirtualShell : ProgramsF
    {
        /// <summary>
        /// The window's FVirtualShellPrefab component, fetched in Initialisation; almost every
        /// method reads it, so none of them can run before Initialisation.
        /// </summary>
        public FVirtualShellPrefab graph;
        /// <summary>
        /// Shared by all shells; a shell's index here is copied into graph.listID, which savegame
        /// entries are matched against.
        /// </summary>
        public static List<PrgVirtualShell> instanceList = new List<PrgVirtualShell>();
        /// <summary>
        /// When set, the next OnOpenStarted skips the password: it jumps the animator to the end of
        /// the big opening, connects at once and clears the flag. It is set by
        /// OnCarthageCreationStarted, TryFastConnexion and savegame loading, and OnCloseStarted
        /// clears it too.
        /// </summary>
        public bool fastCO;
        /// <summary>
        /// Written by BeforeClosingOnReboot from the connection state at that moment.
        /// </summary>
        public bool reopenAsConnectedAfterReboot;

        /// <summary>
        /// Set when a fast connection opens the window and cleared again in OnOpenFinished, so it
        /// applies to one opening only.
        /// </summary>
        public bool forbidFocusOnNextOpenFinish;

        public PrgVirtualShell(params object[] args) : base(args)
        {
        }

        [Skip]
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            // Must run before listID is assigned below, since listID is stored on graph.
            graph = fenetreGameObject.GetComponent<FVirtualShellPrefab>();
            graph.SetActionLink(this);

            // The slot number is this instance's index in the list, so it stays stable
            // only while instances keep being added in the same order across sessions.
            if (!instanceList.Contains(this)) instanceList.Add(this);
            graph.listID = instanceList.IndexOf(this);
        }

        /// <summary>
        /// Every shell is disconnected and has its codes cleared, but the list itself is kept when
        /// the call comes from an FENLEREN restart, so the same instances can be reused.
        /// </summary>
        public static void RazALL(bool fromFENLEREN)
        {
            for (int i = 0; i < instanceList.Count; i++)
            {
                instanceList[i].Raz_FromRestart();
            }
            // Clearing happens after the loop, so every shell is reset before the list drops them.
            if (!fromFENLEREN) instanceList.Clear();
        }
        public override void Raz_FromRestart()
        {
            // No error log here, so a shell that never got a world is skipped silently.
            DoConnectShell(false, false);
            // Both the stored code and its uppercase copy are cleared together.
            graph.lastCodeSubmitted = "";
            graph.lastCodeSubmittedUpper = "";
        }

        public static void OnCarthageCreationStarted()
        {
            Debug.Log("OnCarthageCreationStarted");
            // The second GetByMV call finds the same shell, because if the first call had to pick
            // a free shell, its SetupCore already linked it to VarG.scLyoko.
            GetByMV(VarG.scLyoko).fastCO = true;
            // With no error message, this opens the window only if it is closed; because fastCO is
            // set, OnOpenStarted then connects without asking for the password.
            GetByMV(VarG.scLyoko).Execution(false, false);
        }

        public static void ClearLikeDomainReload()
        {
            // Drops every reference without disconnecting or clearing codes, unlike RazALL.
            instanceList.Clear();
        }

        public override void Load_Param_FromSavegame(Save.ProgramsFData data)
        {
            if (data == null) return;

            // need to reconnect virtualWorlds instead of loackingChamber
            foreach (IFSCL.Save.PrgVirtualShellSubData sub in data.vshells)
            {
                // Only a saved entry for this slot that was connected to the same world reopens
                // the shell; the world link itself was set earlier by
                // Load_Param_FromSavegame_PRE_OPEN.
                if ((sub.shellWindow_listID == this.graph.listID) && sub.shellConnected && sub.virtualWorld_listID == graph.linkedVirtualWorld.listID)
                {
                    fastCO = true;
                    // fastCO set just above sends OnOpenStarted down its fast path.
                    OpenWin(false, true);
                    // A normalized time of 1 puts the animator on the final frame of the opening.
                    graph.animator.Play("virtualShellBigOpening", 0, 1f); // end of opening
                    AfterWindows();
                    // Stops at the first matching entry, so the shell is reopened only once.
                    break;
                }
            }
        }
        public override void OnClockTimeSkip()
        {
            // A world under destruction during a clock skip closes its shell window.
            if (graph.linkedVirtualWorld != null && graph.linkedVirtualWorld.GetStatus() == VirtualBuildStatus.inDestruction)
            {
                CloseWin(true);
            }
        }
        /// <summary>
        /// Links this shell to sc and tints each image in elementToColor through its HSV effect
        /// component according to the world.
        /// </summary>
        public void SetupCore(Supercalculateur sc)
        {
            graph.linkedVirtualWorld = sc;
            Debug.Log(GetFenetre_OriginalName() + " SETUP CORE " + sc.nom);

            for (int i = 0; i < graph.elementToColor.Count; i++)
            {
                Image img = graph.elementToColor[i];

                // The tests are not exclusive and run in order, so a later match overwrites
                // earlier values; a world that is not VarG.scLyoko and whose name matches none
                // keeps the previous tint. Example: a name "Ice Mountain" gets hue 145, then hue
                // 50, and ends at hue 50 with saturation 0.7.
                if(sc == VarG.scLyoko)
                {
                    img.GetComponent<_2dxFX_AL_HSV>()._HueShift = 0;
                    img.GetComponent<_2dxFX_AL_HSV>()._Saturation = 1f;
                    img.GetComponent<_2dxFX_AL_HSV>()._ValueBrightness = 1;
                }

                // ToLower makes each name test case-insensitive.
                if (sc.nom.ToLower().Contains("ice"))
                {
                    img.GetComponent<_2dxFX_AL_HSV>()._HueShift = 145;
                    img.GetComponent<_2dxFX_AL_HSV>()._Saturation = 0.7f;
                    img.GetComponent<_2dxFX_AL_HSV>()._ValueBrightness = 1;
                }

                if (sc.nom.ToLower().Contains("mountain"))
                {
                    img.GetComponent<_2dxFX_AL_HSV>()._HueShift = 50;
                    img.GetComponent<_2dxFX_AL_HSV>()._Saturation = 0.7f;
                    img.GetComponent<_2dxFX_AL_HSV>()._ValueBrightness = 1;
                }

                if (sc.nom.ToLower().Contains("desert"))
                {
                    img.GetComponent<_2dxFX_AL_HSV>()._HueShift = 330;
                    img.GetComponent<_2dxFX_AL_HSV>()._Saturation = 0.7f;
                    img.GetComponent<_2dxFX_AL_HSV>()._ValueBrightness = 1;
                }

                if (sc.nom.ToLower().Contains("forest"))
                {
                    img.GetComponent<_2dxFX_AL_HSV>()._HueShift = 263;
                    img.GetComponent<_2dxFX_AL_HSV>()._Saturation = 0.7f;
                    img.GetComponent<_2dxFX_AL_HSV>()._ValueBrightness = 1;
                }

                if (sc.nom.ToLower().Contains("carthage"))
                {
                    // Saturation 0 with brightness 1.5 turns the elements grey and brighter
                    // instead of shifting their hue.
                    img.GetComponent<_2dxFX_AL_HSV>()._HueShift = 0;
                    img.GetComponent<_2dxFX_AL_HSV>()._Saturation = 0;
                    img.GetComponent<_2dxFX_AL_HSV>()._ValueBrightness = 1.5f;
                }

            }
                
        } 
        [Skip]
        public override void PushFront(bool callFromWindow = false)
        {
            // The base always receives false, whatever callFromWindow was.
            base.PushFront(false);
            if (IsConnected())
            {
                return;
            }
            Debug.Log("PushFront");
        }
        
        /// <summary>
        /// The first pass returns the shell already linked to v. The second pass takes the first
        /// shell whose window is not open and relinks it to v, even if it was linked to another
        /// world. Null is returned when every shell is open and none is linked to v, and an error
        /// is logged only if canBeNull is false and no restart is running.
        /// </summary>
        public static PrgVirtualShell GetByMV(Supercalculateur v, bool canBeNull = true)
        {
            foreach (PrgVirtualShell sc in PrgVirtualShell.instanceList)
            {
                if (sc.graph.linkedVirtualWorld == v)
                {
                    return sc;
                }
            }

            foreach (PrgVirtualShell sc in PrgVirtualShell.instanceList)
            {
                if (!sc.IsOpen(false))
                {
                    sc.SetupCore(v);
                    return sc;
                }
            }

            if (!RAZ.restarting && !canBeNull)
            {
                Debug.LogError("VirtualWorld not found " + v);
            }

            return null;
        }
        /// <summary>
        /// Unlike GetByMV, the fallback here only takes a shell with no world at all. If none is
        /// free, v stays unlinked without any log.
        /// </summary>
        public static void SetFromMV(Supercalculateur v)
        {
            foreach (PrgVirtualShell f in instanceList)
            {
                if (f.graph.linkedVirtualWorld == v)
                {
                    // Running SetupCore again on an already-linked shell reapplies its tint.
                    f.SetupCore(v);
                    return;
                }
            }

            foreach (PrgVirtualShell f in instanceList)
            {
                if (f.graph.linkedVirtualWorld == null)
                {
                    f.SetupCore(v);
                    return;
                }
            }
        }

        [Skip]
        void DoConnectShell(bool onOff, bool errorLog)
        {
            if (VarG.isQuittingApplication)
            {
                return;
            }

            if (graph.linkedVirtualWorld == null)
            {
                if (errorLog) Debug.LogError("virtual world not set for virtual shell");
                return;
            }

            graph.linkedVirtualWorld.ConnectShell(onOff);
        }

        [Skip]
        public override void OnOpenStarted()
        {
            DebugLogList.LogWindows("Open virtualShell" + " | listID= " + graph.listID);
            graph.OnOpenStarted();

            if (fastCO)
            {
                this.forbidFocusOnNextOpenFinish = true;
                fastCO = false;
                graph.animator.Play("virtualShellBigOpening", 0, 1f); // end of opening
                AfterWindows();
            }
            else
            {
                // Slow path: the idle scroll stays up while the window waits for the password.
                graph.animator.Play("virtualShellScrollIdle");
            }
        }


        [SkipRename]
        public void OnCoreSectorDestructionCompleted()
        {
            // Ignored while the window is closed or a restart is running.
            if (!IsOpen() || RAZ.restarting) { return; }

            // A connected shell plays the destroying animation instead of closing; an unconnected
            // one closes at once.
            if (IsConnected())
            {
                graph.animator.Play("virtualShellDestroying");
            }
            else
            {
                CloseWin(false);
            }
        }


        [Skip]
        public override void Execution(bool withErrorMessage = true, bool _direct = false)
        {

            // Only a closed window is opened through the base. The base always gets _direct as
            // false, and the already-open message appears only when withErrorMessage is true.
            if (etat == OpenCloseStatus.Closed)
            {
                base.Execution(withErrorMessage, false);
            }
            else
            {
                if (withErrorMessage) AffDejaOuvert(MSGcolor.blue);
            }
        }
        [Skip]
        public override void OnGiveKeyboardFocus()
        {
            // Selecting graph's GameObject lets keyboard input reach the shell before the base
            // handling runs.
            EventSystem.current.SetSelectedGameObject(graph.gameObject);
            base.OnGiveKeyboardFocus();
        }
        public override void GiveKeyboardFocus()
        {
            // Focus is refused while the window is closed or the wrong-code scroll is playing.
            if (!IsOpen(true) || graph.isScrolling) return;

            base.GiveKeyboardFocus();
        }
        public override void KeepKeyboardFocus()
        {
            // Reselects only when something else has taken the selection.
            if (EventSystem.current.currentSelectedGameObject != graph.gameObject)
            {
                OnGiveKeyboardFocus();
            }
        }
        private bool IsConnected()
        {
            // False whenever no world is linked.
            return graph.linkedVirtualWorld != null && graph.linkedVirtualWorld.IsShellConnected();
        }
        /// <summary>
        /// Acts only for VarG.scLyoko: it closes the five Carthage windows on the SC and every open
        /// PrgComCarte whose guide is on VarG.carthage. It is called from both OnCloseStarted and
        /// OnCloseFinished.
        /// </summary>
        private void CloseLinkedWindows()
        {
            if (graph.linkedVirtualWorld == VarG.scLyoko)
            {
                ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.SC).CloseWin(false);
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).CloseWin(false);
                ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).CloseWin(false);
                ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).CloseWin(false);
                ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).CloseWin(false);

                foreach (PrgComCarte pcc in PrgComCarte.liste)
                {
                    if (pcc.IsOpen(false))
                    if (pcc.guideOrV != null && pcc.guideOrV.GetTerritoire() == VarG.carthage) pcc.CloseWin(false);
                }
            }
        }
        [Skip]
        public void AfterWindows()
        {
            // Once connected, the shell takes no focus on opening and gives up any focus it holds.
            keyboardFocusType = KFocusType.NONE;
            Debug.Log ("A");
            DoConnectShell(true, true);
            Debug.Log("B");
            //Exit loking chamber core Animator, to avoid continuing the destruction
            graph.isAnimatingSizes = false;

            OnKillKeyboardFocus();

            // Superscan is told about the connection only when its auto mode is on; Ultrascan is
            // always told.
            if (ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
                ProgramsF.GetA_SC<PrgSuperscan>().OnVirtualShellConnect(graph.linkedVirtualWorld.GetCoreSector());

            ProgramsF.GetA_SC<PrgUltrascan>().OnVirtualShellConnect(graph.linkedVirtualWorld.GetCoreSector());
        }
        [Skip]
        public override void OnCloseStarted(bool direct = false)
        {
            // During a restart the whole close handling is skipped, including the disconnect;
            // Raz_FromRestart disconnects instead.
            if (RAZ.restarting) { return; }
            graph.loosingConnectionBloc.SetActive(false);

            if (graph.linkedVirtualWorld != null)
            {
                DebugLogList.LogWindows("Close virtualShell" + " | listID= " + graph.listID + " | world=(" + graph.linkedVirtualWorld.nom + ")");
            }
            else
            {
                DebugLogList.LogWindows("Close virtualShell" + " | listID= " + graph.listID);
            }

            // Hides the title by scaling its height to 0 over half a second.
            graph.upperTitle.transform.DOScaleY(0, 0.5f);

            if (graph.linkedVirtualWorld != null)
            {
                if (graph.linkedVirtualWorld == VarG.scLyoko)
                {
                    Aff("fermeAutoFconnexioncvLink", MSGcolor.blue);
                }
                PrgComCarte.OnVirtualShellClosed(graph.linkedVirtualWorld.GetCoreSector());
                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().OnVirtualShellClosed(graph.linkedVirtualWorld.IsReplika());
                ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().OnVirtualShellClosed(graph.linkedVirtualWorld.IsReplika());
                ProgramsF.GetA_SC<PrgVMap>().OnVirtualShellClosed(graph.linkedVirtualWorld.GetCoreSector());
                ProgramsF.GetA_SC<PrgSuperscan>().OnVirtualShellClosed(graph.linkedVirtualWorld.GetCoreSector());
                ProgramsF.GetA_SC<PrgTransporteur>().OnVirtualShellClosed(graph.linkedVirtualWorld == VarG.scLyoko);
            }
            
            // Disconnects after the other programs have been notified; OnCloseFinished disconnects
            // again.
            DoConnectShell(false, false);
            fastCO = false;
            CloseLinkedWindows();
        }


        [Skip]
        public override void OnCloseFinished()
        {
            graph.OnCloseFinished();
            graph.openScroll = true;
            DoConnectShell(false, false);
            graph.isAnimatingSizes = false;
            KillWindowTweenVirtualShell();
            CloseLinkedWindows();
            // The base runs last, after the shell state has been reset.
            base.OnCloseFinished();
        }

        [Skip]
        public override void CloseWinOnCondition()
        {
            // A VarG.scLyoko shell always closes. Any other world closes unless skidbladnir
            // IsMater and its guide's supercomputer is this world; in that case only the
            // "fermetureIndispo" message is shown.
            if (graph.linkedVirtualWorld == VarG.scLyoko)
            {
                CloseWin(false); return;
            }
            else if(!VarG.skidbladnir.IsMater() || VarG.skidbladnir.linkedLGuide.GetSuperc() != graph.linkedVirtualWorld)
            {
                CloseWin(false); return;
            }
            else
            {
                Aff("fermetureIndispo", MSGcolor.grey);
            }
        }
        
        /// <summary>
        /// First growth step: 350x470 with the title hidden, then graph's WaitMore coroutine runs
        /// before ScaleUpWindow_CONTINUE widens the window to 610x470.
        /// </summary>
        public void ScaleUpWindow()
        {
            graph.upperTitle.transform.DOScaleY(0, 1);
            ChangerTailleOriginelle(350, 470);
            graph.StartCoroutine(graph.WaitMore());
        }
        public void ScaleUpWindow_CONTINUE()
        {
            graph.StopCoroutine(graph.WaitMore());
            ChangerTailleOriginelle(610, 470);
        }
        /// <summary>
        /// Back to 350x200 with the title shown. AfterWindows then connects the shell and notifies
        /// the scanners.
        /// </summary>
        public void ScaleDownWindow()
        {
            ChangerTailleOriginelle(350, 200);
            graph.upperTitle.transform.DOScaleY(1, 0.5f);
            AfterWindows();
        }
        
        [Skip]
        public override void OnCallEnter()
        {
            // Both sides are lowercased, so the password check ignores case.
            if (graph.inputField_6.text.ToLower() == graph.linkedVirtualWorld.core.passwordLoaded.ToLower())
            {
                CodeConfirmed();
            }
            else
            {
                CallScroll();
            }

        }
        public void CallScroll() // wrong code
        {
            // While isScrolling is set, GiveKeyboardFocus and OnKeyboardShortcuts do nothing.
            graph.isScrolling = true;
            graph.animator.Play("virtualShellScroll");
            ASF_PlayOneShot(BanqueSonore.instance.data.scipioError);
        }


        public void TryFastConnexion(bool forced = false)
        {
            // forced bypasses the world's shellAutoConnect flag. The status check reads
            // VarG.scLyoko whatever world this shell is linked to.
            if (forced || graph.linkedVirtualWorld.shellAutoConnect)
            {
                if (VarG.scLyoko.GetStatus() == VirtualBuildStatus.created)
                {
                    fastCO = true;
                    // If the window is already open, Execution only shows the already-open
                    // message, and fastCO stays set until the next OnOpenStarted or
                    // OnCloseStarted.
                    Execution();
                    Debug.Log("VirtualShell " + graph.linkedVirtualWorld.GetTranslatedName() + " - TryFastConnexion SUCCEDED");
                    return;
                }
            }

            Debug.Log("VirtualShell " + graph.linkedVirtualWorld.GetTranslatedName() + " - TryFastConnexion FAILED");
        }

        public override void Load_Param_FromSavegame_PRE_OPEN(Save.ProgramsFData data)
        {
            if (data == null) return;

            // need to reconnect virtualWorlds instead of loackingChamber
            foreach (IFSCL.Save.PrgVirtualShellSubData sub in data.vshells)
            {
                // Entries with virtualWorld_listID -1 are skipped.
                if (sub.shellWindow_listID == this.graph.listID && sub.virtualWorld_listID != -1)
                {
                    if (Supercalculateur.GetSC_ByListId(sub.virtualWorld_listID) == null)
                    {
                        MSG.AffCriticalInfo("couldn't find supercomputer " + sub.virtualWorld_listID + " for corresponding virtualShell " + sub.shellWindow_listID);
                    }
                    else
                    {
                        SetupCore(Supercalculateur.GetSC_ByListId(sub.virtualWorld_listID));
                        // The loop breaks only on success; a failed lookup is reported and later
                        // entries are still tried.
                        break;
                    }
                }
            }
        }

        public override void StackDelayedCloseWin(float delaySeconds)
        {
            // Shows the losing-connection block for the delay; OnCloseStarted hides it again.
            graph.loosingConnectionBloc.SetActive(true);
            base.StackDelayedCloseWin(delaySeconds);
        }

        public override void OnOpenCall()
        {
            // An unconnected shell takes focus on opening so the password can be typed, and its
            // keyboard interaction is initialised.
            if (!IsConnected())
            {
                keyboardFocusType = KFocusType.ON_OPENING;
                graph.keyboardWindowInteract.Init();
            }
            else
            {
                keyboardFocusType = KFocusType.NONE;
            }

            // With no title present, it is generated again and the size animation flag is reset.
            if (graph.upperTitle == null)
            {
                graph.isAnimatingSizes = false;
                graph.GenerateTitle();
                graph.openScroll = true;
            }

            graph.OnOpenCall();
        }



        public override void OnKeyboardShortcuts()
        {
            // Shortcuts reach graph only while nothing is paused and the shell is open,
            // unconnected and not scrolling, that is while it waits for the password.
            if (!VarG.modePauseRebootFENLEREN && !VarG.modePause && IsOpen() && !IsConnected() && !graph.isScrolling)
                graph.OnKeyboardShortcuts();
        }

        public void CodeConfirmed()
        {
            // Cleared again by AfterWindows and OnCloseFinished.
            graph.isAnimatingSizes = true;

            graph.CenterText();
            graph.animator.Play("virtualShellConfirm");
            // Connects before the animations; AfterWindows, reached through ScaleDownWindow, calls
            // DoConnectShell(true) a second time.
            DoConnectShell(true, true);

            PlayOneShot(BanqueSonore.instance.data.scipioConfirm);

        }

        public void EndConfirm()
        {
            // Does nothing if the window was closed during the confirm animation.
            if (IsOpen(false))
            {
                keyboardFocusType = KFocusType.NONE;

                graph.animator.Play("virtualShellBigOpening");
                PlayOneShot(BanqueSonore.instance.data.sonOuvertureFenetre);
                ScaleUpWindow();
            }
        }
        
        public void OnDestroyAnimEnded()
        {
            CloseWin(false);
        }

        [Skip]
        public override void OnOpenFinished()
        {
            forbidFocusOnNextOpenFinish = false;
            base.OnOpenFinished();
        }

        /// <summary>
        /// Each shell linked to v opens if v is created or in creation; otherwise it shows the
        /// "coreNotFound" sentence.
        /// </summary>
        public static void ExecutionMultiple (Supercalculateur v)
        {
            foreach (PrgVirtualShell f in PrgVirtualShell.instanceList)
            {
                if (f.graph.linkedVirtualWorld == v)
                {
                    if (v.GetStatus() == VirtualBuildStatus.created || v.GetStatus() == VirtualBuildStatus.inCreation)
                    {
                        UnityEngine.Debug.Log("execution virtualShell");
                        f.Execution();
                    }
                    else
                    {
                        f.CompositeSentence("coreNotFound", false);
                    }
                }
            }
        }

        [Skip]
        public override void BeforeClosingOnReboot()
        {
            reopenAsConnectedAfterReboot = IsConnected();
        }
    }
}
