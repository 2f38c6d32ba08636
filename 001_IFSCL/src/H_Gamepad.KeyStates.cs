/*
 * Each frame, Update polls Unity's legacy Input manager and copies the gamepad state into static
 * fields, so any script can read them without a reference to this component. Every button gets
 * three flags: KeyDown is true only on the frame it is pressed, KeyDowned while it is held, and
 * KeyUp only on the frame it is released. Most buttons take these straight from Input.GetKeyDown,
 * GetKey and GetKeyUp on JoystickButton codes. The directional cross is read as two axes and its
 * edges are worked out by comparing against the previous frame's KeyDowned. Because the fields are
 * static, that edge logic assumes a single active instance: a second Update in the same frame
 * would find KeyDowned already set and clear KeyDown.
 */
using UnityEngine;

public partial class H_Gamepad : MonoBehaviour
{
    #region INITIALISATION

    #region BUTTONS

    #region Key Down

    //L_Up
    public static bool L_Up_KeyDown;
    /// <summary>
    /// For the cross directions this flag also stores the last frame's state, which the next
    /// frame's KeyDown and KeyUp tests read.
    /// </summary>
    public static bool L_Up_KeyDowned;
    /// <summary>
    /// Stays true for one frame only; the next frame recomputes it to false.
    /// </summary>
    public static bool L_Up_KeyUp;

    //L_Down
    public static bool L_Down_KeyDown;
    public static bool L_Down_KeyDowned;
    public static bool L_Down_KeyUp;

    //L_Left
    public static bool L_Left_KeyDown;
    public static bool L_Left_KeyDowned;
    public static bool L_Left_KeyUp;

    //L_Right
    public static bool L_Right_KeyDown;
    public static bool L_Right_KeyDowned;
    public static bool L_Right_KeyUp;

    //L1
    public static bool L1_KeyDown;
    public static bool L1_KeyDowned;
    public static bool L1_KeyUp;

    //L2
    public static bool L2_KeyDown;
    public static bool L2_KeyDowned;
    public static bool L2_KeyUp;

    //R_Up
    public static bool R_Up_KeyDown;
    public static bool R_Up_KeyDowned;
    public static bool R_Up_KeyUp;

    //R_Down
    public static bool R_Down_KeyDown;
    public static bool R_Down_KeyDowned;
    public static bool R_Down_KeyUp;

    //R_Left
    public static bool R_Left_KeyDown;
    public static bool R_Left_KeyDowned;
    public static bool R_Left_KeyUp;

    //R_Right
    public static bool R_Right_KeyDown;
    public static bool R_Right_KeyDowned;
    public static bool R_Right_KeyUp;

    //R1
    public static bool R1_KeyDown;
    public static bool R1_KeyDowned;
    public static bool R1_KeyUp;

    //R2
    public static bool R2_KeyDown;
    public static bool R2_KeyDowned;
    public static bool R2_KeyUp;

    //Select
    public static bool Select_KeyDown;
    public static bool Select_KeyDowned;
    public static bool Select_KeyUp;

    //Start
    public static bool Start_KeyDown;
    public static bool Start_KeyDowned;
    public static bool Start_KeyUp;

    #endregion Key Down

    #region Analog Stick

    //LStick
    public static bool LStick_KeyDown;
    public static bool LStick_KeyDowned;
    public static bool LStick_KeyUp;

    //LStickAxis
    public static float Input_LStick_X;
    public static float Input_LStick_Y;

    //RStick
    public static bool RStick_KeyDown;
    public static bool RStick_KeyDowned;
    public static bool RStick_KeyUp;

    //RStickAxis
    public static float Input_RStick_X;
    public static float Input_RStick_Y;

    #endregion Analog Stick

    #endregion BUTTONS

    #endregion INITIALISATION

    #region UPDATE

