/*
 * Loads the game's sprites into static fields and dictionaries so any code can read them without
 * holding an instance. Initialiser fills the spritesheet arrays from Resources on its first call,
 * then starts two background Addressables loads that return before they finish. Both loads share
 * one "portrait" task, which fills uiCutscenePortraits with lower-cased keys; tlsSidePortraits is
 * then built from it. Lookups by key or by field name read these shared collections, so they only
 * see portraits once that task has finished.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IFSCL.UI;
using UnityEngine;
using System.Reflection;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    public partial class DataLoader
    {
        /// <summary>
        /// Set by InitSprites once the Addressables load has completed;
        /// Load_TlsSidePortraits_FromAddressables reads it to decide whether it must wait for the
        /// shared task first.
        /// </summary>
        public static bool addressablesLoaded;
        /// <summary>
        /// The single "portrait" load, created by whichever background loader runs first and
        /// awaited by both, so the label is requested only once.
        /// </summary>
        private static Task portraitsLoad;

        /// <summary>
        /// Filled by InitSprites with every sprite of the "portrait" label, keyed by the
        /// lower-cased sprite name.
        /// </summary>
        public static readonly Dictionary<string, Sprite> uiCutscenePortraits = new Dictionary<string, Sprite>();
        /// <summary>
        /// Keys keep the case written in the name list, for example "corriVK", unlike
        /// uiCutscenePortraits.
        /// </summary>
        public static readonly Dictionary<string, Sprite> tlsSidePortraits = new Dictionary<string, Sprite>();

        [Header("sprite listes")]
        public static Sprite[] miniCartes_sp;
        public static Sprite[] miniCartesPoints_sp;

        public static Sprite[] carteJeuFond_sp;
        public static Sprite[] carteJeuFondSpecial_sp;

        public static Sprite[] carteJeuPortrait_sp;
        public static Sprite[] carteJeuPortraitTLS_sp;
        public static Sprite[] carteJeuPortraitSEA_sp;
        public static Sprite[] carteJeuAPPV_sp;

        public static Sprite[] camScanPortraits_sp;
        public static Sprite[] translationPortraitsS4_sp;
        public static Sprite[] translationPortraitsS3_sp;
        public static Sprite[] phoneLocPortraits_sp;
        public static Sprite[] telephoneFaces_sp;
        public static Sprite[] telephoneMvoices_sp;

        public static Sprite[] pouls_sp;

        public static Sprite[] superscanLocalisateur_sp;

        public static Sprite[] territoiresLogos_sp;
        public static Sprite[] territoiresLogosGrey_sp;

        public static Sprite[] cryptoNumber_sp;

        public static Sprite[] dnaPortrait_sp;

        public static Sprite[] aelitaPapers_sp;

        public static Sprite[] jeremieFiles_sp;

        public static Sprite[] scannerGreen_sp;

        public static Sprite[] gaugeL_sp;

        public static Sprite[] challengesIcon_sp;

        /// <summary>
        /// Finds a public field of this class by exact, case-sensitive name through reflection, for
        /// example "pouls_sp" gives the TransitionElements sprites; an unknown name gives null. The
        /// argument passed to GetValue is ignored for a static field.
        /// </summary>
        public static Sprite[] GetByNom(string fieldName)
        {
            FieldInfo[] fields = typeof(DataLoader).GetFields();

            Debug.Log("lookForDataLoader = " + fieldName);
            foreach (FieldInfo field in fields)
            {
                if (field.Name == fieldName)
                {
                    return (Sprite[])field.GetValue(fields);
                }
            }
            return null;
        }

        /// <summary>
        /// Loads every sprite carrying the given Addressables label and stores each one under its
        /// lower-cased name. Two sprites whose names differ only in case end up under one key, and
        /// the one enumerated last is kept.
        /// </summary>
        public static async Task InitSprites(string assetLabel)
        {
            AsyncOperationHandle<IList<Sprite>> label =
                Addressables.LoadAssetsAsync<Sprite>(assetLabel, null);
            await label.Task;

            // The flag is set in the same continuation that fills the dictionary, so code on the
            // same thread cannot see it true while the dictionary is still half-filled.
            addressablesLoaded = true;
            foreach (var sprite in label.Result)
            {
                uiCutscenePortraits[sprite.name.ToLower()] = sprite;
            }
        }

        /// <summary>
        /// Reports progress on the loading screen around the work. The Addressables loads are async
        /// void, so the "Ok" message can appear before the portraits are in memory.
        /// </summary>
        public static void Initialiser()
        {
            LoadingScreen.SetTextFromGameScene( "init sprite data");
            DebugLogList.LogLoadingScreen("init sprite data");
            // carteJeuAPPV_sp is the first array assigned in this block, so a non-null value means
            // the block already ran and a repeated call skips every load.
            if (carteJeuAPPV_sp == null)
            {
                carteJeuAPPV_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/AP_PV_AnimBitmap");
                miniCartes_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCarte");
                miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/MiniCartePoint");
                carteJeuFond_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuFond");
                carteJeuFondSpecial_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuFondSpecial");
                carteJeuPortrait_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuPortrait");
                carteJeuPortraitTLS_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuPortraitTLS");
                carteJeuPortraitSEA_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/carteJeuPortraitSEA");
                camScanPortraits_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_scanPortraits");
                translationPortraitsS3_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_tlsPortraitsS3");
                translationPortraitsS4_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_tlsPortraitsS4");
                telephoneFaces_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_telephoneFaces");
                telephoneMvoices_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_telephoneMvoices");
                phoneLocPortraits_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_phoneLocPortraits");
                superscanLocalisateur_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/superscan");
                pouls_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/TransitionElements");
                territoiresLogos_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_territoiresLogos");
                territoiresLogosGrey_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_territoiresLogosGrey");
                cryptoNumber_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cryptoNumbers");
                dnaPortrait_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_dnaPortrait");
                aelitaPapers_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_AelitaPapers");
                jeremieFiles_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_jeremieFiles");
                scannerGreen_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_scanner_green");
                gaugeL_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_gaugeL");
                challengesIcon_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/challengesIcon");

                Load_Portraits_FromAddressables();
                Load_TlsSidePortraits_FromAddressables();
            }

            LoadingScreen.SetTextFromGameSceneOk("init sprite data");
        }

        /// <summary>
        /// Starts the shared portrait load if no loader has started it yet, then waits for it; as
        /// async void, its caller cannot await it.
        /// </summary>
        public static async void Load_Portraits_FromAddressables()
        {
            if (portraitsLoad == null)
                portraitsLoad = InitSprites("portrait");
            await portraitsLoad;
        }

        /// <summary>
        /// Copies a fixed set of side portraits out of uiCutscenePortraits into tlsSidePortraits,
        /// waiting first for the shared load if it has not finished.
        /// </summary>
        public static async void Load_TlsSidePortraits_FromAddressables()
        {
            Dictionary<string, Sprite> pDico = tlsSidePortraits;
            List<string> pNames = new List<string>()
            {
                "andrenialite",
                "jeremieandkatye",
                "aelitagauche",
                "corrianaar",
                "corriononana",
                "corrirana",
                "corrisonanaarencontre",
                "corriVK",
                "corriDeac",
                "corriObj",
                "andre",
                "andreniard",
                "batson",
                "jeremiesourire",
                "corridirect",
                "corribbx",
                "corrirellusw",
                "xxx",
                "aelitareprendcorps",
                "corres",
                "corriton",
                "aelitasmirk"
            };

            // Both background loads share one "portrait" load, and the listed names are then
            // copied from uiCutscenePortraits into tlsSidePortraits.
            if (!addressablesLoaded)
            {
                // The same null check as in Load_Portraits_FromAddressables, so whichever loader
                // runs first creates the task and the other one reuses it.
                if (portraitsLoad == null)
                    portraitsLoad = InitSprites("portrait");
                await portraitsLoad;
            }
            {
                // This loop looks each listed name up in uiCutscenePortraits under its
                // lower-cased name, matching the keys stored through ToLower().
                for (int i = 0; i < pNames.Count;)
                {
                    string pNameSp = pNames[i];
                    Debug.Log("DataLoader_TlsSidePortraits_FromAddressables = " + pNameSp);
                    if (!uiCutscenePortraits.TryGetValue(pNameSp.ToLower(), out Sprite pout))
                    {
                        // A missing portrait is only logged; the name is skipped and the loop goes
                        // on with the rest.
                        Debug.LogError($"Could not find a portrait asset by the name {pNameSp} loading from Assets[\"{pNameSp}.asset\"] or Resources[\"UiPortraits/{pNameSp}\"]");
                        i++;
                        continue;
                    }
                    // Indexer assignment, so a repeated call replaces entries instead of throwing
                    // on duplicate keys.
                    tlsSidePortraits[pNameSp] = pout;
                    i++;
                }
            }
        }

        public static void Load_Portraits_NonPlaying()
        {
            int num = uiCutscenePortraits.Count;
        }

        /// <summary>
        /// A cutscene portrait by its key ("chara_costume", "ph_phone"); the outline sprite is the
        /// same key with "_outline". Keys are looked up lower-cased, as InitSprites stores them.
        /// A missing key is reported and gives null.
        /// </summary>
        public static Sprite GetByKey_CutscenePortrait(string key, bool outline = false)
        {
            // For example key "Ph_Phone" with outline true becomes "ph_phone_outline".
            string fullKey = (outline ? key + "_outline" : key).ToLower();
            if (uiCutscenePortraits.TryGetValue(fullKey, out Sprite sp))
            {
                return sp;
            }
            // Reports the missing key through MSG before returning null, so callers must handle a
            // null sprite.
            MSG.AffCriticalInfo(fullKey + " not found in DataLoader");
            return null;
        }

        /// <summary>
        /// The portrait of a Lyoko warrior in the costume it wears.
        /// </summary>
        public static Sprite GetByKey_CutscenePortrait(LyokoGuerrier lg, bool outline = false)
        {
            // Builds the key from the character and its Lyoko costume joined by an underscore;
            // lower-casing happens in the string overload.
            return GetByKey_CutscenePortrait(lg.character + "_" + lg.lyokoCostume, outline);
        }
    }
}
