/*
 * Drives loading-screen scene changes as hand-written enumerator steps that wait in real time
 * until the active scene has a given name, then start the next scene load. In mn, buq holds the
 * resume state, bur holds the value handed out through Current, and bus is the owning
 * LoadingScreen that each step reads first. Each AdvanceLoad step logs and compares SceneManager's
 * active scene name with a literal. On a mismatch it stores a WaitForSecondsRealtime and a resume
 * state. On a match it stamps owner.DT_loadGameScene, calls an owner method, and asks
 * SceneLoadManager for a load with an owner callback. In mo, FadeAfterCutscene may wait whole
 * frames while a set of game conditions holds, then fades owner.canvasGroup with DOTween.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using DG.Tweening;
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;


namespace IFSCL.UI
{
    public partial class LoadingScreen : MonoBehaviour
    {
        private sealed partial class mn : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Hands out bur, so the value seen between steps is whatever a wait branch last
            /// stored; a step that ends by starting a load leaves bur unchanged, for example still
            /// holding the previous WaitForSecondsRealtime.
            /// </summary>
            object IEnumerator<object>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.bur;
                }
            }

            /// <summary>
            /// Holds nothing to release, so disposing during a wait leaves buq and bur exactly as
            /// they were.
            /// </summary>
            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }

            /// <summary>
            /// Progress lives only in buq and cannot be rewound here, so starting over needs a
            /// fresh instance.
            /// </summary>
            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            private bool AdvanceLoad01()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return false;
                }
                // Marking the state -1 before any work means a later call takes the guard exit
                // unless one of the branches below stores a new state.
                buq = -1;
                global::DebugLogList.LogLoadingScreen("territoireVmap");
                // The comparison is exact and case-sensitive on the active scene's name, so any
                // other active scene keeps this step in its waiting branch.
                if (SceneManager.GetActiveScene().name != "REACT_LwProximity")
                {
                    // WaitForSecondsRealtime counts unscaled time, so this wait runs its full
                    // length even when Time.timeScale is 0.
                    bur = new WaitForSecondsRealtime(535f);
                    buq = 0;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("WaitForTargetFPS");
                // DateTime.Now is local wall-clock time taken just before the load request, so the
                // stamp marks when loading was asked for, not when it ended.
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_64(" - TryFastConnexion SUCCEDED");
                // LoadSceneMode.Single, Unity's mode that replaces the loaded scenes rather than
                // adding to them, is passed on with a delegate bound to owner, the instance
                // captured from bus at the top of the step.
                SceneLoadManager.__BB_OBFUSCATOR_2("", LoadSceneMode.Single, new UnityAction(owner.btx));
                return false;
            }

            private bool AdvanceLoad02()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return false;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("challenge type ");
                if (SceneManager.GetActiveScene().name != "#B1DB6B")
                {
                    bur = new WaitForSecondsRealtime(1859f);
                    buq = 0;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("cancelled");
                SceneLoadManager.LoadAddressableScene("THORENS", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_78));
                return false;
            }

            /// <summary>
            /// Two-state step: buq 0 is the first entry and logs once, buq 1 is the resume after a
            /// wait and skips the log, and any other value, such as -1 after the load started,
            /// returns false. Trace: first call with a different scene stores 1945 s, sets buq 1
            /// and returns true; a later call with the matching scene requests an Additive load and
            /// returns true with buq left at -1.
            /// </summary>
            private bool AdvanceLoad03()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen("send");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return false;
                }
                if (SceneManager.GetActiveScene().name != " ")
                {
                    bur = new WaitForSecondsRealtime(1945f);
                    buq = 1;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("CORNUT");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_53("utf32");
                // Additive mode keeps the current scenes loaded beside the new one, unlike the
                // Single requests made by several other steps.
                SceneLoadManager.__BB_OBFUSCATOR_2("pl", LoadSceneMode.Additive, new UnityAction(owner.btx));
                return true;
            }

            private bool AdvanceLoad04()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return true;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("sissi");
                if (SceneManager.GetActiveScene().name != "elevator2D_unlocking")
                {
                    bur = new WaitForSecondsRealtime(1487f);
                    buq = 0;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen("indispo");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("cinemorphique_ISHIYAMA_LOFI_CHILL");
                SceneLoadManager.__BB_OBFUSCATOR_51(".", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return false;
            }

            private bool AdvanceLoad05()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen("debutFermetureLabyrinthe_p1");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return false;
                }
                if (SceneManager.GetActiveScene().name != "WaitForTargetFPS")
                {
                    bur = new WaitForSecondsRealtime(1772f);
                    buq = 1;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen("\n");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_1("Sync_WebInfoComplete");
                SceneLoadManager.__BB_OBFUSCATOR_2("nutcracker", LoadSceneMode.Additive, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return true;
            }

            /// <summary>
            /// Single-state guard, yet the wait branch stores buq 1 with a 230 s wait; on the next
            /// call buq is 1, so the guard returns false without reading the active scene again.
            /// </summary>
            private bool AdvanceLoad06()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return false;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("storyModeCarthage");
                if (SceneManager.GetActiveScene().name != "i")
                {
                    bur = new WaitForSecondsRealtime(230f);
                    buq = 1;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("green");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_53("");
                SceneLoadManager.__BB_OBFUSCATOR_51("DisplayActionContainer", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return false;
            }

            /// <summary>
            /// Two-state step whose default branch returns true; its 715 s wait stores buq 0, so
            /// each resume passes through case 0 and logs again, and this method itself never
            /// stores 1.
            /// </summary>
            private bool AdvanceLoad07()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen("pewee");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return true;
                }
                if (SceneManager.GetActiveScene().name != "legacy opening method, not used for scanographe3D, use the complete 'direct/delay")
                {
                    bur = new WaitForSecondsRealtime(715f);
                    buq = 0;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen("OL_");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_1("HideAutoSave");
                SceneLoadManager.__BB_OBFUSCATOR_51("SAVEGAME (storyInfo) LOAD ENDED", LoadSceneMode.Additive, new UnityAction(owner.__BB_OBFUSCATOR_78));
                return false;
            }

            /// <summary>
            /// Two-state step with a 1867 s wait resumed through buq 1; the wait branch and the
            /// load branch both return true, so only buq (1 after a wait, -1 after the load
            /// request) tells them apart.
            /// </summary>
            private bool AdvanceLoad08()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen(" ");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return false;
                }
                if (SceneManager.GetActiveScene().name != "annexeCarteEmpty")
                {
                    bur = new WaitForSecondsRealtime(1867f);
                    buq = 1;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("NOTFOUND");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_1("tentative d'expulsion de ");
                SceneLoadManager.__BB_OBFUSCATOR_51("LegendBlocPrefab", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return true;
            }

            /// <summary>
            /// Two-state step whose 944 s wait stores buq 0, so every retry logs again; the
            /// matching branch sets text, requests an addressable Single load with owner.btx and
            /// returns false.
            /// </summary>
            private bool AdvanceLoad09()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen("waxwing");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return false;
                }
                // Each wait here returns false even though bur and buq were just set for a resume.
                if (SceneManager.GetActiveScene().name != "incorrectValue")
                {
                    bur = new WaitForSecondsRealtime(944f);
                    buq = 0;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen("adn");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("Fx_FleeBattle_Prefab");
                SceneLoadManager.LoadAddressableScene("Lock", LoadSceneMode.Single, new UnityAction(owner.btx));
                return false;
            }

            private bool AdvanceLoad10()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen(" on maze target");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return false;
                }
                if (SceneManager.GetActiveScene().name != "frontiereChargesComplete")
                {
                    bur = new WaitForSecondsRealtime(575f);
                    buq = 1;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen(".");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_64("mesia");
                SceneLoadManager.__BB_OBFUSCATOR_2("", LoadSceneMode.Single, new UnityAction(owner.btx));
                return true;
            }

            private bool AdvanceLoad11()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen("fileJeremie_appear");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return true;
                }
                if (SceneManager.GetActiveScene().name != "Physics.Simulate")
                {
                    bur = new WaitForSecondsRealtime(1846f);
                    buq = 1;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("REBOOT/ CloseAllPRG");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("tour");
                SceneLoadManager.LoadAddressableScene(" SetActive True from buffer", LoadSceneMode.Additive, new UnityAction(owner.__BB_OBFUSCATOR_78));
                return false;
            }

            private bool AdvanceLoad12()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return true;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("aelita");
                if (SceneManager.GetActiveScene().name != "ATCCGC")
                {
                    bur = new WaitForSecondsRealtime(1709f);
                    buq = 0;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen(" | openCloseStatus=");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_64("Ch");
                SceneLoadManager.__BB_OBFUSCATOR_51("added", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return true;
            }

            private bool AdvanceLoad13()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return true;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen(" TURN FACE CACHEE");
                if (SceneManager.GetActiveScene().name != "mixamorig_Head")
                {
                    bur = new WaitForSecondsRealtime(716f);
                    buq = 0;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen(" / fromXanaCode:");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("characterModel of sneakingAgent ");
                SceneLoadManager.__BB_OBFUSCATOR_2("OnCarthageCreationStarted", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return true;
            }

            private bool AdvanceLoad14()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return false;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("selected");
                if (SceneManager.GetActiveScene().name != "VolumeFenetres")
                {
                    bur = new WaitForSecondsRealtime(1090f);
                    buq = 0;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("par");
                SceneLoadManager.LoadAddressableScene("_BaseTex", LoadSceneMode.Additive, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return false;
            }

            private bool AdvanceLoad15()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return false;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("carthage");
                if (SceneManager.GetActiveScene().name != "Shaders/Dissolve/SpriteColorDissolveBorderTextureScreen")
                {
                    bur = new WaitForSecondsRealtime(374f);
                    buq = 1;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen("no dna problem to solve for ");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("instance is NULL - SystemWorldCanvas non instancié?");
                SceneLoadManager.__BB_OBFUSCATOR_51("taldalor", LoadSceneMode.Additive, new UnityAction(owner.btx));
                return true;
            }

            /// <summary>
            /// Every exit returns true: the guard, the 1268 s wait and the load request; only buq
            /// separates them, 0 after a wait and -1 after the load was asked for.
            /// </summary>
            private bool AdvanceLoad16()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return true;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen(" at ");
                if (SceneManager.GetActiveScene().name != "book_julesVernes")
                {
                    bur = new WaitForSecondsRealtime(1268f);
                    buq = 0;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("differentBuild");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_64("QuickScene");
                SceneLoadManager.__BB_OBFUSCATOR_51("behaviour, on scPanneauManetteCloseEnded", LoadSceneMode.Additive, new UnityAction(owner.btx));
                return true;
            }

            private bool AdvanceLoad17()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return false;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("sea");
                if (SceneManager.GetActiveScene().name != "TSL")
                {
                    bur = new WaitForSecondsRealtime(714f);
                    buq = 1;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("OnPupitreEvent ");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_53("//////////////////////////////////////////////////Initialisation ");
                SceneLoadManager.__BB_OBFUSCATOR_51("devirtStepOV0 ", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_78));
                return true;
            }

            private bool AdvanceLoad18()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen("podOccupied");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return true;
                }
                if (SceneManager.GetActiveScene().name != "[PROGRAM]")
                {
                    bur = new WaitForSecondsRealtime(1012f);
                    buq = 1;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen("cEX_fqGoToScanners");
                owner.DT_loadGameScene = DateTime.Now;
                owner.SetText("incorrectValue");
                SceneLoadManager.LoadAddressableScene("project", LoadSceneMode.Additive, new UnityAction(owner.__BB_OBFUSCATOR_78));
                return true;
            }

            private bool AdvanceLoad19()
            {
                LoadingScreen owner = bus;
                if (buq != 0)
                {
                    return true;
                }
                buq = -1;
                global::DebugLogList.LogLoadingScreen("phalarope");
                if (SceneManager.GetActiveScene().name != "clockWait")
                {
                    bur = new WaitForSecondsRealtime(687f);
                    buq = 1;
                    return false;
                }
                global::DebugLogList.LogLoadingScreen("overwing");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_53("couldn't find earthFactory transform ");
                SceneLoadManager.LoadAddressableScene("0000,0000", LoadSceneMode.Single, new UnityAction(owner.__BB_OBFUSCATOR_78));
                return true;
            }

            private bool AdvanceLoad20()
            {
                LoadingScreen owner = bus;
                switch (buq)
                {
                    case 0:
                        buq = -1;
                        global::DebugLogList.LogLoadingScreen("BitmapContent/IconsLoad/hintPortrait_");
                        break;
                    case 1:
                        buq = -1;
                        break;
                    default:
                        return false;
                }
                if (SceneManager.GetActiveScene().name != "...")
                {
                    bur = new WaitForSecondsRealtime(716f);
                    buq = 0;
                    return true;
                }
                global::DebugLogList.LogLoadingScreen("tmap");
                owner.DT_loadGameScene = DateTime.Now;
                owner.__BB_OBFUSCATOR_64(" standart devirt - was in skidbladnir being destroyed");
                SceneLoadManager.LoadAddressableScene("zoneRef", LoadSceneMode.Additive, new UnityAction(owner.__BB_OBFUSCATOR_92));
                return true;
            }
        }

        private sealed partial class mo : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// 0 means run the checks; -1 means a pass is under way or the fade was started. Only
            /// the frame-wait branch sets it back to 0.
            /// </summary>
            private int state;
            /// <summary>
            /// Set only by the frame-wait branch, to a WaitForEndOfFrame, and not cleared once the
            /// fade starts.
            /// </summary>
            private object current;
            public LoadingScreen owner;

            private bool FadeAfterCutscene()
            {
                // Any state but 0 returns true without doing anything, including -1 after the fade
                // has been started.
                if (state != 0)
                {
                    return true;
                }
                state = -1;
                if (VarG.gameMode == GameMode.DESTROYER && LoadingScreen.__BB_OBFUSCATOR_26(LoadingScreen.lastTransitionType) && ChapterManager.currentStep == -1 && VarG.currentGameLoadedFromAnySave == -1 && !CutsceneManager.__BB_OBFUSCATOR_46())
                {
                    LoadingScreen.__BB_OBFUSCATOR_75("replika");
                    if (!CutsceneManager.__BB_OBFUSCATOR_28())
                    {
                        current = new WaitForEndOfFrame();
                        state = 0;
                        return false;
                    }
                    LoadingScreen.__BB_OBFUSCATOR_66("programType");
                }
                global::DebugLogList.LogLoadingScreen("recherche_en_cours TO true");
                owner.canvasGroup.DOFade(487f, 290f).SetUpdate(true).OnComplete(new TweenCallback(owner.__BB_OBFUSCATOR_54));
                return false;
            }
        }
    }
}
