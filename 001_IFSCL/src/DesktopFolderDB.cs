/*
 * Keeps a static, in-memory list of file names for each of five desktop folders. Constructing a
 * folder registers it in the shared registry, so lookups by type and save loading only reach
 * folders made through the constructor. Folder contents change in four ways: seeded by
 * Initialiser, filled with diaries up to a date, overwritten from a save, and cleared. The lists
 * hold names only, with no file data.
 */
namespace IFSCL
{
    public class DesktopFolderDB
    {
        /// <summary>
        /// Used as the key for GetFolderByType and, cast to int, as the save dictionary key.
        /// </summary>
        public FolderType folderType;
        public static void AddDiariesTill(System.DateTime _dateTime)
        {
            UnityEngine.Debug.Log("AddDiariesTill " + _dateTime.ToShortDateString());
            // Only the "J" diary folder is filled, never the "A" one.
            foreach (TextDiaryFile diary in TextDiaryFile.liste)
            {
                // The test is inclusive, so a diary dated on the given day is added too. Because
                // AddFile skips duplicates, running this again with the same or a later date adds
                // only the newly reached diaries.
                if (diary.GetDate() <= _dateTime)
                {
                    DesktopFolderDB.folderDiaryJ.AddFile(diary.GetNom());
                }
            }
        }
        public static void RAZ()
        {
            // Only the contents are cleared. The five folders stay registered in listeFolders.
            DesktopFolderDB.folderAelitaPapers.filesList.Clear();
            DesktopFolderDB.folderData.filesList.Clear();
            DesktopFolderDB.folderDiaryJ.filesList.Clear();
            DesktopFolderDB.folderDiaryA.filesList.Clear();
            DesktopFolderDB.folderScans.filesList.Clear();
        }
        /// <summary>
        /// Static initializers run in the order they are written, so this list has to exist before
        /// the folder fields below. Otherwise their constructors would add to a null list.
        /// </summary>
        public static System.Collections.Generic.List<DesktopFolderDB> listeFolders = new System.Collections.Generic.List<DesktopFolderDB>();
        public static DesktopFolderDB folderAelitaPapers = new DesktopFolderDB(FolderType.aelitaPapers);
        public static DesktopFolderDB folderData = new DesktopFolderDB(FolderType.data);
        public static DesktopFolderDB folderDiaryJ = new DesktopFolderDB(FolderType.diaryJ);
        public static DesktopFolderDB folderDiaryA = new DesktopFolderDB(FolderType.diaryA);
        public static DesktopFolderDB folderScans = new DesktopFolderDB(FolderType.Scans);
        public static void LoadFromSaveGame(IFSCL.Save.ProgramsFData data)
        {
            if (data == null)
            {
                return;
            }
            // A folder with no entry in the save keeps whatever list it has at that moment.
            foreach (DesktopFolderDB folder in DesktopFolderDB.listeFolders)
            {
                string[] files;
                if (data.desktopFolderFiles.TryGetValue((int)folder.folderType, out files))
                {
                    // Replaces the list object instead of filling it, so a list reference a caller
                    // got earlier from GetFilesByFolderType no longer tracks this folder.
                    folder.filesList = System.Linq.Enumerable.ToList<string>(files);
                }
            }
        }
        public System.Collections.Generic.List<string> filesList = new System.Collections.Generic.List<string>();
        public DesktopFolderDB(FolderType _fType)
        {
            folderType = _fType;
            if (!DesktopFolderDB.listeFolders.Contains(this))
            {
                DesktopFolderDB.listeFolders.Add(this);
            }
        }
        public static void StoryClearDataFolder()
        {
            DesktopFolderDB.folderData.filesList.Clear();
        }
        public static DesktopFolderDB GetFolderByType(FolderType _folderType)
        {
            foreach (DesktopFolderDB folder in DesktopFolderDB.listeFolders)
            {
                if (folder.folderType == _folderType)
                {
                    return folder;
                }
            }
            // Returns null when no registered folder has this type.
            return null;
        }
        public static System.Collections.Generic.List<string> GetFilesByFolderType(FolderType _folderType)
        {
            try
            {
                // Returns the folder's live list, so changes made by the caller change the folder.
                // A missing folder gives a null dereference, which the catch below handles.
                return DesktopFolderDB.GetFolderByType(_folderType).filesList;
            }
            catch
            {
                UnityEngine.Debug.LogError("files for folder " + _folderType.ToString() + " not found");
                return null;
            }
        }
        public static void Initialiser()
        {
            // AddFile ignores the repeated "ae.cv", so it is stored once.
            DesktopFolderDB.folderData.AddFiles(new string[]{"s.encrypt", "ae.id", "ae.canada", "ae.cv", "ae.france", "ae.cv", "ae.dj", "anniv", "aelita", "president", "ulumi"});
            // Adds nothing, because the array is empty.
            DesktopFolderDB.folderDiaryJ.AddFiles(new string[0]);
        }
        public void AddFiles(string[] newFilesNames)
        {
            foreach (string fileName in newFilesNames)
            {
                AddFile(fileName);
            }
        }
        public static void AddDiariesTill(StoryDateREF storyDate)
        {
            // A null story date changes nothing.
            if (storyDate != null)
            {
                DesktopFolderDB.AddDiariesTill(storyDate.GetDate());
            }
        }
        public void AddFile(string _fileName)
        {
            if (!filesList.Contains(_fileName))
            {
                filesList.Add(_fileName);
            }
        }
    }
}
