using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{
}
