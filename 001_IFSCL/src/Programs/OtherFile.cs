/*
 * Static registry of named entries, each with a UUID. Every constructed instance adds itself to
 * liste, save loading recreates entries with their stored UUIDs, and RAZ_FromRestart empties the
 * registry.
 */
using UnityEngine;
using System.Collections.Generic;
using IFSCL.Save;
using System.Linq;
using LanvoVo;

namespace IFSCL.Programs
{
    public class OtherFile
    {
        public OtherFile(string _nom = "", string forcedUUID = "")
        {
            liste.Add(this);
            nom = _nom;
            // A saved UUID is reused so that lookups by UUID still match after loading. An empty
            // one means a fresh UUID is generated.
            if (forcedUUID != "")
            {
                UUID = forcedUUID;
                return;
            }
            UUID = TargetMarker.GenerateUUID();
        }

        public static void RAZ_FromRestart()
        {
            liste.Clear();
        }

        public static OtherFile GetByUUID(string _UUID)
        {
            // First throws InvalidOperationException when no entry has that UUID.
            return liste.First(x => x.UUID == _UUID);
        }

        public static void LoadFromGameSave(OtherFileData data)
        {
            foreach (OtherFileSaveData t in data.liste)
            {
                new OtherFile(t.nom, t.UUID);
            }
        }

        public static readonly List<OtherFile> liste = new List<OtherFile>();

        public readonly string nom;
        public string UUID = "";
    }
}
