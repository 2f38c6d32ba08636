/*
 * Window content whose callEndAnim closes the owning window.
 */
using UnityEngine;
using IFSCL.Programs;
using UnityEngine.UI;

public class FCorruptedCodePrefab : FContentPrefab
{
    public Animator anm;

    public void callEndAnim()
    {
        logicAction.CloseWin(false);
    }
}
