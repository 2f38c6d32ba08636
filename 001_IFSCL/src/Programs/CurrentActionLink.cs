/*
 * Links an animation's end event to a program window: confirming the end closes that window unless
 * it was last opened manually.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Cinemachine;
using IFSCL.Programs;

namespace IFSCL.Programs
{
    public class CurrentActionLink : UnityEngine.MonoBehaviour
    {
        public IFSCL.Programs.PrgOvervehicule action;

        public void confirmEndAnim()
        {
            bool flag = !action.graph.lastOpenIsManual;
            if (flag)
            {
                action.CloseWin(false);
            }
        }
    }
}
