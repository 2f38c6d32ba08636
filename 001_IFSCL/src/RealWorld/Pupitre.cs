/*
 * Runs an in-game computer console as a Unity component. Each console tracks its boot status and
 * login, and the programs and remote-program entries registered on it, and it drives their
 * install, boot, shutdown and reset. Static state shared by all consoles (liste, closest,
 * closestOs, currentlyUsed) lets other code find a console by OS or type. It also decides which
 * console's canvas is drawn full-screen and which are drawn into render textures in the world.
 * Boot sets the status to booting, then either confirms at once or shows the first-boot screen
 * when nobody is logged in; OnBootCompleted later marks it booted. Every status change goes
 * through SetStatus, which notifies the drives and programs, and RAZ_FromRestart empties the
 * program lists and the registry.
 */
using System;
using System.Collections;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace IFSCL.RealWorld
{
    public class Pupitre : MonoBehaviour
    {
        /// <summary>
        /// The console treated as nearest to the player, set only through SetClosest;
        /// remote-program windows are moved onto it when it changes.
        /// </summary>
        private static Pupitre closest;
        /// <summary>
        /// Mirrors the OS of closest so it can be read without a console reference; starts as SC
        /// and ClearLikeDomainReload puts it back to SC.
        /// </summary>
        private static OSTarget closestOs = OSTarget.SC;
        /// <summary>
        /// The console whose canvas UseCanvas switched to screen space; it stays null when no
        /// registered console matched the requested type.
        /// </summary>
        private static Pupitre currentlyUsed;
        /// <summary>
        /// Registry of consoles: each Awake appends itself, RAZ_FromRestart clears it and
        /// ClearLikeDomainReload replaces it, so entries can be destroyed objects (UseCanvas and
        /// IsUsingInterfaceCam skip nulls).
        /// </summary>
        public static List<Pupitre> liste = new List<Pupitre>();
        public PupitreInfos infos;
        public Canvas canvas;
        public OsBackground background;
        public UnityEngine.UI.Image shutdownOverlay;
        public GameObject bootField;
        public TextMeshProUGUI bootFieldTXT;
        public GameObject windowContainer;
        public bool manualShutdownForbidden;
        [SerializeField]
        private BootStatus status;
        public CharacterBase login;
        public bool sleepMode;
        public FirstBootScreen firstBootScreen;
        public bool firewallBlock;
        public Camera rtCam;
        public GameObject fenetresTests;
        public OSToolbar toolbar;
        /// <summary>
        /// Created once by LoadShutdownBar and afterwards only shown or hidden, never destroyed
        /// here.
        /// </summary>
        public OSShutdownBar loadedShutdownBar;
        public Lecteur lecteurCd;
        public Lecteur lecteurFd;
        public Chair linkedChair;

        public ProgramsF GetProgramByName(ProgramConfigName c)
        {
            // Linear search for the first program whose window config equals c; it returns on the
            // first match, so later programs with the same config are never reached.
            foreach (ProgramsF item in from _prg in programs
                                       where _prg.GetFenetreConfig() == c
                                       select _prg)
            {
                return item;
            }
            // With no match it logs and returns null, so callers must cope with null.
            Debug.LogError("cannot manage to return " + c + " - set as OnlySC in prg lister but not in programConfigList object?");
            return null;
        }

        public bool IsShutDownBarActivated()
        {
            // The Unity bool conversion is also false for a destroyed bar, which counts as not
            // activated.
            if ((bool)loadedShutdownBar)
                return loadedShutdownBar.gameObject.activeSelf;
            return false;
        }
        public static void UseCanvas(PupitreType _pupitreType)
        {
            Debug.Log("AskUseCanvas => " + _pupitreType);
            // Cleared before the loop so that a type no console has leaves nothing in use, and the
            // raycaster is then told null.
            currentlyUsed = null;
            foreach (Pupitre item3 in from _p in liste
                                      where _p != null
                                      select _p)
            {
                if (item3.infos.pType == _pupitreType)
                {
                    // The chosen console draws its canvas in screen space through its own camera,
                    // which stops writing to the render texture; reference resolution is 1536x864
                    // for CA and 1920x1080 otherwise, and the console also becomes closest.
                    item3.canvas.renderMode = RenderMode.ScreenSpaceCamera;
                    item3.rtCam.targetTexture = null;
                    item3.rtCam.orthographicSize = 1f;
                    item3.canvas.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = ((item3.infos.osTarget == OSTarget.CA) ? new Vector2(1536f, 864f) : new Vector2(1920f, 1080f));
                    currentlyUsed = item3;
                    Pupitre.SetClosest(item3);
                }
                else
                {
                    // Other consoles render world-space canvases into infos.rtTex. Each is scaled
                    // at 1/540 unit per pixel, so a 1080-pixel canvas is 1080 × 0.001851852 = 2
                    // units tall and a CA canvas of 864 is 1.6.
                    item3.canvas.renderMode = RenderMode.WorldSpace;
                    item3.rtCam.targetTexture = item3.infos.rtTex;
                    item3.rtCam.orthographicSize = ((item3.infos.osTarget == OSTarget.CA) ? 1.65f : 1.78f);
                    Debug.Log("SetRECT " + item3.infos.pType);
                    item3.canvas.GetComponent<RectTransform>().sizeDelta = ((item3.infos.osTarget == OSTarget.CA) ? new Vector2(1536f, 864f) : new Vector2(1920f, 1080f));
                    item3.canvas.GetComponent<RectTransform>().gameObject.transform.localScale = Vector3.one * 0.001851852f;
                }
                // Only the chosen console's GraphicRaycaster (on the console's own object, not the
                // canvas) stays enabled, so UI clicks reach just that screen.
                item3.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = (item3.infos.pType == _pupitreType);
            }
            // Called once after every console is set, with currentlyUsed possibly null.
            RTCam_3dRaycaster.instance.OnPupitreUseChanged(currentlyUsed);
        }
        public void AddProgram(ProgramsF action)
        {
            // A duplicate is logged but still appended, so the list can hold the same program
            // twice and it is then iterated twice.
            if (programs.Contains(action))
            {
                Debug.LogError("action " + action.GetFenetre_TranslatedName() + " is already contained in " + base.gameObject.name);
            }
            programs.Add(action);
        }

        /// <summary>
        /// The base version only drops the keyboard focus of all programs; direct and manual are
        /// not read here.
        /// </summary>
        public virtual void Shutdown(bool direct, bool manual = true)
        {
            ProgramsF.KillAllKeyboardFocus();
        }

        public static Pupitre GetClosest()
        {
            return closest;
        }

        public string GetLoginText()
        {
            // Maps the login to display text: one character value gives a fixed literal, none
            // gives an empty string, a second character gives the translated name held in VarG,
            // and any other value gives its enum name.
            if (login == CharacterBase.waldo)
            {
                return "schaeffer";
            }
            if (login == CharacterBase.none)
            {
                return "";
            }
            if (login == CharacterBase.jeremie)
            {
                return VarG.jeremie.nomTraduit;
            }
            return login.ToString();
        }

        public void HideShutdownBar(bool withSound = true)
        {
            if ((bool)loadedShutdownBar)
            {
                loadedShutdownBar.gameObject.SetActive(false);
            }
            if (withSound)
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonBarreTransfertSlideIn, infos.osTarget);
            }
        }
        /// <summary>
        /// Each saved entry is compared with every console by the integer value of its OS target,
        /// so a console matched by several entries is loaded several times and the last entry wins;
        /// a null array restores nothing.
        /// </summary>
        public static void LoadFromSaveGame(PupitreSubData[] data)
        {
            if (data == null)
            {
                return;
            }
            foreach (PupitreSubData pupitreSubData in data)
            {
                foreach (Pupitre item in liste)
                {
                    // The try is per console, so an exception while loading one console is
                    // reported and the loop goes on with the rest.
                    try
                    {
                        if ((int)item.infos.osTarget == pupitreSubData.osTarget)
                        {
                            item.LoadFromSubData(pupitreSubData);
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("e " + ex);
                        MSG.AffCriticalInfo("couldn't load PupitreSub saved data for " + item.infos.osTarget + " from savegame");
                    }
                }
            }
        }
        public void OnBootUpSequenceFinished_PC_LP(bool _direct)
        {
            Debug.Log("OnBootUpSequenceFinished_PC_LP - is RAZ.restarting " + RAZ.restarting);
            // While RAZ.restarting is set the end of the boot sequence is dropped, and the status
            // stays at whatever it was (booting after Boot).
            if (RAZ.restarting)
            {
                Debug.Log("OnBootUpSequence coupée en cours de route");
            }
            else
            {
                // Booted is set before the connection check and startup programs run, so they
                // already see the console as booted.
                OnBootCompleted();
                try
                {
                    CursorManager.Check();
                    // While saved data is loading, the connection step and startup programs are
                    // skipped; the completion message is shown either way. Story mode forces a
                    // direct connection, while other modes only warn when there is none.
                    if (!SaveGameManager.isLoadingSavedGameData)
                    {
                        if (VarG.gameMode == GameMode.Story)
                        {
                            ProgramsF.GetAByOS<PrgConnexionLyoko>(infos.osTarget).ConnexionObligatoire_et_Directe(false);
                        }
                        else
                        {
                            ProgramsF.GetAByOS<PrgConnexionLyoko>(infos.osTarget).DisplayWarningThought_IfNoConnexion();
                        }
                        ExecuteStartupPrograms(_direct);
                    }
                    MSG.AffMultiple(MSG.GetWord("initCompleted"), infos.osTarget, MSGcolor.blue);
                }
                catch (SystemException ex)
                {
                    MSG.AffCriticalInfo("BootUpSequence error" + ex);
                }
            }
        }
        public void RazAll_Programs_FromFENLEREN()
        {
            foreach (ProgramsF program in programs)
            {
                program.Raz_FromFenleren();
            }
        }
        /// <summary>
        /// The type parameter is named ProgramsF and hides the class of that name; only an exact
        /// runtime type match counts, so subclasses are not returned, and a miss logs and returns
        /// default (null).
        /// </summary>
        public ProgramsF GetProgram<ProgramsF>()
        {
            foreach (object item in programs)
            {
                if (item.GetType() == typeof(ProgramsF))
                {
                    return (ProgramsF)item;
                }
            }
            Debug.LogError("cannot manage to return " + typeof(ProgramsF));
            return default(ProgramsF);
        }

        public static OSTarget GetCurrentlyUsedOS()
        {
            if (currentlyUsed != null)
            {
                return currentlyUsed.infos.osTarget;
            }
            // With no console in use this is the enum's zero value, not a real console's OS.
            return default(OSTarget);
        }
        /// <summary>
        /// Resets the programs of each of the four subclass singletons that exists, then empties
        /// liste; consoles come back into it only through a later Awake.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            DebugLogList.LogRaz("Pupitre RAZ_FromRestart Start");
            if ((bool)PupitreSc.instance)
            {
                PupitreSc.instance.RazAll_Programs_FromRestart();
            }
            if ((bool)PupitrePc.instance)
            {
                PupitrePc.instance.RazAll_Programs_FromRestart();
            }
            if ((bool)PupitreLp.instance)
            {
                PupitreLp.instance.RazAll_Programs_FromRestart();
            }
            if ((bool)PupitreCa.instance)
            {
                PupitreCa.instance.RazAll_Programs_FromRestart();
            }
            DebugLogList.LogRaz("Pupitre RAZ_FromRestart End");
            liste.Clear();
        }
        public Vector3 GetFpsPos()
        {
            PupitreType pupitreType = infos.pType;
            // Carthage is handled in the default branch; any other unlisted type is reported and
            // falls back to the SC position.
            switch (pupitreType)
            {
                default:
                    if (pupitreType != PupitreType.carthage)
                    {
                        MSG.AffCriticalInfo("couldn't find fps pos for pupitre " + infos.pType);
                        return RealWorldStage.instance.posPupitreSC_fpsController.transform.position;
                    }
                    return RealWorldStage.instance.posPupitreCa_fpsController.transform.position;
                case PupitreType.laptop:
                    return RealWorldStage.instance.posPupitreLP_fpsController.transform.position;
                case PupitreType.pcJeremie:
                    return RealWorldStage.instance.posPupitrePC_fpsController.transform.position;
                case PupitreType.supercalculateur:
                    return RealWorldStage.instance.posPupitreSC_fpsController.transform.position;
            }
        }
        public void ExecuteStartupPrograms(bool _direct)
        {
            ProgramsF[] array = startupPrograms;
            // Runs only the installed startup programs, in array order, then sets up the automatic
            // scan for this console's OS.
            foreach (ProgramsF programsF in array)
            {
                if (programsF.installed)
                {
                    programsF.Execution(false, _direct);
                }
            }
            PrgSuperscan.SetupAutoScan(true, false, infos.osTarget);
        }
        public void SetFirewallBlock(bool onOff)
        {
            Debug.Log("SetFirewallBlock : " + onOff);
            // The flag is stored first, then every program and the linked program of every remote
            // entry are told the new state.
            firewallBlock = onOff;
            foreach (ProgramsF item in programs)
            {
                item.OnFirewallBlock(onOff);
            }
            foreach (ProgramsFRP item2 in programsFRP)
            {
                item2.linkedProgram.OnFirewallBlock(onOff);
            }
        }
        public void RazAll_Programs_FromRestart()
        {
            // num is a 1-based counter used only in the log lines; each reset is wrapped on its
            // own so one failure does not stop the others.
            int num = 1;
            foreach (ProgramsF program in programs)
            {
                try
                {
                    program.Raz_FromRestart();
                    DebugLogList.LogRaz("Raz program " + num + "/" + programs.Count + " |" + program.GetFenetre_TranslatedName() + " " + program.osTarget + " succeded");
                }
                catch (Exception arg)
                {
                    Debug.LogError("error raz program " + num + " / " + programs.Count + " | " + program.GetFenetre_TranslatedName() + " " + program.osTarget + "\n" + arg.Message);
                }
                num++;
            }
            // Both lists are emptied after the resets, so programs must be registered again
            // through AddProgram before this console can use them.
            programs.Clear();
            programsFRP.Clear();
        }
        void LoadFromSubData(PupitreSubData pSubData)
        {
            // A null entry is ignored; the login goes through SetLogin so the terminal of this OS
            // is notified.
            if (pSubData != null)
            {
                manualShutdownForbidden = pSubData.mShutFbd;
                SetLogin((CharacterBase)pSubData.log);
                // Booting and booted both restore as a direct boot, and shutdown and shuttingDown
                // as a direct shutdown; any other status value leaves the console as it is.
                switch ((BootStatus)pSubData.stat)
                {
                    case BootStatus.booting:
                    case BootStatus.booted:
                        Boot(true);
                        break;
                    case BootStatus.shutdown:
                    case BootStatus.shuttingDown:
                        Shutdown(direct: true, manual: true);
                        break;
                }
                // A drive is restored only when both the saved data and the drive object exist.
                if (pSubData.lecteurCdSubData != null && lecteurCd != null)
                {
                    lecteurCd.LoadFromSave(pSubData.lecteurCdSubData);
                }
                if (pSubData.lecteurFdSubData != null && lecteurFd != null)
                {
                    lecteurFd.LoadFromSave(pSubData.lecteurFdSubData);
                }
            }
        }
        public virtual void ConfirmBootComplete_Simple(bool direct)
        {
            // A direct confirmation hides the overlay at once and finishes the boot sequence.
            // Otherwise the overlay starts opaque, DOTween fades it to 0 over 2 seconds and hides
            // it at the end, and the startup bar is spawned.
            if (direct)
            {
                shutdownOverlay.gameObject.SetActive(false);
                OnBootUpSequenceFinished(true);
            }
            else
            {
                SetShutdownOverlayAlpha(1f);
                shutdownOverlay.gameObject.SetActive(true);
                shutdownOverlay.DOFade(0f, 2f).OnComplete(delegate
                {
                    shutdownOverlay.gameObject.SetActive(false);
                });
                LoadStartupBar();
            }
        }
        /// <summary>
        /// In effect, PrgMonoscan is never installed here (GameStartup_InstallAllPrograms decides
        /// it from the option), and any other program is installed unless it has a remote feature
        /// and this console is not SC.
        /// </summary>
        public void InstallAllPrograms()
        {
            foreach (ProgramsF program in programs)
            {
                bool flag = true;
                if (flag && program.GetType() == typeof(PrgMonoscan))
                    continue;
                if (flag || !(program.GetType() == typeof(PrgSuperscan)))
                {
                    if (!program.hasRemoteFeature || infos.osTarget == OSTarget.SC)
                    {
                        program.Install(true);
                    }
                }
            }
        }
        public virtual void OnShutdownCompleted()
        {
            // Shutdown order: bar hidden without sound, background hidden, first-boot screen
            // reset, status set to shutdown (notifying listeners), then this OS's windows closed.
            HideShutdownBar(false);
            background.gameObject.SetActive(false);
            firstBootScreen.Raz();
            SetStatus(BootStatus.shutdown);
            ProgramsF.CloseAll_ByShutdown(infos.osTarget);
            // If this console's canvas is still in screen space, the camera switches to NONE so
            // the player is not left looking at a dead screen.
            if (IsUsingInterfaceCam(infos.pType))
            {
                CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, true);
            }
        }
        public void LoadStartupBar()
        {
            // A new startup bar is spawned under the console on every call and no reference is
            // kept.
            UnityEngine.Object.Instantiate(infos.startUpBar, base.transform);
            BanqueSonore.PlayOneShot_Interface(infos.startUpSound, infos.osTarget);
        }

        /// <summary>
        /// True when either list holds an exact-type match; programs is checked first and
        /// programsFRP only if that fails.
        /// </summary>
        public bool CanHaveProgramOfType<T>()
        {
            if (!programs.Any((ProgramsF x) => x.GetType() == typeof(T)))
            {
                return programsFRP.Any((ProgramsFRP x) => x.GetType() == typeof(T));
            }
            return true;
        }

        public ProgramsFRP GetProgramFRP<T>()
        {
            foreach (ProgramsFRP item in programsFRP)
            {
                // The match is on the linked program's type, not on the remote entry's own type; a
                // miss logs and returns null.
                if (item.linkedProgram.GetType() == typeof(T))
                {
                    return item;
                }
            }
            Debug.LogError("cannot manage to return : " + typeof(T).Name + " on OS " + infos.osTarget);
            return null;
        }

        private void Update()
        {
        }

        public void OnScreenClick()
        {
            // Clicks only act when the player sits on this console's chair: booted or booting
            // switches to its camera, and shutdown starts a non-direct boot; shuttingDown does
            // nothing.
            if (RealPlayerParametersV2.instance.currentChair == linkedChair)
            {
                Debug.Log("Pupitre Current Status: " + GetStatus());
                if (GetStatus() == BootStatus.booted || GetStatus() == BootStatus.booting)
                {
                    CameraBrain.instance.SwitchPupitreCam(infos.pType, true);
                }
                if (GetStatus() == BootStatus.shutdown)
                {
                    Boot(false);
                }
            }
            else
            {
                // Clicking while seated elsewhere only moves the player onto the linked chair, and
                // the console state is untouched.
                RealPlayerParametersV2.instance.GetOntoChair(false, linkedChair);
            }
        }
        public void AddProgram(ProgramsFRP _action)
        {
            if (programsFRP.Contains(_action))
            {
                Debug.LogError("action " + _action.GetFenetre_TranslatedName() + " is already contained in " + base.gameObject.name);
            }
            programsFRP.Add(_action);
        }

        public static void GameStartup_InstallAllPrograms()
        {
            // Installs on every registered console first, then on SC exactly one scanner is
            // installed: option value 1 gives PrgMonoscan and any other value gives PrgSuperscan;
            // PrgUltrascan is always uninstalled.
            foreach (Pupitre item in liste)
            {
                item.InstallAllPrograms();
            }
            if (LevelableOption.GetOp(GameOptionName.towerScanProgram).currentValue == 1)
            {
                ProgramsF.GetA_SC<PrgMonoscan>().Install(false);
                ProgramsF.GetA_SC<PrgSuperscan>().Uninstall(false);
            }
            else
            {
                ProgramsF.GetA_SC<PrgMonoscan>().Uninstall(false);
                ProgramsF.GetA_SC<PrgSuperscan>().Install(false);
            }
            ProgramsF.GetA_SC<PrgUltrascan>().Uninstall(false);
        }
        public void LoadShutdownBar()
        {
            // An existing bar is reused by showing it again; only the first call spawns it from
            // infos.shutdownBar.
            if ((bool)loadedShutdownBar)
            {
                loadedShutdownBar.gameObject.SetActive(true);
            }
            else
            {
                loadedShutdownBar = UnityEngine.Object.Instantiate(infos.shutdownBar, base.transform);
            }
            BanqueSonore.PlayOneShot_Interface(infos.startUpSound, infos.osTarget);
        }

        public Quaternion GetFpsRotation()
        {
            // Same mapping as GetFpsPos; an unlisted type is reported and falls back to the SC
            // rotation.
            switch (infos.pType)
            {
                case PupitreType.laptop:
                    return RealWorldStage.instance.posPupitreLP_fpsController.transform.rotation;
                case PupitreType.pcJeremie:
                    return RealWorldStage.instance.posPupitrePC_fpsController.transform.rotation;
                case PupitreType.supercalculateur:
                    return RealWorldStage.instance.posPupitreSC_fpsController.transform.rotation;
                case PupitreType.carthage:
                    return RealWorldStage.instance.posPupitreCa_fpsController.transform.rotation;
                default:
                    MSG.AffCriticalInfo("couldn't find fps rot for pupitre " + infos.pType);
                    return RealWorldStage.instance.posPupitreSC_fpsController.transform.rotation;
            }
        }
        public PupitreType Get_pType()
        {
            return infos.pType;
        }
        public static Pupitre GetByOS(OSTarget _os)
        {
            // CA is handled in the default branch; any other unlisted OS logs and returns null,
            // and the singletons themselves may also be null.
            switch (_os)
            {
                default:
                    if (_os != OSTarget.CA)
                    {
                        Debug.LogError("OS PUPITRE FOR '" + _os + "' NOT FOUND");
                        return null;
                    }
                    return PupitreCa.instance;
                case OSTarget.SC:
                    return PupitreSc.instance;
                case OSTarget.LP:
                    return PupitreLp.instance;
                case OSTarget.PC_J:
                    return PupitrePc.instance;
            }
        }
        public void SetLogin(CharacterBase _login)
        {
            login = _login;
            // The terminal of the same OS is told about every login change, so one must exist for
            // this console's OS.
            ProgramsF.GetAByOS<PrgTerminal>(infos.osTarget).OnLoginChanged();
        }
        public bool CanHaveProgramOfType_AndInstalled<T>()
        {
            // Same lookup as CanHaveProgramOfType but only installed matches count.
            if (!programs.Any((ProgramsF x) => x.GetType() == typeof(T) && x.installed))
            {
                return programsFRP.Any((ProgramsFRP x) => x.GetType() == typeof(T) && x.installed);
            }
            return true;
        }
        public BootStatus GetStatus()
        {
            return status;
        }

        public static void SetClosest(Pupitre _pp)
        {
            // A null argument is only logged; it does not return here.
            if (_pp == null)
            {
                Debug.LogError("set closest to NULL");
            }
            // Only a change of console does anything. Moving to SC moves every remote window, and
            // moving to another non-CA OS moves only installed entries of that OS whose program is
            // not SC-only, or is SC-only while the LP console is branched to SC.
            if (closest != _pp)
            {
                Debug.Log("set closest pupitre: " + _pp);
                // A CA console moves no windows, but it still becomes closest and closestOs
                // becomes CA.
                if (_pp.infos.osTarget != OSTarget.CA)
                {
                    foreach (ProgramsFRP item in ProgramsFRP.liste)
                    {
                        if (_pp.infos.osTarget == OSTarget.SC)
                        {
                            item.linkedProgram.MoveFenetre(_pp);
                        }
                        else if (item.osTarget == _pp.infos.osTarget && (!item.linkedProgram.hasBranchingSC_Only || (_pp.infos.osTarget == OSTarget.LP && PupitreLp.instance.branchedToSc)) && item.installed)
                        {
                            DebugLogList.LogWindows("frp: " + item.GetFenetre_TranslatedName() + " is installed on" + _pp.name);
                            item.linkedProgram.MoveFenetre(_pp);
                        }
                    }
                }
                closest = _pp;
                closestOs = _pp.infos.osTarget;
            }
        }
        /// <summary>
        /// Reference-resolution factor of the interface size option (SavedSettingsOptions.sizeInterfaces,
        /// levels 0 to 4 for 80% to 120%): a bigger interface gives a smaller reference, e.g. 80%
        /// gives 1 / 0.8 = 1.25, turning 1920x1080 into 2400x1350 (helper real, from PupitreCameraController).
        /// </summary>
        public static float GetSizeInterfaceModifier()
        {
            return 1f / (0.8f + 0.1f * IFSCL.Save.SavedSettingsOptions.sizeInterfaces.currentValue);
        }

        /// <summary>
        /// World-space canvas scale that keeps the screen its size whatever the modifier: the 1/540
        /// unit per pixel of a 1080-pixel canvas divided by the modifier (helper real).
        /// </summary>
        public static float GetSizeInterfaceLocalScale()
        {
            return 0.001851852f / GetSizeInterfaceModifier();
        }

        public static Pupitre GetCurrentlyUsed()
        {
            return currentlyUsed;
        }
        public void Boot(bool direct)
        {
            Debug.Log("call boot " + infos.pType + " |direct = " + direct);
            // A booted console ignores Boot; a booting one ignores only non-direct calls, so a
            // direct boot (as from save loading) can run again while booting.
            if ((GetStatus() == BootStatus.booting && !direct) || GetStatus() == BootStatus.booted)
            {
                return;
            }
            SetStatus(BootStatus.booting);
            // A direct boot sets the default login for the OS (one character for CA, another for
            // the rest) and confirms immediately.
            if (direct)
            {
                if (infos.osTarget == OSTarget.CA)
                {
                    SetLogin(CharacterBase.waldo);
                }
                else
                {
                    SetLogin(CharacterBase.jeremie);
                }
                ConfirmBoot(true);
            }
            else if (login == CharacterBase.none)
            {
                Debug.Log("no login found, playing first boot");
                firstBootScreen.gameObject.SetActive(true);
                SetShutdownOverlayAlpha(1f);
                background.gameObject.SetActive(false);
                shutdownOverlay.gameObject.SetActive(false);
            }
            else
            {
                ConfirmBoot(false);
            }
        }
        public static bool IsUsingInterfaceCam(PupitreType _specificPupitre)
        {
            // False outside a game stage; otherwise it reports whether the console of that type
            // currently draws in screen space.
            if (GameScene.stageRef == null)
            {
                return false;
            }
            return GetByPupitreType(_specificPupitre).canvas.renderMode == RenderMode.ScreenSpaceCamera;
        }

        public virtual void Awake()
        {
            // Registered before anything else, so static lookups over liste include this console.
            liste.Add(this);
            if ((bool)lecteurCd)
            {
                lecteurCd.PreAwake();
            }
            if ((bool)lecteurFd)
            {
                lecteurFd.PreAwake();
            }
            firewallBlock = false;
            manualShutdownForbidden = false;
            if ((bool)firstBootScreen && firstBootScreen.gameObject.activeSelf)
            {
                firstBootScreen.gameObject.SetActive(false);
            }
            // Default login per OS, the same pair that Boot(true) sets.
            if (infos.osTarget == OSTarget.CA)
            {
                login = CharacterBase.waldo;
            }
            else
            {
                login = CharacterBase.jeremie;
            }
            if ((bool)background)
            {
                background.gameObject.SetActive(false);
            }
            if ((bool)bootField)
            {
                bootField.SetActive(false);
            }
            if ((bool)firstBootScreen)
            {
                firstBootScreen.gameObject.SetActive(false);
            }
            // Every console starts behind a visible, fully opaque shutdown overlay.
            SetShutdownOverlayAlpha(1f);
            shutdownOverlay.gameObject.SetActive(true);
            // The status should still be the enum's zero value at this point; any other value is
            // only logged.
            if (GetStatus() != 0)
            {
                Debug.LogError("pupitre " + Get_pType() + "is awaken without shutdown bootStatus");
            }
            // The fenetresTests object is destroyed only in play mode, so it stays in place
            // outside play mode.
            if (fenetresTests != null && Application.isPlaying)
            {
                UnityEngine.Object.Destroy(fenetresTests);
            }
        }

        public static OSTarget GetClosestOs()
        {
            return closestOs;
        }

        public virtual void ConfirmBoot(bool direct)
        {
            Debug.Log("on boot confirmed");
            // The toolbar is set up only if one is assigned; the background is shown under an
            // opaque, active overlay, and removing the overlay is left to later steps such as
            // ConfirmBootComplete_Simple.
            if ((bool)toolbar)
            {
                toolbar.Setup();
            }
            firstBootScreen.gameObject.SetActive(false);
            SetShutdownOverlayAlpha(1f);
            background.gameObject.SetActive(true);
            shutdownOverlay.gameObject.SetActive(true);
        }

        public virtual void Start()
        {
        }

        public static bool IsUsingInterfaceCam()
        {
            if (GameScene.stageRef == null)
            {
                return false;
            }
            // True as soon as any live console draws in screen space, which is how a console in
            // use is detected.
            foreach (Pupitre item in liste)
            {
                if (item != null && item.canvas.renderMode == RenderMode.ScreenSpaceCamera)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsProgramInList<ProgramsF>()
        {
            // The type parameter named ProgramsF hides the class, so the loop variable uses the
            // fully qualified type; only exact type matches count.
            foreach (IFSCL.ProgramsF program in programs)
            {
                if (program.GetType() == typeof(ProgramsF))
                {
                    return true;
                }
            }
            return false;
        }
        public void SetShutdownOverlayAlpha(float _alpha)
        {
            // Only the alpha is changed; the overlay's RGB stays as it is.
            Color color = shutdownOverlay.color;
            color.a = _alpha;
            shutdownOverlay.color = color;
        }
        public string GetStartBootText()
        {
            // Produces the uppercased translated word immediately followed by "OS: ", the OS type
            // and two lines of dots; there is no space between the word and "OS".
            return MSG.GetWord("demarrage").ToUpper() + "OS: " + infos.osType + "...\n...\n";
        }
        public void SetCamClosest_AndVisibility(LocationProperty _locProperty)
        {
            // Only a console whose enabling location matches turns its camera on and becomes
            // closest; if several match, the last one in liste ends up closest.
            if (_locProperty == infos.enablingCamLoc)
            {
                EnableCam(true);
                Pupitre.SetClosest(this);
            }
            else
            {
                EnableCam(false);
            }
        }

        public static Pupitre GetByPupitreType(PupitreType _pupitreType)
        {
            switch (_pupitreType)
            {
                case PupitreType.supercalculateur:
                    return PupitreSc.instance;
                case PupitreType.laptop:
                    return PupitreLp.instance;
                case PupitreType.pcJeremie:
                    return PupitrePc.instance;
                case PupitreType.carthage:
                    return PupitreCa.instance;
                default:
                    Debug.LogError("PUPITRE '" + _pupitreType + "' NOT FOUND");
                    return null;
            }
        }

        public void EnableCam(bool onOff)
        {
            // Logs only when the state actually changes, but always assigns it.
            if (rtCam.enabled != onOff)
            {
                if (onOff)
                {
                    Debug.Log(infos.pType.ToString() + " enable cam");
                }
                else
                {
                    Debug.Log(infos.pType.ToString() + " disable cam");
                }
            }
            rtCam.enabled = onOff;
        }
        public virtual void OnAllPrgCreated()
        {
        }

        public virtual void OnNewStartupState(int loaderState)
        {
        }

        public virtual void OnBootUpSequenceFinished(bool _direct)
        {
        }

        public void OnBootCompleted()
        {
            SetStatus(BootStatus.booted);
        }

        public static void OnLocationSet(LocationProperty _locProperty)
        {
            // Stored before the loop so window sound muting is refreshed only when the closest OS
            // really changed.
            OSTarget previousOs = GetClosestOs();
            if (PupitreSc.instance == null)
            {
                Debug.LogError("pupitreSC should already have an instance");
            }
            foreach (Pupitre item in liste)
            {
                item.SetCamClosest_AndVisibility(_locProperty);
            }
            if (previousOs != GetClosestOs())
            {
                foreach (Fenetre fenetre in Fenetre.listeF)
                {
                    fenetre.UpdateSoundMuting();
                }
            }
        }

        /// <summary>
        /// The base version just waits for the end of the current frame.
        /// </summary>
        public virtual IEnumerator WaitShutdownEnd()
        {
            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// Resets every static to its initial value, with a fresh list rather than clearing the old
        /// one.
        /// </summary>
        public static void ClearLikeDomainReload()
        {
            closest = null;
            closestOs = OSTarget.SC;
            currentlyUsed = null;
            liste = new List<Pupitre>();
        }

        public static bool IsThereBootingOrShuttingDown()
        {
            foreach (Pupitre item in liste)
            {
                // True for any console that is neither booted nor at the zero status value, such
                // as one that is booting.
                if (item.GetStatus() != BootStatus.booted && item.GetStatus() != 0)
                {
                    return true;
                }
            }
            return false;
        }

        public string GetEndBootText()
        {
            string text = "";
            // Adds one "LOADING NAME...OK" line per installed startup program in array order; for
            // example two installed programs give two lines, then the connection line if that
            // program is installed, then "...".
            foreach (ProgramsF programsF in startupPrograms)
            {
                if (programsF.installed)
                {
                    text = text + MSG.GetWord("loading").ToUpper() + " " + programsF.GetFenetre_TranslatedName().ToUpper() + "...OK\n";
                }
            }
            if (CanHaveProgramOfType_AndInstalled<PrgConnexionLyoko>())
            {
                text += "connexionLyoko... OK\n";
            }
            text += "...";
            return text;
        }

        public void LogOut()
        {
            Debug.Log("call LogOut " + infos.pType);
            // The login is cleared first (notifying the terminal), then a booting or booted
            // console shuts down directly with manual set to false. The next non-direct boot then
            // shows the first-boot screen.
            SetLogin(CharacterBase.none);
            if (GetStatus() == BootStatus.booting || GetStatus() == BootStatus.booted)
            {
                Shutdown(true, false);
            }
        }

        /// <summary>
        /// The location this pupitre belongs to: the one whose camera enables it (helper real, from
        /// PupitrePc_Generic, which overrides it).
        /// </summary>
        public virtual LocationProperty GetLinkedLocation()
        {
            return infos.enablingCamLoc;
        }

        public virtual void SetStatus(BootStatus _ps)
        {
            // Status is assigned before the notifications so every listener reads the new value
            // through GetStatus.
            status = _ps;
            if ((bool)lecteurCd)
            {
                lecteurCd.UpdateButtonLight();
            }
            if ((bool)lecteurFd)
            {
                lecteurFd.UpdateButtonLight();
            }
            foreach (ProgramsF program in programs)
            {
                program.OnPupitreStatusChanged();
            }
        }

        public ProgramsF[] GetProgramMultiple<ProgramsF>()
        {
            // The items are cast to object because the hiding type parameter is unconstrained; the
            // result holds exact-type matches in list order and is empty when there are none.
            return (from _prg in programs.Cast<object>()
                    where _prg.GetType() == typeof(ProgramsF)
                    select _prg).Select(delegate (object _prg)
                    {
                        return (ProgramsF)_prg;
                    }).ToArray();
        }
        /// <summary>
        /// Empty by default; only installed entries run at boot and appear in the end-of-boot text.
        /// </summary>
        public ProgramsF[] startupPrograms = new ProgramsF[0];

        /// <summary>
        /// Filled through AddProgram and cleared by RazAll_Programs_FromRestart.
        /// </summary>
        public List<ProgramsF> programs = new List<ProgramsF>();

        /// <summary>
        /// Remote program entries; their linked programs are what SetFirewallBlock and SetClosest
        /// act on.
        /// </summary>
        public List<ProgramsFRP> programsFRP = new List<ProgramsFRP>();
    }
}
