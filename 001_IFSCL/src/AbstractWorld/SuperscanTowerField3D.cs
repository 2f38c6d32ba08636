/*
 * Shows or hides the tower-field camera object and drives its animator's ZoomedMode flag. Awake
 * stores the component in the static instance, which every member reads, so Awake must run before
 * any call. Start then hides the object until Show is called. OnCallingTowerSwitch always leaves
 * ZoomedMode true; when it was already true, it also plays the back-to-loop state and calls
 * RazCurrentCC on TourSuperscan3D.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// Camera Control in abstract world
    /// </summary>
    public class SuperscanTowerField3D : MonoBehaviour
    {
        #region Datas
        public static SuperscanTowerField3D instance;

        public Camera cam;

        public Animator animator;

        #endregion

        #region External Calls
        public static void SetTowerZoomedMode(bool onOff, bool withSwitchTower)
        {
            DebugLogList.LogTowerscan("SetTowerZoomedMode : " + onOff.ToString());

            // With withSwitchTower the bool is written false and then onOff within the same call,
            // so GetBool afterwards returns onOff.
            if (withSwitchTower)
            {
                instance.animator.SetBool("ZoomedMode", false);
                instance.animator.SetBool("ZoomedMode", onOff);
            }
            else
            {
                instance.animator.SetBool("ZoomedMode", onOff);
            }
        }

        public void Show(bool direct)
        {
            instance.cam.enabled = true;
            instance.gameObject.SetActive(true);
        }

        // Start is called before the first frame update
        public void Start()
        {
            Hide(false);
        }
        #endregion
        #region Core Method :
        public void Hide(bool direct)
        {
            instance.cam.enabled = false;
            instance.gameObject.SetActive(false);
        }

        public void OnCallingTowerSwitch()
        {
            // isZoomed reads the same animator bool, so the branch taken depends on the last value
            // written by SetTowerZoomedMode.
            if (isZoomed())
            {
                SetTowerZoomedMode(true, true);
                instance.animator.Play("towerField_BackToLoop");
                TourSuperscan3D.instance.RazCurrentCC();
            }
            else
            {
                SetTowerZoomedMode(true, false);
            }
        }

        public void Awake()
        {
            instance = this;
        }

        public static bool isZoomed()
        {
            return instance.animator.GetBool("ZoomedMode");
        }
        #endregion
    }
}
