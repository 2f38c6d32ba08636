using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL.UI
{
    /// <summary>
    /// Alert panel for an attack: it counts down for ten seconds and then, or on OnKeyReturn, hides
    /// itself and opens the assemble-team screen.
    /// </summary>
    public class AttackAlertNotifier : MonoBehaviour
    {
        /// <summary>
        /// Its fill amount, tweened from 0 to 1, is the countdown timer that ends by calling
        /// OnKeyReturn.
        /// </summary>
        public Image fillDelayAuto;
        public TextMeshProUGUI alertTitleTXT;
        public TextMeshProUGUI gatherTeamTXT;

        public Sprite icon_sc;
        public Sprite icon_pc;
        public Sprite icon_lp;
        public Sprite icon_superscan;
        public Sprite icon_aelita;
        public Image program;
        public Image pupitre;

        public bool isAelitaCall;

        public void OnKeyReturn()
        {
            Hide();

            // Killing the fill tween after a manual return stops it from completing later and
            // opening the team screen a second time.
            fillDelayAuto.DOKill();

            RealWorldCanvas.instance.assembleTeamScreen.Display(true, false);
        }

        public void Display(AtkAlertType _atkAlertType)
        {
            Debug.Log("Display attackAlertNotifier " + _atkAlertType.ToString());
            gameObject.SetActive(true);

            // A replika tower activation reuses the ordinary tower-activated alert text, so both
            // alert types show the same title.
            if (_atkAlertType == AtkAlertType.alertTowerReplikaActivated)
            {
                alertTitleTXT.text = MSG.GetAlert(AtkAlertType.alertTowerActivated.ToString());
            }
            else
            {
                alertTitleTXT.text = MSG.GetAlert(_atkAlertType.ToString());
            }
            gatherTeamTXT.text = MSG.GetSentence("gatherTeam");

            RadialMenuV2.OnDisplayAttackAlert();
            HolovisSequence.OnDisplayAttackAlert();
            ShopSequence.OnDisplayAttackAlert();
            SocialSequence.OnDisplayAttackAlert();

            // Killing any running countdown before resetting it makes a repeated Display restart
            // the timer from zero instead of adding a second OnComplete.
            fillDelayAuto.DOKill();
            fillDelayAuto.fillAmount = 0;

            // Fills from 0 to 1 over 10 seconds; reaching 1 calls OnKeyReturn, so the alert
            // dismisses itself if the player does nothing.
            fillDelayAuto.DOFillAmount(1, 10).OnComplete(OnKeyReturn);

            ProgramsF.KillAllKeyboardFocus();

            // Both icons are re-enabled here because the default case below may have disabled them
            // on an earlier display.
            program.enabled = true;
            pupitre.enabled = true;

            if (ProgramsF.GetA_SC<PrgSuperscan>().installed)
            {
                program.sprite = icon_superscan;
            }
            else
            {
                program.sprite = icon_aelita;
            }

            // The console icon follows the type of the closest Pupitre, for example
            // supercalculateur gives icon_sc.
            switch (Pupitre.GetClosest().Get_pType())
            {
                case PupitreType.supercalculateur:
                {
                    pupitre.sprite = icon_sc;
                    break;
                }
                case PupitreType.laptop:
                {
                    pupitre.sprite = icon_lp;
                    break;
                }
                case PupitreType.pcJeremie:
                {
                    pupitre.sprite = icon_pc;
                    break;
                }
                // Unknown console types hide both icons rather than keep the sprite from a
                // previous alert.
                default:
                {
                    Debug.LogWarning("unsupported PupitreTypeAlert:  " + Pupitre.GetClosest().Get_pType().ToString());
                    pupitre.enabled = false;
                    program.enabled = false;
                    break;
                }
            }//switch
        }

        /// <summary>
        /// Uses activeSelf, so this is true even while a parent object is inactive.
        /// </summary>
        public bool IsDisplayed()
        {
            return gameObject.activeSelf;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
