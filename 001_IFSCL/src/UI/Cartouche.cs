/*
 * Shows a colored status label for an inventory item, made of a text, a container background and
 * two optional badges, plus a short red flash overlay. Setup hides the label and both badges
 * first, then tests the item's cases in a fixed order and stops at the first one that applies:
 * damaged, installer, standalone, any other non-none portability, studiable, then codable with a
 * coding status. Each case sets the text color, the container color and a localized sentence from
 * MSG. The static color getters give the pairs used for coding statuses, and DoBlinkCartoucheRed
 * plays the flash on its own.
 */
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class Cartouche : MonoBehaviour
    {
        public Image cartoucheContainer;
        public TextMeshProUGUI cartoucheTXT;
        /// <summary>
        /// Overlay image that DoBlinkCartoucheRed flashes; it is hidden at Start and again when
        /// each flash ends.
        /// </summary>
        public Image cartoucheBlink;

        public GameObject badgeUnderRevision;
        public GameObject badgeSecure;

        private void Start()
        {
            cartoucheBlink.gameObject.SetActive(false);
            badgeUnderRevision.SetActive(false);
            badgeSecure.SetActive(false);
        }

        /// <summary>
        /// Each getter builds a new two-element array each call: index 0 is the text color and
        /// index 1 is the container color, the order Setup reads them in.
        /// </summary>
        public static Color[] GetNeedRevisionColors()
        {
            Color txt_color = new Color32(255, 165, 60, 255);
            Color container_color = new Color32(100, 50, 30, 255);

            return new Color[] { txt_color, container_color };
        }

        public static Color[] GetReadyToEditColors()
        {
            Color txt_color = new Color32(80, 230, 255, 255);
            Color container_color = new Color32(0, 50, 60, 255);

            return new Color[] { txt_color, container_color };
        }

        /// <summary>
        /// Same values as GetReadyToEditColors, so readyToStructure and readyToEdit look the same.
        /// </summary>
        public static Color[] GetReadyToStructureColors()
        {
            Color txt_color = new Color32(80, 230, 255, 255);
            Color container_color = new Color32(0, 50, 60, 255);

            return new Color[] { txt_color, container_color };
        }

        public static Color[] GetNeedCodeSessionCodeColors()
        {
            Color txt_color = new Color32(255, 255, 60, 255);
            Color container_color = new Color32(105, 100, 15, 255);

            return new Color[] { txt_color, container_color };
        }

        public static Color[] GetReadyToCompileColors()
        {
            Color txt_color = new Color32(0, 0, 0, 255);
            Color container_color = new Color32(255, 255, 255, 255);

            return new Color[] { txt_color, container_color };
        }

        public static Color[] GetUnderRevisionColors()
        {
            Color txt_color = new Color32(255, 174, 237, 255);
            Color container_color = new Color32(150, 45, 99, 255);

            return new Color[] { txt_color, container_color };
        }


        public static Color[] GetReadyToSyncColors()
        {
            Color txt_color = new Color32(180, 148, 255, 255);
            Color container_color = new Color32(55, 0, 108, 255);

            return new Color[] { txt_color, container_color };
        }

        /// <summary>
        /// Returns the blink overlay's RectTransform, not the one of cartoucheContainer.
        /// </summary>
        public RectTransform GetContainer()
        {
            return cartoucheBlink.rectTransform;
        }

        public void DoBlinkCartoucheRed()
        {
            Debug.Log("DoBlinkCartoucheRed");
            // Stops any running tween on the overlay without completing it, so an earlier flash's
            // OnComplete does not fire and a new flash can start at once.
            cartoucheBlink.DOKill(false);
            cartoucheBlink.gameObject.SetActive(true);
            Extensions.SetTransparency(cartoucheBlink, 0f);
            // With two Yoyo loops the fade goes 0 to 1 in 0.1s and back to 0 in 0.1s, about 0.2s
            // in all; SetUpdate(true) makes it run on unscaled time, so it still plays while the
            // time scale is 0.
            cartoucheBlink.DOFade(1f, 0.1f)
                .SetUpdate(true)
                .SetLoops(2, LoopType.Yoyo)
                .OnComplete(() =>
                {
                    cartoucheBlink.gameObject.SetActive(false);
                });
        }

        /// <summary>
        /// Every call starts hidden and clears both badges, so nothing from the previously shown
        /// item carries over. The order of the checks below sets priority: a damaged installer
        /// shows "objectDamaged", not the installer text.
        /// </summary>
        public void Setup(InventoryItemInstance _item)
        {
            gameObject.SetActive(false);
            badgeUnderRevision.SetActive(false);
            badgeSecure.SetActive(false);

            // A null item leaves the label hidden.
            if (_item == null) { return; }

            if (_item.isDamaged)
            {
                gameObject.SetActive(true);

                cartoucheTXT.color = new Color32(202, 113, 142, 0xFF);
                cartoucheContainer.color = new Color32(87, 11, 64, 0xFF);

                cartoucheTXT.text = MSG.GetSentence("objectDamaged");
                return;
            }
            //INSTALLER READY
            if (_item.item.programPortability == ProgramPortability.installer)
            {
                gameObject.SetActive(true);

                cartoucheTXT.color = new Color32(115, 200, 140, 0xFF);
                cartoucheContainer.color = new Color32(8, 70, 53, 0xFF);

                cartoucheTXT.text = MSG.GetSentence("programInstalable");
                return;
            }
            //STANDALONE READY
            if (_item.item.programPortability == ProgramPortability.standalone)
            {
                gameObject.SetActive(true);

                cartoucheTXT.color = new Color32(150, 200, 115, 0xFF);
                cartoucheContainer.color = new Color32(40, 60, 0, 0xFF);
                // The null check keeps the securedByMasterCode read from failing; only a secured
                // code also shows the secure badge.
                if (_item.GetSoftwareCode(true) != null && _item.GetSoftwareCode(false).securedByMasterCode)
                {
                    cartoucheTXT.text = MSG.GetSentence("programStandaloneSecured");
                    badgeSecure.SetActive(true);
                }
                else
                {
                    cartoucheTXT.text = MSG.GetSentence("programStandalone");
                }
                return;
            }

            // Any portability other than installer, standalone or none keeps the label hidden;
            // only none goes on to the study and coding checks.
            if (_item.item.programPortability != ProgramPortability.none)
            {
                return;
            }

            // A studiable item shows text only while it is not studied yet. Once it is studied the
            // label stays hidden, and the coding check is never reached for it.
            if (_item.CanBeStudied())
            {
                if (!_item.isStudied)
                {
                    gameObject.SetActive(true);

                    cartoucheTXT.color = new Color32(80, 230, 255, 255);
                    cartoucheContainer.color = new Color32(0, 50, 60, 255);

                    cartoucheTXT.text = MSG.GetSentence("needsStudySession");
                }
                return;
            }

            // For a codable item with no software code, or whose status is none, the label stays
            // hidden.
            if (_item.CanBeCoded())
            {
                if(_item.GetSoftwareCode(true) == null)
                {
                    gameObject.SetActive(false);
                    return;
                }


                CodingStatus codingStatus = _item.GetSoftwareCode(false).codingStatus;
                if (codingStatus != CodingStatus.none)
                {
                    gameObject.SetActive(true);

                    // The switch only sets colors. A status not listed here keeps the text color
                    // and container color left by an earlier Setup, though its text is still set
                    // below.
                    switch (codingStatus)
                    {
                        case CodingStatus.readyToStructure:
                            cartoucheTXT.color = GetReadyToStructureColors()[0];
                            cartoucheContainer.color = GetReadyToStructureColors()[1];
                            break;

                        case CodingStatus.readyToEdit:
                            cartoucheTXT.color = GetReadyToEditColors()[0];
                            cartoucheContainer.color = GetReadyToEditColors()[1];
                            break;
                        case CodingStatus.readyToCompile:
                            cartoucheTXT.color = GetReadyToCompileColors()[0];
                            cartoucheContainer.color = GetReadyToCompileColors()[1];
                            break;

                        case CodingStatus.needsRevision:
                            cartoucheTXT.color = GetNeedRevisionColors()[0];
                            cartoucheContainer.color = GetNeedRevisionColors()[1];
                            break;

                        case CodingStatus.needsCodeSession:
                            cartoucheTXT.color = GetNeedCodeSessionCodeColors()[0];
                            cartoucheContainer.color = GetNeedCodeSessionCodeColors()[1];
                            break;

                        case CodingStatus.underRevision:
                            cartoucheTXT.color = GetUnderRevisionColors()[0];
                            cartoucheContainer.color = GetUnderRevisionColors()[1];
                            // underRevision is the only coding status that also shows a badge.
                            badgeUnderRevision.SetActive(true);
                            break;


                        case CodingStatus.readyToSync:
                            cartoucheTXT.color = GetReadyToSyncColors()[0];
                            cartoucheContainer.color = GetReadyToSyncColors()[1];
                            break;
                    }

                    // The sentence key is the status name, so readyToSync looks up "readyToSync".
                    // needsRevision is the one exception: when
                    // LyokoGuerrierUtils.aelitaBoundToEarth is true it uses "needsRevision_Earth"
                    // and keeps the needsRevision colors.
                    if (codingStatus == CodingStatus.needsRevision && LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        cartoucheTXT.text = MSG.GetSentence("needsRevision_Earth");
                    }
                    else
                    {
                        cartoucheTXT.text = MSG.GetSentence(codingStatus.ToString());
                    }
                }
            }

        }


    }
}
