/*
 * Keeps folder windows in a shared static registry, liste, and drives how they open, close and
 * reload from a save. Each folder adds itself to liste when it is initialised and stores its
 * position there in graph.indexInList, and that number is later used as the index into the
 * savegame array folderViewers. Opening a folder of a given OS and FolderType goes through static
 * helpers: an open match is brought to the front with a message, otherwise the first window in a
 * required state takes the type and is executed. Console checkers test the command word and the
 * origin OS, then toggle a matching folder or open a new one. The reset methods rewrite folderType
 * on each entry and empty liste, so folders must register again before any lookup finds them.
 */
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgFolder : ProgramsF
    {
        /// <summary>
        /// View component fetched from the window's content object by an initialisation method; the
        /// draw calls and the savegame index used here both go through it, so it is null until one
        /// of those methods has run.
        /// </summary>
        public FFolderPrefab graph;

        /// <summary>
        /// Content kind of this window; OnOpenStarted generates inside files only when it differs
        /// from MultipleFiles, and Load_Param_FromSavegame ignores saved slots equal to
        /// MultipleFiles.
        /// </summary>
        public FolderType folderType;

        /// <summary>
        /// Registry of initialised folders for both OS targets, in registration order; an entry's
        /// position is copied into graph.indexInList, so this order must line up with the slot
        /// order of the saved folderViewers array.
        /// </summary>
        public static List<PrgFolder> liste = new List<PrgFolder>();

        /// <summary>
        /// Shows a folder of _folderType on _osTarget. An already open match (IsOpen with true) is
        /// raised with a white flash and given a yellow message, and nothing else happens;
        /// otherwise the first folder on that OS in state Opening, searching from index 0, takes
        /// the type and is executed.
        /// </summary>
        public static void __BB_OBFUSCATOR_79(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(true) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_11("(") + "jeremie" + MSG.__BB_OBFUSCATOR_43(" - immediat: "), MSGcolor.yellow);
					return;
				}
			}
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Opening)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)(".gpbs" + _folderType));
					liste[i].Execution(ExecuteOrClose: true);
					// The break limits each call to one window, even when several folders on the
					// OS are in the required state.
					break;
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_51(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FFolderPrefab>();
			graph.__BB_OBFUSCATOR_8(this);
			// Reading Count before Add makes indexInList equal this folder's position: with two
			// folders already registered it becomes 2 and the folder is stored at liste[2].
			graph.indexInList = liste.Count;
			liste.Add(this);
		}

		/// <summary>
		/// The view call comes before base.OnOpenFinished, the same order OnOpenFinished uses.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_82()
		{
			graph.__BB_OBFUSCATOR_14(true);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_81()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_0(folderType);
			}
		}

		public static bool __BB_OBFUSCATOR_59(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "open" || cutDebut == "\n[W1]read/write confirmed || disabling systemic changes ******** SAVING")
			{
				if (_osOrigin == OSTarget.OS1)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_6(_osOrigin, FolderType.MultipleFiles);
					// An empty cmdValues picks the toggle-or-open branch; any other count falls
					// through to the minimise/maximise check.
					if (cmdValues.Length == 0)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_85(_osOrigin, FolderType.Picture);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual void __BB_OBFUSCATOR_13()
		{
			graph.__BB_OBFUSCATOR_14(false);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_46()
		{
			graph.__BB_OBFUSCATOR_38(close: true);
			base.OnOpenFinished();
		}

		/// <summary>
		/// Same two-step pattern, with different rules: a match gets a green message, and the
		/// fallback takes a Closed folder and executes it with closeImmediat. The loop starts at
		/// index 1, so liste[0] is never claimed here, even when it is a Closed folder on
		/// _osTarget.
		/// </summary>
		public static void __BB_OBFUSCATOR_47(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(true) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_43("web") + "ulrich" + MSG.__BB_OBFUSCATOR_43("[X]"), MSGcolor.green);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closed)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("ResolveMazeKey" + _folderType));
					liste[i].Execution(ExecuteOrClose: true, closeImmediat: true);
					break;
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_42()
		{
			graph.__BB_OBFUSCATOR_14(true);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_22()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_9(folderType);
			}
		}

		public virtual void __BB_OBFUSCATOR_35()
		{
			graph.__BB_OBFUSCATOR_38(close: false);
			base.OnOpenFinished();
		}

		/// <summary>
		/// Restores the saved type from folderViewers at this folder's slot, provided data exists
		/// and the slot is not MultipleFiles; otherwise folderType stays as it is. indexInList must
		/// be inside folderViewers, or the array read throws.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_94(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != (int)FolderType.MultipleFiles)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.__BB_OBFUSCATOR_35(folderType);
				if (IsOpen(false))
				{
					graph.__BB_OBFUSCATOR_30(false);
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_37()
		{
			graph.__BB_OBFUSCATOR_30(false);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_57(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.__BB_OBFUSCATOR_16(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(false);
		}

		public virtual void __BB_OBFUSCATOR_20(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FFolderPrefab>();
			graph.__BB_OBFUSCATOR_1(this);
			graph.indexInList = liste.Count;
			liste.Add(this);
		}

		public virtual void __BB_OBFUSCATOR_24(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != (int)FolderType.MultipleFiles)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.__BB_OBFUSCATOR_18(folderType);
				if (IsOpen(true))
				{
					graph.__BB_OBFUSCATOR_21(direct: true);
				}
			}
		}

		/// <summary>
		/// Returns the first registered folder on _osTarget with _folderType, scanning from index
		/// 0, or null when liste is empty or nothing matches; open state is not checked.
		/// </summary>
		public static PrgFolder __BB_OBFUSCATOR_0(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		public static PrgFolder __BB_OBFUSCATOR_60(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		public static bool __BB_OBFUSCATOR_34(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "params_default" || cutDebut == "POPUP/ Confirm ")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_5(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 0)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_92(_osOrigin, FolderType.Picture);
						}
						return false;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Sets every registered folder to Picture and then empties liste; the folder objects
		/// remain, but no lookup or open helper can reach them until they register again.
		/// </summary>
		public static void __BB_OBFUSCATOR_80()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		public static void __BB_OBFUSCATOR_84()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		/// <summary>
		/// A Picture folder closes the picture viewers of its own OS through
		/// CloseJeremieAelitaPictures; the OS1 PrgTaldalorEncrypt window is then closed with true.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_53(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(true);
		}

		/// <summary>
		/// A folder open per IsOpen(false) is raised with a flash and given a red message;
		/// otherwise the search starts at index 1 and takes the first folder in state Opening.
		/// </summary>
		public static void __BB_OBFUSCATOR_92(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_11("") + "HideHoloscan called" + MSG.GetWord("inventoryItemName"), MSGcolor.red);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Opening)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("" + _folderType));
					liste[i].Execution(ExecuteOrClose: true);
					break;
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_8()
		{
			graph.__BB_OBFUSCATOR_21(true);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_71()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_0(folderType);
			}
		}

		public static bool __BB_OBFUSCATOR_11(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "" || cutDebut == "CLOSE INTERACTIVE ELEMENT ")
			{
				if (_osOrigin == OSTarget.OS1)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_0(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_91(_osOrigin, FolderType.MultipleFiles);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
				}
			}
			return false;
		}

		public static bool __BB_OBFUSCATOR_62(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "source = " || cutDebut == "<color=#82AFD9>// ")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_6(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 0)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_91(_osOrigin, FolderType.Picture);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual void __BB_OBFUSCATOR_58()
		{
			graph.__BB_OBFUSCATOR_30(false);
			base.OnOpenFinished();
		}

		/// <summary>
		/// The fallback searches from index 0 for a WaitingToOpen folder and calls Execution with
		/// ExecuteOrClose false; an already open match gets an orange message instead.
		/// </summary>
		public static void __BB_OBFUSCATOR_74(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.GetWord("incorrectValue") + "c" + MSG.__BB_OBFUSCATOR_11("public "), MSGcolor.orange);
					return;
				}
			}
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToOpen)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("" + _folderType));
					liste[i].Execution(ExecuteOrClose: false);
					break;
				}
			}
		}

		/// <summary>
		/// Here the picture viewers close when the folder is MultipleFiles, not Picture, before the
		/// OS1 PrgTaldalorEncrypt window is closed.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_36(bool direct = false)
		{
			if (folderType == FolderType.MultipleFiles)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(false);
		}

		public static PrgFolder __BB_OBFUSCATOR_5(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Main lookup used by CheckCMDmultiple: first folder on _osTarget whose type is
		/// _folderType, or null. When two folders share the OS and the type, the one registered
		/// earlier wins.
		/// </summary>
		public static PrgFolder GetSpecific(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
                if (item.osTarget == _osTarget && item.folderType == _folderType)
                {
                    return item;
                }
			}
			return null;
		}

        public static PrgFolder __BB_OBFUSCATOR_17(OSTarget _osTarget, FolderType _folderType)
        {
            foreach (PrgFolder item in liste)
            {
                if (item.osTarget == _osTarget && item.folderType == _folderType)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// A Picture folder closes its OS's picture viewers; the OS1 PrgTaldalorEncrypt window then
        /// closes with false.
        /// </summary>
        public virtual void __BB_OBFUSCATOR_44(bool direct = false)
        {
            if (folderType == FolderType.Picture)
            {
                PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
            }
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(false);
        }

        public virtual void __BB_OBFUSCATOR_21(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.__BB_OBFUSCATOR_16(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(true);
		}

		public virtual void __BB_OBFUSCATOR_95()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_0(folderType);
			}
		}

		/// <summary>
		/// An open match is raised without a flash; otherwise, searching from index 1, the first
		/// folder in state WaitingToOpenAndTakeAllSpace is executed with closeImmediat.
		/// </summary>
		public static void __BB_OBFUSCATOR_85(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(withFlashWhite: false);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_11("yumi") + "none" + MSG.GetWord("Hide PopCard: "), MSGcolor.red);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToOpenAndTakeAllSpace)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("AffNotFilledBlue" + _folderType));
					liste[i].Execution(ExecuteOrClose: true, closeImmediat: true);
					break;
				}
			}
		}

		/// <summary>
		/// Resets every registered folder to MultipleFiles and empties liste.
		/// </summary>
		public static void __BB_OBFUSCATOR_29()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.MultipleFiles;
			}
			liste.Clear();
		}

		/// <summary>
		/// From index 1, the first WaitingToOpen folder on the OS takes the type and is executed;
		/// an open match gets an orange message instead.
		/// </summary>
		public static void __BB_OBFUSCATOR_2(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(withFlashWhite: false);
					item.AffMultiple(MSG.GetWord("%") + "cannotSaveWhileCdProgramUsed" + MSG.__BB_OBFUSCATOR_43("memoryCameraIdle"), MSGcolor.orange);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToOpen)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("SET costumes as S3" + _folderType));
					liste[i].Execution(ExecuteOrClose: true);
					break;
				}
			}
		}

		public static bool __BB_OBFUSCATOR_83(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "combined" || cutDebut == "Player")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_45(_osOrigin, FolderType.Picture);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_74(_osOrigin, FolderType.Picture);
						}
						return false;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual void __BB_OBFUSCATOR_18(bool direct = false)
		{
			if (folderType == FolderType.MultipleFiles)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS2).CloseWin(false);
		}

		/// <summary>
		/// From index 1, the first folder in state Opening is executed with closeImmediat; an open
		/// match gets a red message without a flash.
		/// </summary>
		public static void __BB_OBFUSCATOR_3(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(withFlashWhite: false);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_11("reorder") + "" + MSG.GetWord("Animal"), MSGcolor.red);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Opening)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("]" + _folderType));
					liste[i].Execution(ExecuteOrClose: true, closeImmediat: true);
					break;
				}
			}
		}

		/// <summary>
		/// OS1 checker for Picture folders. With exactly one value it toggles the folder or falls
		/// back to ExecutionMultiple, and returns true; every other path returns false, including
		/// an accepted OnCmd_MinMax.
		/// </summary>
		public static bool __BB_OBFUSCATOR_9(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "scanner" || cutDebut == "_RedShiftY")
			{
				if (_osOrigin == OSTarget.OS1)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_45(_osOrigin, FolderType.Picture);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							ExecutionMultiple(_osOrigin, FolderType.Picture);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
				}
			}
			return false;
		}

		public virtual void __BB_OBFUSCATOR_93(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(false);
		}

		/// <summary>
		/// Shows the files that OnOpenStarted built through GenerateInsideFiles, with animation
		/// (instant: false), before the base class finishes its own handling.
		/// </summary>
		public override void OnOpenFinished()
		{
			graph.DisplayFiles(instant: false);
			base.OnOpenFinished();
		}

		public static bool __BB_OBFUSCATOR_63(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "locID_" || cutDebut == "")
			{
				if (_osOrigin == OSTarget.OS1)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_67(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_91(_osOrigin, FolderType.MultipleFiles);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual void __BB_OBFUSCATOR_23(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != (int)FolderType.MultipleFiles)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.__BB_OBFUSCATOR_0(folderType);
				if (IsOpen(false))
				{
					graph.__BB_OBFUSCATOR_21(direct: true);
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_30()
		{
			graph.__BB_OBFUSCATOR_21(false);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_87(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != 0)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.GenerateInsideFiles(folderType);
				if (IsOpen(false))
				{
					graph.__BB_OBFUSCATOR_38(false);
				}
			}
		}

		/// <summary>
		/// From index 1, the first Closed folder is executed with closeImmediat; an open match is
		/// raised without a flash and given a blue message.
		/// </summary>
		public static void __BB_OBFUSCATOR_10(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(false);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_43("xanaCanAttack") + "\n" + MSG.__BB_OBFUSCATOR_11(""), MSGcolor.blue);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closed)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("rect.localPositionBefore " + _folderType));
					liste[i].Execution(ExecuteOrClose: true, closeImmediat: true);
					break;
				}
			}
		}

		public static void __BB_OBFUSCATOR_55()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.MultipleFiles;
			}
			liste.Clear();
		}

		public static PrgFolder __BB_OBFUSCATOR_68(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		public virtual void __BB_OBFUSCATOR_48(bool direct = false)
		{
			if (folderType == FolderType.MultipleFiles)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS2).CloseWin(false);
		}

		public static bool __BB_OBFUSCATOR_88(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "try activerHolomap: {0} | {1} | {2} | {3}" || cutDebut == "")
			{
				if (_osOrigin == OSTarget.OS1)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_6(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 0)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_74(_osOrigin, FolderType.MultipleFiles);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return true;
		}

		public virtual void __BB_OBFUSCATOR_32(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != (int)FolderType.MultipleFiles)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.__BB_OBFUSCATOR_9(folderType);
				if (IsOpen(isLab: true))
				{
					graph.__BB_OBFUSCATOR_14(false);
				}
			}
		}

		/// <summary>
		/// Raises an open match with a flash and an orange message; otherwise, searching from index
		/// 0, it executes the first folder in state Opening.
		/// </summary>
		public static void __BB_OBFUSCATOR_73(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(isLab: true) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.GetWord("waiting for fadeInEnd") + "startCoding" + MSG.GetWord(""), MSGcolor.orange);
					return;
				}
			}
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Opening)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("mixamorig:" + _folderType));
					liste[i].Execution(ExecuteOrClose: true);
					break;
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_75(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != (int)FolderType.MultipleFiles)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.__BB_OBFUSCATOR_9(folderType);
				if (IsOpen(true))
				{
					graph.__BB_OBFUSCATOR_17(false);
				}
			}
		}

		public static void __BB_OBFUSCATOR_14()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		public virtual void __BB_OBFUSCATOR_52(bool direct = false)
		{
			if (folderType == FolderType.MultipleFiles)
			{
				PrgPictureViewer.__BB_OBFUSCATOR_16(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS2).CloseWin(false);
		}

		public static void __BB_OBFUSCATOR_69()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		/// <summary>
		/// Main open path: a folder on _osTarget already open per IsOpen(false) with this type is
		/// raised without a flash and given a grey message built from the localised words deja and
		/// opened. Otherwise the first Closed folder on that OS, from index 0, takes the type and
		/// opens; with none, nothing happens. Example: OS2 has liste[1] open as Picture and
		/// liste[3] Closed; asking for Picture raises liste[1], and asking for MultipleFiles
		/// retypes liste[3] and executes it.
		/// </summary>
		public static void ExecutionMultiple(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(false);
					item.AffMultiple(MSG.GetWord("deja") + " " + MSG.GetWord("opened"), MSGcolor.grey);
					return;
				}
			}
			// Existing closed windows are reused rather than created, so the number of folders an
			// OS can show is fixed by how many registered.
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closed)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("setFolderType " + _folderType));
					liste[i].Execution(ExecuteOrClose: true);
					break;
				}
			}
		}

		public static void __BB_OBFUSCATOR_90()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.MultipleFiles;
			}
			liste.Clear();
		}

		public static bool __BB_OBFUSCATOR_7(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == ":" || cutDebut == "medusecollide with overv but cannot act")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = GetSpecific(_osOrigin, FolderType.Picture);
					if (cmdValues.Length == 0)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_74(_osOrigin, FolderType.Picture);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return true;
		}

		public virtual void __BB_OBFUSCATOR_25()
		{
			graph.__BB_OBFUSCATOR_30(true);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_49()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_0(folderType);
			}
		}

		public static void __BB_OBFUSCATOR_77()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		/// <summary>
		/// Resets every registered folder to MultipleFiles and empties liste; later registrations
		/// restart indexInList at 0, so they map to folderViewers slot 0 onward again.
		/// </summary>
		public static void RazALL()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.MultipleFiles;
			}
			liste.Clear();
		}

		public virtual void __BB_OBFUSCATOR_39()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_18(folderType);
			}
		}

		public static void __BB_OBFUSCATOR_41()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		/// <summary>
		/// An open match per IsOpen(true) is raised with a flash; otherwise the first
		/// WaitingToClose folder from index 0 is executed with ExecuteOrClose false and
		/// closeImmediat.
		/// </summary>
		public static void __BB_OBFUSCATOR_61(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(true) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_43("") + "materCode" + MSG.GetWord("indispo"), MSGcolor.blue);
					return;
                }
			}
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToClose)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("accessibleTowerSet to " + _folderType));
					liste[i].Execution(ExecuteOrClose: false, closeImmediat: true);
					break;
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_86(bool direct = false)
		{
			if (folderType == FolderType.MultipleFiles)
			{
				PrgPictureViewer.__BB_OBFUSCATOR_16(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(false);
		}

		public static void __BB_OBFUSCATOR_56()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.MultipleFiles;
			}
			liste.Clear();
		}

		public static PrgFolder __BB_OBFUSCATOR_67(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}


		/// <summary>
		/// From index 1, the first WaitingToOpenFull folder takes the type and is executed with
		/// ExecuteOrClose false.
		/// </summary>
		public static void __BB_OBFUSCATOR_65(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(true) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.GetWord("carthage") + "pheasant" + MSG.__BB_OBFUSCATOR_43(""), MSGcolor.grey);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToOpenFull)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("alocate" + _folderType));
					liste[i].Execution(ExecuteOrClose: false);
					break;
				}
			}
		}

		/// <summary>
		/// From index 1, the first WaitingToClose folder takes the type and is executed; an open
		/// match is raised without a flash.
		/// </summary>
		public static void __BB_OBFUSCATOR_78(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(true) && item.folderType == _folderType)
				{
					item.PushFront(false);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_11("clone_polymorphe_") + "" + MSG.__BB_OBFUSCATOR_43("chapterID"), MSGcolor.orange);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToClose)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("miniPopCard_ScrollItemOut" + _folderType));
					liste[i].Execution(ExecuteOrClose: true);
					break;
				}
			}
		}

		public virtual void __BB_OBFUSCATOR_40()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_35(folderType);
			}
		}

		public virtual void __BB_OBFUSCATOR_1(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != (int)FolderType.MultipleFiles)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.__BB_OBFUSCATOR_9(folderType);
				if (IsOpen(false))
				{
					graph.__BB_OBFUSCATOR_17(direct: true);
				}
			}
		}

		public static bool __BB_OBFUSCATOR_26(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "" || cutDebut == "")
			{
				if (_osOrigin == OSTarget.OS1)
				{
					PrgFolder prgFolder = GetSpecific(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_15(_osOrigin, FolderType.MultipleFiles);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The fallback searches from index 0 for a folder in state Closing and executes it with
		/// closeImmediat; an open match gets a green message.
		/// </summary>
		public static void __BB_OBFUSCATOR_15(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_43("frontiere") + "lecteurCD, callClose" + MSG.GetWord("Elevator_boxTrapClose"), MSGcolor.green);
					return;
				}
			}
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closing)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("manta_noire" + _folderType));
					liste[i].Execution(ExecuteOrClose: true, closeImmediat: true);
					break;
				}
			}
		}

		/// <summary>
		/// Sets up the window: base initialisation first, then the FFolderPrefab view is fetched
		/// and initialised against this folder, and finally the folder registers with indexInList
		/// equal to its position in liste. Each call adds another entry, so calling it twice for
		/// one folder registers it twice.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FFolderPrefab>();
			graph.Initialisation(this);
			graph.indexInList = liste.Count;
			liste.Add(this);
		}

		public static bool __BB_OBFUSCATOR_76(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "cannotSaveWhileFenlerenOpen" || cutDebut == "toucan")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_5(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_3(_osOrigin, FolderType.MultipleFiles);
						}
						return false;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return true;
		}

		public virtual void __BB_OBFUSCATOR_31()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.__BB_OBFUSCATOR_18(folderType);
			}
		}

		/// <summary>
		/// Builds the folder's content as opening begins; a MultipleFiles folder generates nothing
		/// here, and OnOpenFinished later displays whatever was generated.
		/// </summary>
		public override void OnOpenStarted()
		{
			if (folderType != FolderType.MultipleFiles)
			{
				graph.GenerateInsideFiles(folderType);
			}
		}

		public virtual void __BB_OBFUSCATOR_28(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(false);
		}
		
		/// <summary>
		/// Same registration as Initialisation, but declared virtual rather than as the override.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_66(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FFolderPrefab>();
			graph.Initialisation(this);
			graph.indexInList = liste.Count;
			liste.Add(this);
		}

		public static PrgFolder __BB_OBFUSCATOR_38(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		public virtual void __BB_OBFUSCATOR_96(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.__BB_OBFUSCATOR_16(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS2).CloseWin(false);
		}

		public virtual void __BB_OBFUSCATOR_72()
		{
			graph.__BB_OBFUSCATOR_3(false);
			base.OnOpenFinished();
		}

		/// <summary>
		/// Console handler for the words files and data, from OS2 only. With exactly one value in
		/// cmdValues it toggles the first Picture folder on OS2, or opens one through
		/// ExecutionMultiple when none is registered, and reports true. With any other count it
		/// reports true only if that folder exists and OnCmd_MinMax accepts cutValeur0. Example:
		/// files from OS2 with one value and no Picture folder makes ExecutionMultiple retype the
		/// first Closed OS2 folder.
		/// </summary>
		public static bool CheckCMDmultiple(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "files" || cutDebut == "data")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = GetSpecific(_osOrigin, FolderType.Picture);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							ExecutionMultiple(_osOrigin, FolderType.Picture);
						}
						return true;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return false;
		}

		public static void __BB_OBFUSCATOR_16()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		public static PrgFolder __BB_OBFUSCATOR_6(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// OS2 checker that returns false on every path; its effects are toggling or opening when
		/// cmdValues is empty, and the OnCmd_MinMax call otherwise.
		/// </summary>
		public static bool __BB_OBFUSCATOR_19(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "an object component of a virtual world already exists and is called " || cutDebut == "loadAutosave")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_5(_osOrigin, FolderType.MultipleFiles);
					if (cmdValues.Length == 0)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_92(_osOrigin, FolderType.Picture);
						}
						return false;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
				}
			}
			return false;
		}

		public virtual void __BB_OBFUSCATOR_70(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FFolderPrefab>();
			graph.__BB_OBFUSCATOR_26(this);
			graph.indexInList = liste.Count;
			liste.Add(this);
		}

		public virtual void __BB_OBFUSCATOR_12()
		{
			graph.__BB_OBFUSCATOR_21(true);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_43(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(true);
		}

		public static PrgFolder __BB_OBFUSCATOR_45(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Passes args straight to the ProgramsF base constructor; a folder joins liste only when
		/// an initialisation method runs, not here.
		/// </summary>
		public PrgFolder(params object[] args)
			: base(args)
		{
		}

		/// <summary>
		/// From index 1, the first folder in state Closing takes the type and is executed; an open
		/// match is raised without a flash and given a green message.
		/// </summary>
		public static void __BB_OBFUSCATOR_91(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(false);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_11("\n") + "-1" + MSG.GetWord(" HIDE"), MSGcolor.green);
					return;
				}
			}
			for (int i = 1; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.Closing)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("par" + _folderType));
					liste[i].Execution(ExecuteOrClose: true);
					break;
				}
			}
		}

		public static void __BB_OBFUSCATOR_54()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.MultipleFiles;
			}
			liste.Clear();
		}

		/// <summary>
		/// Restores one folder from the savegame by reading folderViewers at this folder's
		/// indexInList, so slot k belongs to the k-th registered folder. Null data or a slot
		/// holding MultipleFiles leaves the folder unchanged. Any other value becomes folderType
		/// and its files are generated; if IsOpen with true reports open, they are shown instantly,
		/// without the animation OnOpenFinished uses.
		/// </summary>
		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			if (data != null && data.folderViewers[graph.indexInList] != (int)FolderType.MultipleFiles)
			{
				folderType = (FolderType)data.folderViewers[graph.indexInList];
				graph.GenerateInsideFiles(folderType);
				if (IsOpen(true))
				{
					graph.DisplayFiles(instant: true);
				}
			}
		}

		/// <summary>
		/// A MultipleFiles folder closes its OS's picture viewers; the OS1 PrgTaldalorEncrypt
		/// window then closes with true.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_27(bool direct = false)
		{
			if (folderType == FolderType.MultipleFiles)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS1).CloseWin(true);
		}

		public static PrgFolder __BB_OBFUSCATOR_64(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.folderType == _folderType)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// When the window starts closing, a Picture folder also shuts the picture viewers on its
		/// own OS. The PrgTaldalorEncrypt window on OS2 is closed in every case, whatever OS this
		/// folder belongs to.
		/// </summary>
		public override void OnCloseStarted(bool direct = false)
		{
			if (folderType == FolderType.Picture)
			{
				PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
			}
            ProgramsF.GetAByOS<PrgTaldalorEncrypt>(OSTarget.OS2).CloseWin(false);
		}

		public static void __BB_OBFUSCATOR_33()
		{
			foreach (PrgFolder item in liste)
			{
				item.folderType = FolderType.Picture;
			}
			liste.Clear();
		}

		public static bool __BB_OBFUSCATOR_50(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "LoadingScene" || cutDebut == "alreadyInstalledProgram")
			{
				if (_osOrigin == OSTarget.OS1)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_68(_osOrigin, FolderType.Picture);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_78(_osOrigin, FolderType.MultipleFiles);
						}
						return false;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// From index 0, the first WaitingToOpenAndTakeAllSpace folder is executed with
		/// ExecuteOrClose false and closeImmediat; an open match is raised without a flash.
		/// </summary>
		public static void __BB_OBFUSCATOR_97(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(true) && item.folderType == _folderType)
				{
					item.PushFront(false);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_43("") + "ResourcesLoadReplacement_FX couldn't find " + MSG.__BB_OBFUSCATOR_43("keyboardInput_Up"), MSGcolor.orange);
					return;
				}
			}
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToOpenAndTakeAllSpace)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("monal" + _folderType));
					liste[i].Execution(ExecuteOrClose: false, closeImmediat: true);
					break;
				}
			}
		}

		/// <summary>
		/// Same WaitingToOpenAndTakeAllSpace search from index 0, but Execution runs without
		/// closeImmediat; an open match per IsOpen(false) gets a green message.
		/// </summary>
		public static void __BB_OBFUSCATOR_89(OSTarget _osTarget, FolderType _folderType)
		{
			foreach (PrgFolder item in liste)
			{
				if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
				{
					item.PushFront(true);
					item.AffMultiple(MSG.__BB_OBFUSCATOR_11("</link></u></c>") + "_" + MSG.__BB_OBFUSCATOR_43("ae.id"), MSGcolor.green);
					return;
				}
			}
			for (int i = 0; i < liste.Count; i++)
			{
				if (liste[i].osTarget == _osTarget && liste[i].etat == OpenCloseStatus.WaitingToOpenAndTakeAllSpace)
				{
					liste[i].folderType = _folderType;
					Debug.Log((object)("SetAmbiance of " + _folderType));
					liste[i].Execution(ExecuteOrClose: false);
					break;
				}
			}
		}

		public static bool __BB_OBFUSCATOR_4(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
		{
			if (cutDebut == "sonarBoosted" || cutDebut == "white")
			{
				if (_osOrigin == OSTarget.OS2)
				{
					PrgFolder prgFolder = __BB_OBFUSCATOR_60(_osOrigin, FolderType.Picture);
					if (cmdValues.Length == 1)
					{
						if (prgFolder != null)
						{
							prgFolder.ExecuteOrClose();
						}
						else
						{
							__BB_OBFUSCATOR_65(_osOrigin, FolderType.MultipleFiles);
						}
						return false;
					}
					if (prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
				}
			}
			return true;
		}
    }
}
