using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Translations;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder
    {

        /// <summary>
        /// The flag is always stored, but animations play only while the window object is active.
        /// The "off" animation plays only when the flag goes from true to false.
        /// </summary>
        public void SetReadyToCompile(bool onOff)
        {
            if(graph.gameObject.activeSelf)
            {
                if (readyToCompile && onOff == false) graph.animator.Play("rec_{0:0000}_{1:00}_{2:00}");
                else if(onOff)  graph.animator.Play("remove");
            }
            readyToCompile = onOff;
        }
}
}
