/*
 * Derives from Camps, adding only a constructor that stores the given camp.
 */
using UnityEngine;

namespace IFSCL
{
    public class Neutre : Camps
    {
        public Neutre(Camp _camp)
        {
            camp = _camp;
        }
    }
}
