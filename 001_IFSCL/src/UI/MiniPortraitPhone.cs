/*
 * Phone badge shown inside MiniPortrait. Setup loads the sprite keyed "ph_" plus the phone name,
 * together with its outline variant, and shows both. Clear removes both sprites and hides them.
 */
using UnityEngine;

namespace IFSCL.UI
{
    public class MiniPortraitPhone : MonoBehaviour
    {
        public UnityEngine.UI.Image portraitImage;
        public UnityEngine.UI.Image portraitImageOutline;

        public void Clear()
        {
            portraitImage.sprite = null;
            portraitImageOutline.sprite = null;

            portraitImage.enabled = false;
            portraitImageOutline.enabled = false;
        }

        public void Setup(PhoneBase _phone)
        {
            portraitImage.sprite = DataLoader.GetByKey_CutscenePortrait("ph_" + _phone);
            portraitImageOutline.sprite = DataLoader.GetByKey_CutscenePortrait("ph_" + _phone, true);

            portraitImage.enabled = true;
            portraitImageOutline.enabled = true;
        }
    }
}
