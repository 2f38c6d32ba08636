using UnityEngine;
using TMPro;
namespace IFSCL
{
    public class LEGACY_ItemResearchSequence : MonoBehaviour
    {
        public GameObject content;
        public IFSCL.CodeStudyProgression studyObject;
        public TMPro.TextMeshProUGUI titleTXT, subjectTXT, documentsLeftTXT;

        /// <summary>
        /// Fills the three labels with fixed text, starts the research track from its zero start
        /// option, then shows the panel.
        /// </summary>
        public void Launch()
        {
            titleTXT.text = "recherche en cours";
            subjectTXT.text = "monoscan";
            documentsLeftTXT.text = "1/2 document restant";
            BanqueSonore.PlaySafeMusic(MusicTrack.researchItem, true, BanqueSonore.MusicStartOption.zero);
            content.SetActive(true);
        }

        public void Awake()
        {
            // Keeps the panel hidden until Launch runs.
            content.SetActive(false);
        }

        /// <summary>
        /// Hides the panel and fades the safe music out over one second; _direct is not read.
        /// </summary>
        public void Cancel(bool _direct = false)
        {
            content.SetActive(false);
            BanqueSonore.FadeOutMusic(MusicType.safe, 1f);
        }

        /// <summary>
        /// Runs the same teardown as Cancel, so either call leaves the same state.
        /// </summary>
        public void Complete(bool _direct = false)
        {
            content.SetActive(false);
            BanqueSonore.FadeOutMusic(MusicType.safe, 1f);
        }
    }
}
