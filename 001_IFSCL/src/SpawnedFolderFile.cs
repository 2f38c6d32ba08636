/*
 * A file icon in a folder window. Setup names it, stores its file reference and leaves it hidden
 * at zero scale. Appear shows it with an animation and refreshes its badges. OnClick opens it
 * according to its file type. Text files open in the diary text viewer of the closest OS, or show
 * a story-mode popup instead. Image files open the picture viewer, or start the vocal synthesizer
 * for a flagged picture. RAZ clears the icon so it can be reused.
 */
using System.Linq;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using TMPro;
using UnityEngine;

namespace IFSCL
{
    public class SpawnedFolderFile : MonoBehaviour
    {
        /// <summary>
        /// Name of the target file. It is looked up again with TextDiaryFile.GetFile on every use.
        /// </summary>
        public string onClickTarget = "";

        public IFSCL.Programs.FolderFileREF fileREF;

        public GameObject lockIcon, corruptedIcon, newIcon;

        public void RAZ()
        {
            onClickTarget = "";
            fileREF = null;
            gameObject.SetActive(false);
        }

        public void Appear(bool direct = false)
        {
            gameObject.SetActive(true);
            // With direct, playback jumps to normalized time 1, so the icon shows in its final
            // appeared pose with no transition.
            if (direct) GetComponent<Animator>().Play("fileJeremie_appear", -1, 1);
            else GetComponent<Animator>().Play("fileJeremie_appear");
            UpdateVisual();
        }

        public void UpdateVisual()
        {
            // Only text diary files get corrupted and new badges. For other files the badges stay
            // hidden as Setup left them.
            if (TextDiaryFile.GetFile(onClickTarget, true) != null)
            {
                corruptedIcon.SetActive(TextDiaryFile.GetFile(onClickTarget).GetFileRef().cyphered);
                newIcon.SetActive(TextDiaryFile.GetFile(onClickTarget).GetFileRef().needsReading);
            }
        }

        public void Setup(string _nom, IFSCL.Programs.FolderFileREF _fileREF)
        {
            name = "file_" + _nom;
            fileREF = _fileREF;
            onClickTarget = _nom;
            corruptedIcon.SetActive(false);
            lockIcon.SetActive(false);
            newIcon.SetActive(false);
            transform.localScale = Vector3.zero;
            // The label drops the rec_ prefix and is upper-cased, so rec_alpha shows as ALPHA.
            gameObject.GetComponentInChildren<TextMeshProUGUI>().text = _nom.Replace("rec_", "").ToUpper();
            // Left inactive; Appear must be called to show the icon.
            gameObject.SetActive(false);
        }

        public void OnClick()
        {
            switch (fileREF.fileType)
            {
                case DesktopFileType.text:
                    if (TextDiaryFile.GetFile(onClickTarget) == null)
                    {
                        Debug.LogError("TextDiaryFile " + onClickTarget + " can't be found");
                        return;
                    }

                    var prg = ProgramsF.GetActionMultipleByOS<PrgFolder>(Pupitre.GetClosestOs())
                        .FirstOrDefault(_prgF => _prgF.IsOpen());

                    var prgTxt = ProgramsF.GetAByOS<PrgDiaryTextViewer>(Pupitre.GetClosestOs());

                    // True only in the editor, outside story mode, for an uncyphered file.
                    var cheatLocked = VarG.gameMode != GameMode.Story &&
                                      !TextDiaryFile.GetFile(onClickTarget).GetFileRef().cyphered &&
                                      Application.isEditor;

                    // Story mode opens every file, and any cyphered file opens in every mode.
                    // Outside story mode, a build shows the locked sound and popup for uncyphered
                    // files, while the editor opens them and logs the bypass.
                    if (VarG.gameMode == GameMode.Story ||
                        TextDiaryFile.GetFile(onClickTarget).GetFileRef().cyphered || cheatLocked)
                    {
                        // prg is null when no folder program is open on that OS. Only the sound is
                        // skipped then.
                        prg?.PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFile);
                        prgTxt.SetTextDiaryFile(TextDiaryFile.GetFile(onClickTarget));
                        prgTxt.Execution();
                        if (cheatLocked)
                        {
                            MSG.AffDebugInfo("storylock bypass from editor");
                        }
                    }
                    else
                    {
                        prg?.PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFileLocked);
                        PopupManager.DisplayImpossible(TypePopup.unlockInStoryMode);
                    }

                    break;
                case DesktopFileType.image:
                    // This file type starts the vocal synthesizer on the closest OS instead of
                    // opening the picture viewer.
                    if (PictureFile.GetFromFileReference(fileREF).TEMP_IsHopperFile)
                    {
                        ProgramsF.GetAByOS<PrgVocalSynthetizer>(Pupitre.GetClosestOs())
                            .Execution(true);
                    }
                    else
                    {
                        PicExe(fileREF);
                    }

                    break;
            }
        }

        private void PicExe(IFSCL.Programs.FolderFileREF _fileRef)
        {
            // Finds the folder window above this icon's parent for its sound source and OS target.
            // The picture is opened by the reference's nom.
            var osTarget = gameObject.transform.parent
                .GetComponentInParent<FFolderPrefab>();
            osTarget.PlayOneShot(BanqueSonore.instance.data.sonJournalFH_openFile);
            PrgPictureViewer.ExecutionMultiple(osTarget.osTarget, _fileRef.nom);
        }
    }
}
