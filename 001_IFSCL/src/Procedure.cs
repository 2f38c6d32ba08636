using System.Collections.Generic;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL {
    /// <summary>
    /// Each instance tracks one procedure's on/off state in etat, prints status messages on the
    /// current output, and notifies listeners when the state changes.
    /// </summary>
    public class Procedure {
        public bool etat;
        public ProcedureG typeP;

        public delegate void OnStateChangingDelegate();

        /// <summary>
        /// Raised only when Initialiser, Terminer or Stopper actually flips etat;
        /// DesactiverFromGestionnaire and LoadFromSaveGame change etat without raising it.
        /// </summary>
        public event OnStateChangingDelegate OnStateChangeDelegate;
        public string displayName = "noName";
        /// <summary>
        /// Every constructed Procedure registers itself here, and LoadFromSaveGame walks this list,
        /// so a procedure must exist before a save is loaded to receive its state.
        /// </summary>
        public static List<Procedure> liste = new List<Procedure>();

        public void Msg_pas_init() {
            MSG.AffMultiple_OnCurrent(displayName + VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("noinit"), MSGcolor.grey);
        }

        /// <summary>
        /// Does nothing when already inactive, so a repeated call prints no message and fires no
        /// event.
        /// </summary>
        public void Terminer(bool withMSG = true) {
            if (etat) {
                etat = false;
                if (withMSG) {
                    MSG.AffMultiple_OnCurrent(displayName + VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("completed"), MSGcolor.blue);
                }

                OnStateChangeDelegate?.Invoke();
            }
        }

        public void Msg_en_cours() {
            MSG.AffMultiple_OnCurrent(displayName + VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("enCours"), MSGcolor.blue);
        }

        public static void LoadFromSaveGame(ProgramsFData data) {
            if (data == null)
                return;
            foreach (var procedure in liste)
            {
                // Keyed by the enum's integer value; a missing key leaves state false, so a
                // procedure absent from the save is reset to inactive.
                data.proceduresStates.TryGetValue((int) procedure.typeP, out bool state);
                procedure.etat = state;
            }
        }

        public void Msg_deja_init() {
            MSG.AffMultiple_OnCurrent(displayName + VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("deja") + " " + MSG.GetWord("init"), MSGcolor.blue);
        }

        public bool IsActivated() {
            return etat;
        }
        /// <summary>
        /// No effect when already active; osTarget only routes the message.
        /// </summary>
        public void Initialiser(OSTarget osTarget = OSTarget.NONE) {
            if (!etat) {
                etat = true;
                MSG.AffMultiple_OnCurrent(displayName + VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("init"), MSGcolor.blue, osTarget);
                OnStateChangeDelegate?.Invoke();
            }
        }

        public string StringEnCours() {
            return displayName + VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("enCours");
        }

        /// <summary>
        /// Clears the flag silently, with no message and no OnStateChangeDelegate call.
        /// </summary>
        public void DesactiverFromGestionnaire() {
            etat = false;
        }

        /// <summary>
        /// Same flow as Terminer, but the message reports cancellation instead of completion.
        /// </summary>
        public void Stopper(bool withMSG = true) {
            if (etat) {
                etat = false;
                if (withMSG) {
                    MSG.AffMultiple_OnCurrent(displayName + VarG.twoPoints + MSG.GetWord("procedure") + " " + MSG.GetWord("cancelled"), MSGcolor.blue);
                }

                OnStateChangeDelegate?.Invoke();
            }
        }

        public Procedure(ProcedureG _typeP) {
            typeP = _typeP;
            // These three types take their display name from a window-title lookup; all others
            // show the raw enum name.
            switch (_typeP) {
                case ProcedureG.fenleren:
                case ProcedureG.seasensors:
                case ProcedureG.elevatorlock:
                    displayName = MSG.GetWindowTitleName(typeP.ToString());
                    break;
                default:
                    displayName = _typeP.ToString();
                    break;
            }
            etat = false;
            liste.Add(this);
        }
    }
}
