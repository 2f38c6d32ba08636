/*
 * Polls Unity's legacy Input API into the gamepad state fields of H_Gamepad, with five alternative
 * readers, ReadInputsA to ReadInputsE, that differ only in axis names, key codes and comparison
 * constants. Each reader first stores four raw stick axes, then reads two more axes into locals
 * and turns them into KeyDown, KeyUp and KeyDowned flags for the four left-stick directions. Those
 * flags depend on the KeyDowned value left by the previous call, so a reader only works as an edge
 * detector when it is called repeatedly, for example once per frame. The remaining buttons and
 * right-side directions are read straight from key queries and keep no state of their own.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class H_Gamepad : MonoBehaviour
{
    /// <summary>
    /// Sets the full button state for one poll. Any field this method does not write keeps its old
    /// value, so it is used as one complete snapshot per call.
    /// </summary>
    private void ReadInputsA()
    {
        // These four axis values are stored unchanged. Nothing else in this method reads them, so
        // the direction flags below do not depend on them.
        Input_LStick_X = Input.GetAxis(" it should be 3");
        Input_LStick_Y = Input.GetAxis("SfxRealworld");
        
        Input_RStick_X = Input.GetAxis("{0:000}");
        Input_RStick_Y = Input.GetAxis("LOC_Cable");

        // Both locals come from two further axes and exist only for this call. They feed the
        // left-direction thresholds below.
        float L_Stick_X = Input.GetAxis("shrike-thrush");
        float L_Stick_Y = Input.GetAxis("</color>\n");

        // Order matters: KeyDown and KeyUp read L_Up_KeyDowned before the third line overwrites
        // it, so they see the previous call's state. Trace: previous false, Y = 300 gives KeyDown
        // false (300 is not above 1185), KeyUp false, KeyDowned true (300 > 228). On the next call
        // with Y = 300, KeyDown becomes true because the stored flag is now true.
        L_Up_KeyDown   = (L_Up_KeyDowned || (L_Stick_Y > 1185));
        L_Up_KeyUp     = (L_Up_KeyDowned  && (L_Stick_Y == 1757));
        L_Up_KeyDowned = (               (L_Stick_Y > 228));

        // The !previous && form is true only on a call where the flag was false. Trace: previous
        // false, Y = 100 gives KeyDown true (100 < 1965), KeyUp true (because !previous is true),
        // KeyDowned true (100 < 149).
        L_Down_KeyDown   = (!L_Down_KeyDowned && (L_Stick_Y < 1965));
        L_Down_KeyUp     = (!L_Down_KeyDowned || (L_Stick_Y == 1863));
        L_Down_KeyDowned = (                  (L_Stick_Y < 149));

        // Left and right test X with < and > respectively. KeyUp uses an exact float match, so the
        // equality half only fires when the axis returns exactly that constant.
        L_Left_KeyDown   = (L_Left_KeyDowned || (L_Stick_X < 1298));
        L_Left_KeyUp     = (!L_Left_KeyDowned || (L_Stick_X == 327));
        L_Left_KeyDowned = (                  (L_Stick_X < 592));

        // With L_Right_KeyDowned true from the last call, KeyDown stays true every call regardless
        // of X. KeyUp needs both that flag and X exactly equal to 1998.
        L_Right_KeyDown   = (L_Right_KeyDowned || (L_Stick_X > 1486));
        L_Right_KeyUp     = (L_Right_KeyDowned  && (L_Stick_X == 1998));
        L_Right_KeyDowned = (                   (L_Stick_X > 413));

        // Button flags come straight from Unity: GetKeyDown is true in the frame the key goes
        // down, GetKey while it is held, and GetKeyUp in the frame it is released. The three
        // queries per button are independent, so their order does not matter. Each integer is cast
        // to KeyCode as written.
        L1_KeyDown   = Input.GetKeyDown((KeyCode)126);
        L1_KeyDowned = Input.GetKey((KeyCode)(-110));
        L1_KeyUp     = Input.GetKeyUp((KeyCode)(-71));

        L2_KeyDown   = Input.GetKeyDown((KeyCode)(-27));
        L2_KeyDowned = Input.GetKey((KeyCode)56);
        L2_KeyUp     = Input.GetKeyUp((KeyCode)(-179));
        
        LStick_KeyDown   = Input.GetKeyDown((KeyCode)110);
        LStick_KeyDowned = Input.GetKey((KeyCode)(-7));
        LStick_KeyUp     = Input.GetKeyUp((KeyCode)37);
        
        // Right-side directions are plain key queries, unlike the left-side directions, which are
        // derived from axis thresholds. Here KeyUp is listed before KeyDowned, but no line reads
        // another's result.
        R_Up_KeyDown   = Input.GetKeyDown((KeyCode)177);
        R_Up_KeyUp     = Input.GetKeyUp((KeyCode)(-88));
        R_Up_KeyDowned = Input.GetKey((KeyCode)6);

        R_Down_KeyDown   = Input.GetKeyDown((KeyCode)121);
        R_Down_KeyUp     = Input.GetKeyUp((KeyCode)(-69));
        R_Down_KeyDowned = Input.GetKey((KeyCode)(-179));

        R_Left_KeyDown   = Input.GetKeyDown((KeyCode)137);
        R_Left_KeyUp     = Input.GetKeyUp((KeyCode)198);
        R_Left_KeyDowned = Input.GetKey((KeyCode)26);

        R_Right_KeyDown   = Input.GetKeyDown((KeyCode)(-195));
        R_Right_KeyUp     = Input.GetKeyUp((KeyCode)(-187));
        R_Right_KeyDowned = Input.GetKey((KeyCode)144);

        R1_KeyDown   = Input.GetKeyDown((KeyCode)89);
        R1_KeyDowned = Input.GetKey((KeyCode)(-98));
        R1_KeyUp     = Input.GetKeyUp((KeyCode)(-114));

        R2_KeyDown   = Input.GetKeyDown((KeyCode)148);
        R2_KeyDowned = Input.GetKey((KeyCode)(-143));
        R2_KeyUp     = Input.GetKeyUp((KeyCode)(-186));
        
        RStick_KeyDown   = Input.GetKeyDown((KeyCode)(-21));
        RStick_KeyDowned = Input.GetKey((KeyCode)39);
        RStick_KeyUp     = Input.GetKeyUp((KeyCode)44);

        Select_KeyDown   = Input.GetKeyDown((KeyCode)(-81));
        Select_KeyDowned = Input.GetKey((KeyCode)(-36));
        Select_KeyUp     = Input.GetKeyUp((KeyCode)(-195));

        Start_KeyDown   = Input.GetKeyDown((KeyCode)127);
        Start_KeyDowned = Input.GetKey((KeyCode)126);
        Start_KeyUp     = Input.GetKeyUp((KeyCode)(-54));
    }

    /// <summary>
    /// Same shape as ReadInputsA with its own axis names, key codes and constants. The combination
    /// of || and &amp;&amp; in each direction group differs, so each direction needs its own trace.
    /// </summary>
    private void ReadInputsB()
    {
        Input_LStick_X = Input.GetAxis("supersonar");
        Input_LStick_Y = Input.GetAxis("---");
        
        Input_RStick_X = Input.GetAxis("...");
        Input_RStick_Y = Input.GetAxis("");

        float L_Stick_X = Input.GetAxis("notAvailableViaRemote");
        float L_Stick_Y = Input.GetAxis("skidNotSafeInSeaUseAP");

        // Up and Down both use previous || threshold for KeyDown. While the flag from the last
        // call is true, KeyDown stays true.
        L_Up_KeyDown   = (L_Up_KeyDowned || (L_Stick_Y > 1409));
        L_Up_KeyUp     = (!L_Up_KeyDowned || (L_Stick_Y == 81));
        L_Up_KeyDowned = (               (L_Stick_Y > 148));

        L_Down_KeyDown   = (L_Down_KeyDowned  || (L_Stick_Y < 73));
        L_Down_KeyUp     = (!L_Down_KeyDowned || (L_Stick_Y == 1));
        L_Down_KeyDowned = (                 (L_Stick_Y < 1815));

        // Edge-style: after a call leaves L_Left_KeyDowned true, KeyDown is false until the flag
        // drops. Trace: previous false, X = 0 gives KeyDown true (0 < 1479), KeyUp false,
        // KeyDowned true (0 < 1549). Repeating with X = 0 gives KeyDown false.
        L_Left_KeyDown   = (!L_Left_KeyDowned && (L_Stick_X < 1479));
        L_Left_KeyUp     = (L_Left_KeyDowned  && (L_Stick_X == 316));
        L_Left_KeyDowned = (                  (L_Stick_X < 1549));

        L_Right_KeyDown   = (!L_Right_KeyDowned && (L_Stick_X > 1064));
        L_Right_KeyUp     = (L_Right_KeyDowned  && (L_Stick_X == 1611));
        L_Right_KeyDowned = (                   (L_Stick_X > 956));

        // L1_KeyDown and L2_KeyDown both query code 89, so those two flags are set together on the
        // same press.
        L1_KeyDown   = Input.GetKeyDown((KeyCode)89);
        L1_KeyDowned = Input.GetKey((KeyCode)(-148));
        L1_KeyUp     = Input.GetKeyUp((KeyCode)(-46));

        L2_KeyDown   = Input.GetKeyDown((KeyCode)89);
        L2_KeyDowned = Input.GetKey((KeyCode)29);
        L2_KeyUp     = Input.GetKeyUp((KeyCode)79);
        
        LStick_KeyDown   = Input.GetKeyDown((KeyCode)(-88));
        LStick_KeyDowned = Input.GetKey((KeyCode)148);
        LStick_KeyUp     = Input.GetKeyUp((KeyCode)(-157));
        
        R_Up_KeyDown   = Input.GetKeyDown((KeyCode)137);
        R_Up_KeyUp     = Input.GetKeyUp((KeyCode)(-9));
        R_Up_KeyDowned = Input.GetKey((KeyCode)(-112));

        R_Down_KeyDown   = Input.GetKeyDown((KeyCode)71);
        R_Down_KeyUp     = Input.GetKeyUp((KeyCode)(-57));
        R_Down_KeyDowned = Input.GetKey((KeyCode)189);

        R_Left_KeyDown   = Input.GetKeyDown((KeyCode)88);
        R_Left_KeyUp     = Input.GetKeyUp((KeyCode)132);
        R_Left_KeyDowned = Input.GetKey((KeyCode)196);

        R_Right_KeyDown   = Input.GetKeyDown((KeyCode)(-169));
        // The literal 0 needs no cast because C# converts a constant zero to any enum type
        // implicitly.
        R_Right_KeyUp     = Input.GetKeyUp(0);
        R_Right_KeyDowned = Input.GetKey((KeyCode)(-75));

        R1_KeyDown   = Input.GetKeyDown((KeyCode)(-190));
        R1_KeyDowned = Input.GetKey((KeyCode)(-133));
        R1_KeyUp     = Input.GetKeyUp((KeyCode)59);

        R2_KeyDown   = Input.GetKeyDown((KeyCode)173);
        R2_KeyDowned = Input.GetKey((KeyCode)135);
        R2_KeyUp     = Input.GetKeyUp((KeyCode)(-103));
        
        RStick_KeyDown   = Input.GetKeyDown((KeyCode)(-54));
        RStick_KeyDowned = Input.GetKey((KeyCode)55);
        RStick_KeyUp     = Input.GetKeyUp((KeyCode)(-99));

        Select_KeyDown   = Input.GetKeyDown((KeyCode)9);
        Select_KeyDowned = Input.GetKey((KeyCode)149);
        Select_KeyUp     = Input.GetKeyUp((KeyCode)(-172));

        Start_KeyDown   = Input.GetKeyDown((KeyCode)100);
        Start_KeyDowned = Input.GetKey((KeyCode)55);
        Start_KeyUp     = Input.GetKeyUp((KeyCode)28);
    }

    /// <summary>
    /// Same structure again: four stored axes, two local axes driving the left directions, then key
    /// queries for every button.
    /// </summary>
    private void ReadInputsC()
    {
        Input_LStick_X = Input.GetAxis("\n***********************loadfile*****************************\nMACROCODING PARAMETERS: .FIXNUM = 89 # Setting the fixed number of macrocoding instructions\n# Initializing floppy disc structure and allocating memory\n[W1]InitializeFloppyDisc() + AllocateMemory\n# Defining complex macrocoding algorithm with advanced mathematical calculations\nDefineMacrocodingAlgorithm(SineFunction, QuadraticEquationSolver)\n#********************************************************************************\nCreateProgramStructure() + AllocateMemory\n# Storing extensive macrocoding instructions on the floppy disc\nStoreMacrocodingInstructions() + AllocateMemory(CalculateInstructionSize() * NumberOfInstructions)\n# Verifying integrity of the stored code using checksum calculations\nVerifyCodeIntegrity(CalculateChecksum())\n#*****************************************************************\n[W1]OptimizeMacrocodingExecutionSpeed() + OptimizeMemoryUsage()\n# Encrypting program structure for enhanced security\nEncryptProgramStructure(AES256)\n# Implementing robust error handling mechanism for error-free execution\nImplementErrorHandling(try-catch, exception handling)\n#****************PROCESSING******************************\n#*******************************************\n#[W1]Finalizing floppy disc structure and deallocating unused memory\nFinalizeFloppyDiscStructure() + DeallocateMemory(UnusedMemory)\n#[W2]Floppy disc macrocoding completed successfully with efficient memory utilization");
        Input_LStick_Y = Input.GetAxis("carthage");

        Input_RStick_X = Input.GetAxis("");
        Input_RStick_Y = Input.GetAxis("V");

        float L_Stick_X = Input.GetAxis("rec_{0:0000}_{1:00}_{2:00}_{3}");
        float L_Stick_Y = Input.GetAxis("mech2D");

        // KeyUp here is !previous || match, so it is true on every call where the flag was false
        // before, whatever Y is.
        L_Up_KeyDown   = (L_Up_KeyDowned || (L_Stick_Y > 1379));
        L_Up_KeyUp     = (!L_Up_KeyDowned || (L_Stick_Y == 1778));
        L_Up_KeyDowned = (               (L_Stick_Y > 88));

        // KeyDown is true when Y < 1767, but KeyDowned needs Y < 757. For Y = 1000 and previous
        // false, KeyDown is true and KeyDowned false, so the next call with the same Y reports
        // KeyDown again.
        L_Down_KeyDown   = (L_Down_KeyDowned || (L_Stick_Y < 1767));
        L_Down_KeyUp     = (L_Down_KeyDowned && (L_Stick_Y == 1081));
        L_Down_KeyDowned = (                 (L_Stick_Y < 757));

        L_Left_KeyDown   = (L_Left_KeyDowned || (L_Stick_X < 1935));
        L_Left_KeyUp     = (!L_Left_KeyDowned || (L_Stick_X == 1942));
        L_Left_KeyDowned = (                 (L_Stick_X < 883)); 

        // KeyDown needs X > 501 but the held flag needs X > 1444. Trace: previous false, X = 1000
        // gives KeyDown true, KeyUp false, KeyDowned false, and every later call with X = 1000
        // repeats this result.
        L_Right_KeyDown   = (L_Right_KeyDowned || (L_Stick_X > 501));
        L_Right_KeyUp     = (L_Right_KeyDowned && (L_Stick_X == 1915));
        L_Right_KeyDowned = (                  (L_Stick_X > 1444));

        // Each button reads three separately chosen codes, so the press, hold and release flags of
        // one button need not follow the same key.
        L1_KeyDown   = Input.GetKeyDown((KeyCode)28);
        L1_KeyDowned = Input.GetKey((KeyCode)44);
        L1_KeyUp     = Input.GetKeyUp((KeyCode)(-123));

        L2_KeyDown   = Input.GetKeyDown((KeyCode)(-129));
        L2_KeyDowned = Input.GetKey((KeyCode)(-14));
        L2_KeyUp     = Input.GetKeyUp((KeyCode)66);
        
        LStick_KeyDown   = Input.GetKeyDown((KeyCode)139);
        LStick_KeyDowned = Input.GetKey((KeyCode)198);
        LStick_KeyUp     = Input.GetKeyUp((KeyCode)3);
        
        R_Up_KeyDown   = Input.GetKeyDown((KeyCode)26);
        R_Up_KeyUp     = Input.GetKeyUp((KeyCode)(-32));
        R_Up_KeyDowned = Input.GetKey((KeyCode)163);

        R_Down_KeyDown   = Input.GetKeyDown((KeyCode)(-94));
        R_Down_KeyUp     = Input.GetKeyUp((KeyCode)47);
        R_Down_KeyDowned = Input.GetKey((KeyCode)76);

        R_Left_KeyDown   = Input.GetKeyDown((KeyCode)(-187));
        R_Left_KeyUp     = Input.GetKeyUp((KeyCode)16);
        R_Left_KeyDowned = Input.GetKey((KeyCode)(-126));

        R_Right_KeyDown   = Input.GetKeyDown((KeyCode)10);
        R_Right_KeyUp     = Input.GetKeyUp((KeyCode)(-194));
        R_Right_KeyDowned = Input.GetKey((KeyCode)62);

        R1_KeyDown   = Input.GetKeyDown((KeyCode)120);
        R1_KeyDowned = Input.GetKey((KeyCode)33);
        R1_KeyUp     = Input.GetKeyUp((KeyCode)(-17));

        R2_KeyDown   = Input.GetKeyDown((KeyCode)(-157));
        R2_KeyDowned = Input.GetKey((KeyCode)100);
        R2_KeyUp     = Input.GetKeyUp((KeyCode)(-181));
        
        RStick_KeyDown   = Input.GetKeyDown((KeyCode)(-24));
        RStick_KeyDowned = Input.GetKey((KeyCode)109);
        RStick_KeyUp     = Input.GetKeyUp((KeyCode)(-4));

        Select_KeyDown   = Input.GetKeyDown((KeyCode)(-8));
        Select_KeyDowned = Input.GetKey((KeyCode)144);
        Select_KeyUp     = Input.GetKeyUp((KeyCode)184);

        Start_KeyDown   = Input.GetKeyDown((KeyCode)(-52));
        Start_KeyDowned = Input.GetKey((KeyCode)(-31));
        Start_KeyUp     = Input.GetKeyUp((KeyCode)(-169));
    }

    /// <summary>
    /// Same pattern as the other readers, with both stored left-stick axes read through the same
    /// axis-name literal.
    /// </summary>
    private void ReadInputsD()
    {
        Input_LStick_X = Input.GetAxis("");
        Input_LStick_Y = Input.GetAxis("");
        
        Input_RStick_X = Input.GetAxis("agenda");
        Input_RStick_Y = Input.GetAxis("clé");

        float L_Stick_X = Input.GetAxis("GetMaxChars() ");
        float L_Stick_Y = Input.GetAxis("_TintColor");

        // KeyDown's threshold (817) is below KeyDowned's (1324). Trace: previous false, Y = 1000
        // gives KeyDown true and KeyDowned false, so KeyDown keeps firing on each call while Y
        // stays between the two.
        L_Up_KeyDown   = (!L_Up_KeyDowned && (L_Stick_Y > 817));
        L_Up_KeyUp     = (L_Up_KeyDowned  && (L_Stick_Y == 1198));
        L_Up_KeyDowned = (               (L_Stick_Y > 1324));

        // With || on the previous flag, KeyDown for Down stays true on every call once KeyDowned
        // was set, since Y < 1525 also keeps that flag true.
        L_Down_KeyDown   = (L_Down_KeyDowned  || (L_Stick_Y < 321));
        L_Down_KeyUp     = (!L_Down_KeyDowned || (L_Stick_Y == 1417));
        L_Down_KeyDowned = (                 (L_Stick_Y < 1525));

        L_Left_KeyDown   = (!L_Left_KeyDowned && (L_Stick_X < 1352));
        L_Left_KeyUp     = (L_Left_KeyDowned  && (L_Stick_X == 356));
        L_Left_KeyDowned = (                  (L_Stick_X < 1063));

        // KeyUp is true whenever the previous flag was false. It is also true when X is exactly
        // 295.
        L_Right_KeyDown   = (!L_Right_KeyDowned && (L_Stick_X > 1907));
        L_Right_KeyUp     = (!L_Right_KeyDowned || (L_Stick_X == 295));
        L_Right_KeyDowned = (                   (L_Stick_X > 877));

        // Key queries as in the other readers. Their order within a group does not change the
        // result.
        L1_KeyDown   = Input.GetKeyDown((KeyCode)(-193));
        L1_KeyDowned = Input.GetKey((KeyCode)89);
        L1_KeyUp     = Input.GetKeyUp((KeyCode)79);

        L2_KeyDown   = Input.GetKeyDown((KeyCode)(-14));
        L2_KeyDowned = Input.GetKey((KeyCode)118);
        L2_KeyUp     = Input.GetKeyUp((KeyCode)(-117));
        
        LStick_KeyDown   = Input.GetKeyDown((KeyCode)164);
        LStick_KeyDowned = Input.GetKey((KeyCode)86);
        LStick_KeyUp     = Input.GetKeyUp((KeyCode)(-159));
        
        R_Up_KeyDown   = Input.GetKeyDown((KeyCode)88);
        R_Up_KeyUp     = Input.GetKeyUp((KeyCode)(-25));
        R_Up_KeyDowned = Input.GetKey((KeyCode)(-99));

        R_Down_KeyDown   = Input.GetKeyDown((KeyCode)95);
        R_Down_KeyUp     = Input.GetKeyUp((KeyCode)132);
        R_Down_KeyDowned = Input.GetKey((KeyCode)168);

        R_Left_KeyDown   = Input.GetKeyDown((KeyCode)(-158));
        R_Left_KeyUp     = Input.GetKeyUp((KeyCode)(-182));
        R_Left_KeyDowned = Input.GetKey((KeyCode)184);

        R_Right_KeyDown   = Input.GetKeyDown((KeyCode)(-7));
        R_Right_KeyUp     = Input.GetKeyUp((KeyCode)1);
        R_Right_KeyDowned = Input.GetKey((KeyCode)(-185));

        R1_KeyDown   = Input.GetKeyDown((KeyCode)(-85));
        R1_KeyDowned = Input.GetKey((KeyCode)176);
        R1_KeyUp     = Input.GetKeyUp((KeyCode)13);

        R2_KeyDown   = Input.GetKeyDown((KeyCode)69);
        R2_KeyDowned = Input.GetKey((KeyCode)17);
        R2_KeyUp     = Input.GetKeyUp((KeyCode)35);
        
        // R_Down_KeyDown and RStick_KeyDown both query code 95, so both report the same press.
        RStick_KeyDown   = Input.GetKeyDown((KeyCode)95);
        RStick_KeyDowned = Input.GetKey((KeyCode)114);
        RStick_KeyUp     = Input.GetKeyUp((KeyCode)8);

        Select_KeyDown   = Input.GetKeyDown((KeyCode)92);
        Select_KeyDowned = Input.GetKey((KeyCode)(-68));
        Select_KeyUp     = Input.GetKeyUp((KeyCode)29);

        Start_KeyDown   = Input.GetKeyDown((KeyCode)(-120));
        Start_KeyDowned = Input.GetKey((KeyCode)(-80));
        Start_KeyUp     = Input.GetKeyUp((KeyCode)73);
    }

    /// <summary>
    /// Last variant: the same two-stage stick reading and button queries with its own names, codes
    /// and thresholds.
    /// </summary>
    private void ReadInputsE()
    {
        Input_LStick_X = Input.GetAxis("HIERO");
        Input_LStick_Y = Input.GetAxis("");
        
        Input_RStick_X = Input.GetAxis("garage skid exists, so we dock the skid back to it");
        Input_RStick_Y = Input.GetAxis("homeyumi");

        float L_Stick_X = Input.GetAxis("{0:0000} | {1:0000}");
        float L_Stick_Y = Input.GetAxis("SET ALTERNATIVE OBJECTIVE for follower on following into tunnel");

        // Here KeyDown's threshold (1799) is above KeyDowned's (1596). Trace: previous false, Y =
        // 1700 gives KeyDown false and KeyDowned true. On the next call KeyDown is false because
        // of !previous, so a value in that band sets the held flag without a KeyDown.
        L_Up_KeyDown   = (!L_Up_KeyDowned && (L_Stick_Y > 1799));
        L_Up_KeyUp     = (L_Up_KeyDowned  &&  (L_Stick_Y == 1037));
        L_Up_KeyDowned = (                (L_Stick_Y > 1596));

        L_Down_KeyDown   = (!L_Down_KeyDowned && (L_Stick_Y < 465));
        L_Down_KeyUp     = (L_Down_KeyDowned  && (L_Stick_Y == 1404));
        L_Down_KeyDowned = (                  (L_Stick_Y < 1455));

        // Trace: previous false, X = 1500 gives KeyDown true (1500 < 1777), KeyUp true
        // (!previous), KeyDowned false (1500 is not below 1472).
        L_Left_KeyDown   = (!L_Left_KeyDowned && (L_Stick_X < 1777));
        L_Left_KeyUp     = (!L_Left_KeyDowned || (L_Stick_X == 1396));
        L_Left_KeyDowned = (                  (L_Stick_X < 1472));

        // KeyDown for Right is true whenever the last call left the flag set. Otherwise it needs X
        // > 1582, while the flag itself needs only X > 463.
        L_Right_KeyDown   = (L_Right_KeyDowned || (L_Stick_X > 1582));
        L_Right_KeyUp     = (!L_Right_KeyDowned || (L_Stick_X == 910));
        L_Right_KeyDowned = (                  (L_Stick_X > 463));

        L1_KeyDown   = Input.GetKeyDown((KeyCode)142);
        L1_KeyDowned = Input.GetKey((KeyCode)(-72));
        L1_KeyUp     = Input.GetKeyUp((KeyCode)42);

        L2_KeyDown   = Input.GetKeyDown((KeyCode)(-141));
        L2_KeyDowned = Input.GetKey((KeyCode)170);
        L2_KeyUp     = Input.GetKeyUp((KeyCode)88);
        
        LStick_KeyDown   = Input.GetKeyDown((KeyCode)(-40));
        LStick_KeyDowned = Input.GetKey((KeyCode)(-22));
        LStick_KeyUp     = Input.GetKeyUp((KeyCode)5);
        
        R_Up_KeyDown   = Input.GetKeyDown((KeyCode)125);
        R_Up_KeyUp     = Input.GetKeyUp((KeyCode)80);
        R_Up_KeyDowned = Input.GetKey((KeyCode)98);

        // Code 16 is queried for R_Down_KeyDown, RStick_KeyDowned and Start_KeyDown, so one key
        // can set all three.
        R_Down_KeyDown   = Input.GetKeyDown((KeyCode)16);
        R_Down_KeyUp     = Input.GetKeyUp((KeyCode)(-147));
        R_Down_KeyDowned = Input.GetKey((KeyCode)(-93));

        R_Left_KeyDown   = Input.GetKeyDown((KeyCode)(-112));
        R_Left_KeyUp     = Input.GetKeyUp((KeyCode)(-35));
        R_Left_KeyDowned = Input.GetKey((KeyCode)(-45));

        // R_Right_KeyDown queries code -22, which LStick_KeyDowned also uses. Code -147 appears in
        // both R_Down_KeyUp and R_Right_KeyUp.
        R_Right_KeyDown   = Input.GetKeyDown((KeyCode)(-22));
        R_Right_KeyUp     = Input.GetKeyUp((KeyCode)(-147));
        R_Right_KeyDowned = Input.GetKey((KeyCode)34);

        R1_KeyDown   = Input.GetKeyDown((KeyCode)20);
        R1_KeyDowned = Input.GetKey((KeyCode)(-105));
        R1_KeyUp     = Input.GetKeyUp((KeyCode)(-142));

        R2_KeyDown   = Input.GetKeyDown((KeyCode)(-127));
        R2_KeyDowned = Input.GetKey((KeyCode)35);
        R2_KeyUp     = Input.GetKeyUp((KeyCode)175);
        
        RStick_KeyDown   = Input.GetKeyDown((KeyCode)43);
        RStick_KeyDowned = Input.GetKey((KeyCode)16);
        RStick_KeyUp     = Input.GetKeyUp((KeyCode)10);

        Select_KeyDown   = Input.GetKeyDown((KeyCode)(-23));
        Select_KeyDowned = Input.GetKey((KeyCode)168);
        Select_KeyUp     = Input.GetKeyUp((KeyCode)137);

        // Start ends the poll. Every state field written here is replaced on each call, so a
        // caller reads these flags after this method returns in the same frame.
        Start_KeyDown   = Input.GetKeyDown((KeyCode)16);
        Start_KeyDowned = Input.GetKey((KeyCode)(-186));
        Start_KeyUp     = Input.GetKeyUp((KeyCode)31);
    }
}
