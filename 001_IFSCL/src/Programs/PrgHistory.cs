using IFSCL.Save;
using IFSCL.UI;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace IFSCL.Programs
{
	/// <summary>
	/// This is the history program. Its static methods rewrite or append to small files in the save
	/// folders, and its instance side binds the window's FHistoryPrefab.
	/// </summary>
	public class PrgHistory : ProgramsF
	{
		/// <summary>
		/// Nothing in this class reads or writes isFileDirty.
		/// </summary>
		public static bool isFileDirty = false;
		/// <summary>
		/// Every successful file write below clears this list. When the target file is missing, the
		/// list is left as it is.
		/// </summary>
		public static List<string> fileTimeStamps = new List<string>();

		/// <summary>
		/// The Stamp* window hooks have empty bodies, so calling them has no effect.
		/// </summary>
		public static void StampWindowOpened(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void ResetReceivedLog()
		{
			DoResetReceivedLog();
		}

		/// <summary>
		/// The folder comes from SaveFolderUtilities. Its first argument is a game-mode test, and
		/// the mode tested differs from method to method. The file is written only if it already
		/// exists, so no new file is ever created here.
		/// </summary>
		public static void DoResetReceivedLog()
		{
			string path = Path.Combine(SaveFolderUtilities.SCLog(VarG.gameMode == GameMode.None, VarG.currentGameLoadedIsAutoSave, 1, true), "ReceivedOn cannot be set on the client side. The value provided was discarded.");
			if (File.Exists(path))
			{
				{
					// FileMode.Create truncates the existing file, so afterwards it holds only the
					// single line written below.
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("g ");
					// Close flushes the writer and releases the file handle. Without it the line
					// may never reach disk, and the file stays locked for the next write.
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void ResetTalkFile()
		{
			DoResetTalkFile();
		}
		/// <summary>
		/// This appends a line and keeps the existing content, unlike the Reset methods, which
		/// truncate.
		/// </summary>
		public static void DoAppendGarageFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetAutoSaveFolder(VarG.gameMode == GameMode.Sandbox, VarG.currentGameLoadedIsAutoSave, 1, false), "garageSkid");
			if (File.Exists(path))
			{
				{
					// FileMode.Append adds the line after the current content. Each call grows the
					// file by one line.
					FileStream fileStream = new FileStream(path, FileMode.Append);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("cette option ne devrait être dispo que lorsque le SC est éteint");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void StampWindowClosed(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void DoStampWindowHistory(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void DoResetTalkFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetCustomFolder(VarG.gameMode == GameMode.Sandbox, VarG.currentGameLoadedIsAutoSave, 1, true), "CTALK_");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("IntValue");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void StampWindowFocused(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void ResetCasevirtFile()
		{
			DoResetCasevirtFile();
		}
		public static void StampWindowMoved(ProgramsF actionWindow, Fenetre f)
		{
		}
		/// <summary>
		/// ClearCasevirtFile and ResetCasevirtFile run the same reset.
		/// </summary>
		public static void ClearCasevirtFile()
		{
			DoResetCasevirtFile();
		}
		public static void DoResetRecyclableFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetHistoryFolder(VarG.gameMode == GameMode.Demo, VarG.currentGameLoadedIsAutoSave, 1, false), " : ");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("recyclable");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void AppendSpriteEntry()
		{
			string path = Path.Combine(SaveFolderUtilities.GetHistoryFolder(VarG.gameMode == GameMode.Demo, VarG.currentGameLoadedIsAutoSave, 1, true), "no file");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Append);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("Sprites/Default");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void DoResetTransferFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetHistoryFolder(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, 0, true), "transfer");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("BitmapContent/Spritesheet/sps_scanner_green");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void AppendGarageFile()
		{
			DoAppendGarageFile();
		}
		public static void StampWindowResized(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowMinimized(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void AppendMarkerEntry()
		{
			string path = Path.Combine(SaveFolderUtilities.GetBackupFolder(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, 1, true), " - ");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Append);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("r");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void DoClearMaskFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetTempFolder(VarG.gameMode == GameMode.Sandbox, VarG.currentGameLoadedIsAutoSave, 0, true), "overv_mask");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					// An empty WriteLine still writes a newline, so the truncated file holds one
					// empty line, not zero bytes.
					streamWriter.WriteLine("");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void StampWindowMaximized(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void AppendTiberiusEntry()
		{
			string path = Path.Combine(SaveFolderUtilities.GetHistoryFolder(VarG.gameMode == GameMode.Custom, VarG.currentGameLoadedIsAutoSave, 1, false), "TIBERIUS");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Append);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("cannotLeaveRkWithoutLg");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void StampWindowRestored(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void DoResetCasevirtFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetLogFolder(VarG.gameMode == GameMode.Custom, VarG.currentGameLoadedIsAutoSave, 1, false), "<color=orange>---------SET-casevirt ");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("</color> ");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public static void StampWindowDragged(ProgramsF actionWindow, Fenetre f)
		{
		}
		/// <summary>
		/// Raz truncates scHistory.ini in the saved-game folder to a single empty line, but only if
		/// the file already exists.
		/// </summary>
		public static void Raz()
		{
			DoClearFile();
		}
		public static void DoClearFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetSavedGameFolder(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, 0, false), "scHistory.ini");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		public FHistoryPrefab graph;
		/// <summary>
		/// This calls the base initialisation first, then caches the FHistoryPrefab on the same
		/// object. graph is null if that component is missing.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}

		/// <summary>
		/// Each of the *Graph methods below repeats Initialisation's body exactly. Any of them, and
		/// Initialisation itself, reruns the base setup and rebinds graph.
		/// </summary>
		public virtual void InitialiseGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void SetupGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void BindGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void AttachGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void LinkGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void ConnectGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void LoadGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void PrepareGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void ReloadGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void RefreshGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void RebindGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void ResetGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void RestoreGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void AssignGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
		public virtual void FetchGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
	}
}
