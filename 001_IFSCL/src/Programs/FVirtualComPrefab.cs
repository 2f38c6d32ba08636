/*
 * Runs the on-screen panel for PrgVirtualCom. Pointer events over the face show or hide a
 * highlight image and pass left clicks to the shared VirtualCom3D instance. Each frame, the panel
 * checks aelita's state and closes the window when the conversation can't continue. Init must set
 * the linked program before any pointer event, because those handlers read it.
 */
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FVirtualComPrefab : FContentPrefab
    {
        public void OnCloseFinished()
        {
            this.talkZoneFeedback.enabled = false;
        }

        public void Init(PrgVirtualCom _prg)
        {
            this.linkedPrg = _prg;
        }

        public void BackToIdle()
        {
        }

        /// <summary>
        /// The highlight appears only when VirtualCom3D is not playing its bye sequence and the
        /// linked program reports open; otherwise hovering changes nothing.
        /// </summary>
        public void OnPointerEnter(BaseEventData _eventData)
        {
            if (VirtualCom3D.Instance.IsPlayingBye() || !this.linkedPrg.IsOpen(true))
            {
                return;
            }
            this.talkZoneFeedback.enabled = true;
        }

        public void OnPointerExit(BaseEventData _eventData)
        {
            this.talkZoneFeedback.enabled = false;
        }

        public void OnPointerClick(BaseEventData _eventData)
        {
            if (VirtualCom3D.Instance.IsPlayingBye() || !this.linkedPrg.IsOpen(true))
            {
                return;
            }
            // Only left clicks reach the face, and the highlight is then hidden.
            if ((_eventData as PointerEventData).button == PointerEventData.InputButton.Left)
            {
                VirtualCom3D.Instance.OnFaceClick();
                this.talkZoneFeedback.enabled = false;
            }
        }

        public new void Update()
        {
            if (this.logicAction.IsOpen(true))
            {
                // Any one of these conditions ends the session: VirtualCom3D is interrupted first,
                // then the window closes.
                if (!VarG.aelita.IsVirt() || VarG.aelita.IsUnconscious() || VarG.aelita.GetGuide(true).IsSupersmoked() || !VarG.aelita.GetGuide(true).inTour)
                {
                    VirtualCom3D.Instance.Interrupt();
                    this.logicAction.CloseWin(false);
                }
            }
        }

        public new void Start()
        {
            this.talkZoneFeedback.enabled = false;
        }

        public Image talkZoneFeedback;

        public PrgVirtualCom linkedPrg;
    }
}
