/*
 * Tells whether cores 2 to 5 are being drained by passing each query to the shared
 * VarG.meduseFonction object; the component keeps no state.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class VirtualCore : MonoBehaviour
    {
        public bool IsDrained2()
        {
            return VarG.meduseFonction.IsDrainingCore2();
        }
        public bool IsDrained3()
        {
            return VarG.meduseFonction.IsDrainingCore3();
        }
        public bool IsDrained4()
        {
            return VarG.meduseFonction.IsDrainingCore4();
        }
        public bool IsDrained5()
        {
            return VarG.meduseFonction.IsDrainingCore5();
        }
    }
}
