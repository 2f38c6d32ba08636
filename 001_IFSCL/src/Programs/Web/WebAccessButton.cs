/*
 * Handles a click that opens a web page: train selection only shows a future-only popup; any other
 * page plays an interface sound, then opens directly when the noCryptoInWeb story constant is on,
 * or shows a password prompt first.
 */
using UnityEngine;

using IFSCL.UI;

namespace IFSCL.Programs.Web
{
    public class WebAccessButton : MonoBehaviour
    {
        public FWebPrefab fw;
        public WebAccessButton() { }

        public WebPageType _wpt;
        public void OnClick()
        {
            if (_wpt == WebPageType.trainSelection)
            { PopupManager.DisplayFutureOnlyPopup(null, null); return; }
            BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.sonBarreTransfertButton, fw.logicAction.osTarget);

            // The page is stored as passwordDestination, then read back from there to open it.
            if (StoryConstantList.GetREF(StoryConstantType.noCryptoInWeb).IsOn())
            { ProgramsF.GetAByOS<PrgWeb>(fw.logicAction.osTarget).graph.passwordDestination = _wpt; ProgramsF.GetAByOS<PrgWeb>(fw.logicAction.osTarget).graph.CallWebPage(ProgramsF.GetAByOS<PrgWeb>(fw.logicAction.osTarget).graph.passwordDestination, false, false); }

            else fw.DisplayPasswordPrompt(_wpt);
        }
    }
}
