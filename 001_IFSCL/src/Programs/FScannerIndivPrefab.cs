/*
 * Plays a scanner's loading-bar animation and, when it completes, notifies the ProgramsF given to
 * SetLinkedAction, then closes the window through logicAction.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FScannerIndivPrefab : FContentPrefab
    {
        public Animator barres;
        public Color32 greenColor;
        public Color32 blueColor;
        public Image imgBarres;
        public ProgramsF linkedAction;

        public void StopAnim()
        {
            barres.Play("scannerIndiv_Idle", -1, 0f);
        }

        public void StartAnim(bool direct = false)
        {
            if (direct)
            {
                // A normalized time of 1 starts the loading state at its end, so the bar appears
                // already full.
                barres.Play("scannerIndiv_Loading", -1, 1f);
            }
            else
            {
                barres.Play("scannerIndiv_Loading", -1, 0f);
            }
        }

        public void OnCompleteAnim()
        {
            // linkedAction must be set before this runs, and it is notified before the window
            // closes.
            linkedAction.OnCompleteScannerIndiv();
            logicAction.CloseWin(false);
        }

        public void SetLinkedAction(ProgramsF f, bool asBlue = false)
        {
            linkedAction = f;
            // Without asBlue, the bar keeps its current color.
            if (asBlue)
            {
                imgBarres.color = blueColor;
            }
        }
    }
}
