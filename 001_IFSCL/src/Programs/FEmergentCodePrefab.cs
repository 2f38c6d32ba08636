/*
 * Window content holding an Animator, whose callEndAnim closes the window by calling
 * CloseWin(false) on logicAction.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Translations;

namespace IFSCL.Programs
{
    public class FEmergentCodePrefab : FContentPrefab
    {
        public Animator anm;

        public void callEndAnim()
        {
            logicAction.CloseWin(false);
        }
    }
}
