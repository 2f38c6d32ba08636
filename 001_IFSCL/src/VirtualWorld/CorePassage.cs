/*
 * Shows and hides a passage by fading the colors of two materials with DOTween, and sets the twirl
 * tint each frame from the linked tunnel element's open/close state. Display activates the object,
 * sets checkSkidOut and fades both materials to white over one second. Hide clears the flag and
 * fades them to black over two seconds, deactivating the object only when the wireframe fade
 * completes. While checkSkidOut is set, Update calls Hide if VarG.skidbladnir is no longer created
 * or its linked guide moves away from the exit points.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class CorePassage : MonoBehaviour
    {
        #region Fields
        public CarthageTunnelElement tunnelLink;

        public Material wireframe;
        public Material twirl;
        public Transform enterOrigin;
        public Transform exitOrigin;
        public Transform enterTarget;
        public Transform exitTarget;
        public bool isColoredGrey = true;

        public bool checkSkidOut;
        #endregion

        #region monobehaviour
        private void Awake()
        {
            // Starts inactive; Display is what turns the passage on.
            gameObject.SetActive(false);

            checkSkidOut = false;
            isColoredGrey = true;
        }

        public void Update()
        {
            if (checkSkidOut)
            {
                if (!gameObject.activeSelf)
                {
                    checkSkidOut = false;
                    return;
                }
                else
                {
                    if(VarG.skidbladnir.GetStatus() != VirtualBuildStatus.created)
                    {
                        Hide();
                        return;
                    }

                    // Both distances must exceed 120 units to hide it: 130 from the exit target
                    // but 50 from the exit origin keeps it shown.
                    if (Vector3.Distance(VarG.skidbladnir.linkedLGuide.transform.position, GetTransform_ExitTarget().position) > 120.0f && Vector3.Distance(VarG.skidbladnir.linkedLGuide.transform.position, GetTransform_ExitOrigin().position) > 120.0f)
                    {
                        Hide();
                    }
                }
            }
            //security put in "update" for CarDynamicTunnelEnterBilateral
            if (tunnelLink)
            {
                // isColoredGrey records which tint was last written, so SetColor runs only when
                // the tunnel state changes, not every frame.
                if(tunnelLink.openCloseStatus == OpenCloseStatus.Open)
                {
                    if (!isColoredGrey)
                    {
                        twirl.SetColor("_TintColor", ColorParameterList.instance.twirlDefault);
                        isColoredGrey = true;
                    }
                }
                else
                {
                    if (isColoredGrey)
                    {
                        twirl.SetColor("_TintColor", ColorParameterList.instance.twirlBlue);
                        isColoredGrey = false;
                    }
                }
            }
        }
        #endregion

        #region sectorEvents
        public void OnSectorInit()
        {
            // Black fade colors match the hidden look that Hide ends on, so the next Display fades
            // in from black.
            wireframe.SetColor("_BaseColor", Color.black);
            twirl.SetColor("_FadeColor", Color.black);
            twirl.SetColor("_TintColor", ColorParameterList.instance.twirlDefault);
            isColoredGrey = true;

            checkSkidOut = false;
        }
        #endregion

        #region Functions
        public void Display()
        {
            Debug.Log("<color=yellow>Display core passage</color>");

            checkSkidOut = true;
            gameObject.SetActive(true);

            // DOKill(false) stops running tweens without completing them, so a Hide still fading
            // out cannot fire OnComplete_Hide and deactivate the passage just shown.
            wireframe.DOKill(false);
            twirl.DOKill(false);
            wireframe.DOColor(Color.white, "_BaseColor", 1.0f);
            twirl.DOColor(Color.white, "_FadeColor", 1.0f);
        }

        public void Hide()
        {
            checkSkidOut = false;

            wireframe.DOKill(false);
            twirl.DOKill(false);
            // Only the wireframe tween carries the callback, so deactivation happens once, after
            // both two-second fades end together.
            wireframe.DOColor(Color.black, "_BaseColor", 2f).OnComplete(OnComplete_Hide);
            twirl.DOColor(Color.black, "_FadeColor", 2f);
        }
        #endregion

        #region Transform Getters
        public Transform GetTransform_EnterOrigin()
        {
            return enterOrigin;
        }

        public Transform GetTransform_EnterTarget()
        {
            return enterTarget;
        }

        public Transform GetTransform_ExitOrigin()
        {
            return exitOrigin;
        }

        public Transform GetTransform_ExitTarget()
        {
            return exitTarget;
        }
        #endregion

        #region anonymous (used in Dotween)
        void OnComplete_Hide()
        {
            gameObject.SetActive(false);
        }
        #endregion
    }
}
