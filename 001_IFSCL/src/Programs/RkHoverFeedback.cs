/*
 * Drives a hover marker for Replika factory elements. Init hides the marker and links its FaceCam
 * to the given camera. Show moves the marker, sets its label when there is a text component, and
 * plays the show animation on layer 0. On layer 1 it starts a scanning loop on the plan or a
 * moving loop on the map, chosen by isPlan. ShowOnPlan and ShowOnMap only play a sound and the
 * click animation. Deselect clears the selection in ReplikaFactoryPlan3D and FactoryTargetArray
 * before it calls Hide. Hide clears the plan's info display, dark layer and paths even when the
 * marker is already inactive.
 */
using LanvoVo;
using IFSCL.AbstractWorld;
using UnityEngine;
using TMPro;

namespace IFSCL.Programs
{
    public class RkHoverFeedback : MonoBehaviour
    {
        public TextMeshPro txt;

        public FaceCam faceCam;
        public Animator animator;
        public bool isPlan;

        public void ShowOnPlan(ReplikaFactoryElement _e)
        {
            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().PlayOneShot(BanqueSonore.instance.data.locateBip);
            animator.Play("rkHoverClick", -1, 0);
        }

        public void ShowOnMap(ReplikaFactoryElement _e)
        {
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.PlayOneShot(BanqueSonore.instance.data.comCardChoose);
            animator.Play("rkHoverClick", -1, 0);
        }

        public void Show(Vector3 _position, string _txt)
        {
            transform.position = _position;
            if (txt)
            {
                txt.text = _txt;
            }
            gameObject.SetActive(true);
            // Starting from normalized time 0 restarts the animation, even when the marker is
            // already showing.
            animator.Play("rkHoverShow", -1, 0);
            if (isPlan)
            {
                animator.Play("rkHoverScanningLoop", 1, 0);
            }
            else
            {
                animator.Play("rkHoverMovingLoop", 1, 0);
            }
            Debug.Log("Show RkHoverFeedback");
        }

        public void Init(Camera _faceCam)
        {
            gameObject.SetActive(false);
            faceCam.CamLink = _faceCam;
        }

        public void Deselect()
        {
            ReplikaFactoryPlan3D.instance.lastSelectedElement = null;
            FactoryTargetArray.array.selectedButton = null;
            FactoryTargetArray.array.UpdateOutlineDisplay();
            Hide();
        }

        public void Hide()
        {
            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.infoDescriptor.Display(null);
            ReplikaFactoryPlan3D.instance.DisplayDarkLayer(false);
            ReplikaFactoryPlan3D.instance.pathDrawer.HidePaths();
            if (gameObject.activeSelf)
            {
                Debug.Log("Hide RkHoverFeedback");
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Starting to unlock doors drops the current selection and hides the marker.
        /// </summary>
        public void OnUnlockingDoorsStarted()
        {
            Deselect();
        }
    }
}
