/*
 * Prefab content whose callEndAnim closes its window through logicAction.CloseWin(false).
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class FXanaCodePrefab : FContentPrefab
    {
        public Animator anm;

        public void callEndAnim()
        {
            logicAction.CloseWin(false);
        }
    }
}
