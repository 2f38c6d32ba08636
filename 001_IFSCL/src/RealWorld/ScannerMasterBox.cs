/*
 * Gives the scanner master box its response to each interaction hook it inherits from
 * InteractiveElement. Every override here only opens one PopupManager popup and changes no state.
 * The hooks come in Physical and Dark families, each with a plain form and an Override form. The
 * popup each one shows is set method by method rather than matched to its name, and no method
 * calls another, so changing one interaction means editing only that method.
 */
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public class ScannerMasterBox : InteractiveElement
    {
        public Scanographe3D scanographe;

        /// <summary>
        /// Physical unlock is refused with the not-allowed popup, the same response as
        /// DarkDeleteEffect and DarkLockOverrideEffect.
        /// </summary>
        public override void PhysicalUnlockEffect()
        {
            PopupManager.DisplayNotAllowedPopup(null, null);
        }

        public override void DarkNormalEffect()
        {
            PopupManager.DisplayNoEffectPopup(null, null);
        }

        public override void DarkImpossibleOverrideEffect()
        {
            PopupManager.DisplayNoEffectPopup(null, null);
        }

        public override void DarkErrorOverrideEffect()
        {
            PopupManager.DisplayErrorPopup(null, null);
        }

        public override void DarkPanicOverrideEffect()
        {
            PopupManager.DisplayNoEffectPopup(null, null);
        }

        public override void DarkUnlockEffect()
        {
            // Dark unlock shows the panic popup rather than anything unlock-related, as do
            // DarkErrorEffect, PhysicalLockEffect and PhysicalBlockOverrideEffect.
            PopupManager.DisplayPanicPopup(null, null);
        }

        public override void DarkDeleteEffect()
        {
            PopupManager.DisplayNotAllowedPopup(null, null);
        }

        public override void DarkErrorEffect()
        {
            PopupManager.DisplayPanicPopup(null, null);
        }

        public override void PhysicalDeleteOverrideEffect()
        {
            PopupManager.DisplayImpossiblePopup(null, null);
        }

        public override void PhysicalErrorEffect()
        {
            PopupManager.DisplayErrorPopup(null, null);
        }

        public override void PhysicalLockOverrideEffect()
        {
            // The casts type both nulls as PopupManager.PopupAction, so the call binds to the
            // overload taking that delegate type. Every DisplayFutureOnlyPopup call in this class
            // uses the same pair of casts.
            PopupManager.DisplayFutureOnlyPopup((PopupManager.PopupAction)null, (PopupManager.PopupAction)null);
        }

        public override void PhysicalDeleteEffect()
        {
            // A physical delete is answered with the locked popup, not a delete popup.
            PopupManager.DisplayLockedPopup(null, null);
        }

        public override void DarkBlockOverrideEffect()
        {
            PopupManager.DisplayImpossiblePopup(null, null);
        }

        public override void PhysicalImpossibleEffect()
        {
            PopupManager.DisplayImpossiblePopup(null, null);
        }

        public override void PhysicalLockEffect()
        {
            PopupManager.DisplayPanicPopup(null, null);
        }

        public override void DarkLockOverrideEffect()
        {
            PopupManager.DisplayNotAllowedPopup(null, null);
        }

        /// <summary>
        /// This hook has no Physical or Dark prefix, yet it still only shows the future-only popup.
        /// </summary>
        public override void InteractiveOverrideEffect()
        {
            PopupManager.DisplayFutureOnlyPopup((PopupManager.PopupAction)null, (PopupManager.PopupAction)null);
        }

        public override void PhysicalPanicOverrideEffect()
        {
            PopupManager.DisplayNoEffectPopup(null, null);
        }

        public override void PhysicalBlockOverrideEffect()
        {
            PopupManager.DisplayPanicPopup(null, null);
        }

        public override void DarkBlockEffect()
        {
            PopupManager.DisplayFutureOnlyPopup((PopupManager.PopupAction)null, (PopupManager.PopupAction)null);
        }

        public override void PhysicalNormalOverrideEffect()
        {
            // An override form need not match its plain form: PhysicalNormalEffect shows the
            // impossible popup while this one shows the locked popup.
            PopupManager.DisplayLockedPopup(null, null);
        }

        public override void DarkNormalOverrideEffect()
        {
            PopupManager.DisplayErrorPopup(null, null);
        }

        public override void DarkDeleteOverrideEffect()
        {
            PopupManager.DisplayErrorPopup(null, null);
        }

        public override void DarkLockEffect()
        {
            PopupManager.DisplayNoEffectPopup(null, null);
        }

        public override void PhysicalBlockEffect()
        {
            PopupManager.DisplayFutureOnlyPopup((PopupManager.PopupAction)null, (PopupManager.PopupAction)null);
        }

        public override void PhysicalImpossibleOverrideEffect()
        {
            PopupManager.DisplayFutureOnlyPopup((PopupManager.PopupAction)null, (PopupManager.PopupAction)null);
        }

        public override void PhysicalErrorOverrideEffect()
        {
            PopupManager.DisplayImpossiblePopup(null, null);
        }

        public override void DarkPanicEffect()
        {
            // This is the only hook in this class that opens the delete popup.
            PopupManager.DisplayDeletePopup(null, null);
        }

        public override void PhysicalPanicEffect()
        {
            PopupManager.DisplayLockedPopup(null, null);
        }

        public override void PhysicalNormalEffect()
        {
            // The plain physical interaction is answered with the impossible popup, the same
            // response as PhysicalImpossibleEffect and PhysicalErrorOverrideEffect.
            PopupManager.DisplayImpossiblePopup(null, null);
        }

        public override void DarkImpossibleEffect()
        {
            PopupManager.DisplayFutureOnlyPopup((PopupManager.PopupAction)null, (PopupManager.PopupAction)null);
        }
    }
}
