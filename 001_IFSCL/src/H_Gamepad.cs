/*
 * Holds gamepad input as public static fields of a partial MonoBehaviour, so any script can read
 * button and stick state without an instance reference.
 */
using UnityEngine;

public partial class H_Gamepad: MonoBehaviour
{
    /// <summary>
    /// Each control gets three bool flags, for the directions, shoulder buttons, Select, Start and
    /// left stick; being static, they are shared by every instance.
    /// </summary>
    public static bool L_Up_KeyDown, L_Up_KeyDowned, L_Up_KeyUp,
    L_Down_KeyDown, L_Down_KeyDowned, L_Down_KeyUp,
    L_Left_KeyDown, L_Left_KeyDowned, L_Left_KeyUp,
    L_Right_KeyDown, L_Right_KeyDowned, L_Right_KeyUp,
    L1_KeyDown, L1_KeyDowned, L1_KeyUp,
    L2_KeyDown, L2_KeyDowned, L2_KeyUp,

    R_Up_KeyDown, R_Up_KeyDowned, R_Up_KeyUp,
    R_Down_KeyDown, R_Down_KeyDowned, R_Down_KeyUp,
    R_Left_KeyDown, R_Left_KeyDowned, R_Left_KeyUp,
    R_Right_KeyDown, R_Right_KeyDowned, R_Right_KeyUp,
    R1_KeyDown, R1_KeyDowned, R1_KeyUp,
    R2_KeyDown, R2_KeyDowned, R2_KeyUp,

    Select_KeyDown, Select_KeyDowned, Select_KeyUp,
    Start_KeyDown, Start_KeyDowned, Start_KeyUp,

    LStick_KeyDown, LStick_KeyDowned, LStick_KeyUp;
    /// <summary>
    /// The left stick's two axes as floats.
    /// </summary>
    public static float Input_LStick_X, Input_LStick_Y;

    /// <summary>
    /// The right stick's flags follow the same three-flag pattern, declared apart from the rest.
    /// </summary>
    public static bool RStick_KeyDown, RStick_KeyDowned, RStick_KeyUp;
    public static float Input_RStick_X, Input_RStick_Y;
}
