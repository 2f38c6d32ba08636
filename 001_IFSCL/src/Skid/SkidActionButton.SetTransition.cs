using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class SkidActionButton : MonoBehaviour
    {
        /// <summary>
        /// Shows the button for a transition: the enum name is both the stored action key and the
        /// word looked up for the label. Taken from SkidActionButton.PreviewAndGogo.cs, which stays out of the
        /// build (other versions of the button's preview and click handling that nothing calls);
        /// the skid control menu calls this member for its transition buttons.
        /// </summary>
        public void Set(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();
            txt.text = MSG.GetWord(actionType);
            base.gameObject.SetActive(value: true);
        }
    }
}
