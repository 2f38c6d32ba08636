/*
 * Drives one tower icon in the Ultrascan program display. PlayAppear starts its appear animation
 * with a sound, and OnAppearEnd plays the closing sound; both do nothing while RAZ.restarting is
 * set. SetCamp tints the icon and its label with a camp color and writes the sector ID into the
 * label, and SetSelectionOutlineVisible shows or hides the highlight.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs
{
    public class UltrascanTower : MonoBehaviour
    {
        public Camp camp = Camp.NONE;

        public Image tower;
        public TextMeshProUGUI activationValue;
        public Color latestColor;
        public GameObject selectionOutline;

        public void PlayAppear()
        {
            if (RAZ.restarting) return;

            // Layer -1 with normalized time 0 restarts the appear state from its first frame, even
            // if it is already playing.
            this.GetComponent<Animator>().Play("ultrascanTowerAppear", -1, 0f);
            ProgramsF.GetA_SC<PrgUltrascan>()
                .PlayOneShot(
                    BanqueSonore.instance.data.ultrascanNext
                );
        }

        public void OnAppearEnd()
        {
            if (RAZ.restarting) return;

            ProgramsF.GetA_SC<PrgUltrascan>()
                .PlayOneShot(
                    BanqueSonore.instance.data.ultrascanNextEnd
                );
        }

        public void SetCamp(Camp _camp, string towerSectorID)
        {
            if (camp == _camp) return;

            switch (_camp)
            {
                case Camp.XANA:
                    ColorUtility.TryParseHtmlString("#FF7575", out latestColor);
                    break;
                case Camp.HOPPER:
                    ColorUtility.TryParseHtmlString("#FFFFFF", out latestColor);
                    break;
                // default shares the NEUTRE and JEREMIE branch, so NONE and any other unlisted
                // camp get that same color.
                default:
                case Camp.NEUTRE:
                case Camp.JEREMIE:
                    ColorUtility.TryParseHtmlString("#AFE3EF", out latestColor);
                    break;
            }

            tower.color  = latestColor;
            activationValue.color = latestColor;
            activationValue.text = towerSectorID;
        }

        public void SetSelectionOutlineVisible(bool onOff)
        {
            selectionOutline.gameObject.SetActive(onOff);
        }
    }
}
