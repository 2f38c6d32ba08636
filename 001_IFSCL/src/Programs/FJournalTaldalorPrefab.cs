/*
 * Builds a computer panel of diary file buttons and keeps a selection outline on the entry last
 * played. Start collects the buttons under each file container into one array per bar, then walks
 * every button in order and ties it to the diary entry at the same running index. An entry from
 * Taldalor's diary shows as a video if unlocked and as locked otherwise, and any other slot is
 * locked and empty. Each frame, Update moves the outline onto the button whose entry VideoPlayer3D
 * last read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.AbstractWorld;

namespace IFSCL.Programs
{
    /// <summary>
    /// Classe servant à accéder aux composés d'un panel d'application d'ordinateur pour le Journal de Taldalor Delmas permettant via des boutons et un layout de changer le fichier affiché.
    /// </summary>
    public class FJournalTaldalorPrefab : FContentPrefab
    {
        /// <summary>
        /// Bar des fichiers.
        /// </summary>
        public List<TaldalorFileButton[]> listeFileBar = new List<TaldalorFileButton[]>();
        private TaldalorFileButton[] listeFichiers0;
        private TaldalorFileButton[] listeFichiers1;
        private TaldalorFileButton[] listeFichiers2;
        private TaldalorFileButton[] listeFichiers3;
        private TaldalorFileButton[] listeFichiers4;
        private TaldalorFileButton[] listeFichiers5;
        private TaldalorFileButton[] listeFichiers6;
        public GameObject[] FileContainers;
        public Sprite fileLockedSprite;
        public Sprite fileVideoSprite;
        public Sprite filePhotoSprite;
        public GameObject selectionOutline;

        private void Start()
        {
            listeFileBar.Clear();
            // Bar k is filled from FileContainers[k], so the containers' order sets the bars'
            // order.
            listeFileBar = new List<TaldalorFileButton[]>() { listeFichiers0, listeFichiers1, listeFichiers2, listeFichiers3, listeFichiers4, listeFichiers5, listeFichiers6 };
            int i = 0;
            foreach(GameObject o in FileContainers)
            {
                // Passing true also collects buttons on inactive children, so hidden bars still
                // get their entries.
                listeFileBar[i] = o.GetComponentsInChildren<TaldalorFileButton>(true);
                i++;
            }
            // n counts across every bar, not per bar: if the first bar has 5 buttons, the second
            // bar's first button reads filesList[5].
            int n = 0;
            foreach(TaldalorFileButton[] fArray in listeFileBar)
                foreach(TaldalorFileButton f in fArray)
                {
                    ColorBlock c = f.colors;
                    // A slot past the end of filesList, or holding an entry from another source,
                    // falls to the locked, empty branch.
                    if(n < VideoDiaryFile.filesList.Length && VideoDiaryFile.filesList[n].source == DiarySource.diaryTaldalor)
                    {
                        f.SetDiaryFile(VideoDiaryFile.filesList[n]);
                        if(VideoDiaryFile.filesList[n].unlocked)
                        {
                            c.colorMultiplier = 3f;
                            f.SetSprite(fileVideoSprite);
                            f.SetLockedStatus(false);
                        }
                        else
                        {
                            c.colorMultiplier = 1f;
                            f.SetSprite(fileLockedSprite);
                            f.SetLockedStatus(true);
                        }
                    }
                    else
                    {
                        // With a null entry, this button can never match in Update, because Update
                        // requires a non-null latest file.
                        f.SetDiaryFile(null);
                        c.colorMultiplier = 1f;
                        f.SetSprite(fileLockedSprite);
                        f.SetLockedStatus(true);
                    }
                    n++;
                }
        }

        /// <summary>
        /// Plays the file-reveal sound from the shared sound bank through this panel's PlayOneShot.
        /// </summary>
        public void playRevelationSound() { PlayOneShot(BanqueSonore.instance.data.sonJournalFH_revelationFichiers); }

        public void Update()
        {
            // The return stops at the first matching button, and if nothing matches, the outline
            // stays where it was.
            foreach(TaldalorFileButton[] bar in listeFileBar)
                foreach(TaldalorFileButton f in bar)
                    if(VideoPlayer3D.Instance.latestDiaryFileRead != null && VideoPlayer3D.Instance.latestDiaryFileRead == f.diaryFile)
                    {
                        selectionOutline.transform.SetParent(f.transform);
                        // Zero local position centres the outline on its new parent button.
                        selectionOutline.transform.localPosition = Vector3.zero;
                        return;
                    }
        }
    }
}
