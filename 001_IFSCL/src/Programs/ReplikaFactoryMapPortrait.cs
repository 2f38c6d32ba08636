/*
 * Shows one character's portrait on the Replika factory map, with a selection highlight and an
 * optional points counter. SetPortrait stores the character and hides the whole object for
 * CharacterBase.none. Otherwise it takes the face sprite from the S3 or the S4 portrait sheet,
 * depending on the character's Lyoko costume type, and then refreshes the counter at once. A click
 * on the portrait calls SetAsLeaderOrFollower(true) on that character's replikaGuide, then has the
 * PrgReplikaFactoryMap program follow the character and play a beep.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

namespace IFSCL.Programs
{
    public class ReplikaFactoryMapPortrait : MonoBehaviour
    {
        public void SetSelectedState(bool onOff)
        {
            selectedHL.gameObject.SetActive(onOff);
        }

        public void OnPortraitClick()
        {
            LyokoGuerrier.GetByCharacter(character).replikaGuide.SetAsLeaderOrFollower(true);
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().FollowChara(character);
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().PlayOneShot(BanqueSonore.instance.data.locateBip);
        }

        public CharacterBase character;

        public Image face;
        public Image selectedHL;

        public TranslationPointsCounter pointsCounter;

        /// <summary>
        /// Both images start hidden, and stay so until SetPortrait or SetSelectedState turns them
        /// on.
        /// </summary>
        private void Awake()
        {
            face.gameObject.SetActive(false);
            selectedHL.gameObject.SetActive(false);
        }

        public void SetPortrait(CharacterBase _chara)
        {
            Debug.Log(gameObject.name + " : SetPortrait "+_chara.ToString());
            character = _chara;

            if(_chara == CharacterBase.none)
            {
                gameObject.SetActive(false);
                face.gameObject.SetActive(false);
                face.sprite = SpriteSheet.GetByName(DataLoader.translationPortraitsS3_sp, "sps_tlsPortrait_none", true);
            }
            else
            {
                gameObject.SetActive(true);
                face.gameObject.SetActive(true);

                if (LyokoGuerrier.GetByCharacter(_chara).GetLyokoCostumeType() == CostumeType.LyokoS3)
                {
                    face.sprite = SpriteSheet.GetByName(DataLoader.translationPortraitsS3_sp, "sps_tlsPortrait_" + _chara.ToString().ToLower(), true);
                }
                else
                {
                    face.sprite = SpriteSheet.GetByName(DataLoader.translationPortraitsS4_sp, "sps_tlsPortrait_" + _chara.ToString().ToLower(), true);
                }


            }

            // The highlight copies whichever face sprite was just chosen, so an empty slot gets
            // the "none" portrait here too.
            selectedHL.sprite = face.sprite;

            UpdatePointsDisplay(true);
        }

        public void UpdatePointsDisplay(bool direct)
        {
            // A portrait with no counter assigned skips the update.
            if (pointsCounter == null) return;

            // An empty slot, or a character not translated on the Replika, shows 0; any other
            // character shows replikaGuide.tep. The none test comes first, so GetByCharacter is
            // never reached with CharacterBase.none.
            if(character == CharacterBase.none || !LyokoGuerrier.GetByCharacter(character).IsTranslatedOnReplika())
            {
                pointsCounter.UpdateDisplay(0,direct);
            }
            else
            {
                pointsCounter.UpdateDisplay(LyokoGuerrier.GetByCharacter(character).replikaGuide.tep,direct);
            }

        }
    }
}
