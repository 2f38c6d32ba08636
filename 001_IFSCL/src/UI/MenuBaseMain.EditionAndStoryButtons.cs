/*
 * Drives parts of the main menu: it tweens the virtual-camera container between two positions,
 * toggles the story and continue buttons, shows a one-time warning popup and switches the menu's
 * look between the two game editions. The popup is shown only while a saved profile flag is unset,
 * and that flag is shared with the popups in the other part of this class. UpdateStyle stores the
 * chosen edition, then swaps render objects, background material, the credit button's colour and
 * the edition label to match it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using IFSCL.Save;
using DG.Tweening;
using Cinemachine;

namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {

        [Header("Specifics MainMenu")]
        public static bool showFutureCustomOptions = true;


        #region CAMERA PANNING

        public enum GameEdition
        {
            classic,
            cartoonFair
        }

        #endregion
        

        public void LayoutCameraPanning(MenuBaseModes _menuMod)
        {
            // Completes and kills any running tween on the container first, so a new move never
            // competes with an unfinished one and always starts from that tween's end point.
            vcamContainer.transform.DOKill(true);

            // Only the none mode pans to posCustom, and every other mode pans to posStart; the
            // true argument snaps the move to whole units.
            if(_menuMod == MenuBaseModes.none)
            {
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed, true);
            }
            else
            {
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed, true);

            }
        }




        public void OnStoryModeClick()
        {
            this.storyButton.SetActive(false);
            this.storyModeOptions.SetActive(true);
            // The new-game button shows only while chapter 1 is not in the completed list.
            this.storyNewBtn.gameObject.SetActive(!SavedProfileOptions.IsChInCompletedList(1));
            // Reads back the state set just above, so the continue button is always the opposite
            // of the new-game button; this order must be kept.
            this.storyContinueBtn.gameObject.SetActive(!this.storyNewBtn.activeSelf);
        }

        public static void Story_YouCanPlayTheRealGame()
        {
            // The flag is set to 1 after the popup, so it shows once per profile; the same flag
            // also guards the demo and build popups, so whichever shows first suppresses the
            // others.
            if (SavedProfileOptions.crashWarning2_DisplayedOnce.ToBool() == false)
            {
                PopupManager
                    .DisplayWarning(TypePopup.gameOverOffer, "indispo", null, null);

                SavedProfileOptions.crashWarning2_DisplayedOnce.SetValue(1);
            }
        }



        #region STORYMODE CONTINUE

        public void Continue_OnBack()
        {
            this.storyButton.SetActive(true);
            this.storyModeOptions.SetActive(true);
        }

        public void Story_OnBack()
        {
            this.storyButton.SetActive(false);
            this.storyModeOptions.SetActive(false);
        }

        #endregion










        public void CFGeneralCustom_FromCustomModeOptions()
        {
            customButton.SetActive(true);
            customModeOptions.SetActive(true);
        }








        public void UpdateStyle(GameEdition _edition)
        {
            gameEdition = _edition;

            // The enum has two values, so exactly one of the two render objects is active after
            // these lines.
            CF_render.gameObject.SetActive(gameEdition == GameEdition.classic);
            Lyoko_render.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);


            // ColorBlock is a struct, so this is a copy; the change only takes effect once it is
            // assigned back to the button below.
            ColorBlock createdBy_CB = createdByTXT.GetComponent<Button>().colors;

            if (gameEdition == GameEdition.classic)
            {
                backgroundMR.material = backgroundMat_CF;
                createdBy_CB.normalColor = createdBy_CF;
            }
            else
            {
                backgroundMR.material = backgroundMat;
                createdBy_CB.normalColor = createdBy_Classic;
            }

            createdByTXT.GetComponent<Button>().colors = createdBy_CB;

            // The edition label is visible only in the cartoonFair edition.
            gameEditionTXT.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
        }
    }
}
