/*
 * Keeps one static subtitle banner that cutscene code reads and that DisplaySubtitle fills with
 * text. Start copies the inspector-assigned banner into the static field and hides both the banner
 * and its portrait, and the Show and Hide helpers reassign the same field before toggling
 * visibility. Every character-based getter returns that shared field unchanged. The RAZ methods
 * clear it to null, after which, outside play mode only, the GetAnySubtitleBanner and
 * GetBannerFromPrefab getters recover a banner by finding a named scene object that carries a
 * SubtitleReference.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Handles when the subtitles should be displayed
    /// </summary>
    public partial class ClassSubtitleManager : MonoBehaviour
    {
        /// <summary>
        /// Shared by all instances and callers. It is null until Start or a Show or Hide helper
        /// runs, and again after any RAZ call. Because it is static, the manager that assigned it
        /// most recently wins.
        /// </summary>
        public static ClassSubtitleBanner classSubtitleBanner;

        /// <summary>
        /// Scene-assigned banner. Start and every Show and Hide helper copy it into the static
        /// field and then dereference it, so it must be set before any of them run.
        /// </summary>
        public ClassSubtitleBanner classSubtitleBannerOnLoad;



        /// <summary>
        /// The character argument is ignored. This getter and the seven below all return the static
        /// field as it stands, which may be null.
        /// </summary>
        public static ClassSubtitleBanner GetSubtitleBanner_FoundByCharacter(CharacterBase _character)
        {
            return classSubtitleBanner;
        }

        public static ClassSubtitleBanner GetSubtitleBanner_Script(CharacterBase _character)
        {
            return classSubtitleBanner;
        }

        public static ClassSubtitleBanner GetClassSubtitleBanner(CharacterBase _character)
        {
            return classSubtitleBanner;
        }

        public static ClassSubtitleBanner GetSubtitleBanner_ByCharacter(CharacterBase _character)
        {
            return classSubtitleBanner;
        }

        public static ClassSubtitleBanner GetSubtitleBanner_Default(CharacterBase _character)
        {
            return classSubtitleBanner;
        }

        public static ClassSubtitleBanner GetSubtitleBanner_Current(CharacterBase _character)
        {
            return classSubtitleBanner;
        }

        public static ClassSubtitleBanner GetSubtitleBanner_ForSpeaker(CharacterBase _character)
        {
            return classSubtitleBanner;
        }

        public static ClassSubtitleBanner GetSubtitleBanner_Main(CharacterBase _character)
        {
            return classSubtitleBanner;
        }


        /// <summary>
        /// Reassigns the static field before toggling, so it still works after a RAZ reset. It
        /// shows the banner and keeps the portrait hidden.
        /// </summary>
        private void ShowBannerOnLoad()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(true);
            classSubtitleBanner.portraitField.gameObject.SetActive(false);
        }

        private void ShowBannerOnLoad_Editor()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(true);
            classSubtitleBanner.portraitField.gameObject.SetActive(false);
        }

        private void ShowBannerOnLoad_Restart()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(true);
            classSubtitleBanner.portraitField.gameObject.SetActive(false);
        }

        /// <summary>
        /// Binds the static field so static callers can reach the banner, then starts with both the
        /// banner and its portrait inactive.
        /// </summary>
        private void Start()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(false);
            classSubtitleBanner.portraitField.gameObject.SetActive(false);
        }

        private void HideBannerOnLoad()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(false);
            classSubtitleBanner.portraitField.gameObject.SetActive(false);
        }

        private void HideBannerOnLoad_Editor()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(false);
            classSubtitleBanner.portraitField.gameObject.SetActive(false);
        }

        private void HideBannerOnLoad_Restart()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(false);
            classSubtitleBanner.portraitField.gameObject.SetActive(false);
        }

        /// <summary>
        /// Unlike the other helpers, this one deactivates the banner object but activates its
        /// portrait field.
        /// </summary>
        private void HideBannerShowPortrait()
        {
            classSubtitleBanner = classSubtitleBannerOnLoad;
            classSubtitleBanner.gameObject.SetActive(false);
            classSubtitleBanner.portraitField.gameObject.SetActive(true);
        }

        //temp solution
        public static ClassSubtitleBanner GetAnySubtitleBanner()
        {
            // Searches the scene only outside play mode and only when the field is empty. In play
            // mode a null field is returned as is. The found banner is cached in the static field,
            // so later calls skip the search.
            if (!Application.isPlaying && classSubtitleBanner == null)
            {
                classSubtitleBanner = GameObject.Find("CutscenePlayer").GetComponent<SubtitleReference>().classSubtitleBanner;
            }
            return classSubtitleBanner;
        }

        //temp solution
        public static ClassSubtitleBanner GetBannerFromPrefabEditor()
        {
            // Uses the same lazy editor-only lookup as GetAnySubtitleBanner, differing only in the
            // name of the object it searches for.
            if (!Application.isPlaying && classSubtitleBanner == null)
            {
                classSubtitleBanner = GameObject.Find("#D9AA8C").GetComponent<SubtitleReference>().classSubtitleBanner;
            }
            return classSubtitleBanner;
        }

        //temp solution
        public static ClassSubtitleBanner GetBannerFromPrefabEditorChateau3()
        {
            if (!Application.isPlaying && classSubtitleBanner == null)
            {
                classSubtitleBanner = GameObject.Find("elevatorMalfunction").GetComponent<SubtitleReference>().classSubtitleBanner;
            }
            return classSubtitleBanner;
        }

        //temp solution
        public static ClassSubtitleBanner GetBannerFromPrefabEditorGenesis()
        {
            if (!Application.isPlaying && classSubtitleBanner == null)
            {
                classSubtitleBanner = GameObject.Find("0").GetComponent<SubtitleReference>().classSubtitleBanner;
            }
            return classSubtitleBanner;
        }

        //temp solution
        public static ClassSubtitleBanner GetBannerFromPrefabEditorCorridorLike()
        {
            // Uses the same cached editor lookup as above, with a different object name.
            if (!Application.isPlaying && classSubtitleBanner == null)
            {
                classSubtitleBanner = GameObject.Find("22").GetComponent<SubtitleReference>().classSubtitleBanner;
            }
            return classSubtitleBanner;
        }

        /// <summary>
        /// Clears the shared banner, and each RAZ variant below does the same. Afterwards,
        /// DisplaySubtitle without an explicit banner finds null until a manager reassigns the
        /// field, while in the editor the lookup getters search again.
        /// </summary>
        public static void RAZ_FromProgression()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromPause()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromRestart()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromMapLoad()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromQuit()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromMenu()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromDeath()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromSave()
        {
            classSubtitleBanner = null;
        }

        public static void RAZ_FromEditor()
        {
            classSubtitleBanner = null;
        }



        /// <summary>
        /// set the paramaters of subtitle banner
        /// </summary>
        /// <param name="definedBanner"></param>
        /// <param name="_cineExchange"></param>
        /// <param name="sentenceID"></param>
        public static void DisplaySubtitle(ClassSubtitleBanner definedBanner, CineExchange _cineExchange, int sentenceID, CharacterBase _character)
        {
            // Checked first, so a missing exchange logs an error and returns before any banner
            // lookup happens.
            if (_cineExchange == null)
            {
                Debug.LogError("subtitleManager error : _cineExchange is empty");
                return;
            }
            // An explicitly passed banner takes precedence; only a null one falls back to the
            // shared static field.
            if (definedBanner == null){
                definedBanner = GetClassSubtitleBanner(_character);
            }
            // The fallback can still be null, for example after a RAZ call before any Start has
            // run. In that case a critical message is raised and nothing is shown.
            if (definedBanner == null)
            {
                MSG.AffCriticalInfo("subtitleManager error couln't find subtitle Banner");
                return;
            }

            // Notified on every call that gets past both checks, and before the banner text is
            // set.
            BubbleThoughtManager.OnSubtitleCalled();

            // The sentenceID is passed through unchecked, together with the exchange, so the
            // banner itself selects and displays the sentence.
            definedBanner.SetTextAndAppear(_cineExchange, sentenceID);
        }





    }

}
