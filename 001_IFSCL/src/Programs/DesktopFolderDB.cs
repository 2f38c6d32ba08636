/*
 * Keeps the desktop's folders in a static registry, each folder holding the file references it
 * currently shows. Two folders exist from the start, one of FolderType.data and one of
 * FolderType.diaryJ, and lookups go by folder type. Adding a file refuses a second file of the
 * same name. Once all programs are loaded, it also asks the file windows to refresh through
 * ProgramsBridge.folderUpdateAllFilesLists. Loading a save first recreates the saved file
 * references, then puts them back into folders by UUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Database;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.Programs;

public class DesktopFolderDB
{
    // PUBLIQUE
    public static List<DesktopFolderDB> listeFolders = new();
    /// <summary>
    /// Static fields are initialised in the order written, so listeFolders must stay above these
    /// two; otherwise their constructors would add to a null list.
    /// </summary>
    public static DesktopFolderDB folderData = new(FolderType.data);
    public static DesktopFolderDB folderDiaryJ = new(FolderType.diaryJ);

    // INSTANCE
    public FolderType folderType;
    public List<FolderFileREF> filesList = new();

    public DesktopFolderDB(FolderType _fType)
    {
        folderType = _fType;
        if (!listeFolders.Contains(this))
            listeFolders.Add(this);
    }


    public static void Initialiser()
    {
        RAZ();
    }

    /// <summary>
    /// Empties the two folders' file lists; the folders themselves stay registered.
    /// </summary>
    public static void RAZ()
    {
        Debug.Log("FolderTypes Clear/Init");
        folderData.filesList.Clear();

        folderDiaryJ.filesList.Clear();
    }


    public static void AddDiariesTill(StoryDateREF _storyDateExclusive)
    {
        if (_storyDateExclusive != null)
        {
            AddDiariesTill(_storyDateExclusive.GetDate());
            return;
        }

        Debug.LogWarning("error AddDiariesTill - storyDate provided is NULL");
    }

    public static void AddDiariesTill(DateTime _dateTimeExclusive)
    {
        Debug.Log("AddDiariesTill (Non Including) " + _dateTimeExclusive.ToShortDateString());

        // Takes strictly earlier dates only. Each diary is added with its own refresh, and a diary
        // already present is reported and not added again.
        foreach (var journalTex in TextDiaryFile.liste)
            if (journalTex.GetDate() < _dateTimeExclusive)
                folderDiaryJ.AddFile(journalTex.GetFileRef(), false);
    }

    public static void StoryClearDataFolder()
    {
        folderData.filesList.Clear();
    }

    public static List<FolderFileREF> GetFilesByFolderType(FolderType _folderType, SubFolderType _subFolderType, bool canBeNull = false)
    {
        try
        {
            // A sub-folder type of 0 returns the folder's own list, so changes to it change the
            // folder; any other value returns a filtered copy. A folder type with no folder gives
            // null, not an empty list.
            if (_subFolderType != 0)
                return GetFirstFolderOfType(_folderType)?.filesList.Where(x => x.subFolderType == _subFolderType).ToList();

            return GetFirstFolderOfType(_folderType)?.filesList;
        }
        catch
        {
            if (!canBeNull)
                Debug.LogError("files for folder " + _folderType + " not found");

            return new List<FolderFileREF>();
        }
    }

    public static DesktopFolderDB GetFirstFolderOfType(FolderType _folderType)
    {
        return listeFolders.FirstOrDefault(folder => folder.folderType == _folderType);
    }


    public void AddFile(FolderFileREF _fileREF, bool fromList = false)
    {
        if (_fileREF == null)
        {
            MSG.AffCriticalInfo("couldn't find fileRef of FolderFile");
            return;
        }

        Debug.Log("addFile " + _fileREF.nom + " " + _fileREF.fileType);

        // Names are compared exactly here, while GetByName and HasFileOfName ignore case and
        // whitespace.
        if (filesList.All(f => f.nom != _fileREF.nom))
            filesList.Add(_fileREF);

        else
            MSG.AffCriticalInfo("file" + _fileREF.nom + "already existing in fileList");

        // Callers passing fromList refresh once themselves after a batch, as
        // AddFileByFolderFileREF_UUID does.
        if (!fromList)
            if (ProgramsBridge.allPrgLoaded)
                ProgramsBridge.folderUpdateAllFilesLists?.Invoke();
    }

    public void AddFileByFolderFileREF_UUID(List<string> _UUIDs)
    {
        foreach (var UUID in _UUIDs)
            AddFile(FolderFileREF.GetByUUID(UUID), true);

        if (ProgramsBridge.allPrgLoaded)
            ProgramsBridge.folderUpdateAllFilesLists?.Invoke();
    }


    public FolderFileREF GetByName(string _name, bool _canBeNull = false)
    {
        var foundOne = filesList.FirstOrDefault(f => f.nom.ToLower().RemoveWhitespace() == _name.ToLower().RemoveWhitespace());

        // Finding the file shows the localized "already owned" message unless _canBeNull is set;
        // the match ignores case and whitespace.
        if (foundOne != null && !_canBeNull)
            MSG.AffMultiple_OnCurrent(MSG.GetWord("fileXAlreadyOwned").Replace("[X]", _name), MSGcolor.yellow);
        return foundOne;
    }

    public bool HasFileOfName(string _nom)
    {
        // Also ignores underscores, so "My_File" matches "my file".
        return filesList.Any(x => x.nom.ToLower().RemoveWhitespace().Replace("_", "") == _nom.ToLower().RemoveWhitespace().Replace("_", ""));
    }

    public static void LoadFromGameSave(ProgramsFData data)
    {
        if (data == null)
            return;

        // References created after startup are rebuilt first, so the UUID lookups below can find
        // them.
        foreach (var newFileREF in data.folderFileREFs_PostInit)
            FolderFileREF.Create(newFileREF.nom, (DesktopFileType)newFileREF.fileType, (SubFolderType)newFileREF.subFolderType, newFileREF.UUID,
                newFileREF.cyphered, newFileREF.needsReading);

        foreach (var folderType in listeFolders)
            if (data.desktopFolderFiles.TryGetValue((int)folderType.folderType, out var listUUID))
                folderType.AddFileByFolderFileREF_UUID(listUUID.ToList());
    }
}
