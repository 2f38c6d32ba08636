/*
 * Target marker for a fixed path that extends LanvoVo.TargetMarker and wraps its entry points.
 * Every method here first sets the enabled flag of the MeshRenderer on the same GameObject, then
 * calls a TargetMarker method through base. Ten of them hide the renderer and fourteen show it.
 * The flag is set before each base call, so the base code already sees the new visibility.
 */
using PathCreation;
using UnityEngine;
using UnityEngine.AI;

namespace IFSCL
{
    /// <summary>
    /// Target marker used on a fixed path; toggles its mesh renderer before running the base behaviour.
    /// </summary>
    public class FixPathElement : LanvoVo.TargetMarker
    {
        /// <summary>
        /// Hides the mesh before base startup runs. GetComponent returns null when no MeshRenderer
        /// is attached, and setting enabled would then throw.
        /// </summary>
        public override void Start()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.Start();
        }
        /// <summary>
        /// A base-qualified call runs TargetMarker's implementation directly, not this class's
        /// override of the same name, so the renderer is toggled only once per call.
        /// </summary>
        public override void __BB_OBFUSCATOR_0()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.__BB_OBFUSCATOR_16();
        }
        public override void __BB_OBFUSCATOR_1()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.__BB_OBFUSCATOR_21();
        }
        public override void __BB_OBFUSCATOR_2()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.Start();
        }
        public override void __BB_OBFUSCATOR_3()
        {
            // Shows the mesh, then runs base Start: the reverse visibility of the Start override
            // above.
            GetComponent<MeshRenderer>().enabled = true;
            base.Start();
        }
        public override void __BB_OBFUSCATOR_4()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_14();
        }
        public override void __BB_OBFUSCATOR_5()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_11();
        }
        public override void __BB_OBFUSCATOR_6()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_11();
        }
        public override void __BB_OBFUSCATOR_7()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.__BB_OBFUSCATOR_19();
        }
        public override void __BB_OBFUSCATOR_8()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_19();
        }
        public override void __BB_OBFUSCATOR_9()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_11();
        }
        public override void __BB_OBFUSCATOR_10()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_19();
        }
        /// <summary>
        /// This override hides the mesh, while calls that reach this name through base in the
        /// methods above skip this code entirely.
        /// </summary>
        public override void __BB_OBFUSCATOR_11()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.__BB_OBFUSCATOR_1();
        }
        public override void __BB_OBFUSCATOR_12()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_21();
        }
        public override void __BB_OBFUSCATOR_13()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.__BB_OBFUSCATOR_1();
        }
        public override void __BB_OBFUSCATOR_14()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_2();
        }
        public override void __BB_OBFUSCATOR_15()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_14();
        }
        public override void __BB_OBFUSCATOR_16()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_19();
        }
        public override void __BB_OBFUSCATOR_17()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.__BB_OBFUSCATOR_2();
        }
        public override void __BB_OBFUSCATOR_18()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.__BB_OBFUSCATOR_11();
        }
        /// <summary>
        /// Same effect as this class's Start: hide the mesh, then run base Start.
        /// </summary>
        public override void __BB_OBFUSCATOR_19()
        {
            GetComponent<MeshRenderer>().enabled = false;
            base.Start();
        }
        public override void __BB_OBFUSCATOR_20()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_11();
        }
        public override void __BB_OBFUSCATOR_21()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.__BB_OBFUSCATOR_11();
        }
        public override void __BB_OBFUSCATOR_22()
        {
            GetComponent<MeshRenderer>().enabled = true;
            base.Start();
        }
    }

}
