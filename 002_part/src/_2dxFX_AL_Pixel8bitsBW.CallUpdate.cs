/*
 * Gives other code a public way to trigger UpdateInEditor directly.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel8bitsBW : MonoBehaviour
{
    public void CallUpdate()
    {
        UpdateInEditor();
    }
}
