/*
 * Drives a file icon in an in-game folder window. Setup hides the icon, names it and labels it
 * from a reference string, and Appear shows it with its animation and badges. OnClick routes on
 * that reference: one containing "rec_" opens a diary text entry in the closest OS's diary viewer,
 * "s.encrypt" launches the encryption program, and anything else opens the picture viewer. RAZ
 * clears the reference and hides the icon. GetDataFromFileReference maps known picture references
 * to pairs of strings.
 */
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class FolderFile : MonoBehaviour
    {
        /// <summary>
        /// Setup hides all three badges; Appear sets only the corrupted and new badges, from a
        /// diary entry's file reference.
        /// </summary>
        public GameObject lockIcon, corruptedIcon, newIcon;

        /// <summary>
        /// The reference OnClick routes on; RAZ resets it to empty.
        /// </summary>
        public string onClickTarget = "";

        public void RAZ()
        {
            onClickTarget = "";
            gameObject.SetActive(false);
        }

        public void Setup(string _nom) {
            name = "file_"+_nom;
            onClickTarget = _nom;
            corruptedIcon.SetActive(false);
            lockIcon.SetActive(false);
            newIcon.SetActive(false);
            transform.localScale = Vector3.zero;
            // The label drops every "rec_" occurrence, so "rec_note" is shown as "NOTE" while
            // onClickTarget keeps the prefix that OnClick checks. The icon is still hidden (a clone
            // of the hidden template, or freed by RAZ), so the search includes inactive objects.
            GetComponentInChildren<TextMeshProUGUI>(true).text = _nom.Replace("rec_", "").ToUpper();
            gameObject.SetActive(false);
        }

        public void Appear(bool direct = false) {
            gameObject.SetActive(true);

            // Normalized time 1 jumps to the final frame, so the icon shows without animating;
            // layer -1 lets the Animator find the state on any layer.
            if (direct)
                GetComponent<Animator>().Play("fileJeremie_appear", -1, 1);
            else
                GetComponent<Animator>().Play("fileJeremie_appear");

            // Badges change only for diary entries; picture entries keep the hidden state set in
            // Setup. The check may find none (canBeNull), as SpawnedFolderFile's asks.
            if (TextDiaryFile.GetFile(onClickTarget, true) != null) {
                // Each badge looks the entry up again: cyphered drives the corrupted badge and
                // needsReading drives the new badge.
                corruptedIcon.SetActive(TextDiaryFile.GetFile(onClickTarget, false).GetFileRef().cyphered);
                newIcon.SetActive(TextDiaryFile.GetFile(onClickTarget, false).GetFileRef().needsReading);
            }
        }

        public void OnClick()
        {
            // Contains, not StartsWith, so "rec_" anywhere in the reference routes here.
            if (onClickTarget.Contains("rec_")) {
                #region recto/verso
                // Logs and returns before any sound plays or any viewer opens.
                if (TextDiaryFile.GetFile(onClickTarget, false) == null) {
                    Debug.LogError("TextDiaryFile " + onClickTarget + " can't be found");
                    return;
                }

                // Takes the first open folder program on the closest OS, used only for sound; if
                // none is open, the ?. calls skip the sound but the viewer still opens.
                PrgFolder folderPrgFolder = null;
                foreach (PrgFolder prgFolder in ProgramsF.GetActionMultipleByOS<PrgFolder>(Pupitre.GetClosestOs())) {
                    if (prgFolder.IsOpen(false)) {
                        folderPrgFolder = prgFolder;
                        break;
                    }
                }
                PrgDiaryTextViewer diaryTextViewer = ProgramsF.GetAByOS<PrgDiaryTextViewer>(Pupitre.GetClosestOs());

                // The bypass holds only outside Story mode, for an unciphered entry, when running
                // in the editor.
                bool bypassAccessRestriction = VarG.gameMode != GameMode.Story && !TextDiaryFile.GetFile(onClickTarget, false).GetFileRef().cyphered &&
                                               Application.isEditor;

                // For example, outside Story mode in a built player an unciphered entry gets the
                // locked sound and popup, while the same entry in the editor opens with a debug
                // notice.
                if (VarG.gameMode == GameMode.Story || TextDiaryFile.GetFile(onClickTarget, false).GetFileRef().cyphered || bypassAccessRestriction) {
                    folderPrgFolder?.PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFile);
                    diaryTextViewer.SetTextDiaryFile(TextDiaryFile.GetFile(onClickTarget, false));
                    diaryTextViewer.Execution(false, false);

                    if (bypassAccessRestriction) {
                        MSG.AffDebugInfo("storylock bypass from editor");
                    }
                }
                else {
                    // not accessible yet
                    folderPrgFolder?.PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFileLocked);
                    PopupManager.DisplayImpossible(TypePopup.unlockInStoryMode, "", null, null);
                }

                return;
                #endregion
            }
            // An exact match, checked only after the "rec_" branch.
            if(onClickTarget == "s.encrypt")
            {
                ProgramsF.GetAByOS<PrgTaldalorEncrypt>(Pupitre.GetClosestOs()).Execution(true, false);
         
                return;
            }
            PicExe(onClickTarget);
        }

        private void PicExe(string _fileReference) {
            // The search starts at the parent and walks upward to the folder prefab, which
            // supplies both the sound and the target OS.
            FFolderPrefab folderPrefab = transform.parent.GetComponentInParent<FFolderPrefab>();

            folderPrefab.PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFile);
            PrgPictureViewer.ExecutionMultiple(folderPrefab.osTarget, _fileReference);
        }

        public static string[] GetDataFromFileReference(string a) {
            switch (a) {
                case "ae.id": return new []{ "sps_AelitaPapers_studentCard", "aelitaPapers_sp" };
                case "ae.canada": return new []{ "sps_AelitaPapers_canada", "aelitaPapers_sp" };
                case "ae.france": return new []{ "sps_AelitaPapers_france", "aelitaPapers_sp" };
                case "ae.cv": return new []{ "sps_AelitaPapers_carteVitale", "aelitaPapers_sp" };
                case "ae.dj": return new []{ "sps_AelitaPapers_djRelax", "aelitaPapers_sp" };
                case "anniv": return new []{ "sps_jeremieFiles_friends", "jeremieFiles_sp" };
                case "aelita": return new []{ "sps_jeremieFiles_aelitaXjeremie", "jeremieFiles_sp" };
                case "president": return new []{ "sps_jeremieFiles_odd", "jeremieFiles_sp" };
                case "ulumi": return new []{ "sps_jeremieFiles_ulrichYumi", "jeremieFiles_sp" };
            }
            // An unknown reference logs an error and returns two empty strings instead of null, so
            // callers always get two elements.
            Debug.LogError("couldn't find data file ref for : " + a);
            return new[] {"", ""};
        }
    }
}
