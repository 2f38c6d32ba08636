/*
 * Shows a single text popup built from a named prefab, and one static flag guards every variant.
 * Each static show method loads a prefab through GameSceneData.ResourcesLoadReplacement,
 * instantiates it and writes the given text into TXT on the copy's SaveConflict component. The
 * instance methods either keep that object alive across scene loads or destroy it and clear the
 * flag. While the flag is true, every show method returns early.
 */
using Cinemachine;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;

namespace IFSCL.Save
{
    public class SaveConflict : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned on each prefab these methods load, because the static methods
        /// dereference it right after GetComponent.
        /// </summary>
        public TextMeshProUGUI TXT;
        /// <summary>
        /// Static, so one flag covers all prefabs and instances. Display, WriteAnmMacrocompileId,
        /// arrayOfAutodonSoigneurPasMort and DisplayPlayerWorld set it to true, and the other show
        /// methods leave it false.
        /// </summary>
        static bool instantiated = false;



        public void DelachementDOTween()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementMarquisatFemme()
        {
            DontDestroyOnLoad(this);
        }

        /// <summary>
        /// If the loaded resource is not a GameObject, the as cast yields null and Instantiate
        /// throws. If the copy has no SaveConflict component, GetComponent returns null and the TXT
        /// access throws. In both cases the flag stays false, because it is set last.
        /// </summary>
        public static void Display(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("SaveConflictPrefab") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = true;
        }

        public static void WriteAnmMacrocompileId(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("macrocompileSuperscanAnm") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = true;
        }

        public static void arrayOfAutodonSoigneurPasMort(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("Remove lecteur TimeUnits") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = true;
        }

        /// <summary>
        /// DontDestroyOnLoad keeps the popup's GameObject when a new scene loads, so the object and
        /// the static flag stay in step across scene changes; the Delachement methods and the two
        /// other persistence methods below make the same call.
        /// </summary>
        public void Start()
        {
            DontDestroyOnLoad(this);
        }

        public void Hide()
        {
            // Destroy takes effect at the end of the frame, but the flag clears at once, so a show
            // call in the same frame can create a second popup while this one still exists.
            Destroy(gameObject);
            instantiated = false;
        }

        public static void AddArrayToDrop(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("AllowsMoving ") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = false;
        }

        public static void WriteActionMacrocompileid(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("couldn't load laptop pos") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = false;
        }

        public static void LoadEteMisisntanceAowtDegatsCc(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = false;
        }

        public static void DisplayPortrait(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("sps_tlsPortrait_none") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = false;
        }

        public static void DisplayPlayerWorld(string texte)
        {
            if (instantiated) return;
            GameObject gobj =
                Instantiate(GameSceneData.ResourcesLoadReplacement("currentPlayerWorld: ") as GameObject);

            gobj.GetComponent<SaveConflict>().TXT.text = texte;
            instantiated = true;
        }

        public void DelachementOption()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementPixellifyCamera()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementModeInfoSup()
        {
            DontDestroyOnLoad(this);
        }


        public void DelachementDescriptionSync()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementFrenchFormat()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementBackGround()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementBosseIndustrielle()
        {
            DontDestroyOnLoad(this);
        }

        /// <summary>
        /// Same destroy-and-reset as Hide; the Close, Dismiss and ErreurGo methods below also
        /// follow it, and after any of them a show method can open a popup again.
        /// </summary>
        public void ArrayOfGlobalActions()
        {
            Destroy(gameObject);
            instantiated = false;
        }

        public void AllowedAccelerationLupinNoNullValuesNotCircularObjects()
        {
            Destroy(gameObject);
            instantiated = false;
        }

        public void Close()
        {
            Destroy(gameObject);
            instantiated = false;
        }

        public void Dismiss()
        {
            Destroy(gameObject);
            instantiated = false;
        }

        /// <summary>
        /// This method resets the flag after destroying the popup, so a later Display call can
        /// open a new popup.
        /// </summary>
        public void CanRetracterArrayNoneActive()
        {
            Destroy(gameObject);
            instantiated = false;
        }

        /// <summary>
        /// Only marks the object to persist across scene loads; it neither destroys the popup nor
        /// touches the flag.
        /// </summary>
        public void RejetFiltreCamera()
        {
            DontDestroyOnLoad(this);
        }

        public void ErreurGo()
        {
            Destroy(gameObject);
            instantiated = false;
        }

        public void StriversCouldntLoadHasCountGOtSO()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementChangementNiveauArrays()
        {
            DontDestroyOnLoad(this);
        }

        public void DelachementGestionnaireCode()
        {
            DontDestroyOnLoad(this);
        }
    }
}
