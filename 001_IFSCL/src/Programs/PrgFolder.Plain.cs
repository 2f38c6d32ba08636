using System.Collections.Generic;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Plain PrgFolder, written from its callers (the only other copy, PrgFolder.cs, is from an
    /// obfuscated build and stays out of the build). A folder window shows the files of one desktop
    /// folder (DesktopFolderDB), chosen by folderType. Every instance registers in liste when its
    /// window is initialised; its position there is its slot in the savegame's folderViewers.
    /// </summary>
    public class PrgFolder : ProgramsF
    {
        public FFolderPrefab graph;
        public FolderType folderType;

        /// <summary>
        /// All folder windows of all consoles, in registration order (ProgramsFData saves one
        /// folder type per entry, FolderFile and SpawnedFolderFile look them up by console).
        /// </summary>
        public static List<PrgFolder> liste = new List<PrgFolder>();

        public PrgFolder(params object[] args)
            : base(args)
        {
            ProgramsBridge.folderExecutionMultiple = ExecutionMultiple;
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FFolderPrefab>();
            graph.Initialisation(this);
            if (!liste.Contains(this))
            {
                graph.indexInList = liste.Count;
                liste.Add(this);
            }
        }

        /// <summary>
        /// The files are generated before the open animation, so they are ready when it ends.
        /// </summary>
        public override void OnOpenStarted()
        {
            if (folderType != FolderType.none)
            {
                graph.GenerateInsideFiles(folderType);
            }
        }

        public override void OnOpenFinished()
        {
            graph.DisplayFiles(false);
            base.OnOpenFinished();
        }

        public override void OnCloseStarted(bool direct = false)
        {
            PrgPictureViewer.CloseJeremieAelitaPictures(osTarget);
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            if (data == null || graph.indexInList >= data.folderViewers.Length)
            {
                return;
            }
            if (data.folderViewers[graph.indexInList] != (int)FolderType.none)
            {
                folderType = (FolderType)data.folderViewers[graph.indexInList];
                graph.GenerateInsideFiles(folderType);
                if (IsOpen(true))
                {
                    graph.DisplayFiles(true);
                }
            }
        }

        /// <summary>
        /// First folder window of that console showing that folder type, or null.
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

        /// <summary>
        /// Opens a folder of that type on that console: one already open is brought to the front,
        /// else the first closed window takes the type and opens.
        /// </summary>
        public static void ExecutionMultiple(OSTarget _osTarget, FolderType _folderType)
        {
            foreach (PrgFolder item in liste)
            {
                if (item.osTarget == _osTarget && item.IsOpen(false) && item.folderType == _folderType)
                {
                    item.PushFront(false);
                    item.AffDejaOuvert(MSGcolor.grey);
                    return;
                }
            }
            foreach (PrgFolder item in liste)
            {
                if (item.osTarget == _osTarget && item.etat == OpenCloseStatus.Closed)
                {
                    item.folderType = _folderType;
                    item.Execution(true);
                    return;
                }
            }
        }

        /// <summary>
        /// Terminal command ("files" or "data"): the bare word opens or closes the data folder of
        /// the console in use; "min"/"max" go to the open window. False when the word is not ours.
        /// </summary>
        public static bool CheckCMDmultiple(OSTarget _osOrigin, string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if (cutDebut != "files" && cutDebut != "data")
            {
                return false;
            }
            PrgFolder prgFolder = GetSpecific(_osOrigin, FolderType.data);
            if (cmdValues.Length == 1)
            {
                if (prgFolder != null)
                {
                    prgFolder.ExecuteOrClose();
                }
                else
                {
                    ExecutionMultiple(_osOrigin, FolderType.data);
                }
                return true;
            }
            return prgFolder != null && prgFolder.OnCmd_MinMax(cutValeur0, cmdValues.Length);
        }

        /// <summary>
        /// On restart every window forgets its folder and the list empties (as the other copy's
        /// does): the next game's windows register anew, from the first slot.
        /// </summary>
        public static void RazALL()
        {
            foreach (PrgFolder item in liste)
            {
                item.folderType = FolderType.none;
            }
            liste.Clear();
        }
    }
}
