/*
 * Nested enumerator that runs a delayed door opening for Elevator3D as a Unity coroutine. Each
 * step method advances the state field: at state 0 it yields a WaitForSeconds built from _delay,
 * and on the next step it logs, clears the owner's delayedOpenDoor, calls TryOpenDoor and ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class Elevator3D : MonoBehaviour
    {
    
        private sealed partial class qc : IEnumerator<object>, IEnumerator, IDisposable
        {
            private bool __BB_OBFUSCATOR_44()
            {
                switch (this.cij)
                {
                    case 0:
                        this.cij = -1;
                        this.cik = new WaitForSeconds(this._delay);
                        // Returning true hands the wait to Unity, which calls the step again after
                        // _delay seconds with state 1.
                        this.cij = 1;
                        return true;
                
                    case 1:
                        this.cij = -1;
                        DebugLogList.LogElevator("onBoarding_0");
                        // Cleared before opening, so the owner sees no pending delayed open once
                        // the door opens.
                        this.cil.delayedOpenDoor = null;
                        this.cil.TryOpenDoor(false);
                        return false;
                }
        
                // Any other state, including -1 after the final step, ends the enumeration.
                return false;
            }
    
            private object __BB_OBFUSCATOR_0()
            {
                // Current value is the WaitForSeconds stored at state 0.
                return this.cik;
            }
    
            private bool __BB_OBFUSCATOR_37()
            {
                switch (this.cij)
                {
                    case 0:
                        this.cij = -1;
                        this.cik = new WaitForSeconds(this._delay);
                        this.cij = 1;
                        return true;
                
                    case 1:
                        this.cij = -1;
                        DebugLogList.LogElevator("OnQuestionGraphStop");
                        this.cil.delayedOpenDoor = null;
                        // Same sequence as the onboarding step, but passes true to TryOpenDoor.
                        this.cil.TryOpenDoor(true);
                        return false;
                }
        
                return true;
            }
    
            private void __BB_OBFUSCATOR_16()
            {
            }
    
            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }
        }
    }
}
