/*
 * Shows one character's phone-location portrait and tints its Image by that character's status:
 * orange when a blocker is set, green when active off Earth or on the front, grey when
 * unavailable, lost, in the virtual world or without location, and blue otherwise. Each instance
 * adds itself to a shared static list on Start, so that the static helpers can refresh selection
 * highlights, recolor one character's portrait, or clear the list on restart. SetPortrait must
 * assign a character before recoloring does anything.
 */
using IFSCL.Programs;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class PortraitPhoneLoc : MonoBehaviour
    {
        public Animator animator;

        public Image additive;

        /// <summary>
        /// Caches the last tint applied so that UpdateColor skips reassigning a color that has not
        /// changed.
        /// </summary>
        public PhoneColors currentColor = PhoneColors.normal;

        public LyokoGuerrier lg;

        /// <summary>
        /// Shared registry of started portraits, emptied by Raz_FromRestart.
        /// </summary>
        public static List<PortraitPhoneLoc> liste = new List<PortraitPhoneLoc>();

        private int id;

        /// <summary>
        /// Frame counter: once it passes 60 it resets to 0 and triggers a recolor, so recoloring
        /// happens every 61 counted frames.
        /// </summary>
        public int updateNb;

        public GameObject selectionFeedback;

        private void OnEnable()
        {
            GetComponent<Image>().color = ColorParameterList.instance.portraitPhoneBlue;
            currentColor = PhoneColors.normal;
            // Starting at 60 makes the first counted Update after enabling reach 61 and recolor at
            // once; the blue tint and normal state are reset together so the cache matches the
            // Image.
            updateNb = 60;
        }

        private void Start()
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }

            GetComponent<Image>().enabled = false;
            selectionFeedback.SetActive(false);
        }

        private void Update()
        {
            // The counter does not advance while restarting, before scene init ends, or while
            // paused.
            if (RAZ.restarting || !GameScene.initEnd || VarG.modePause)
            {
                return;
            }

            updateNb++;
            if (updateNb <= 60)
            {
                return;
            }

            updateNb = 0;
            UpdateColor();
        }

        public void SetPortrait(LyokoGuerrier newPortraitLG, int ID)
        {
            lg = newPortraitLG;
            id = ID;
            // The sprite is looked up by a name built from the character enum appended to the
            // fixed prefix.
            GetComponent<Image>().sprite = SpriteSheet.GetByName(DataLoader.phoneLocPortraits_sp, "sps_phoneLocPortraits_" + lg.character.ToString(), true);
            GetComponent<Button>().enabled = false;
            animator.enabled = true;
        }

        public void portraitPhoneCallslide()
        {
            // The animator is stopped before this portrait and its id are handed to the telecom
            // monitor's slide.
            animator.enabled = false;
            ProgramsF.GetA_SC<PrgGMap>().graph.monitorTelecom.DoSlidePortrait(this, id);
        }

        public void OnClick()
        {
            // Lost or unavailable characters ignore clicks; otherwise the matching PhoneGuide is
            // toggled with sound.
            if (lg.IsPerdu() || !lg.IsGameAvailable())
            {
                return;
            }

            PhoneGuide.Get(lg.character.ToString()).SelectOrDeselect(true);
        }

        public static void UpdateDisplayedPortaits()
        {
            foreach (PortraitPhoneLoc portraitPhoneLoc in liste)
            {
                // The highlight is shown only when the globally selected object is this
                // character's PhoneGuide.
                portraitPhoneLoc.selectionFeedback.SetActive(GlobalMap3D.selectedGameObject != null && GlobalMap3D.selectedGameObject == PhoneGuide.Get(portraitPhoneLoc.lg.character.ToString()));
            }
        }

        public static void Raz_FromRestart()
        {
            liste.Clear();
        }

        public static void SimulateClick(LyokoGuerrier _lw, bool _withSound)
        {
            if (_lw.IsPerdu() || !_lw.IsGameAvailable())
            {
                return;
            }
            PhoneGuide.Get(_lw.character.ToString()).SelectOrDeselect(_withSound);
        }

        public static void OnLgBlockingStatusChanged(LyokoGuerrier _lg)
        {
            // Only the first portrait matching the character is recolored.
            using (IEnumerator<PortraitPhoneLoc> enumerator = liste.Where((PortraitPhoneLoc ppl) => ppl.lg == _lg).GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    PortraitPhoneLoc current = enumerator.Current;
                    current.UpdateColor();
                }
            }
        }

        public static void RazLocPhone()
        {
            // Does nothing outside play mode.
            if (!Application.isPlaying)
            {
                return;
            }

            // The global selection is cleared only while the map is in phone view.
            if (ProgramsF.GetA_SC<PrgGMap>().mapViewType == GlobalMapViewType.phone)
            {
                GlobalMap3D.SetSelectedObject(null);
            }

            ProgramsF.GetA_SC<PrgGMap>().graph.monitorTelecom.OnRazLocPhones();
            PhoneGuide.ResizeDownAll();
        }

        private void UpdateColor()
        {
            if (lg == null)
            {
                return;
            }

            // The order of the checks sets priority: blocker first, then active, then dead, then
            // normal.
            if (lg.blockingProfile.GetBloqueur() != null)
            {
                if (currentColor == PhoneColors.blocked)
                {
                    return;
                }

                GetComponent<Image>().color = ColorParameterList.instance.portraitPhoneOrange;
                additive.gameObject.SetActive(false);
                currentColor = PhoneColors.blocked;
                return;
            }
            // For example, a character who is not lost and is on the front counts as active even
            // on Earth.
            if (!lg.IsPerdu() && (!lg.IsOnEarth() || lg.IsFront()))
            {
                if (currentColor == PhoneColors.lyoko)
                {
                    return;
                }

                GetComponent<Image>().color = ColorParameterList.instance.portraitPhoneGreen;
                additive.gameObject.SetActive(false);
                currentColor = PhoneColors.lyoko;
                return;
            }
            // Unlike the orange and green branches, this branch leaves the additive overlay as it
            // is.
            if (!lg.IsGameAvailable() || lg.IsPerdu() || lg.GetWorld(false) == WorldType.virtualWorld || lg.GetLocation(false) == LocationProperty.none)
            {
                if (currentColor == PhoneColors.dead)
                {
                    return;
                }

                GetComponent<Image>().color = ColorParameterList.instance.portraitPhoneGrey;
                currentColor = PhoneColors.dead;
                return;
            }
            if (currentColor != PhoneColors.normal)
            {
                GetComponent<Image>().color = ColorParameterList.instance.portraitPhoneBlue;
                currentColor = PhoneColors.normal;
            }
        }
    }
}
