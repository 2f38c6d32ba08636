/*
 * Maps a BlocageType to one of six Color32 fields set on the component, or black for any other
 * value.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class ModificateurColors : MonoBehaviour
    {
        public Color32 supersmoke;
        public Color32 poison;
        public Color32 gel;
        public Color32 confus;
        public Color32 triangulate;
        public Color32 inconscient;

        public Color32 GetNColor(BlocageType a)
        {
            // Cases match numeric values 2 through 7, so renumbering the enum changes which color
            // is returned.
            switch ((int)a)
            {
                case 2:
                    return supersmoke;
                case 3:
                    return poison;
                case 4:
                    return gel;
                case 5:
                    return confus;
                case 6:
                    return triangulate;
                case 7:
                    return inconscient;
                // Covers 0, 1 and values above 7.
                default:
                    return Color.black;
            }
        }
    }
}
