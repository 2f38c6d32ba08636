/*
 * Serves as the base for social and shop screens that play as timeline cutscenes.
 * PositionTargetAndCam moves the sequence onto a source object and copies the local pose, composer
 * offset and camera offset from a reference virtual camera. The ocs field tracks open state:
 * derived classes set Open when they show a file. Closing by the exit button or by escape sets
 * Closing, plays a sound and jumps the cutscene to its END marker. By default, escape closing
 * requires a loaded file, which derived classes expose through GetLoadedFile.
 */
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.UI;
using IFSCL.Database;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class SocialShopSequence : OutPupitreSequence
    {
        public GameObject cmvTarget;

        public TextMeshProUGUI upTitleTxt;
        public TextMeshProUGUI subjectTitleTxt;

        public TimelineAsset timelineAsset;

        /// <summary>
        /// Both former names are kept so older serialized data still loads into this field.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("attributesMeterGroup")] 
        [UnityEngine.Serialization.FormerlySerializedAs("uiMeterGroup")] 
        public UI.AttributeMeterGroup attributeMeterGroup;
        
        public GameObject UIContent;
        
        public CanvasGroup actionBtnCanvasGroup;
        public TextMeshProUGUI actionBtnTXT;
        public Button backBtn;

        
        
        
        public OpenCloseStatus ocs = OpenCloseStatus.Closed;

        public override void Awake()
        {
            UIContent.gameObject.SetActive(false);

            base.Awake();
        }
        
        public void PositionTargetAndCam(GameObject _origin, Vector3 _cmvTarget_localPos, CinemachineVirtualCamera _cmv)
        {
            transform.position = _origin.transform.position;
            transform.rotation = _origin.transform.rotation;
            
            cmvTarget.transform.localPosition = _cmvTarget_localPos;
            
            cmv.transform.localPosition = _cmv.transform.localPosition;
            cmv.transform.localRotation = _cmv.transform.localRotation;

            var compo = cmv.GetCinemachineComponent<CinemachineComposer>();
            // The composer offset comes from the reference camera, or is zeroed when that camera
            // has no composer; nothing changes when this camera lacks one.
            if (compo != null)
            {
                var compoR = _cmv.GetCinemachineComponent<CinemachineComposer>();
                compo.m_TrackedObjectOffset = compoR != null ? compoR.m_TrackedObjectOffset : Vector3.zero;
            }

            var offSet = cmv.GetComponent<CinemachineCameraOffset>();

            if (offSet != null)
            {
                var offSetR = _cmv.GetComponent<CinemachineCameraOffset>();
                // When the reference has no offset component, only the offset is zeroed and
                // m_ApplyAfter keeps its previous value.
                if (offSetR != null)
                {
                    offSet.m_Offset = offSetR.m_Offset;
                    offSet.m_ApplyAfter = offSetR.m_ApplyAfter;
                }
                else
                {
                    offSet.m_Offset = Vector3.zero;
                }
            }
        }
     
        
        
        public void SetSubjectAndTitle(string subject, string uptitle)
        {
            subjectTitleTxt.text = subject;
            upTitleTxt.text = uptitle.UppercaseFirst();
        }

        public void SetUiMeter(bool show)
        {
            if (show)
            {
                attributeMeterGroup.canvasGroup.alpha = 1f;
                attributeMeterGroup.gameObject.SetActive(true);
            }
            else
            {
                attributeMeterGroup.canvasGroup.alpha = 0f;
                attributeMeterGroup.gameObject.SetActive(false);
            }
            
            // The meters are reset whether the group is shown or hidden.
            attributeMeterGroup.ResetToDefault();
        }
        
        
        public void OnClickExit()
        {
            if (ocs == OpenCloseStatus.Open)
            {
                DoClose();
            }
        }
        
        
        public virtual ISequenceFile GetLoadedFile()
        {
            return null;
        }
        
        protected bool TryCloseFromEscape()
        {
            // Uses GetKey, so a held key also counts; the Open check makes it close only once,
            // because DoClose moves ocs to Closing.
            if (ocs != OpenCloseStatus.Open || !Input.GetKey(KeyCode.Escape) || !CanCloseFromEscape())
            {
                return false;
            }

            DoClose();
            return true;
        }

        protected virtual bool CanCloseFromEscape()
        {
            return GetLoadedFile() != null;
        }
        
        private void DoClose()
        {
            ocs = OpenCloseStatus.Closing;
            
            BanqueSonore.PlayOneShot_Menu(Singleton<BanqueSonore>.Instance.data.socialSequenceHide);
            
            // Closing works by jumping the current cutscene to its END marker. ocs stays Closing
            // until a derived class changes it; EchoesSequence sets Closed in OnEndingSequence.
            CutsceneManager.JumpToDestinationMarker("END");
        }
    }
}