    // Update is called once per frame
    void Update()
    {
        #region Gamepad Input

        #region Axis

        //If Stick is pushed horizontaly
        Input_LStick_X = Input.GetAxis("Stick1_X");

        //If Stick is pushed verticaly
        Input_LStick_Y = Input.GetAxis("Stick1_Y");

        //If Stick is pushed horizontaly
        Input_RStick_X = Input.GetAxis("Stick2_X");

        //If Stick is pushed verticaly
        Input_RStick_Y = Input.GetAxis("Stick2_Y");


        //Get the vertical value
        float _VerticalCross_Value = Input.GetAxis("Joystick_X");

        //Get the Horizontal value
        float _HorizontalCross_Value = Input.GetAxis("Joystick_Y");

        #region Button


        #region Cross

        //Up Vertical
        L_Up_KeyDown = L_Up_KeyDowned == false && _HorizontalCross_Value > 0 ? true : false;
        // Must run before the next line overwrites L_Up_KeyDowned, because KeyDown and KeyUp both
        // need last frame's value. With axis values 1, 1, 0 over three frames, KeyDown is true,
        // false, false, KeyUp is false, false, true, and KeyDowned is true, true, false.
        L_Up_KeyUp = L_Up_KeyDowned == true && _HorizontalCross_Value == 0 ? true : false;
        // Any positive value counts as pressed; there is no dead-zone threshold.
        L_Up_KeyDowned = _HorizontalCross_Value > 0 ? true : false;

        //Down Vertical
        L_Down_KeyDown = L_Down_KeyDowned == false && _HorizontalCross_Value < 0 ? true : false;
        // KeyUp needs the axis to read exactly 0. If it jumps straight from positive to negative,
        // L_Up_KeyDowned drops to false without L_Up_KeyUp ever being true, while L_Down_KeyDown
        // is raised.
        L_Down_KeyUp = L_Down_KeyDowned == true && _HorizontalCross_Value == 0 ? true : false;
        L_Down_KeyDowned = _HorizontalCross_Value < 0 ? true : false;

        //Left Horizontal
        L_Left_KeyDown = L_Left_KeyDowned == false && _VerticalCross_Value < 0 ? true : false;
        // Left and Right use _VerticalCross_Value, which holds the "Joystick_X" axis. Up and Down
        // use _HorizontalCross_Value, which holds "Joystick_Y".
        L_Left_KeyUp = L_Left_KeyDowned == true && _VerticalCross_Value == 0 ? true : false;
        L_Left_KeyDowned = _VerticalCross_Value < 0 ? true : false;

        //Right Horizontal
        L_Right_KeyDown = L_Right_KeyDowned == false && _VerticalCross_Value > 0 ? true : false;
        L_Right_KeyUp = L_Right_KeyDowned == true && _VerticalCross_Value == 0 ? true : false;
        L_Right_KeyDowned = _VerticalCross_Value > 0 ? true : false;

        #endregion Cross

        #region Face Buttons

        //Up Button
        R_Up_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton0);
        // Unity already reports one-frame press and release edges here, so the order of these
        // three lines doesn't matter, unlike the cross section.
        R_Up_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton0);
        R_Up_KeyDowned = Input.GetKey(KeyCode.JoystickButton0);

        //Down Button
        R_Down_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton2);
        // R_Down reads JoystickButton2, R_Left JoystickButton3 and R_Right JoystickButton1.
        // Remapping a face button means changing the code in all three of its lines.
        R_Down_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton2);
        R_Down_KeyDowned = Input.GetKey(KeyCode.JoystickButton2);

        //Left Button
        R_Left_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton3);
        R_Left_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton3);
        R_Left_KeyDowned = Input.GetKey(KeyCode.JoystickButton3);

        //Right Button
        R_Right_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton1);
        R_Right_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton1);
        R_Right_KeyDowned = Input.GetKey(KeyCode.JoystickButton1);

        #endregion Face Buttons

        #region Stick1 and Stick2

        //Stick1 Button
        LStick_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton10);
        // For the stick buttons the held flag is read before the release flag. Each call is
        // independent, so this order has no effect.
        LStick_KeyDowned = Input.GetKey(KeyCode.JoystickButton10);
        LStick_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton10);

        //Stick2 Button
        RStick_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton11);
        RStick_KeyDowned = Input.GetKey(KeyCode.JoystickButton11);
        RStick_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton11);

        #endregion Stick1 and Stick2

        #region ZR/L

        //ZR/L Button
        L1_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton4);
        // L1 is bound to JoystickButton4 and R1 to JoystickButton5.
        L1_KeyDowned = Input.GetKey(KeyCode.JoystickButton4);
        L1_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton4);

        //ZR/R Button
        R1_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton5);
        R1_KeyDowned = Input.GetKey(KeyCode.JoystickButton5);
        R1_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton5);

        #endregion ZR/L

        #region R/L

        //R/L Button
        L2_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton6);
        // L2 reads JoystickButton6 and R2 reads JoystickButton7.
        L2_KeyDowned = Input.GetKey(KeyCode.JoystickButton6);
        L2_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton6);

        //R/R Button
        R2_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton7);
        R2_KeyDowned = Input.GetKey(KeyCode.JoystickButton7);
        R2_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton7);

        #endregion R/L

        #region + and -

        //+ Button
        Select_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton8);
        // Select is bound to JoystickButton8 and Start to JoystickButton9, whatever the region
        // labels say.
        Select_KeyDowned = Input.GetKey(KeyCode.JoystickButton8);
        Select_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton8);

        //- Button
        Start_KeyDown = Input.GetKeyDown(KeyCode.JoystickButton9);
        Start_KeyDowned = Input.GetKey(KeyCode.JoystickButton9);
        Start_KeyUp = Input.GetKeyUp(KeyCode.JoystickButton9);

        #endregion + and -
        #endregion Button
        #endregion Axis

        #endregion Gamepad Input
    }

    #endregion UPDATE

}
