/*
 * Program class for a history window. The static side keeps a dirty flag and a list of timestamps,
 * and it empties scHistory.ini in the current save folder. The Stamp* window hooks have empty
 * bodies, so calling them changes nothing. The instance side binds graph to the window's
 * FHistoryPrefab component, and many virtual methods repeat exactly the two steps of
 * Initialisation.
 */
using IFSCL.Save;
using IFSCL.UI;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgHistory : ProgramsF
	{
		public PrgHistory(params object[] args) : base(args) { } // ProgramsF.CreateSimple builds each program with Activator.CreateInstance(type, args)
		/// <summary>
		/// Shared by all instances; nothing in this class reads it or changes it from false.
		/// </summary>
		public static bool isFileDirty = false;
		/// <summary>
		/// DoClearFile clears this list only when the history file exists.
		/// </summary>
		public static List<string> fileTimeStamps = new List<string>();

		/// <summary>
		/// All the Stamp* hooks below have empty bodies.
		/// </summary>
		public static void StampWindowOpened(ProgramsF actionWindow, Fenetre f)
		{
		}

		public static void StampWindowClosed(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void DoStampWindowHistory(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowFocused(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowMoved(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowResized(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowMinimized(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowMaximized(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowRestored(ProgramsF actionWindow, Fenetre f)
		{
		}
		public static void StampWindowDragged(ProgramsF actionWindow, Fenetre f)
		{
		}
		/// <summary>
		/// Raz only delegates to DoClearFile.
		/// </summary>
		public static void Raz()
		{
			DoClearFile();
		}
		public static void DoClearFile()
		{
			// The folder depends on whether the game mode is Story and whether the loaded game is
			// an autosave; 0 and false are passed as the remaining arguments.
			string path = Path.Combine(SaveFolderUtilities.GetSavedGameFolder(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, 0, false), "scHistory.ini");
			// When the file is missing, nothing is created and fileTimeStamps keeps its entries.
			if (File.Exists(path))
			{
				{
					// FileMode.Create truncates the existing file. WriteLine then writes an empty
					// line, so the file ends up holding only a line terminator. Closing the writer
					// also closes the underlying FileStream.
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
		}
		/// <summary>
		/// Null until one of the binding methods runs; Unity's GetComponent yields null if the
		/// window lacks an FHistoryPrefab.
		/// </summary>
		public FHistoryPrefab graph;
		/// <summary>
		/// The base initialisation runs first, so ProgramsF's window state is set before graph is
		/// looked up.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}

		/// <summary>
		/// This method and every one after it call base.Initialisation directly, not this class's
		/// override. A subclass override of Initialisation is therefore skipped when any of them is
		/// used.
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
		/// <summary>
		/// Calling several of these methods re-runs the base initialisation each time; graph ends
		/// as the component found on the last window passed.
		/// </summary>
		public virtual void FetchGraph(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FHistoryPrefab>();
		}
	}
}
