/*
 * Adds a random data pack. It builds a VPackFile of the random type and registers a file entry
 * with the pack's name and UUID in the desktop data folder, under the miscellaneous subfolder.
 */
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;
using UnityEngine;

using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.Programs.VPack;

namespace IFSCL.VirtualWorld
{
    public class DataSphereManager : MonoBehaviour
    {
        public void RetrieveRandomDataPack()
        {
            VPackFile newfile = new VPackFile("randomData", -1,
                VPackFile.VPackFileType.random, "");
            
            DesktopFolderDB.folderData.AddFile(FolderFileREF.Create(newfile.nom, DesktopFileType.file, SubFolderType.miscellaneous, 
                newfile.UUID, true));
        }
    }
}
