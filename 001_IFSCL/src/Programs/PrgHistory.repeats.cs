/*
 * Static helpers of PrgHistory that each rewrite or extend one fixed file in a save folder that
 * SaveFolderUtilities picks from a game-mode test, VarG.currentGameLoadedIsAutoSave and two more
 * arguments. Every Do/Append body does nothing when the file is absent. Otherwise it opens the
 * file with FileMode.Create, which truncates it to the one line written, or with FileMode.Append,
 * which adds a line after the existing content. It then closes the writer and empties the shared
 * fileTimeStamps collection. The parameterless Reset, Clear and Append wrappers only forward to a
 * Do method, so pairs of them have the same effect.
 */
using IFSCL.Save;
using System.IO;

namespace IFSCL.Programs
{
	public partial class PrgHistory
	{
		/// <summary>
		/// Forwards to DoResetReceivedLog and adds nothing of its own.
		/// </summary>
		public static void ResetReceivedLog()
		{
			DoResetReceivedLog();
		}
		public static void DoResetReceivedLog()
		{
			string path = Path.Combine(SaveFolderUtilities.SCLog(VarG.gameMode == GameMode.None, VarG.currentGameLoadedIsAutoSave, 1, true), "ReceivedOn cannot be set on the client side. The value provided was discarded.");
			// The existence test matters: FileMode.Create would otherwise create a missing file,
			// while here a missing file stays missing.
			if (File.Exists(path))
			{
				{
					// FileMode.Create truncates an existing file, so afterwards it holds only the
					// line written below.
					FileStream fileStream = new FileStream(path, FileMode.Create);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("g ");
					// Closing the StreamWriter flushes it and also closes the FileStream it wraps,
					// so the file handle is released here.
					streamWriter.Close();
				}
				// fileTimeStamps is emptied only when a file was actually rewritten; when the file
				// is missing the collection keeps its entries.
				fileTimeStamps.Clear();
			}
		}
		public static void ResetTalkFile()
		{
			DoResetTalkFile();
		}
		/// <summary>
		/// Same pattern as the resets, except that FileMode.Append keeps the earlier content and
		/// adds one line at the end.
		/// </summary>
		public static void DoAppendGarageFile()
		{
			string path = Path.Combine(SaveFolderUtilities.GetAutoSaveFolder(VarG.gameMode == GameMode.Sandbox, VarG.currentGameLoadedIsAutoSave, 1, false), "garageSkid");
			if (File.Exists(path))
			{
				{
					FileStream fileStream = new FileStream(path, FileMode.Append);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.WriteLine("cette option ne devrait être dispo que lorsque le SC est éteint");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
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
		/// <summary>
		/// ResetCasevirtFile and ClearCasevirtFile both call DoResetCasevirtFile, so they behave
		/// identically.
		/// </summary>
		public static void ResetCasevirtFile()
		{
			DoResetCasevirtFile();
		}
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
			// Unlike the other helpers, this one passes 0 as the third argument to the folder
			// lookup, so it may resolve to a different folder.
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
					// Writing an empty string with WriteLine still leaves a line terminator in the
					// file, so the file is not zero bytes long.
					streamWriter.WriteLine("");
					streamWriter.Close();
				}
				fileTimeStamps.Clear();
			}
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
		/// <summary>
		/// Rewrites the casevirt file in the log folder. Both ResetCasevirtFile and
		/// ClearCasevirtFile reach this method.
		/// </summary>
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
	}
}
