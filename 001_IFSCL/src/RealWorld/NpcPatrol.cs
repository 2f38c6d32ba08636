/*
 * Shows and hides two indicator objects on an NPC, a detection radius and an alert icon, by
 * activating or deactivating the GameObjects held in its two public fields. Each radius and alert
 * method ends in one SetActive call on one of those fields. The RefreshIndicators methods combine
 * one radius call, one alert call and a camera link. Start hides both indicators and points the
 * child FaceCam at CameraBrain's camera. The only state is the two objects' active flags, and the
 * last call made wins.
 */
using LanvoVo;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class NpcPatrol : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned before Start runs, because Start calls SetActive on it through
        /// DisplayDetectionRadius and a null reference would throw there.
        /// </summary>
        public GameObject detectionRadius;
        /// <summary>
        /// Must also be assigned before Start, which hides it through DisplayAlertIcon.
        /// </summary>
        public GameObject alertIcon;

        public void NoOp75()
        {
        }

        private void NoOp62()
        {
        }

        private void NoOp58()
        {
        }

        /// <summary>
        /// The direct flag is accepted but never read, so only onOff decides whether the radius
        /// object ends up active.
        /// </summary>
        public void ToggleDetectionRadius54(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }


        private void NoOp76()
        {
        }

        private void NoOp68()
        {
        }

        /// <summary>
        /// Sets the alert icon's active flag directly, so repeating a call with the same value
        /// leaves the state unchanged.
        /// </summary>
        public void ToggleAlertIcon17(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void NoOp67()
        {
        }

        public void ToggleDetectionRadius51(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void NoOp15()
        {
        }

        public void ToggleDetectionRadius0(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleDetectionRadius38(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleAlertIcon24(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void NoOp66()
        {
        }

        /// <summary>
        /// Runs once when the component first becomes enabled. Both indicators start hidden,
        /// whatever their state in the scene.
        /// </summary>
        private void Start()
        {
            // Passing false here overrides any active state the radius object had in the scene.
            // The true for direct has no effect on the result.
            DisplayDetectionRadius(false, true);
            DisplayAlertIcon(false);
            // Passing true lets the search include inactive children, so the link is made even if
            // the FaceCam sits under a disabled object. Start therefore needs a FaceCam somewhere
            // under this object and a CameraBrain.instance already set, or this line throws.
            GetComponentInChildren<FaceCam>(true).CamLink = CameraBrain.instance.cam;
        }

        public void ToggleDetectionRadius12(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void NoOp21()
        {
        }

        /// <summary>
        /// Shows the radius and hides the icon. It then makes the same camera link as Start, again
        /// searching inactive children too.
        /// </summary>
        private void RefreshIndicators37()
        {
            ToggleDetectionRadius74(true, false);
            ToggleAlertIcon18(false);
            GetComponentInChildren<FaceCam>(true).CamLink = CameraBrain.instance.cam;
        }
        
        public void NoOp77()
        {
        }

        public void ToggleAlertIcon41(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }
        
        public void NoOp45()
        {
        }

        private void RefreshIndicators28()
        {
            DisplayDetectionRadius(true, false);
            ToggleAlertIcon61(false);
            GetComponentInChildren<FaceCam>(true).CamLink = CameraBrain.instance.cam;
        }

        /// <summary>
        /// Reaches SetActive one call deeper, through DisplayAlertIcon, so it behaves exactly like
        /// the other alert methods.
        /// </summary>
        public void ToggleAlertIcon13(bool onOff)
        {
            DisplayAlertIcon(onOff);
        }

        private void NoOp40()
        {
        }

        private void NoOp57()
        {
        }

        public void ToggleDetectionRadius63(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleAlertIcon61(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void ToggleAlertIcon60(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void ToggleDetectionRadius71(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleDetectionRadius59(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        /// <summary>
        /// Searches only active children for the FaceCam. If the FaceCam is under an inactive
        /// object, GetComponentInChildren returns null and setting CamLink throws.
        /// </summary>
        private void RefreshIndicators8()
        {
            ToggleDetectionRadius72(true, true);
            ToggleAlertIcon33(false);
            GetComponentInChildren<FaceCam>(false).CamLink = CameraBrain.instance.cam;
        }

        private void NoOp16()
        {
        }

        public void ToggleAlertIcon23(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        private void NoOp7()
        {
        }

        private void RefreshIndicators69()
        {
            ToggleDetectionRadius4(true, false);
            ToggleAlertIcon41(false);
            GetComponentInChildren<FaceCam>(false).CamLink = CameraBrain.instance.cam;
        }

        public void ToggleAlertIcon18(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void NoOp52()
        {
        }
        
        /// <summary>
        /// Start and several RefreshIndicators methods route the alert state through this method. A
        /// change here reaches all of them.
        /// </summary>
        public void DisplayAlertIcon(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void NoOp48()
        {
        }

        public void ToggleAlertIcon31(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void ToggleAlertIcon30(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        private void NoOp65()
        {
        }

        public void ToggleAlertIcon47(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        /// <summary>
        /// Has an empty body, so calling it changes neither indicator.
        /// </summary>
        public void FailEscape()
        {
        }

        public void NoOp49()
        {
        }

        private void NoOp3()
        {
        }

        /// <summary>
        /// Start and RefreshIndicators28 use this method. As with the other radius methods, direct
        /// is not read.
        /// </summary>
        public void DisplayDetectionRadius(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        /// <summary>
        /// Has an empty body, so nothing is recomputed per frame. The indicators change only when
        /// one of the methods here is called.
        /// </summary>
        private void Update()
        {
        }

        private void RefreshIndicators36()
        {
            ToggleDetectionRadius11(true, true);
            ToggleAlertIcon61(false);
            GetComponentInChildren<FaceCam>(false).CamLink = CameraBrain.instance.cam;
        }
        
        public void ToggleAlertIcon43(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        public void NoOp46()
        {
        }

        private void RefreshIndicators2()
        {
            ToggleDetectionRadius27(false, false);
            ToggleAlertIcon23(false);
            GetComponentInChildren<FaceCam>(true).CamLink = CameraBrain.instance.cam;
        }

        /// <summary>
        /// Hides the radius and shows the icon. The FaceCam search that follows excludes inactive
        /// children. So a FaceCam under the radius object, just deactivated on the line above,
        /// would not be found and the assignment would throw.
        /// </summary>
        private void RefreshIndicators22()
        {
            ToggleDetectionRadius14(false, true);
            DisplayAlertIcon(true);
            GetComponentInChildren<FaceCam>(false).CamLink = CameraBrain.instance.cam;
        }

        private void NoOp10()
        {
        }

        public void ToggleDetectionRadius29(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        private void NoOp19()
        {
        }

        public void NoOp26()
        {
        }

        private void NoOp25()
        {
        }

        public void ToggleDetectionRadius11(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void NoOp34()
        {
        }

        public void NoOp44()
        {
        }

        public void NoOp53()
        {
        }

        /// <summary>
        /// Shows both indicators at once. The inactive-inclusive search finds the FaceCam
        /// regardless of which objects are active.
        /// </summary>
        private void RefreshIndicators32()
        {
            ToggleDetectionRadius59(true, false);
            DisplayAlertIcon(true);
            GetComponentInChildren<FaceCam>(true).CamLink = CameraBrain.instance.cam;
        }

        public void ToggleDetectionRadius64(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleDetectionRadius27(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleDetectionRadius20(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleDetectionRadius72(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleDetectionRadius73(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void ToggleAlertIcon33(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        /// <summary>
        /// Same outcome as RefreshIndicators22, radius hidden and icon shown, reached through
        /// different toggle methods. It carries the same active-only FaceCam search.
        /// </summary>
        private void RefreshIndicators78()
        {
            ToggleDetectionRadius38(false, true);
            ToggleAlertIcon17(true);
            GetComponentInChildren<FaceCam>(false).CamLink = CameraBrain.instance.cam;
        }

        public void ToggleDetectionRadius14(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void NoOp55()
        {
        }

        private void NoOp6()
        {
        }

        public void NoOp39()
        {
        }

        public void ToggleDetectionRadius74(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        public void NoOp56()
        {
        }

        /// <summary>
        /// Hides both indicators before the FaceCam search, which covers active children only. Any
        /// FaceCam beneath either indicator is then out of reach of the search.
        /// </summary>
        private void RefreshIndicators1()
        {
            ToggleDetectionRadius72(false, false);
            ToggleAlertIcon43(false);
            GetComponentInChildren<FaceCam>(false).CamLink = CameraBrain.instance.cam;
        }

        private void NoOp42()
        {
        }

        private void RefreshIndicators50()
        {
            ToggleDetectionRadius63(false, false);
            ToggleAlertIcon47(false);
            GetComponentInChildren<FaceCam>(true).CamLink = CameraBrain.instance.cam;
        }

        /// <summary>
        /// Hides both indicators like RefreshIndicators1. Its search includes inactive children, so
        /// the FaceCam is still found after the hiding.
        /// </summary>
        private void RefreshIndicators70()
        {
            ToggleDetectionRadius59(false, true);
            ToggleAlertIcon23(false);
            GetComponentInChildren<FaceCam>(true).CamLink = CameraBrain.instance.cam;
        }

        public void ToggleAlertIcon5(bool onOff)
        {
            alertIcon.SetActive(onOff);
        }

        /// <summary>
        /// RefreshIndicators69 uses this method to show the radius. Like the other radius toggles,
        /// its result depends only on onOff.
        /// </summary>
        public void ToggleDetectionRadius4(bool onOff, bool direct)
        {
            detectionRadius.SetActive(onOff);
        }

        private void NoOp9()
        {
        }

        private void NoOp35()
        {
        }
    }
}
