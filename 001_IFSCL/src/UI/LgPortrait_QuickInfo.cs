/*
 * Shows quick status icons for one LyokoGuerrier's portrait. While the abstract clock's year is
 * below 2000 it stays hidden; otherwise Update refreshes it each frame and toggles the laptop and
 * phone icons. Revirt status sets the status icon's color through SetInfoColor. Raz clears the
 * fighter and hides the widget.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.UI;

namespace IFSCL.UI
{
    public class LgPortrait_QuickInfo : LgPortrait_Base
    {
        public Image statusIcon;
        public Image phoneIcon;
        public Image laptopIcon;
        public Image faceMask;

        /// <summary>
        /// Setting a color also turns the icon on; only Awake and the fallback branch of
        /// SetInfoFromRevirtStatus turn it off again.
        /// </summary>
        public override void SetInfoColor(Color _c)
        {
            if(statusIcon)
            {
                statusIcon.color = _c;
                statusIcon.enabled = true;
            }
        }

        private void Update()
        {
            if (RAZ.restarting) return;

            // Without an assigned fighter, Update leaves the widget's visibility and icons as they
            // are.
            if(lg == null)
            {
                return;
            }

            // For example, a year of 1999 hides the widget and 2000 shows it.
            if (TimeManager.ABSTRACT_TIME.dateTime.Year < 2000)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                UpdateLG();

                laptopIcon.enabled = (lg == LyokoGuerrier.hasOrderToPlugLaptop);

                if (phoneIcon)
                {
                    // The phone icon yields to the laptop icon, so the two are never shown
                    // together.
                    phoneIcon.enabled = !laptopIcon.enabled && (lg.blockingProfile.GetBloqueur() != null);
                }
            }
        }

        public void Raz()
        {
            // The fighter is cleared first, so Update returns early even if the object is later
            // reactivated.
            lg = null;
            if (gameObject == null)
            {
                return;
            }
            gameObject.SetActive(false);
        }

        public override void SetLG(LyokoGuerrier _lg, bool forceHide = false)
        {
            base.SetLG(_lg, forceHide);
        }

        public override void Awake()
        {
            if (statusIcon)
            {
                statusIcon.enabled = false;
            }
            if (scannerRoomIcon)
            {
                scannerRoomIcon.enabled = false;
            }
            if (followIcon)
            {
                followIcon.enabled = false;
            }
            if (phoneIcon)
            {
                phoneIcon.enabled = false;
            }
            if (laptopIcon)
            {
                // The GameObject stays active while the Image starts disabled, so Update only has
                // to flip enabled.
                laptopIcon.gameObject.SetActive(true);
                laptopIcon.enabled = false;
            }
        }

        public override void SetInfoFromRevirtStatus()
        {
            if (lg.revirtStatus == RevirtStatus.exhausted)
            {
                SetInfoColor(ColorParameterList.instance.bgTimer_red);
            }
            else if (lg.revirtStatus == RevirtStatus.tired)
            {
                SetInfoColor(ColorParameterList.instance.bgTimer_orange);
            }
            else if (lg.revirtStatus == RevirtStatus.recover)
            {
                SetInfoColor(ColorParameterList.instance.bgTimer_yellow);
            }
            else if (statusIcon)
            {
                statusIcon.enabled = false;
            }
        }

        public override void SetFacelessSilhouette(bool onOff)
        {
            // The mask copies the current face sprite, so the silhouette matches the shown face.
            faceMask.sprite = face.sprite;
            faceMask.gameObject.SetActive(onOff);
        }
    }
}
