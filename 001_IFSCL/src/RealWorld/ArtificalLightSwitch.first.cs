using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// This component holds no state of its own. The lit or unlit state lives entirely in the two
    /// Displayable sets and the probe, so calling any entry point twice with the same flag repeats
    /// the same calls.
    /// </summary>
    public class ArtificalLightSwitch : MonoBehaviour 
    {
        /// <summary>
        /// This field must be assigned in the inspector. No entry point null-checks it, so an empty
        /// slot throws a NullReferenceException before the probe is re-rendered.
        /// </summary>
        public Displayable artificalLights_ON;
        /// <summary>
        /// This field must also be assigned. It is dereferenced without a check, like
        /// artificalLights_ON.
        /// </summary>
        public Displayable artificalLights_OFF;
        /// <summary>
        /// This field is optional. Every entry point tests it before use, so the switch still works
        /// with no probe assigned.
        /// </summary>
        public ReflectionProbe lightProbe;

        /// <summary>
        /// true shows the lit set and hides the unlit set, and false does the reverse. Both calls
        /// run before the probe update, so the two sets never both change after the capture.
        /// </summary>
        public void Set(bool onOff)
        {

            // Both branches touch both sets, so the result does not depend on which set was
            // visible before the call.
            if (onOff)
            {
                artificalLights_ON.Show();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.Hide();
                artificalLights_OFF.Show();
            }
            // The probe is re-rendered only after both display sets have changed, so that the
            // capture includes the new lighting. Moving this call above the branch would bake the
            // previous state into reflections.
            if (lightProbe != null)
                {
                // This captures the current scene into the probe each time Set is called, so every
                // switch costs one probe render. Avoid calling Set every frame.
                lightProbe.RenderProbe();
            }
                
        }

        /// <summary>
        /// This variant and the ones that follow share one shape: the flag picks a pair of
        /// Displayable calls, one on each set, and then the optional probe is re-rendered. They
        /// differ only in which Displayable methods are paired. Any caller bound by name, for
        /// example a UnityEvent in the inspector, depends on the exact method name and its single
        /// bool parameter.
        /// </summary>
        public void lightCombination_0(bool onOff)
        {

            // On the true path the lit set is opened and not shown, so any difference between Open
            // and Show in Displayable applies here.
            if (onOff)
            {
                artificalLights_ON.Open();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.Hide();
                artificalLights_OFF.Show();
            }
            // The probe check and render come last, as in Set, for the same reason.
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        /// <summary>
        /// Here each branch resets one set and acts on the other. The reset set is not explicitly
        /// shown or hidden by this method.
        /// </summary>
        public void lightCombination_1(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Refresh();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.ResetState();
                artificalLights_OFF.Disappear();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }
        /// <summary>
        /// This variant uses Enable and Disable on the lit set and not Show and Hide.
        /// </summary>
        public void lightCombination_2(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Enable();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.Disable();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        /// <summary>
        /// The numbering of these variants has gaps and is not ordered in the file. Callers refer
        /// to them by name, so a number gives no order between them.
        /// </summary>
        public void lightCombination_4(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.Close();
            }
            else
            {
                // Toggle flips whatever state the lit set is in, so the result of the false path
                // depends on that set's state before the call.
                artificalLights_ON.Toggle();
                artificalLights_OFF.Open();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }
        public void lightCombination_5(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.HideImmediate();
            }
            else
            {
                artificalLights_ON.Close();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }
        public void lightCombination_10(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Open();
                artificalLights_OFF.FadeIn();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.Enable();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        public void lightCombination_11(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }
        public void lightCombination_12(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.FadeOut();
                artificalLights_OFF.HideImmediate();
            }
            else
            {
                // Toggle here makes the outcome depend on the previous state of the lit set, as in
                // the other Toggle variants.
                artificalLights_ON.Toggle();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }
        public void lightCombination_13(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Refresh();
                artificalLights_OFF.HideImmediate();
            }
            else
            {
                artificalLights_ON.Toggle();
                artificalLights_OFF.Open();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }

        public void lightCombination_14(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.Appear();
            }
            else
            {
                artificalLights_ON.Hide();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        public void lightCombination_15(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Show();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        public void lightCombination_16(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Refresh();
                artificalLights_OFF.Appear();
            }
            else
            {
                artificalLights_ON.Close();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_17(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.FadeOut();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.Open();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_18(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Show();
                artificalLights_OFF.Appear();
            }
            else
            {
                artificalLights_ON.Toggle();
                artificalLights_OFF.Open();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }

        public void lightCombination_19(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Open();
                artificalLights_OFF.FadeIn();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                {
                lightProbe.RenderProbe();
            }
        }

        public void lightCombination_20(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Open();
                artificalLights_OFF.HideImmediate();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_21(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.Disable();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.Disappear();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_22(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.Close();
            }
            else
            {
                artificalLights_ON.Toggle();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_23(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.FadeOut();
                artificalLights_OFF.Close();
            }
            else
            {
                artificalLights_ON.Close();
                artificalLights_OFF.Enable();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        public void lightCombination_24(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.Close();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        public void lightCombination_25(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Open();
                artificalLights_OFF.Disable();
            }
            else
            {
                artificalLights_ON.ResetState();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_26(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.FadeOut();
                artificalLights_OFF.Disable();
            }
            else
            {
                artificalLights_ON.Close();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_27(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.Disappear();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_28(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.FadeOut();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.ResetState();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_29(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Enable();
                artificalLights_OFF.Disable();
            }
            else
            {
                artificalLights_ON.ResetState();
                artificalLights_OFF.ShowImmediate();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_30(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.FadeOut();
                artificalLights_OFF.HideImmediate();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.Enable();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_31(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.Show();
                artificalLights_OFF.Appear();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.Disappear();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
        /// <summary>
        /// This name is referenced by name like the others. Renaming it breaks any serialized
        /// binding to it.
        /// </summary>
        public void lightCombination_2someBool(bool onOff)
        {


            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                // Toggle on the unlit set makes its final state depend on its state before the
                // call.
                artificalLights_OFF.Toggle();
            }
            else
            {
                artificalLights_ON.Hide();
                artificalLights_OFF.Open();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        /// <summary>
        /// The true path uses the immediate forms on both sets. The false path uses the fade forms,
        /// so any timing Displayable gives fades applies only when switching off.
        /// </summary>
        public void lightCombination_3(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.HideImmediate();
            }
            else
            {
                // The probe renders right after the fades are started. Any part of a fade that
                // Displayable runs after this call is not in the capture.
                artificalLights_ON.FadeIn();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        /// <summary>
        /// Both sets fade on the true path, so the probe capture that follows can see them
        /// part-way.
        /// </summary>
        public void lightCombination_6(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.FadeOut();
                artificalLights_OFF.FadeIn();
            }
            else
            {
                // Toggle on the lit set depends on its prior state, as in the other Toggle
                // variants.
                artificalLights_ON.Toggle();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_7(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.Toggle();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        /// <summary>
        /// The true path only refreshes and resets. Neither set is explicitly shown or hidden, so
        /// the visible result comes from each set's existing state.
        /// </summary>
        public void lightCombination_8(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Refresh();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.FadeIn();
                artificalLights_OFF.Open();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_9(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Show();
                artificalLights_OFF.Close();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        /// <summary>
        /// This method has the same true path as lightCombination_8, and the false path differs.
        /// </summary>
        public void lightCombination_32(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Refresh();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.Disappear();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_33(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.ResetState();
                artificalLights_OFF.Disappear();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_34(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.Close();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_35(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Show();
                artificalLights_OFF.Close();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.Enable();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        /// <summary>
        /// This method has the same calls on both paths as lightCombination_29. A change to one
        /// does not carry over to the other.
        /// </summary>
        public void lightCombination_36(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Enable();
                artificalLights_OFF.Disable();
            }
            else
            {
                artificalLights_ON.ResetState();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_37(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Refresh();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.HideImmediate();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_38(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.FadeIn();
            }
            else
            {
                artificalLights_ON.Toggle();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_39(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.ShowImmediate();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.Close();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_40(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.FadeIn();
                artificalLights_OFF.Disappear();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_41(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.Hide();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        /// <summary>
        /// This variant and lightCombination_44 both use Enable on the lit set and Toggle on the
        /// unlit set when true, so the unlit set's result depends on its previous state.
        /// </summary>
        public void lightCombination_42(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Enable();
                artificalLights_OFF.Toggle();
            }
            else
            {
                artificalLights_ON.ResetState();
                artificalLights_OFF.Refresh();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        public void lightCombination_43(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Disappear();
                artificalLights_OFF.ResetState();
            }
            else
            {
                artificalLights_ON.Disable();
                artificalLights_OFF.Show();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }

        /// <summary>
        /// This variant shares its true path with lightCombination_42. Only the false path differs.
        /// </summary>
        public void lightCombination_44(bool onOff)
        {
            if (onOff)
            {
                artificalLights_ON.Enable();
                artificalLights_OFF.Toggle();
            }
            else
            {
                artificalLights_ON.Appear();
                artificalLights_OFF.FadeOut();
            }
            if (lightProbe != null)
                lightProbe.RenderProbe();
        }
    }
}
