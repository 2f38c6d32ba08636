/*
 * Dialogue mini portrait made of a character image, its outline and a shadow, plus a phone
 * sub-portrait. Setup builds sprite lookup keys from the character and costume. Passing true as
 * the second argument asks DataLoader for the outline variant, and the shadow always reuses the
 * outline sprite. The shadow is turned on only when a phone is shown, through SetupPhone. Clear
 * empties and hides all three images and the phone.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.UI
{
    public class MiniPortrait : MonoBehaviour
    {
        public UnityEngine.UI.Image portraitImage;
        public UnityEngine.UI.Image portraitImageOutline;
        public UnityEngine.UI.Image portraitImageShadow;

        public MiniPortraitPhone phone;

        public void Clear()
        {
            DebugLogList.LogDialogs("ClearPortrait");
            portraitImage.enabled = false;
            portraitImageOutline.enabled = false;
            portraitImageShadow.enabled = false;

            portraitImage.sprite = null;
            portraitImageOutline.sprite = null;
            portraitImageShadow.sprite = null;

            phone.Clear();
        }

        public void Setup(CharacterBase _chara, PhoneBase phoneBase, CostumeType _costume = CostumeType.NONE)
        {
            // Without a costume, Lyoko warriors use their own portrait lookup. Other characters
            // use "<chara>_<average earth costume>" in play mode and the fixed "_earthS3" suffix
            // in the editor. With a costume the key is "<chara>_<costume>".
            if (_costume == CostumeType.NONE)
            {
                if (LyokoGuerrier.IsLyokoGuerrier(_chara))
                {
                    portraitImage.sprite = DataLoader.GetByKey_CutscenePortrait(LyokoGuerrier.GetByCharacter(_chara), false);
                    portraitImageOutline.sprite = DataLoader.GetByKey_CutscenePortrait(LyokoGuerrier.GetByCharacter(_chara), true);
                }
                else
                {
                    if (UnityEngine.Application.isPlaying)
                    {
                        portraitImage.sprite = DataLoader.GetByKey_CutscenePortrait(_chara + "_" + VarG.otherData.averageEarthCostumeType.ToString());
                        portraitImageOutline.sprite = DataLoader.GetByKey_CutscenePortrait(_chara + "_" + VarG.otherData.averageEarthCostumeType.ToString(), true);
                    }
                    else
                    {
                        portraitImage.sprite = DataLoader.GetByKey_CutscenePortrait(_chara + "_earthS3");
                        portraitImageOutline.sprite = DataLoader.GetByKey_CutscenePortrait(_chara + "_earthS3", true);
                    }
                }

                portraitImageShadow.sprite = portraitImageOutline.sprite;
                SetupPhone(phoneBase);
            }
            else
            {
                portraitImage.sprite = DataLoader.GetByKey_CutscenePortrait(_chara + "_" + _costume);
                portraitImageOutline.sprite = DataLoader.GetByKey_CutscenePortrait(_chara + "_" + _costume, true);
                portraitImageShadow.sprite = portraitImageOutline.sprite;
                SetupPhone(phoneBase);
            }

            // Portrait and outline are shown last; the shadow's state was already set by
            // SetupPhone.
            portraitImage.enabled = true;
            portraitImageOutline.enabled = true;
        }

        private void SetupPhone(PhoneBase phoneBase)
        {
            if (phoneBase == PhoneBase.none)
            {
                phone.Clear();
                portraitImageShadow.enabled = false;
            }
            else
            {
                phone.Setup(phoneBase);
                portraitImageShadow.enabled = true;
            }
        }
    }
}
