/*
 * Every handler takes no arguments and only forwards to the shared logicAction reference's
 * CloseWin. It calls CloseWin either with no argument or with false, and there is no other logic.
 * Because logicAction is an instance member read on each call, it must be assigned before any
 * handler runs; if it is null, the call throws NullReferenceException. The handlers keep no state
 * of their own. Calling several in a row, or the same one twice, simply repeats the close request,
 * and CloseWin alone decides what a second close does.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Animation-event handlers of the reboot window under scrambled names, moved here unchanged
    /// from FRebootPrefab.cs; kept out of the build.
    /// </summary>
    public partial class FRebootPrefab
    {
        /// <summary>
        /// Uses the argument-free CloseWin form, the same path taken by every handler below that
        /// passes nothing.
        /// </summary>
        public void __BB_OBFUSCATOR_40()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_18()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_33()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_4()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_20()
		{
			// Passes false, the same call callAnmEndReboot makes, so this handler closes the
			// window the way the end of the reboot animation does.
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_28()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_8()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_38()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_13()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_25()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_9()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_41()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_43()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_10()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_27()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_35()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_11()
		{
			logicAction.CloseWin();
		}

        /// <summary>
        /// Like the first handler, this one leaves out CloseWin's argument; that choice is the only
        /// thing that separates the handlers.
        /// </summary>
        public void __BB_OBFUSCATOR_1()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_32()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_21()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_36()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_37()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_0()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_34()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_14()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_15()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_29()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_22()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_2()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_5()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_7()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_6()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_24()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_42()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_31()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_3()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_12()
		{
			logicAction.CloseWin();
		}

		/// <summary>
		/// Called at the end of the reboot animation, so the window closes itself without user
		/// input.
		/// </summary>
		public void callAnmEndReboot()
		{
			// Passes false to CloseWin, unlike the parameterless calls above, so whatever that
			// flag controls differs from the default close path.
			logicAction.CloseWin(false);
		}

		/// <summary>
		/// The handlers after callAnmEndReboot keep the same two forms. No handler calls another,
		/// so changing what a group does means editing each body.
		/// </summary>
		public void __BB_OBFUSCATOR_19()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_17()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_23()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_16()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_39()
		{
			logicAction.CloseWin(false);
		}

		public void __BB_OBFUSCATOR_26()
		{
			logicAction.CloseWin();
		}

		public void __BB_OBFUSCATOR_30()
		{
			// Passes false, so it matches callAnmEndReboot rather than the argument-free group.
			logicAction.CloseWin(false);
		}
    }
}
