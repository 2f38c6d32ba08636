/*
 * Models files kept in a static registry, each with a colour palette, a UUID, a history object and
 * a list of data slices. The constructor fills the slices by VPackFileType. Two types get fixed
 * sets of six code blocks, and fromLoad gets none so that LoadFromGameSave can add the saved ones.
 * Every other type gets a random set. Files are found by exact name, by case- and
 * whitespace-insensitive name, or by UUID. loadedFromSaveGame records whether the registry was
 * filled from a save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoVo;
using IFSCL.Save;

namespace IFSCL.Programs.VPack {
    public class VPackFile {
        public enum VPackFileType {
            random = 0,
            fromLoad = 1,
            xanaTranslationCodeLiberator = 2,
            dataCodeTerreA = 3,
            dataCodeTerreB = 4,
            dataCodeTerreFront = 5,
        }

        /// <summary>
        /// Palette IDs and colour indexes are drawn with UnityEngine.Random.Range, whose int upper
        /// bound is exclusive, giving 0–4 and 0–2.
        /// </summary>
        public const int colorPalettesCount = 5;
        public const int colorsInPaletteCount = 3;
        public const int slicesMax = 8;
        /// <summary>
        /// Used as an inclusive bound: the constructor's id pool runs from 0 to 71, which is 72
        /// ids.
        /// </summary>
        public const int fakeFilesMax = 71;

        public static readonly List<VPackFile> liste = new List<VPackFile>();
        public static bool loadedFromSaveGame = false;

        public string nom;
        public readonly int colorPaletteID;
        public bool outdated;
        public bool needsReading;
        public HistoryData history;
        public readonly string UUID;
        public readonly List<DataSlice> dataSlices = new List<DataSlice>();
        public bool isCyphered = true;

        /// <summary>
        /// The file adds itself to liste first. A palette ID of -1 asks for a random palette; any
        /// other value is kept without a range check.
        /// </summary>
        public VPackFile(string _nom, int _colorPaletteID = -1, VPackFileType vp = VPackFileType.random, string forcedUUID = "") {
            nom = _nom;
            liste.Add(this);
            if (_colorPaletteID == -1) {
                colorPaletteID = UnityEngine.Random.Range(0, colorPalettesCount);
            }
            else {
                colorPaletteID = _colorPaletteID;
            }

            List<int> freeFakeFileIds = new List<int>();
            for (int i = 0; i <= fakeFilesMax; i++) {
                freeFakeFileIds.Add(i);
            }

            // dataCodeTerreA and dataCodeTerreB have no case of their own, so they fall to default
            // and get random slices like random.
            switch (vp) {
                case VPackFileType.xanaTranslationCodeLiberator:
                    AddSlice(CodeBlockType.TOWER_ANALYSIS, freeFakeFileIds);
                    AddSlice(CodeBlockType.MARKOV_CHAIN, freeFakeFileIds);
                    AddSlice(CodeBlockType.EXOGEN_MATKEY, freeFakeFileIds);
                    AddSlice(CodeBlockType.PROCESS_KILLER, freeFakeFileIds);
                    AddSlice(CodeBlockType.STATE_TRANSFER, freeFakeFileIds);
                    AddSlice(CodeBlockType.CUSTOM_INPUT, freeFakeFileIds);
                    break;
                case VPackFileType.dataCodeTerreFront:
                    AddSlice(CodeBlockType.TOPOLOGICAL_DATA, freeFakeFileIds);
                    AddSlice(CodeBlockType.BAYESIAN_INF, freeFakeFileIds);
                    AddSlice(CodeBlockType.SPECTRAL_CLUSTER, freeFakeFileIds);
                    AddSlice(CodeBlockType.PRAGMATA, freeFakeFileIds);
                    AddSlice(CodeBlockType.NORMALIZATION, freeFakeFileIds);
                    AddSlice(CodeBlockType.MARTINGALE_PROCESS, freeFakeFileIds);
                    break;
                case VPackFileType.fromLoad:
                    break;
                default:
                    // EMPTY and both MATKEY types are never drawn here. RandomItem may pick the
                    // same type more than once.
                    List<CodeBlockType> candidates = Enum.GetValues(typeof(CodeBlockType)).Cast<CodeBlockType>()
                        .Where(ct => ct != CodeBlockType.EMPTY && ct != CodeBlockType.EXOGEN_MATKEY && ct != CodeBlockType.SIM_MATKEY)
                        .ToList();
                    // The bound is rolled again on every check, which gives 5 to 7 slices. For i
                    // from 0 to 4 the check always passes, since every roll is at least 5. At i =
                    // 5 it passes on a roll of 6 or 7, and at i = 6 only on 7.
                    for (int i = 0; i < UnityEngine.Random.Range(5, slicesMax); i++) {
                        // These slices keep the default isCyphered of true. Their ffid is a random
                        // value below the number returned by freeFakeFileIds.RemoveRandom(), not
                        // that number itself.
                        dataSlices.Add(new DataSlice(candidates.RandomItem(), false,
                            UnityEngine.Random.Range(0, colorsInPaletteCount),
                            UnityEngine.Random.Range(0, freeFakeFileIds.RemoveRandom())));
                    }
                    break;
            }

            CalculateHistory(_nom);
            // UUID is readonly, so it can only be set in the constructor. A forcedUUID keeps the
            // saved identity when loading.
            if (forcedUUID != "") {
                UUID = forcedUUID;
            }
            else {
                UUID = TargetMarker.GenerateUUID();
            }
        }

        /// <summary>
        /// Each fixed slice takes its ffid straight from freeFakeFileIds.RemoveRandom(), called on
        /// the one list the constructor built for this file.
        /// </summary>
        private void AddSlice(CodeBlockType type, List<int> freeFakeFileIds) {
            dataSlices.Add(new DataSlice(type, false, UnityEngine.Random.Range(0, colorsInPaletteCount), freeFakeFileIds.RemoveRandom()));
        }

        public void CalculateHistory(string _nom) {
            history = new HistoryData(_nom);
        }

        public void OnExtractionCompleted(int sliceID) {
        }

        public static void RAZ_FromRestart() {
            liste.Clear();
            loadedFromSaveGame = false;
        }

        public VPackFile GetFileRef() {
            // Looks the file up again by its own UUID. After Delete no entry matches, unless
            // another file shares the UUID, and the miss is logged as critical info.
            return GetByUUID(UUID, false);
        }

        public static VPackFile GetFile(string _n, bool canBeNull = false) {
            // Exact, case-sensitive name match; the earliest registered file wins.
            VPackFile found = liste.FirstOrDefault(_file => _file.nom == _n);
            if (found != null) {
                return found;
            }
            if (!canBeNull) {
                MSG.AffCriticalInfo("vPackFile of name " + _n + " not found");
            }
            return null;
        }

        public static VPackFile GetByUUID(string _UUID, bool canBeNull = false) {
            // A miss returns null either way; canBeNull only controls whether the miss is logged.
            VPackFile found = liste.FirstOrDefault(x => x.UUID == _UUID);
            if (!canBeNull && found == null) {
                MSG.AffCriticalInfo("vPackFile of _UUID " + _UUID + " not found");
            }
            return found;
        }

        public void Retrieve(bool withFeedbackAndFolderOpen) {
            // The desktop folder is checked for the name without "_insphere". Only when that name
            // is absent is this file renamed and added. If the folder already holds the stripped
            // name, nom keeps its suffix.
            if (!IFSCL.DesktopFolderDB.folderData.filesList.Contains(nom.Replace("_insphere", ""))) {
                nom = nom.Replace("_insphere", "");
                IFSCL.DesktopFolderDB.folderData.AddFile(nom);
            }
            if (withFeedbackAndFolderOpen) {
                // Asks ProgramsBridge to open the SC vPack folder, if a handler is attached.
                ProgramsBridge.folderExecutionMultiple?.Invoke(OSTarget.SC, FolderType.vPack);
            }
        }

        public static VPackFile GetByName(string _nom) {
            // Both sides are lowercased and stripped of whitespace, so "Data Pack" matches
            // "datapack".
            return liste.FirstOrDefault(x => x.nom.ToLower().RemoveWhitespace() == _nom.ToLower().RemoveWhitespace());
        }

        public static void LoadFromGameSave(VPackSaveData data) {
            foreach (VPackFileSaveData saved in data.liste) {
                // fromLoad makes the constructor add no slices, so the saved slices below are the
                // only ones. A saved cID of -1 still draws a random palette.
                VPackFile file = new VPackFile(saved.nom, saved.cID, VPackFileType.fromLoad, saved.UUID) {
                    needsReading = saved.needsR,
                    outdated = saved.outdated
                };
                foreach (DataSliceSaveData slice in saved.slices) {
                    file.dataSlices.Add(new DataSlice((CodeBlockType) slice.cb, slice.ex, slice.cp, slice.ffid, slice.c2));
                }
                // History is built a second time here, after the saved slices are in place; the
                // constructor already built it once from the same name.
                file.CalculateHistory(saved.nom);
            }
            loadedFromSaveGame = true;
        }

        public void Delete() {
            // Removes the entry from liste only.
            liste.Remove(this);
        }
    }
}
