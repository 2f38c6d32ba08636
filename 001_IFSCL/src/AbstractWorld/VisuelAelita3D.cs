/*
 * Registers itself as the static Instance on Awake and starts inactive; Show and Hide only switch
 * its GameObject on or off, ignoring the direct flag.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class VisuelAelita3D : Camera3D_Manager
    {
        public static VisuelAelita3D Instance;
        /// <summary>
        /// The new modifier hides the base class's camVisuel, so base code keeps using its own
        /// field.
        /// </summary>
        public new Camera camVisuel;

        public override void Awake()
        {
            Instance = this;
            Instance.Hide(false);
        }
        public override void Show(bool direct = false)
        {
            Instance.gameObject.SetActive(true);
        }
        public override void Hide(bool direct = false)
        {
            Instance.gameObject.SetActive(false);
        }
    }
}
