/*
 * Drives a panel that shows where a surface sector's way towers lead. SetupWayTower stores the
 * sector and refreshes the panel, and OnTowerStatusChanged redraws it from the states of the
 * towers at index 0 and 9 of the sector's tower list. The Animator bool "activeLoop" records
 * whether the panel is in its active state, so the true or false sound plays only when that state
 * flips. Awake must have cached the Animator and a sector must be set before anything is drawn.
 */
using PrgWayTower = EVVANO.Programs.PrgWayTower;
namespace IFSCL
{
    using IFSCL.Programs;
    using IFSCL.VirtualWorld;
    using UnityEngine;
    using UnityEngine.UI;

    public class WayTowerInfoBlock : MonoBehaviour
    {
        private Animator animator;
        private Territoire chosenSector;
        public Image energyFill;
        public Image sigle;
        public Image sigle2;
        public GameObject textAnimator;
        public Text towerNum;
        public Text towerNum2;

        private void Awake()
        {
            this.animator = base.GetComponent<Animator>();
        }

        public void OpenCall()
        {
            // Layer -1 with normalized time 0 restarts the appear state from its beginning even if
            // it is already playing; OpenStarted passes no time, so it leaves the time at the
            // Animator's default.
            this.animator.Play("waytowerInfoAppear", -1, 0f);
        }

        public void OpenStarted()
        {
            this.animator.Play("waytowerInfoAppear");
        }

        public void OnTowerStatusChanged()
        {
            // Returns without drawing until SetupWayTower has given a sector and Awake has found
            // the Animator.
            if ((this.chosenSector == null) || (this.animator == null))
            {
                return;
            }
            // Only surface sectors are drawn; other types leave the panel as it was.
            if (this.chosenSector.tType != TerritoireType.surface)
            {
                return;
            }
            // The panel goes inactive while the sector is still being created, or when neither
            // tower 0 nor tower 9 is built.
            if ((this.chosenSector.GetStatus() == VirtualBuildStatus.inCreation) || ((this.chosenSector.towerList[0].status != VirtualBuildStatus.created) && (this.chosenSector.towerList[9].status != VirtualBuildStatus.created)))
            {
                this.sigle.enabled = false;
                this.sigle2.enabled = false;
                this.towerNum.text = "--";
                this.towerNum2.text = "--";
                this.textAnimator.SetActive(false);
                // Checking the flag first keeps the false sound from replaying on each refresh
                // that stays inactive.
                if (this.animator.GetBool("activeLoop"))
                {
                    ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.wayTowerInfo_False);
                    this.animator.SetBool("activeLoop", false);
                }
            }
            else
            {
                this.sigle.enabled = true;
                this.sigle2.enabled = true;
                if (!this.animator.GetBool("activeLoop"))
                {
                    ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.wayTowerInfo_True);
                    this.animator.SetBool("activeLoop", true);
                }
                this.sigle.sprite = this.chosenSector.GetLogoSprite();
                this.textAnimator.SetActive(true);
                // When both towers are built, tower 0 wins and tower 9 is not shown.
                if (this.chosenSector.towerList[0].status == VirtualBuildStatus.created)
                {
                    if (this.chosenSector.towerList[0].GetPassage() == null)
                    {
                        this.SetAsLastTower(this.chosenSector.towerList[0]);
                    }
                    else
                    {
                        this.sigle2.sprite = this.chosenSector.towerList[0].GetPassage().territoire.GetLogoSprite();
                        this.towerNum.text = "01";
                        // The 00 format pads the linked tower's per-sector ID to two digits, so 3
                        // shows as "03".
                        this.towerNum2.text = $"{this.chosenSector.towerList[0].GetPassage().GetDisplayableID_perSector():00}";
                    }
                }
                else if (this.chosenSector.towerList[9].status == VirtualBuildStatus.created)
                {
                    if (this.chosenSector.towerList[9].GetPassage() == null)
                    {
                        this.SetAsLastTower(this.chosenSector.towerList[9]);
                    }
                    else
                    {
                        this.sigle2.sprite = this.chosenSector.towerList[9].GetPassage().territoire.GetLogoSprite();
                        this.towerNum.text = "10";
                        this.towerNum2.text = $"{this.chosenSector.towerList[9].GetPassage().GetDisplayableID_perSector():00}";
                    }
                }
                else
                {
                    this.sigle.enabled = false;
                    this.sigle2.enabled = false;
                    this.towerNum.text = "--";
                    this.towerNum2.text = "--";
                    this.textAnimator.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Draws a tower with no passage: its own sector logo and padded number, a dash for the
        /// destination, half energy and hidden text animation. "activeLoop" is left true.
        /// </summary>
        private void SetAsLastTower(Tour _t)
        {
            Debug.Log($"SetAsLastTower {_t.GetDisplayableID_perSector()} from {_t.GetTerritoire().GetTranslatedName()}");
            this.sigle2.sprite = _t.territoire.GetLogoSprite();
            this.towerNum.text = $"{_t.GetDisplayableID_perSector():00}";
            this.towerNum2.text = "--";
            this.energyFill.fillAmount = 0.5f;
            this.textAnimator.SetActive(false);
        }

        public void SetupWayTower(Territoire _t)
        {
            this.chosenSector = _t;
            this.OnTowerStatusChanged();
        }
    }
}
