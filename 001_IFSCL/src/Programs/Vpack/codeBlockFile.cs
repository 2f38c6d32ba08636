/*
 * Keeps a static registry of code block files, each named after its CodeBlockType and carrying a
 * UUID. Entries are found by UUID, name or type. LoadFromGameSave rebuilds them from saved data,
 * and RAZ_FromRestart empties the registry.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoVo;
using IFSCL.Save;

namespace IFSCL.Programs.VPack {
    public class CodeBlockFile {
        public static readonly List<CodeBlockFile> liste = new List<CodeBlockFile>();
        public string nom;
        public CodeBlockType codeBlockType;
        public string UUID = "";

        /// <summary>
        /// Registers itself at once. Without a forcedUUID a new UUID comes from
        /// TargetMarker.GenerateUUID; loading passes the saved one instead.
        /// </summary>
        public CodeBlockFile(CodeBlockType _codeBlockType, string forcedUUID = "") {
            codeBlockType = _codeBlockType;
            nom = GetLogicalName(_codeBlockType);
            liste.Add(this);
            if (forcedUUID != "") {
                UUID = forcedUUID;
            }
            else {
                UUID = TargetMarker.GenerateUUID();
            }
        }

        public static string GetLogicalName(CodeBlockType c) {
            return c.ToString();
        }

        public static void RAZ_FromRestart() {
            liste.Clear();
        }

        /// <summary>
        /// Uses First, so a missing UUID or name throws InvalidOperationException, unlike
        /// GetByCodeBlockType, which returns null.
        /// </summary>
        public static CodeBlockFile GetByUUID(string _UUID) {
            return liste.First(x => x.UUID == _UUID);
        }

        public static CodeBlockFile GetByName(string _nom) {
            return liste.First(x => x.nom == _nom);
        }

        public static CodeBlockFile GetByCodeBlockType(CodeBlockType _codeBlockType) {
            return liste.FirstOrDefault(x => x.codeBlockType == _codeBlockType);
        }

        /// <summary>
        /// Appends to liste without clearing it, and casts each stored int back to CodeBlockType.
        /// </summary>
        public static void LoadFromGameSave(CodeBlockFileData data) {
            foreach (CodeBlockFileSaveData saved in data.liste) {
                new CodeBlockFile((CodeBlockType) saved.codeBlockType, saved.UUID);
            }
        }
    }
}
