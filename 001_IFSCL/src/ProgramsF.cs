/*
 * Defines the shared base for every program window on the game's consoles. The constructor reads
 * positional arguments, registers the program in a static registry and in its console's program
 * list, builds a save identifier (wUUID), and starts loading the window asynchronously. Most
 * instance methods forward to the Fenetre component on fGameObject, so they only work once
 * CreateWindow has instantiated it. Static members act on the whole registry: keyboard focus
 * cycling, closing on shutdown or reboot with a queue that reopens one window per timer tick,
 * open-window counts, and save loading in a fixed order. Installation follows one of two routes:
 * manual, for programs without a remote feature or on SC, and remote, for remote-feature programs
 * on the other consoles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
	public abstract partial class ProgramsF
	{
        /// <summary>
        /// Returns the index in the constructor's args array where the ProgramConfigName sits; the
        /// constructor reads args[2] as reset_Nfenetre.
        /// </summary>
        public static int GetNameArgID()
        {
            return 2;
        }

        //Pour jouer des sons qui viennent des windows (utiliser PlayOneShot pour les sons "une seule instance")
        public void ASF_PlayOneShot(AudioClip aclip, float volumeScale = 1f)
        {
            // fenetre is null until CreateWindow sets fGameObject, so calling this before the
            // window exists throws a NullReferenceException.
            fenetre.ASF_PlayOneShot(aclip, volumeScale);
        }

        //état d'ouverture
        public OpenCloseStatus etat = OpenCloseStatus.Closed;

        /// <summary>
        /// Checked by Execution and OnCmd_Basic before anything runs. Set by Install and
        /// InstallThroughRemote, cleared by the two Uninstall routes, and restored from the save in
        /// LoadPrgSave.
        /// </summary>
        public bool installed;

        /// <summary>
        /// Together with osTarget, decides whether install and uninstall go the manual or the
        /// remote route. It also triggers PrgRemoteStatus refreshes and governs the remote
        /// indicator in MoveFenetre.
        /// </summary>
        public bool hasRemoteFeature;

        /// <summary>
        /// Enough on its own to show the remote indicator in MoveFenetre, where it switches the
        /// label to "fullRemote" instead of "restrictedRemote".
        /// </summary>
        public bool hasFullRemoteFeature;

        /// <summary>
        /// Restored from the save's etape value at the end of LoadPrgSave.
        /// </summary>
        public int etape;

        public bool indispo;

        /// <summary>
        /// Optional. SuiteExecution calls its Msg_deja_init when the window is already open and
        /// messages are wanted, and skips it when null.
        /// </summary>
        public Procedure procedureLink;

        // The window that fGameObject holds (CreateWindow sets fGameObject).
        private Programs.Fenetre fenetre => this.fGameObject != null ? this.fGameObject.GetComponent<Programs.Fenetre>() : null;

        /// <summary>
        /// The instantiated "Fenetre" frame, parented to the console's window container. It stays
        /// null until CreateWindow runs, and SetupLoadedWindow deactivates it once loading ends.
        /// </summary>
        public GameObject fGameObject;

        /// <summary>
        /// When true, Execution refuses to run unless the PrgConnexionLyoko on the same console
        /// reports CONNECTED, and CloseByLyokoDeconnexion closes the program.
        /// </summary>
        private bool needLyokoConnect;

        /// <summary>
        /// NONE keeps the program out of every focus path (GiveFocus, GiveKeyboardFocus).
        /// ON_OPENING makes OnOpenFinished give it focus.
        /// </summary>
        public KFocusType keyboardFocusType;

        /// <summary>
        /// Required by AskForEnergy, which logs an error and returns false when it is null.
        /// </summary>
        public EnergieNeeder energyProfile;

        /// <summary>
        /// The console this instance belongs to. Taken from args[5], it forms part of wUUID and is
        /// the default target of every Aff and Composite message.
        /// </summary>
        public OSTarget osTarget;

        /// <summary>
        /// Copied from the window in SetupLoadedWindow. PlayDuplicateAudio checks whether it is
        /// busy, and FreezeSounds skips programs where it is still null.
        /// </summary>
        public AudioSource audioSourceFenetre;

        /// <summary>
        /// Extra AudioSource components added to fGameObject by PlayDuplicateAudio when the main
        /// source is busy. FreezeSounds pauses and resumes them along with the main source.
        /// </summary>
        public List<AudioSource> instantiatedSources = new List<AudioSource>();

        /// <summary>
        /// Constructor arguments kept so CreateWindow can pass them to the window builder.
        /// </summary>
        private readonly float reset_crdX;

        private readonly float reset_crdY;

        private readonly bool reset_LYOKOCONNECTneed;

        /// <summary>
        /// Besides building the window, used by both Uninstall routes to find other instances of
        /// the same program on the same console.
        /// </summary>
        private readonly ProgramConfigName reset_Nfenetre;

        /// <summary>
        /// The program whose window finished loading most recently; SetupLoadedWindow sets it.
        /// </summary>
        public static ProgramsF lastAf;

        /// <summary>
        /// Set only after every window-creation task has finished. KillAllKeyboardFocus and
        /// FreezeSounds do nothing until it is true.
        /// </summary>
        public static bool allPrgLoaded;

        /// <summary>
        /// Set when the terminal program is constructed, cleared by RazAllPrg_FromRestart.
        /// </summary>
        public static bool firstLoadReady;

        public static bool allCreated;

        public static ProgramsF latestWindowOpened;

        /// <summary>
        /// The program that last received keyboard focus. GiveKeyboardFocus uses it to skip the
        /// highlight when the same program is focused again.
        /// </summary>
        public static ProgramsF previousF;

        public bool closeWhenNoCd;

        public static CommonTooltip pupitreTooltip;

        public bool hasBranchingSC_Only;

        /// <summary>
        /// Holds one task per constructed program, added by the constructor. CreateAll clears it
        /// before constructing and then awaits all of them.
        /// </summary>
        public static List<Task> createTasks = new List<Task>();

        public static AsyncOperationHandle<GameObject> handle;

        //wUUID : identifiant unique permettant de remonter au windows (visible ds les fichier de save)
        public string wUUID = "";

        /// <summary>
        /// OnCloseFinished hides GetSyncWindow() only when this is true and the window is not null.
        /// </summary>
        public bool hasSyncWindow;

        /// <summary>
        /// Handle of the coroutine StackDelayedCloseWin starts on the content. CloseWin stops it so
        /// a pending delayed close cannot fire afterwards.
        /// </summary>
        public Coroutine closeWinDelayCC;

        //API liste de tous les windows instanciées depuis le jeu
        private static readonly List<ProgramsF> liste = new List<ProgramsF>();

        /// <summary>
        /// Half-second timer that drives Reboot_reOpenUpdate. Each time it reaches its interval,
        /// one queued window is reopened.
        /// </summary>
        private static readonly MainTimer T_reOpenAll = new MainTimer(0.5f);

        public static bool sansEchecSkin = false;

        /// <summary>
        /// Ordered queue of SC programs to reopen after a reboot, filled by CloseAllByReboot; a
        /// virtual shell is inserted at the front.
        /// </summary>
        private static readonly List<ProgramsF> reopenOnReboot = new List<ProgramsF>();

        /// <summary>
        /// Com cards are queued by name and reopened through PrgComCarte.OpenFor once the main
        /// queue is empty.
        /// </summary>
        private static readonly List<string> reopenOnReboot_comCards = new List<string>();

        /// <summary>
        /// Navskid controls are queued by wUUID and reopened, after the com cards, through
        /// GetBywUUID.
        /// </summary>
        private static readonly List<string> reopenOnReboot_navskids = new List<string>();

        /// <summary>
        /// Cached count refreshed by UpdateTotalOpenedWindows and read by GetTotalOpenedWindows.
        /// </summary>
        private static int totalWindowOpened = 0;

        public delegate void OnOpeningWindowDelegate();

        public delegate void OnClosingWindowDelegate();


		/// <summary>
		/// Expects args in this order: 0 x, 1 y, 2 ProgramConfigName, 3 needs-Lyoko flag, 4
		/// KFocusType, 5 OSTarget, 6 closeWhenNoCd. A missing index or a wrong type throws.
		/// </summary>
		public ProgramsF(params object[] args)
		{
			// A boxed int cannot be unboxed as float, so a cast failure falls back to an int
			// unbox. CreateSimple writes ints back into args, so every instance after the first
			// takes the fallback.
			try
			{
				this.reset_crdX = (float)args[0];
			}
			catch
			{
				this.reset_crdX = (int)args[0];
			}
			try
			{
				this.reset_crdY = (float)args[1];
			}
			catch
			{
				this.reset_crdY = (int)args[1];
			}
			this.reset_Nfenetre = (ProgramConfigName)args[2];
			this.reset_LYOKOCONNECTneed = (bool)args[3];
			this.keyboardFocusType = (KFocusType)args[4];
			this.osTarget = (OSTarget)args[5];
			this.closeWhenNoCd = (bool)args[6];
			// Counts existing programs of the same concrete type on the same OS before this one is
			// added, so instances get 0, 1, 2 in creation order.
			int sameTypeCount = 0;
			using (List<ProgramsF>.Enumerator enumerator = ProgramsF.liste.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (enumerator.Current.osTarget == this.osTarget && enumerator.Current.GetType() == base.GetType())
					{
						sameTypeCount++;
					}
				}
			}
			// Registration order in liste is the order GiveFocus, CloseAll_FromFenleren and
			// GetBywUUID's first match rely on.
			ProgramsF.liste.AddMany(new ProgramsF[]
			{
				this
			});
			// Registered with its OS's console too, whose GetProgram<T> every GetAByOS/GetA_SC reads.
			RealWorld.Pupitre.GetByOS(this.osTarget)?.AddProgram(this);
			// Reassigned to the same lambda on every construction. It lets code that only holds a
			// content object find its program's OS.
			ProgramsBridge.fcontentLinkOsTarget = content => ((FContentPrefab)content).logicAction.osTarget;
			// Example: a terminal on SC created first of its type gets "SC_prf_terminal_0". Saves
			// match programs through this string, so creation order must stay stable between
			// sessions.
			this.wUUID = this.osTarget.ToString() + "_prf_" + this.reset_Nfenetre.ToString() + "_" + sameTypeCount.ToString();
			// Creating the terminal program (the console root) marks the first load as ready.
			if (this.reset_Nfenetre == ProgramConfigName.terminal)
			{
				ProgramsF.firstLoadReady = true;
			}
			// The task is not awaited here; it is collected so CreateAll can wait for every
			// window.
			ProgramsF.createTasks.Add(this.CreateWindow());
		}

		/// <summary>
		/// The program's window: the frame (a prefab that the engine holds) in its console's window
		/// container, then its content loaded into it by the window builder (Fenetre.initF), which
		/// calls OnWindowLoaded.
		/// </summary>
		private async Task CreateWindow()
		{
			// Loads the frame prefab by its Addressables key and awaits the load before
			// instantiating it.
			GameObject frame = await UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<GameObject>("Fenetre").Task;
			// The console's container is looked up again without a null check, so the program's OS
			// must have a console at this point.
			this.fGameObject = UnityEngine.Object.Instantiate(frame, RealWorld.Pupitre.GetByOS(this.osTarget).windowContainer.transform);
			// initF builds the content and calls OnWindowLoaded when done, which finishes setup.
			await this.fenetre.initF(this, this.reset_Nfenetre, this.reset_crdX, this.reset_crdY, this.reset_LYOKOCONNECTneed, this.OnWindowLoaded);
		}

		/// <summary>
		/// Returns the first match in registration order, or null when no program has that wUUID.
		/// </summary>
		public static ProgramsF GetBywUUID(string wUUID)
        {
            if (ProgramsF.liste
                .Where(delegate (ProgramsF x)
                {
                    return x.wUUID == wUUID;
                })
                .Select((ProgramsF x) => x)
                .ToArray<ProgramsF>()
                .Length != 0)
            {
                return (from x in ProgramsF.liste
                        where x.wUUID == wUUID
                        select x).ToArray<ProgramsF>()[0];
            }
            return null;
        }

		/// <summary>
		/// Only reports null entries by index; it changes nothing.
		/// </summary>
		public static void PrintNullPrograms()
		{
			for (int i = 0; i < ProgramsF.liste.Count; i++)
			{
				if (ProgramsF.liste[i] == null)
				{
					Debug.LogError("programID " + i.ToString() + " is NULL");
				}
			}
		}

		public virtual bool RequireBoostedCrypto()
		{
			return false;
		}

		/// <summary>
		/// Plays on the main source when it is idle; otherwise reuses the first idle extra source,
		/// or adds a new one. Once more than five extra sources exist, the clip is dropped even if
		/// one of them is idle, so at most six extra sources accumulate.
		/// </summary>
		public void PlayDuplicateAudio(AudioClip ac)
		{
			if (this.audioSourceFenetre.isPlaying)
			{
				if (this.instantiatedSources.Count > 5)
				{
					return;
				}
				Debug.Log("already playing, we use a duplicate");
				using (List<AudioSource>.Enumerator enumerator = this.instantiatedSources.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						if (!enumerator.Current.isPlaying)
						{
							enumerator.Current.PlayOneShot(ac);
							return;
						}
					}
					AudioSource audioSource = this.fGameObject.AddComponent<AudioSource>();
					audioSource.PlayOneShot(ac);
					this.instantiatedSources.Add(audioSource);
					return;
				}
			}
			this.PlayOneShot(ac);
		}

		public void OnFirewallBlock(bool onOff)
		{
			if (onOff)
			{
				this.fenetre.OnFirewallEnabled();
				return;
			}
			this.fenetre.OnFirewallDisabled();
		}

		/// <summary>
		/// True only when the owning console is fully booted and no fade is running. The flag is
		/// not read in this body.
		/// </summary>
		public virtual bool CanExecute(bool _withErrorMsg = false)
		{
			return RealWorld.Pupitre.GetByOS(this.osTarget).GetStatus() == RealWorld.BootStatus.booted && !FenlerenCore.instance.IsInFadings();
		}

		public static T GetA_LP<T>()
		{
			return RealWorld.Pupitre.GetByOS(OSTarget.LP).GetProgram<T>();
		}

		public static T GetA_SC<T>()
		{
			return RealWorld.Pupitre.GetByOS(OSTarget.SC).GetProgram<T>();
		}

		public static T GetAByOS<T>(OSTarget _osTarget)
		{
			return RealWorld.Pupitre.GetByOS(_osTarget).GetProgram<T>();
		}

		public static ProgramsF GetAByOS(OSTarget _osTarget, ProgramConfigName configName)
		{
			return RealWorld.Pupitre.GetByOS(_osTarget).GetProgramByName(configName);
		}

		public FContentPrefab GetGraph()
		{
			return this.fenetre.content;
		}

		public virtual void OnUpdateSoundMuting()
		{
		}

		public void UpdateSoundMuting()
		{
			this.fenetre.UpdateSoundMuting();
		}

		/// <summary>
		/// The editor-only log does not stop the call, so a missing closest console still throws on
		/// GetProgram.
		/// </summary>
		public static T GetAByClosestOS<T>()
		{
			if (Application.isEditor && RealWorld.Pupitre.GetClosest() == null)
			{
				Debug.LogError("Closest Pupitre is UNKNOWN");
			}
			return RealWorld.Pupitre.GetClosest().GetProgram<T>();
		}

		public static T[] GetActionMultipleByOS<T>(OSTarget _osTarget)
		{
			return RealWorld.Pupitre.GetByOS(_osTarget).GetProgramMultiple<T>();
		}

		/// <summary>
		/// Shortcuts are ignored while a user report is being written, the game is paused or in a
		/// reboot pause, the agenda is waiting, or the screen is fading. Only otherwise does the
		/// overridable OnKeyboardShortcuts run.
		/// </summary>
		public void DoKeyboardShortcuts()
		{
			if ((UserReportingScript.instance && UserReportingScript.instance.CurrentUserReport != null && !UserReportingScript.instance.IsSubmitting()) || VarG.modePauseRebootFENLEREN || VarG.modePause || (UI.AgendaDisplay.instance != null && UI.AgendaDisplay.instance.isWaitingTime) || UI.FadeManager.IsFadingScreen())
			{
				return;
			}
			this.OnKeyboardShortcuts();
		}

		/// <summary>
		/// Moves the window to another console. The local position and pivot y are captured before
		/// reparenting because SetParent with worldPositionStays false keeps local values, and
		/// Reskin needs them to place the window in the new skin.
		/// </summary>
		public void MoveFenetre(RealWorld.Pupitre _p)
		{
			DebugLogList.LogWindows("MoveFenetre " + this.GetFenetre_TranslatedName() + " to " + _p.infos.osTarget.ToString() + " " + this.fenetre.gameObject.transform.rotation.eulerAngles.ToString());
			Vector3 newAnchorPos = new Vector3(this.fenetre.gameObject.transform.localPosition.x, this.fenetre.gameObject.transform.localPosition.y);
			float y = this.fenetre.GetComponent<RectTransform>().pivot.y;
			this.fenetre.gameObject.transform.SetParent(_p.windowContainer.transform, false);
			// osParent now differs from osTarget, which makes the Aff methods send messages to
			// both consoles.
			this.fenetre.osParent = _p.infos.osTarget;
			this.fenetre.UpdateShadowFactor();
			// Reset because the new container's scale would otherwise stay mixed with the old one.
			this.fenetre.gameObject.transform.localScale = Vector3.one;
			this.fenetre.Reskin(_p.infos.osTarget, y, newAnchorPos);
			// The remote indicator is only shown on the PC_J and LP consoles, and only for
			// programs that have a remote feature.
			if (_p.infos.osTarget != OSTarget.PC_J && _p.infos.osTarget != OSTarget.LP)
			{
				this.fenetre.remoteIndicator.SetActive(false);
				return;
			}
			if (!this.hasRemoteFeature && !this.hasFullRemoteFeature)
			{
				this.fenetre.remoteIndicator.SetActive(false);
				return;
			}
			DebugLogList.LogWindows(this.GetFenetre_TranslatedName() + " has remote feature");
			if (this.hasFullRemoteFeature)
			{
				// A full remote feature wins over a restricted one when both flags are set.
				this.fenetre.remoteTypeTXT.text = MSG.GetWord("fullRemote");
			}
			else
			{
				this.fenetre.remoteTypeTXT.text = MSG.GetWord("restrictedRemote");
			}
			this.fenetre.remoteIndicator.SetActive(true);
		}

		public virtual void OnKeyboardShortcuts()
		{
		}

		/// <summary>
		/// When the window is shown on a console other than its owner's (after MoveFenetre), the
		/// message goes to both consoles; otherwise it goes only to the owner. The four methods
		/// below follow the same rule.
		/// </summary>
		public void Aff(string _wordToTranslate, MSGcolor _msc = MSGcolor.blue)
		{
			if (this.fenetre.osParent != this.osTarget)
			{
				MSG.Aff(_wordToTranslate, this.fenetre.osParent, _msc);
			}
			MSG.Aff(_wordToTranslate, this.osTarget, _msc);
		}

		public void AffMultiple(string _translatedTxt, MSGcolor _msc = MSGcolor.blue)
		{
			if (this.fenetre.osParent != this.osTarget)
			{
				MSG.AffMultiple(_translatedTxt, this.fenetre.osParent, _msc);
			}
			MSG.AffMultiple(_translatedTxt, this.osTarget, _msc);
		}

		public void AffSentence(string _sentence, MSGcolor _msc = MSGcolor.blue)
		{
			if (this.fenetre.osParent != this.osTarget)
			{
				MSG.AffSentence(_sentence, this.fenetre.osParent, _msc);
			}
			MSG.AffSentence(_sentence, this.osTarget, _msc);
		}

		public void AffDejaOuvert(MSGcolor _msc = MSGcolor.blue)
		{
			if (this.fenetre.osParent != this.osTarget)
			{
				MSG.AffDejaOuvert("", this.fenetre.osParent, _msc);
			}
			MSG.AffDejaOuvert("", this.osTarget, _msc);
		}

		public void AffDejaInit(string _translatedTxt, MSGcolor _msc = MSGcolor.blue)
		{
			if (this.fenetre.osParent != this.osTarget)
			{
				MSG.AffDejaInit(_translatedTxt, this.fenetre.osParent, _msc);
			}
			MSG.AffDejaInit(_translatedTxt, this.osTarget, _msc);
		}

		/// <summary>
		/// Double-clicking a window gives it keyboard focus, subject to every gate in
		/// GiveKeyboardFocus.
		/// </summary>
		public void OnDoubleClick()
		{
			this.GiveKeyboardFocus();
		}

        public virtual void BeforeClosingOnReboot()
        {
        }


		/// <summary>
		/// Each console gets `instances` copies. Because CreateSimple shifts the shared
		/// coordinates, each console's batch starts where the previous one stopped. For example,
		/// from (100,200) with one instance: SC at (100,200), PC_J at (120,180), LP at (140,160).
		/// </summary>
		public static void Create(Type actionClass, object[] args, int instances = 1)
		{
			// OSTarget.NONE means "one instance per console": SC, PC_J and LP, plus CA only
			// for the terminal and firewall. The shared args array is mutated, so args[5] ends on
			// the last OS used.
			if ((OSTarget)args[5] == OSTarget.NONE)
			{
				args[5] = OSTarget.SC;
				ProgramsF.CreateSimple(actionClass, args, instances);
				args[5] = OSTarget.PC_J;
				ProgramsF.CreateSimple(actionClass, args, instances);
				args[5] = OSTarget.LP;
				ProgramsF.CreateSimple(actionClass, args, instances);
				if (actionClass == typeof(PrgTerminal) || actionClass == typeof(PrgFirewall))
				{
					args[5] = OSTarget.CA;
					ProgramsF.CreateSimple(actionClass, args, instances);
					return;
				}
			}
			else
			{
				ProgramsF.CreateSimple(actionClass, args, instances);
			}
		}

		/// <summary>
		/// After each instance, moves the next one 20 right and 20 down (x+20, y-20) by parsing the
		/// current values as integers. A value that does not parse as an int, such as 100.5,
		/// restarts from 0, giving 20.
		/// </summary>
		private static void CreateSimple(Type actionClass, object[] args, int instances = 1)
		{
			for (int i = 0; i < instances; i++)
			{
				Activator.CreateInstance(actionClass, args);
				int x;
				int.TryParse(args[0].ToString(), out x);
				x += 20;
				int y;
				int.TryParse(args[1].ToString(), out y);
				y -= 20;
				args[0] = x;
				args[1] = y;
			}
		}

        /// <summary>
        /// Written from its one caller (CreateAll), as no file defines it: waits the given number
        /// of frames, yielding once a frame.
        /// </summary>
        private static class ASyncEx
        {
            public static async Task YieldFrame(int frames)
            {
                for (int i = 0; i < frames; i++)
                {
                    await Task.Yield();
                }
            }
        }

        /// <summary>
        /// async void, so callers cannot await it and must read allPrgLoaded.
        /// ProgramsFLister.CreateInstances runs the constructors, each of which adds its window
        /// task to createTasks.
        /// </summary>
        public static async void CreateAll()
        {
            ProgramsF.createTasks.Clear();
            ProgramsFLister.CreateInstances();
            //pour la mise à jour des "windows restantes"
			ASyncEx.YieldFrame(50);
			// allCreated is set from a thread-pool task, independently of the window tasks.
			Task.Run(delegate ()
			{
				ProgramsF.allCreated = true;
			});
			// Every program's window has loaded: the programs are loaded.
			await Task.WhenAll(ProgramsF.createTasks);
			// Both flags are raised together so code that only sees ProgramsBridge learns the same
			// state.
			ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = true;
		}

		private void OnWindowLoaded()
		{
			this.SetupLoadedWindow();
		}

		/// <summary>
		/// Windows start hidden and appear only when opened. The audio source is copied here
		/// because the window component owns it.
		/// </summary>
		private void SetupLoadedWindow()
		{
			this.fGameObject.SetActive(false);
			this.audioSourceFenetre = this.fenetre.audioSourceFenetre;
			ProgramsF.lastAf = this;
		}

		public virtual void UpdateTimers()
		{
		}

		public void Bhd_btn02()
		{
			this.fenetre.Bhd_btn02();
		}

		/// <summary>
		/// The base body only logs an error with the window's name.
		/// </summary>
		public virtual void UpdateTimersFast()
		{
			Debug.LogError("no implementation of UpdateTimersFast for " + this.GetFenetre_TranslatedName());
		}

		/// <summary>
		/// Only a fully Open window closes. Opening, Closing and Closed all go to Execution, which
		/// reopens or highlights.
		/// </summary>
		public void ExecuteOrClose()
		{
			if (this.etat == OpenCloseStatus.Open)
			{
				this.CloseWin(false);
				return;
			}
			this.Execution(true, false);
		}

		/// <summary>
		/// Gate order: installed, then the Lyoko connection when required, then SuiteExecution.
		/// Without a connection and with messages off, the refusal is only logged.
		/// </summary>
		public virtual void Execution(bool _withErrorMessage = true, bool _direct = false)
		{
			if (!this.installed)
			{
				Debug.Log(this.GetFenetre_TranslatedName() + " isn't installed");
				return;
			}
			if (this.needLyokoConnect)
			{
				if (ProgramsF.GetAByOS<PrgConnexionLyoko>(this.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
				{
					this.SuiteExecution(_withErrorMessage, _direct);
					return;
				}
				Debug.Log(string.Concat(new string[]
				{
					"cannot execute ",
					this.GetFenetre_TranslatedName(),
					" on ",
					this.osTarget.ToString(),
					" => needs lyokoConnexion"
				}));
				if (_withErrorMessage)
				{
					this.AffSentence("connexionLyokoNeeded", MSGcolor.grey);
					return;
				}
			}
			else
			{
				this.SuiteExecution(_withErrorMessage, _direct);
			}
		}

		/// <summary>
		/// A Closed window opens. In any other state (Open, Opening, Closing) the window is
		/// highlighted and brought to the front, and with messages on an "already open" message is
		/// shown plus the linked procedure's message.
		/// </summary>
		public virtual void SuiteExecution(bool _withErrorMessage = true, bool _direct = false)
		{
			if (this.CanExecute(false))
			{
				if (this.etat == OpenCloseStatus.Closed)
				{
					this.fenetre.OpenWin(_withErrorMessage, _direct);
					return;
				}
				this.fenetre.DoHighlightBorder();
				this.fenetre.PushFront();
				if (_withErrorMessage)
				{
					MSG.AffDejaOuvert(this.fenetre.nf_Traduit, this.osTarget, MSGcolor.blue);
					Procedure procedure = this.procedureLink;
					if (procedure == null)
					{
						return;
					}
					procedure.Msg_deja_init();
				}
			}
		}

		/// <summary>
		/// Links the content prefab back to this program so the content's logic can reach it.
		/// </summary>
		public virtual void Initialisation(FContentPrefab fenetreGameObject)
		{
			fenetreGameObject.logicAction = this;
			// The content's OS, which its checks read (FTerminalPrefab's Pupitre.GetByOS(osTarget)), is its program's.
			fenetreGameObject.osTarget = this.osTarget;
		}

		public virtual void OnAllPrgCreated()
		{
		}

        public virtual void LockCamControl(bool a)
        {
        }

		public virtual void OnSkidDemater()
		{
		}

		public virtual void OnOpenCall()
		{
		}

		public virtual void OnOpenStarted()
		{
		}

		public virtual void OnStoryConstantChanged()
		{
		}

		/// <summary>
		/// The event is copied to a local before the null check so it is read only once before
		/// invoking.
		/// </summary>
		public virtual void OnOpenFinished()
		{
			if (this.keyboardFocusType == KFocusType.ON_OPENING)
			{
				this.GiveKeyboardFocus();
			}
			ProgramsF.OnOpeningWindowDelegate openWindowDelegate = this.OpenWindowDelegate;
			if (openWindowDelegate == null)
			{
				return;
			}
			openWindowDelegate();
		}

		public event ProgramsF.OnOpeningWindowDelegate OpenWindowDelegate;

		public virtual void OnCloseStarted(bool direct = false)
		{
		}

		/// <summary>
		/// Hides the companion sync window first, then raises the close event.
		/// </summary>
		public virtual void OnCloseFinished()
		{
			if (this.hasSyncWindow && this.GetSyncWindow() != null)
			{
				this.GetSyncWindow().Hide(true, false);
			}
			ProgramsF.OnClosingWindowDelegate closeWindowDelegate = this.CloseWindowDelegate;
			if (closeWindowDelegate == null)
			{
				return;
			}
			closeWindowDelegate();
		}

        public virtual Programs.MiniWindow GetSyncWindow()
        {
            return null;
        }


        public event ProgramsF.OnClosingWindowDelegate CloseWindowDelegate;

		/// <summary>
		/// Compares the profile's maintien amount with the energy provider's stock. Whatever this
		/// program's OS, the error goes to the SC anomaly window.
		/// </summary>
		public bool AskForEnergy(bool withErrorMsg = true)
		{
			if (this.energyProfile == null)
			{
				Debug.LogError("this actionF doesn't have energy profile");
				return false;
			}
			if (Camps.jeremie.energyProvider.HasEnoughEnergy(this.energyProfile.typeDepense.maintien))
			{
				return true;
			}
			if (withErrorMsg)
			{
							PrgAnomaly.ExecuteComposite(MSG.GetWord("notEnoughEnergy"), "", OSTarget.SC);
			}
			return false;
		}

		/// <summary>
		/// Sends the same maintien amount only after AskForEnergy succeeds; on failure nothing is
		/// sent.
		/// </summary>
		public bool AskForEnergyAndSEND(bool withErrorMsg = true)
		{
			if (this.AskForEnergy(withErrorMsg))
			{
				Camps.jeremie.energyProvider.SendTo(this.energyProfile, this.energyProfile.typeDepense.maintien, false, false);
				return true;
			}
			return false;
		}

		public virtual void Raz_FromRestart()
		{
		}

		public virtual void Raz_FromFenleren()
		{
		}

		/// <summary>
		/// callFromWindow true means the window already pushed itself forward, so it is not pushed
		/// again.
		/// </summary>
		public virtual void PushFront(bool callFromWindow = false)
		{
			if (!callFromWindow)
			{
				this.fenetre.PushFront();
			}
		}

		/// <summary>
		/// Waits the delay, then polls every half second while paused, in a cutscene, fading or
		/// showing a popup, and closes only when none holds. The coroutine runs on the content, so
		/// it needs the content's GameObject active.
		/// </summary>
		public virtual void StackDelayedCloseWin(float delaySeconds)
		{
			IEnumerator DelayedCloseWinCR()
			{
				yield return new WaitForSeconds(delaySeconds);
				while (VarG.modePause || Cutscenes.CutsceneManager.IsPlayingCutscene() || UI.FadeManager.IsFadingScreen() || UI.PopupManager.IsTherePopupActivated(false) || UI.PopupManager.IsTherePopupAnimating())
				{
					yield return new WaitForSeconds(0.5f);
				}
				this.CloseWin(false);
			}
			this.closeWinDelayCC = this.GetGraph().StartCoroutine(DelayedCloseWinCR());

		}

		/// <summary>
		/// Stopping a pending delayed close first keeps it from closing the window again later, for
		/// example after it is reopened.
		/// </summary>
		public void CloseWin(bool _direct = false)
		{
			if (this.closeWinDelayCC != null)
			{
				this.GetGraph().StopCoroutine(this.closeWinDelayCC);
			}
			this.fenetre.CloseWin(_direct);
		}

		public void DoHighlightBorder()
		{
			this.fenetre.DoHighlightBorder();
		}

		public bool IsClosing()
		{
			return this.etat == OpenCloseStatus.Closing;
		}

		/// <summary>
		/// By default a window still opening counts as open; pass true to accept only a fully
		/// opened one.
		/// </summary>
		public bool IsOpen(bool exclusivelyCompleteOpening = false)
		{
            if (exclusivelyCompleteOpening)
            {
                return this.etat == OpenCloseStatus.Open;
            }
            return this.etat == OpenCloseStatus.Open || this.etat == OpenCloseStatus.Opening;
		}

		/// <summary>
		/// Only a fully Open window returns early; an Opening one is passed to the window again.
		/// </summary>
		public void OpenWin(bool _withErrorMessage = true, bool direct = false)
		{
			if (this.etat == OpenCloseStatus.Open)
			{
				return;
			}
			this.fenetre.OpenWin(_withErrorMessage, direct);
		}

		public bool IsMinimized()
		{
			return this.fenetre.IsMinimized();
		}

		public virtual void OnMinimizedComplete()
		{
		}

		public virtual void OnMaximizedComplete()
		{
		}

		public virtual void OnPupitreStatusChanged()
		{
		}

		public EventTrigger GetEventTrigger()
		{
			return this.fenetre.GetComponent<EventTrigger>();
		}

		/// <summary>
		/// Notifies every registered program, on every console, of a clock time skip.
		/// </summary>
		public static void TimeSkipAllFromClock()
		{
			foreach (ProgramsF programsF in ProgramsF.liste)
			{
				programsF.OnClockTimeSkip();
			}
		}

		public virtual void OnClockTimeSkip()
		{
		}

		/// <summary>
		/// With a single argument this overload is chosen over the one with a default volume. Both
		/// log the clip only for PrgCombat.
		/// </summary>
		public void PlayOneShot(AudioClip _ac)
		{
			if (base.GetType() == typeof(PrgCombat))
			{
				AudioClip ac = _ac;
				DebugLogList.LogAudio("play " + ((ac != null) ? ac.ToString() : null));
			}
			this.ASF_PlayOneShot(_ac, 1f);
		}

        public void PlayOneShot(AudioClip _ac, float volumeScale = 1f)
        {
            if (base.GetType() == typeof(PrgCombat))
            {
                AudioClip ac = _ac;
                DebugLogList.LogAudio("play " + ((ac != null) ? ac.ToString() : null));
            }
            this.ASF_PlayOneShot(_ac, volumeScale);
        }


        public void KillWindowTweenVirtualShell()
        {
            fenetre.KillWindowTweenVirtualShell();
        }

        public void Minimiser(bool manual = true)
        {
            fenetre.Minimiser(manual);
        }

        public void Maximiser(bool manual = true)
        {
            this.fenetre.Maximiser(manual);
        }

		public void ChangerTailleOriginelle(float width, float height, bool directChange = true, bool beforeOpening = false)
		{
			this.fenetre.ChangerTailleOriginelle(width, height, directChange, beforeOpening);
		}

		public void AgrandirTaille(bool manual = true)
		{
			this.fenetre.AgrandirTaille(manual);
		}

        public void ReduireTaille(bool manual = true)
		{
			this.fenetre.ReduireTaille(manual, false);
		}

		public bool IsTailleReduite()
		{
			return this.fenetre.IsTailleReduite();
		}

		/// <summary>
		/// Acts only on an uninstalled program allowed to install manually. An SC install is
		/// mirrored to the remote status programs on LP and PC_J, and remote-feature programs
		/// refresh the global remote install status.
		/// </summary>
		public virtual void Install(bool direct = false)
		{
			if (!this.installed)
			{
				if (this.CanInstallManually())
				{
					this.installed = true;
					DebugLogList.LogInstall("Install " + this.fenetre.nf_Traduit + " on " + this.osTarget.ToString());
					if (this.osTarget == OSTarget.SC)
					{
						ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.LP).SyncSpecificInstall(this, direct);
						ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PC_J).SyncSpecificInstall(this, direct);
					}
					if (this.hasRemoteFeature)
					{
						PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
						return;
					}
				}
				else
				{
					Debug.LogError("shouldn't install remoted program (" + this.GetFenetre_TranslatedName() + ") manually");
				}
			}
		}

		/// <summary>
		/// Acts only on a program whose install must come through the remote route: remote feature,
		/// not on SC.
		/// </summary>
		public void InstallThroughRemote()
		{
			if (!this.installed)
			{
				if (this.CanInstallThroughRemote())
				{
					this.installed = true;
					DebugLogList.LogInstall("Install Through Remote " + this.fenetre.nf_Traduit);
					if (this.hasRemoteFeature)
					{
						PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
						return;
					}
				}
				else
				{
					Debug.LogError("shouldn't install non remoted program like a remote one ( '" + this.GetFenetre_TranslatedName() + "' )");
				}
			}
		}

		/// <summary>
		/// The manual and remote checks are exact complements. A remote-feature program on SC
		/// installs manually, the same program on LP only remotely, and a program without the
		/// feature always manually.
		/// </summary>
		public bool CanInstallManually()
		{
			return !this.hasRemoteFeature || this.osTarget == OSTarget.SC;
		}

		public bool CanInstallThroughRemote()
		{
			return this.hasRemoteFeature && this.osTarget != OSTarget.SC;
		}

		public bool CanUninstallManually()
		{
			return !this.hasRemoteFeature || this.osTarget == OSTarget.SC;
		}

		public bool CanUninstallThroughRemote()
		{
			return this.hasRemoteFeature && this.osTarget != OSTarget.SC;
		}

		public virtual void Uninstall(bool direct = false)
		{
			void UninstallRemote(ProgramsF prg)
			{
				foreach (RealWorld.Pupitre pupitre in RealWorld.Pupitre.liste)
				{
					if (pupitre != null)
					{
						foreach (ProgramsFRP programsFRP in pupitre.programsFRP)
						{
							if (programsFRP.linkedProgram == prg && programsFRP.installed)
							{
								programsFRP.Uninstall(false);
							}
						}
					}
				}
			}
			if (this.installed)
			{
				if (this.CanUninstallManually())
				{
					this.installed = false;
					DebugLogList.LogInstall("Uninstall " + this.fenetre.nf_Traduit);
					UninstallRemote(this);
					foreach (ProgramsF programsF in RealWorld.Pupitre.GetByOS(this.osTarget).programs)
					{
						if (programsF != null && programsF != this && programsF.reset_Nfenetre == this.reset_Nfenetre)
						{
							programsF.installed = false;
							DebugLogList.LogInstall("Uninstall (multiple)" + programsF.fenetre.nf_Traduit);
							UninstallRemote(programsF);
						}
					}
					if (this.hasRemoteFeature)
					{
						PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
						return;
					}
				}
				else
				{
					Debug.LogError("shouldn't uninstall remote program (" + this.GetFenetre_TranslatedName() + ") manually");
				}
			}
		}

		public void UninstallThroughRemote()
		{
			if (this.installed)
			{
				if (this.CanUninstallThroughRemote())
				{
					this.installed = false;
					DebugLogList.LogInstall("Uninstall Through Remote " + this.fenetre.nf_Traduit);
					foreach (ProgramsF programsF in RealWorld.Pupitre.GetByOS(this.osTarget).programs)
					{
						if (programsF != null && programsF != this && programsF.reset_Nfenetre == this.reset_Nfenetre)
						{
							programsF.installed = false;
							DebugLogList.LogInstall("Uninstall Through Remote (multiple) " + programsF.fenetre.nf_Traduit);
						}
					}
					if (this.hasRemoteFeature)
					{
						PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
						return;
					}
				}
				else
				{
					Debug.LogError("shouldn't uninstall non remote program like a remote one (" + this.GetFenetre_TranslatedName() + ")");
				}
			}
		}

		public GameObject GetBarreBasse()
		{
			return this.fenetre.barreb;
		}

		/// <summary>
		/// Moves focus to the next open, focusable program on the console in use, in registry order
		/// after the focused one, and wraps to the first other match when none follows. With A, B,
		/// C open on SC and B focused, C gets focus; with C focused, A does. Nothing happens if the
		/// focused program is not among the candidates.
		/// </summary>
		public static void GiveFocus()
		{
			bool passedFocused = false;
			foreach (ProgramsF programsF in ProgramsF.liste)
			{
				if (programsF.keyboardFocusType != KFocusType.NONE && programsF.osTarget == RealWorld.Pupitre.GetCurrentlyUsedOS())
				{
					if (programsF == FenetreFocusManager.GetCurrent())
					{
						passedFocused = true;
					}
					else if (passedFocused || FenetreFocusManager.GetCurrent() == null)
					{
						// Only fully opened windows receive focus while cycling.
						if (programsF.IsOpen(true))
						{
							DebugLogList.LogFocus("FocusNew: " + programsF.fenetre.nf_Traduit);
							programsF.GiveKeyboardFocus();
							return;
						}
					}
				}
			}
			if (passedFocused)
			{
				foreach (ProgramsF programsF in ProgramsF.liste)
				{
					if (programsF != FenetreFocusManager.GetCurrent() && programsF.keyboardFocusType != KFocusType.NONE && programsF.osTarget == RealWorld.Pupitre.GetCurrentlyUsedOS() && programsF.IsOpen(true))
					{
						DebugLogList.LogFocus("FocusNext: new : " + programsF.fenetre.nf_Traduit);
						programsF.GiveKeyboardFocus();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing before all programs have loaded. Each program's KillKeyboardFocus acts only
		/// if it holds focus.
		/// </summary>
		public static void KillAllKeyboardFocus()
		{
			if (!ProgramsF.allPrgLoaded)
			{
				return;
			}
			DebugLogList.LogFocus("KillAllKeyboardFocus");
			foreach (ProgramsF programsF in ProgramsF.liste)
			{
				programsF.KillKeyboardFocus();
			}
		}

		/// <summary>
		/// Refuses focus while a user report is being created, an attack alert or gain overlay is
		/// shown, the radial menu is open, or the console in use is shutting down or off.
		/// </summary>
		public virtual void GiveKeyboardFocus()
		{
			if (UserReportingScript.instance && UserReportingScript.instance.isCreatingUserReport)
			{
				return;
			}
			if (UI.RealWorldCanvas.instance != null && UI.RealWorldCanvas.instance.attackAlertNotifier.IsDisplayed())
			{
				return;
			}
			if (UI.RealWorldCanvas.instance != null && UI.RealWorldCanvas.instance.realGainOverlay.IsDisplayed())
			{
				return;
			}
			if (UI.RadialMenuV2.IsDisplayed())
			{
				return;
			}
			if (RealWorld.Pupitre.GetCurrentlyUsed() != null && (RealWorld.Pupitre.GetCurrentlyUsed().GetStatus() == RealWorld.BootStatus.shuttingDown || RealWorld.Pupitre.GetCurrentlyUsed().GetStatus() == RealWorld.BootStatus.shutdown))
			{
				return;
			}
			// Focus moves only to a different program that is open or opening and accepts focus.
			// Every program loses focus first, so exactly one holds it.
			if (FenetreFocusManager.GetCurrent() != this && this.IsOpen(false) && this.keyboardFocusType != KFocusType.NONE)
			{
				ProgramsF.KillAllKeyboardFocus();
				DebugLogList.LogFocus("SET focus on " + this.fenetre.gameObject.name + " | OS = " + this.osTarget.ToString());
				if (ProgramsF.previousF != null)
				{
					DebugLogList.LogFocus("previousF = " + ProgramsF.previousF.GetFenetre_TranslatedName());
				}
				FenetreFocusManager.SetCurrent(this);
				// The highlight is shown only when focus comes from a different program than the
				// last one focused.
				this.SetKeyboardFocus(true, ProgramsF.previousF != this);
				ProgramsF.previousF = this;
				this.OnGiveKeyboardFocus();
			}
		}

		public virtual void KeepKeyboardFocus()
		{
		}

		/// <summary>
		/// Does nothing unless this program is the focused one. It then clears the manager, removes
		/// the highlight and notifies the content.
		/// </summary>
		public virtual void KillKeyboardFocus()
		{
			if (FenetreFocusManager.GetCurrent() == this)
			{
				DebugLogList.LogFocus("KILL focus from " + this.fenetre.nf_Traduit + " | OS=" + this.osTarget.ToString());
				FenetreFocusManager.SetCurrent(null);
				this.SetKeyboardFocus(false, true);
				this.OnKillKeyboardFocus();
			}
		}

		/// <summary>
		/// Forwards to the content's keyboard interactor when it has one; otherwise nothing
		/// happens.
		/// </summary>
		public virtual void OnGiveKeyboardFocus()
		{
			if (this.fenetre.content.keyboardWindowInteract != null)
			{
				this.fenetre.content.keyboardWindowInteract.OnGiveKeyboardFocus();
			}
		}

		public virtual void OnKillKeyboardFocus()
		{
			if (this.fenetre.content.keyboardWindowInteract != null)
			{
				this.fenetre.content.keyboardWindowInteract.OnKillKeyboardFocus();
			}
		}

		private void SetKeyboardFocus(bool onOff, bool _withHighlight)
		{
			this.fenetre.SetKeyboardFocus(onOff, _withHighlight);
		}

		/// <summary>
		/// The base version refuses to close and shows the "closing unavailable" message in grey.
		/// </summary>
		public virtual void CloseWinOnCondition()
		{
			this.Aff("fermetureIndispo", MSGcolor.grey);
		}

		public GameObject GetBarreHaute()
		{
			return this.fenetre.barreh;
		}

		/// <summary>
		/// Unhide and Hide change only the content's visibility; HideComplete and UnhideComplete
		/// switch the whole window GameObject.
		/// </summary>
		public void Unhide()
		{
			this.fenetre.content.RendreVisible();
		}

		public void Hide()
		{
			this.fenetre.content.RendreInvisible();
		}

		public void HideComplete()
		{
			this.fenetre.gameObject.SetActive(false);
		}

		public void UnhideComplete()
		{
			this.fenetre.gameObject.SetActive(true);
		}

		public bool IsVisible()
		{
			return this.fenetre.content.visible;
		}

		public void SetSiblingTo(int a)
		{
			this.fenetre.SetSiblingTo(a);
		}

		public void UpdateName()
		{
			this.fenetre.UpdateName(true);
		}

		/// <summary>
		/// Falls back to an empty string when the translated name is null.
		/// </summary>
		public virtual string GetDynamicTitleName()
		{
			return this.fenetre.nf_Traduit ?? "";
		}

		/// <summary>
		/// Closes every open or opening window directly. The optional excludes are matched against
		/// each window's config name, which is none when a program has no window.
		/// </summary>
		public static void CloseAll(ProgramConfigName[] excludes = null)
		{
			if (excludes == null || excludes.Length == 0)
			{
				using (List<ProgramsF>.Enumerator enumerator = ProgramsF.liste.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ProgramsF programsF = enumerator.Current;
						if (programsF.IsOpen(false))
						{
							programsF.CloseWin(true);
						}
					}
					return;
				}
			}
			using (List<ProgramsF>.Enumerator enumerator = ProgramsF.liste.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ProgramsF progf = enumerator.Current;
					if (!excludes.Contains(progf.GetFenetreConfig()) && progf.IsOpen(false))
					{
						progf.CloseWin(true);
					}
				}
			}
		}

		/// <summary>
		/// The Composite methods forward to PrgAnomaly with this program's console as target.
		/// </summary>
		public void CompositeAnomaly(AnomalyString _anomaly)
		{
			PrgAnomaly.ExecuteComposite(_anomaly, this.osTarget);
		}

		public void CompositeAnomaly(string _rapportAutoTranslate)
		{
			PrgAnomaly.ExecuteComposite(_rapportAutoTranslate, this.osTarget);
		}

		public void CompositeAnomaly(string _alreadyTranslated, string _alreadyTranslated2)
		{
			PrgAnomaly.ExecuteComposite(_alreadyTranslated, _alreadyTranslated2, this.osTarget);
		}

		public void CompositeAnomalyQueryFast(string _queryName)
		{
			PrgAnomaly.ExecuteQueryFast(_queryName, this, this.osTarget);
		}

		public void CompositeAnomalyQuery(string _queryName)
		{
			PrgAnomaly.ExecuteQuery(_queryName, this, this.osTarget);
		}

		public void CompositeDetailled(string _wordToTranslate, ProgramsF actionF, bool alreadyTranslated = false, TimeSpan timeSpan = default(TimeSpan))
		{
			PrgAnomaly.ExecuteDetailled(this.osTarget, _wordToTranslate, actionF, alreadyTranslated, timeSpan);
		}

		public void CompositeSentence(string _sentenceToTranslate, bool withIndispo = false)
		{
			PrgAnomaly.ExecutionSentence(_sentenceToTranslate, withIndispo, this.osTarget);
		}

		/// <summary>
		/// Returns true only when it handled the command: exactly two values and "min" or "max" as
		/// the first, on an SC program. With "min", an open window is minimized and a closed one
		/// shows the not-initialized message. On any other console it returns false.
		/// </summary>
		public bool OnCmd_MinMax(string cutValeur0, int valuesCount)
		{
			if (valuesCount == 2)
			{
				if (!(cutValeur0 == "min"))
				{
					if (cutValeur0 == "max")
					{
						if (this.osTarget != OSTarget.SC)
						{
							return false;
						}
						if (this.IsOpen(false))
						{
							this.Maximiser(true);
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
						}
						return true;
					}
				}
				else
				{
					if (this.osTarget != OSTarget.SC)
					{
						return false;
					}
					if (this.IsOpen(false))
					{
						this.Minimiser(true);
					}
					else
					{
						GestionnaireProcedures.Msg_pas_init_sansNom();
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The checks a program's command starts with, written from its callers (the CMD classes of
		/// the whiteboard, virtual packer and costume extrapolator): False when cutDebut is none of
		/// cmdNames or the program is not installed; True once handled here (refused while _refused
		/// holds, after calling _onRefused; "min"/"max"; the bare command opening or closing the
		/// window); Continue when the caller goes on to read the arguments.
		/// </summary>
		public CmdState OnCmd_Basic(string[] cmdNames, string cutDebut, string cutValeur0, int valuesCount, bool _refused, Action _onRefused)
		{
			if (Array.IndexOf(cmdNames, cutDebut) < 0 || !this.installed)
			{
				return CmdState.False;
			}
			if (_refused)
			{
				_onRefused?.Invoke();
				return CmdState.True;
			}
			if (this.OnCmd_MinMax(cutValeur0, valuesCount))
			{
				return CmdState.True;
			}
			if (valuesCount == 1)
			{
				this.ExecuteOrClose();
				return CmdState.True;
			}
			return CmdState.Continue;
		}

		/// <summary>
		/// The following defaults only log that the program has no override and change nothing.
		/// </summary>
		public virtual void OnCmd_Exe()
		{
			Debug.Log("No implementation of OnCmd_Exe on: " + this.fenetre.nf_Traduit);
		}

		public virtual void OnCmd_Stop()
		{
			Debug.Log("No implementation of OnCmd_Stop on: " + this.fenetre.nf_Traduit);
		}

		public virtual void OnCmd_Reset()
		{
			Debug.Log("No implementation of OnCmd_Reset on: " + this.fenetre.nf_Traduit);
		}

		public virtual bool CanReceiveCrypto()
		{
			Debug.Log("No implementation of CanReceiveCrypto on: " + this.fenetre.nf_Traduit);
			return false;
		}

		public virtual void OnCryptoStart()
		{
			Debug.Log("No implementation of CryptoStart on: " + this.fenetre.nf_Traduit);
		}

		public virtual void OnCryptoCompleted()
		{
			Debug.Log("No implementation of CryptoComplete on: " + this.fenetre.nf_Traduit);
		}

		public virtual void OnCryptoCancelled()
		{
			Debug.Log("No implementation of CryptoCancelled on: " + this.fenetre.nf_Traduit);
		}

		public virtual void OnCallEnter()
		{
			Debug.Log("No implementation of OnCallEnter on: " + this.fenetre.nf_Traduit);
		}

		public virtual void SetRawImageTexture(RenderTexture _rt)
		{
			Debug.LogError("No implementation of SetRawImageTexture on: " + this.fenetre.nf_Traduit);
		}

		/// <summary>
		/// End of a sync asked through AskSyncInfoFrom, called once the sync window's animation completes;
		/// args carry what was synced. Programs that take synced data override it (PrgCostumeExtrapolator,
		/// PrgLyokoConnect). Written from those callers (helper progA).
		/// </summary>
		public virtual void Sync_InfoComplete(SyncInfoOrigin origin, params object[] args)
		{
			Debug.LogError("No implementation of Sync_InfoComplete for " + origin.ToString() + " on: " + this.fenetre.nf_Traduit);
		}

		public virtual void AskSyncInfoFrom(SyncInfoOrigin origin)
		{
			Debug.LogError(string.Concat(new string[]
			{
				"No implementation of OnSyncInfo for ",
				origin.ToString(),
				" on: ",
				this.fenetre.nf_Traduit
			}));
		}

		/// <summary>
		/// For the given console, clears the terminal's history and deletes every window directly,
		/// whatever its state.
		/// </summary>
		public static void CloseAll_ByShutdown(OSTarget _osTarget)
		{
			DebugLogList.LogWindows("closeAllWindows_byShutdown");
			for (int i = 0; i < ProgramsF.liste.Count; i++)
			{
				if (ProgramsF.liste[i].osTarget == _osTarget)
				{
					if (ProgramsF.liste[i].GetType() == typeof(PrgTerminal))
					{
						(ProgramsF.liste[i] as PrgTerminal).graph.ClearAllHistory();
					}
					ProgramsF.liste[i].fenetre.Suppression(true);
				}
			}
		}

		/// <summary>
		/// Overrides return false to keep a window through CloseAll_FromFenleren.
		/// </summary>
		public virtual bool CanCloseOnFenleren()
		{
			return true;
		}

		/// <summary>
		/// Starts at index 1, so the first registered program is never deleted. In Story mode
		/// nothing is deleted. The SC Kadikeon and terminal windows are then restored if minimized.
		/// </summary>
		public static void CloseAll_FromFenleren()
		{
			for (int i = 1; i < ProgramsF.liste.Count; i++)
			{
				if (ProgramsF.liste[i].CanCloseOnFenleren() && VarG.gameMode != GameMode.Story)
				{
					ProgramsF.liste[i].fenetre.Suppression(true);
				}
			}
			if (ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.SC).fenetre.IsMinimized())
			{
				ProgramsF.GetAByOS<PrgKadikeon>(OSTarget.SC).Maximiser(true);
			}
			if (ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).fenetre.IsMinimized())
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).Maximiser(true);
			}
		}

		/// <summary>
		/// Runs Execution, with messages, on every program except the five listed types, so any
		/// that lack installation or a connection report it.
		/// </summary>
		public static void ExecuteAll()
		{
			using (List<ProgramsF>.Enumerator enumerator = ProgramsF.liste.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ProgramsF progPrc = enumerator.Current;
					if (!(progPrc.GetType() == typeof(PrgCombat)) && !(progPrc.GetType() == typeof(PrgFirewall)) && !(progPrc.GetType() == typeof(PrgVirtualShell)) && !(progPrc.GetType() == typeof(PrgPictureViewer)) && !(progPrc.GetType() == typeof(PrgResolve)))
					{
						progPrc.Execution(true, false);
					}
				}
			}
		}

		/// <summary>
		/// Counts windows that are open or opening, stores the total, and refreshes the transfer
		/// bar's statistic when it exists.
		/// </summary>
		public static void UpdateTotalOpenedWindows()
		{
			int openCount = 0;
			using (List<ProgramsF>.Enumerator enumerator = ProgramsF.liste.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (enumerator.Current.IsOpen(false))
					{
						openCount++;
					}
				}
			}
			ProgramsF.totalWindowOpened = openCount;
			if (BarreTransfert.graph != null)
			{
				BarreTransfert.graph.UpdateOpenedWindowsStat();
			}
		}

		public static int GetTotalOpenedWindows()
		{
			return ProgramsF.totalWindowOpened;
		}

		/// <summary>
		/// Counts windows that are open, opening or closing whose type is exactly t; subclasses of
		/// t do not count.
		/// </summary>
		public static int GetTotalOpenedWindows_OfType(Type t)
		{
			int openCount = 0;
			using (List<ProgramsF>.Enumerator enumerator = ProgramsF.liste.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ProgramsF programsF = enumerator.Current;
					if ((programsF.IsOpen(false) || programsF.IsClosing()) && programsF.GetType() == t)
					{
						openCount++;
					}
				}
			}
			return openCount;
		}

		/// <summary>
		/// Only SC programs that are open or opening are considered. Com cards and navskid controls
		/// go to their own lists and are closed last; a virtual shell goes to the front of the
		/// queue; scanner cards are queued unless of the trans type; the excluded types are neither
		/// queued nor closed. Only the main queue is cleared here.
		/// </summary>
		public static void CloseAllByReboot()
		{
			Debug.Log("REBOOT/ CloseAllPRG");
			ProgramsF.reopenOnReboot.Clear();
			List<ProgramsF> comCardsAndNavskids = new List<ProgramsF>();
			foreach (ProgramsF programsF in ProgramsF.liste)
			{
				if (programsF.IsOpen(false) && programsF.osTarget == OSTarget.SC)
				{
					try
					{
						if (programsF is PrgCarthageCountdown)
						{
							Debug.Log("carthage countdown to reopen ADDED");
						}
						if (programsF is PrgComCarte)
						{
							PrgComCarte comCarte = (PrgComCarte)programsF;
							ProgramsF.reopenOnReboot_comCards.Add(comCarte.nom);
							comCardsAndNavskids.Add(programsF);
						}
						else if (programsF is PrgNavskidControl)
						{
							PrgNavskidControl navskidControl = (PrgNavskidControl)programsF;
							ProgramsF.reopenOnReboot_navskids.Add(navskidControl.wUUID);
							comCardsAndNavskids.Add(programsF);
						}
						else if (programsF is PrgVirtualShell)
						{
							PrgVirtualShell virtualShell = (PrgVirtualShell)programsF;
							ProgramsF.reopenOnReboot.Insert(0, virtualShell);
						}
						else if (programsF is PrgCarteScann)
						{
							if (((PrgCarteScann)programsF).carteType != CarteScannType.trans)
							{
								ProgramsF.reopenOnReboot.Add(programsF);
							}
						}
						else if (!(programsF is PrgScannerIndiv) && !(programsF is PrgVirtualCom) && !(programsF is PrgAssemblerStructure) && !(programsF is PrgAssemblerVehicle) && !(programsF is PrgAnomaly) && !(programsF is PrgVideoPlayer))
						{
							ProgramsF.reopenOnReboot.Add(programsF);
						}
					}
					catch
					{
						// A failure on one program is reported as critical info and the loop moves
						// on to the others.
						MSG.AffCriticalInfo("error on closing for reboot window " + programsF);
					}
				}
			}
			string reopenLog = "reopenOnReboot: ";
			foreach (ProgramsF programsF in ProgramsF.reopenOnReboot)
			{
				Debug.Log("REBOOT/ CloseDo = " + programsF);
				// Each queued window closes directly, without animation.
				programsF.CloseWin(true);
				reopenLog = reopenLog + programsF.GetFenetre_TranslatedName() + " > ";
			}
			foreach (ProgramsF programsF in comCardsAndNavskids)
			{
				Debug.Log("REBOOT/ CloseDo = " + programsF);
				programsF.CloseWin(true);
				reopenLog = reopenLog + programsF.GetFenetre_TranslatedName() + " > ";
			}
			Debug.Log(reopenLog);
		}

		public virtual void OnCompleteScannerIndiv()
		{
		}

		/// <summary>
		/// While borders are dragged or the other condition holds, the map's collider and 3D mouse
		/// are disabled and false is returned. Otherwise camera control is unlocked and both are
		/// re-enabled. GetCam3D must be overridden to return a camera, since the base returns null.
		/// </summary>
		public bool TryDisplayMapCursor(bool _dragBorders, bool otherCondition = false)
		{
			if (_dragBorders || otherCondition)
			{
				this.GetGraph().rawCollider.enabled = false;
				this.GetCam3D().SetMouseEnable(false);
				return false;
			}
			this.LockCamControl(false);
			this.GetGraph().rawCollider.enabled = true;
			this.GetCam3D().SetMouseEnable(true);
			return true;
		}

		public virtual Camera3D_Manager GetCam3D()
		{
			return null;
		}

		/// <summary>
		/// Only starts the timer; the reopening happens in later calls to Reboot_reOpenUpdate.
		/// </summary>
		public static void OpenAllByReboot()
		{
			T_reOpenAll.Start();
		}

		/// <summary>
		/// Pauses or resumes each program's main and extra sources, then mutes or unmutes windows
		/// globally. A program without a main source is logged and its extra sources are left as
		/// they are.
		/// </summary>
		public static void FreezeSounds(bool onOFF)
		{
			if (!ProgramsF.allPrgLoaded)
			{
				return;
			}
			DebugLogList.LogAudio("freeze programsf sounds " + onOFF.ToString());
			foreach (ProgramsF programsF in ProgramsF.liste)
			{
				if (programsF.audioSourceFenetre == null)
				{
					Debug.LogError(" _ ID : " + programsF.GetFenetre_OriginalName() + " hasn't audioSourceFenetre");
				}
				else
				{
					if (onOFF)
					{
						programsF.audioSourceFenetre.Pause();
						using (List<AudioSource>.Enumerator enumerator = programsF.instantiatedSources.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								AudioSource audioSource = enumerator.Current;
								if (audioSource != null)
								{
									audioSource.Pause();
								}
							}
							continue;
						}
					}
					programsF.audioSourceFenetre.UnPause();
					using (List<AudioSource>.Enumerator enumerator = programsF.instantiatedSources.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							AudioSource audioSource = enumerator.Current;
							if (audioSource != null)
							{
								audioSource.UnPause();
							}
						}
					}
				}
			}
			BanqueSonore.MuteFenetresOverallViaPause(onOFF);
		}

		/// <summary>
		/// Each time the timer reaches its interval, one item is handled: first the main queue,
		/// then com cards, then navskids, and the timer stops once all are empty. With a queue of
		/// [shell, A], one com card and no navskid, the reaches give shell, A, the com card, then a
		/// stop.
		/// </summary>
		public static void Reboot_reOpenUpdate()
		{
			if (ProgramsF.T_reOpenAll.IncrementReach())
			{
				if (ProgramsF.reopenOnReboot.Count >= 1)
				{
					// The LG memory window reopens only if a selection exists; otherwise it is
					// dropped from the queue.
					if (ProgramsF.reopenOnReboot[0] == ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC))
					{
						if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).LwSelected != null)
						{
							ProgramsF.reopenOnReboot[0].Execution(false, false);
						}
					}
					else if (ProgramsF.reopenOnReboot[0].GetType() == typeof(PrgVirtualShell))
					{
						PrgVirtualShell prgVirtualShell = ProgramsF.reopenOnReboot[0] as PrgVirtualShell;
						// A shell flagged before reboot reconnects quickly instead of reopening
						// normally, and the flag is reset so this happens only once.
						if (prgVirtualShell.reopenAsConnectedAfterReboot)
						{
							prgVirtualShell.TryFastConnexion(true);
							prgVirtualShell.reopenAsConnectedAfterReboot = false;
						}
						else
						{
							ProgramsF.reopenOnReboot[0].Execution(false, false);
						}
					}
					else if (ProgramsF.reopenOnReboot[0].GetType() == typeof(PrgInhibiteurs))
					{
						PrgInhibiteurs prgInhibiteurs = ProgramsF.reopenOnReboot[0] as PrgInhibiteurs;
						// The inhibitors window reopens on the tower saved before the reboot.
						prgInhibiteurs.SetTowerAndExecute(prgInhibiteurs.rebootTowerSave);
					}
					else
					{
						ProgramsF.reopenOnReboot[0].Execution(false, false);
					}
					ProgramsF.reopenOnReboot.RemoveAt(0);
				}
				else
				{
					ProgramsF.reopenOnReboot.Clear();
					if (ProgramsF.reopenOnReboot_comCards.Count >= 1)
					{
						PrgComCarte.OpenFor(ProgramsF.reopenOnReboot_comCards[0], false);
						ProgramsF.reopenOnReboot_comCards.RemoveAt(0);
					}
					else
					{
						ProgramsF.reopenOnReboot_comCards.Clear();
						if (ProgramsF.reopenOnReboot_navskids.Count >= 1)
						{
							ProgramsF.GetBywUUID(ProgramsF.reopenOnReboot_navskids[0]).Execution(false, false);
							ProgramsF.reopenOnReboot_navskids.RemoveAt(0);
						}
						else
						{
							ProgramsF.reopenOnReboot_navskids.Clear();
							ProgramsF.T_reOpenAll.Stop();
						}
					}
				}
			}
			// Runs on every call, reached or not, so the reboot window stays in front of the
			// reopening windows.
			if (ProgramsF.GetAByOS<PrgReboot>(OSTarget.SC).IsVisible())
			{
				ProgramsF.GetAByOS<PrgReboot>(OSTarget.SC).PushFront(false);
			}
		}

		public virtual void OnCutsceneStarts()
		{
		}

		/// <summary>
		/// Stops the timer and clears only the main queue; the com card and navskid lists stay.
		/// </summary>
		public static void RazTimerReOpen()
		{
			ProgramsF.T_reOpenAll.Stop();
			ProgramsF.reopenOnReboot.Clear();
		}

		/// <summary>
		/// Builds one "name=x,y" line per window, with the "Fenetre_" prefix removed and the local
		/// position rounded. Each line is prepended, so the output runs in reverse registry order.
		/// A window named "Fenetre_terminal" at (12.4, -30.6) gives "terminal=12,-31".
		/// </summary>
		public static string GetListOfWindowPositions()
		{
			string positions = "";
			foreach (ProgramsF programsF in ProgramsF.liste)
			{
				if (programsF != null && programsF.fenetre != null)
				{
					positions = programsF.fenetre.gameObject.name.Replace("Fenetre_", "") + "=" + Mathf.Round(programsF.fenetre.GetComponent<RectTransform>().localPosition.x).ToString() + "," + Mathf.Round(programsF.fenetre.GetComponent<RectTransform>().localPosition.y).ToString() + "\n" + positions;
				}
			}
			return positions;
		}

		/// <summary>
		/// Closes, with animation, every program that needs the Lyoko connection except the SC
		/// terminal.
		/// </summary>
		public static void CloseByLyokoDeconnexion()
		{
			foreach (ProgramsF programsF in ProgramsF.liste)
			{
				if (programsF != ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC) && programsF.needLyokoConnect)
				{
					if (VarG.gameMode == GameMode.Story)
					{
						programsF.CloseWin(false);
					}
					else
					{
						programsF.CloseWin(false);
					}
				}
			}
		}

		/// <summary>
		/// Returns the registry itself, not a copy, so changes by the caller affect every static
		/// method here.
		/// </summary>
		public static List<ProgramsF> GetListForLoadSave()
		{
			return ProgramsF.liste;
		}

		/// <summary>
		/// Handles only openWindow and closeWindow; any other cutscene event is ignored.
		/// </summary>
		public void Do_OsEvent(Cutscenes.OsEventType osEvent, bool direct)
		{
			if (osEvent == Cutscenes.OsEventType.openWindow)
			{
				this.OpenWin(false, direct);
				return;
			}
			if (osEvent != Cutscenes.OsEventType.closeWindow)
			{
				return;
			}
			this.CloseWin(direct);
		}

		/// <summary>
		/// Each getter below returns a neutral value ("", -1, none, zero) when the program has no
		/// window yet.
		/// </summary>
		public string GetFenetre_OriginalName()
		{
			if (this.fenetre != null)
			{
				return this.fenetre.nf.ToString();
			}
			return "";
		}

		public string GetFenetre_TranslatedName()
		{
			if (this.fenetre != null)
			{
				return this.fenetre.nf_Traduit;
			}
			return "";
		}

		public int GetFenetreId()
		{
			if (this.fenetre != null)
			{
				return this.fenetre.idFenetre;
			}
			return -1;
		}

		public ProgramConfigName GetFenetreConfig()
		{
			if (this.fenetre != null)
			{
				return this.fenetre.nf;
			}
			return ProgramConfigName.none;
		}

		public Vector3 GetFenetrePos()
		{
			if (this.fenetre != null)
			{
				return this.fenetre.transform.position;
			}
			return Vector3.zero;
		}

		public Vector2 GetFenetreAnchorPos()
		{
			if (this.fenetre != null)
			{
				return this.fenetre.GetComponent<RectTransform>().anchoredPosition;
			}
			return Vector2.zero;
		}

		/// <summary>
		/// True on SC, or on LP while the LP console is branched to SC.
		/// </summary>
		public static bool IsUsingScOrBranchedLp()
		{
			return RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC || (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.LP && RealWorld.PupitreLp.instance.branchedToSc);
		}

		public static bool CheckInstall<T>(OSTarget osOrigin)
		{
			return !(RealWorld.Pupitre.GetCurrentlyUsed() == null) && (RealWorld.Pupitre.GetCurrentlyUsedOS() != osOrigin ? RealWorld.Pupitre.GetCurrentlyUsed().GetProgramFRP<T>().installed : (ProgramsF.GetAByOS<T>(osOrigin) as ProgramsF).installed);
		}

		public static bool UseRemoteCheckOrigin<T>(OSTarget osOrigin)
		{
			if (RealWorld.Pupitre.GetCurrentlyUsedOS() != osOrigin && !RealWorld.Pupitre.GetCurrentlyUsed().GetProgramFRP<T>().installed)
			{
				Debug.Log("PROGRAM REMOTE NOT INSTALLED ON " + RealWorld.Pupitre.GetCurrentlyUsedOS().ToString());
				return false;
			}
			ProgramsF programsF = ProgramsF.GetAByOS<T>(osOrigin) as ProgramsF;
			if (programsF != null && !programsF.installed)
			{
				Debug.Log(programsF.GetFenetre_OriginalName() + " NOT INSTALLED ON SC (needed also for remote)");
				return false;
			}
			if (RealWorld.Pupitre.GetCurrentlyUsedOS() != osOrigin && RealWorld.Pupitre.GetByOS(osOrigin).GetStatus() != RealWorld.BootStatus.booted)
			{
                MSG.AffSentence_OnCurrent("osOriginForRemoteNotBooted", MSGcolor.red);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Empties the registry, the battle registry and the reboot queues, and clears the static
		/// references so nothing from the previous session stays reachable.
		/// </summary>
		public static void RazAllPrg_FromRestart()
		{
			ProgramsF.liste.Clear();
			Programs.PrgCombat.liste.Clear(); // the battles' own registry, whose index picks each fight's render textures
			ProgramsF.lastAf = null;
			ProgramsF.latestWindowOpened = null;
			ProgramsF.previousF = null;
			ProgramsF.reopenOnReboot.Clear();
			ProgramsF.reopenOnReboot_comCards.Clear();
			ProgramsF.reopenOnReboot_navskids.Clear();
			ProgramsF.firstLoadReady = false;
			// The removed programs let go of what they registered in the bridge.
			ProgramsBridge.terminalExecuteOrCloseSC = null; ProgramsBridge.terminalCallFShortcutSC = null; ProgramsBridge.webBrowserExecuteSC = null;
			ProgramsBridge.scannersIsSelected = null; ProgramsBridge.scannersSelectionner = null; ProgramsBridge.scannersDeselectionner = null; ProgramsBridge.scannersIsOpen = null;
			ProgramsBridge.vmapScView = null; ProgramsBridge.vmapOnChipChange = null; ProgramsBridge.vmapUpdateChipStates = null; ProgramsBridge.transitionOnEndAnimScan = null;
			ProgramsBridge.gmapAutobusPathLength = null; ProgramsBridge.gmapAutobusPointAtDistance = null; ProgramsBridge.gmapSetAutobusItemPosition = null; ProgramsBridge.combatOnQualityChange = null;
			ProgramsBridge.carthageTransporterLandingSC = null; ProgramsBridge.carthageTransporterDepartureSC = null; ProgramsBridge.virtualComClosestAudioSourceFenetre = null;
			ProgramsBridge.folderExecutionMultiple = null; ProgramsBridge.fcontentLinkOsTarget = null;
		}

		public virtual void Load_Param_FromSavegame(Save.ProgramsFData data)
		{
		}

		public virtual void Load_Param_FromSavegame_PRE_OPEN(Save.ProgramsFData data)
		{
		}

		/// <summary>
		/// Restores the Lyoko connection programs first, then the virtual shells, then every other
		/// program. Entries handled in the first two passes are removed from data.prgSubData, so
		/// the save object is changed by loading. Those loops run backwards so removing entries
		/// does not skip any. Entries whose wUUID matches no program are skipped.
		/// </summary>
		public static void LoadFromSavegame(Save.ProgramsFData data)
		{
			if (data == null)
			{
				return;
			}
			PrgScStatus.confirmCalibrationRequired = data.confirmCalibrationRequired;
			for (int i = data.prgSubData.Count - 1; i >= 0; i--)
			{
				ProgramsF programsF = ProgramsF.GetBywUUID(data.prgSubData[i].wUUID);
				if (programsF != null && programsF.GetType() == typeof(PrgConnexionLyoko))
				{
					programsF.LoadPrgSave(data.prgSubData[i], data);
					data.prgSubData.Remove(data.prgSubData[i]);
				}
			}
			for (int j = data.prgSubData.Count - 1; j >= 0; j--)
			{
				ProgramsF programsF = ProgramsF.GetBywUUID(data.prgSubData[j].wUUID);
				if (programsF != null && programsF.GetType() == typeof(PrgVirtualShell))
				{
					programsF.LoadPrgSave(data.prgSubData[j], data);
					data.prgSubData.Remove(data.prgSubData[j]);
				}
			}
			foreach (Save.PrgSubData prgSubData in data.prgSubData)
			{
				ProgramsF programsF = ProgramsF.GetBywUUID(prgSubData.wUUID);
				if (programsF != null)
				{
					programsF.LoadPrgSave(prgSubData, data);
				}
			}
			if (data.autoSuperscanEnabled)
			{
				foreach (RealWorld.Pupitre pupitre in RealWorld.Pupitre.liste)
				{
					if (pupitre.GetStatus() == RealWorld.BootStatus.booted)
					{
						// Auto superscan is set up only on consoles already booted.
						PrgSuperscan.SetupAutoScan(true, false, pupitre.infos.osTarget);
					}
				}
			}
			VideoPlayer3D.Instance.Load_Param_FromSavegame(data);
			VirtualWorld.VmapCam.instance.LoadFromSavegame(data.camVmap);
			// When the SC virtual map shows a network territory and the skidbladnir has a guide,
			// the map camera follows the guide.
			if (ProgramsF.GetA_SC<PrgVMap>().IsOpen(false) && ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire != null && ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire.tType == VirtualWorld.TerritoireType.reseau && VarG.skidbladnir.GetGuide() != null)
			{
				VirtualWorld.VmapCam.instance.rtsCam.Follow(VarG.skidbladnir.GetGuide().transform, true);
			}
			GlobalMap3D.instance.LoadFromSavegame(data.camGmap);
			NetHack3D.instance.LoadFromSavegame(data.camNetHack, data);
		}

		/// <summary>
		/// Restores install state through the route allowed for this program, then reduced size,
		/// open state, position and step. PRE_OPEN loading runs before the window opens and the
		/// general parameter loading runs after it.
		/// </summary>
		public void LoadPrgSave(Save.PrgSubData sD, Save.ProgramsFData data)
		{
			if (sD.installed)
			{
				if (this.CanInstallThroughRemote())
				{
					this.InstallThroughRemote();
				}
				else
				{
					// Install acts only on an uninstalled program, so restoring an already
					// installed one changes nothing.
					this.Install(true);
				}
			}
			else if (this.CanUninstallThroughRemote())
			{
				this.UninstallThroughRemote();
			}
			else
			{
				this.Uninstall(true);
			}
			if (sD.tailleReduite)
			{
				ProgramsF.GetBywUUID(sD.wUUID).fenetre.LoadTailleReduite();
			}
			// The Taldalor bubble stays closed unless Taldalor is virtualized, and its position and
			// parameters are then not restored.
			if (ProgramsF.GetBywUUID(sD.wUUID).GetType() == typeof(PrgBubbleTaldalor) && !VarG.taldalor.IsVirt())
			{
				this.CloseWin(true);
				return;
			}
			this.Load_Param_FromSavegame_PRE_OPEN(data);
			if (ProgramsF.GetBywUUID(sD.wUUID).GetType() != typeof(PrgVirtualShell))
			{
				// Virtual shells skip this because their open state is handled through their own
				// reconnection. Values 0 and 2 open directly, 1 opens and then closes with
				// animation, and any other value closes directly when it equals Closed.
				switch (sD.ocs)
				{
				case 0:
				case 2:
					this.OpenWin(true, true);
					break;
				case 1:
					this.OpenWin(true, true);
					this.CloseWin(false);
					break;
				default:
					if ((OpenCloseStatus)sD.ocs == OpenCloseStatus.Closed)
					{
						this.CloseWin(true);
					}
					break;
				}
			}
			// Position is applied after opening so the restored coordinates win over any placement
			// done on open.
			this.fenetre.GetComponent<RectTransform>().anchoredPosition = sD.anchorPos;
			etape = sD.etape;
			Load_Param_FromSavegame(data);
		}

	}
}
