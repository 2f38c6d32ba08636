/*
 * Keeps one grid object per OSTarget in a shared three-slot static array. Each instance registers
 * itself in Awake and starts hidden, and GetByOS later finds it by target so callers can show or
 * hide it.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class GrilleConnexion3D : MonoBehaviour
    {
        public OSTarget osTarget;
        public Animator animator;
        public Texture rawImg;

        public static GrilleConnexion3D [] liste = new GrilleConnexion3D[3];

        public static GrilleConnexion3D GetByOS (OSTarget _os)
        {
            foreach (GrilleConnexion3D grilleConnexion in liste)
            {
                if (grilleConnexion.osTarget == _os)
                {
                    return grilleConnexion;
                }
            }

            Debug.LogError("cannot find grid for ostarget " + _os);
            return null;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Display()
        {
            gameObject.SetActive(true);
        }

        public void Awake()
        {
            // The slot is the enum value minus one, so an OSTarget of 1 lands in slot 0 and 3
            // lands in slot 2.
            liste[(int)osTarget - 1] = this;
            Hide();
        }
    }
}
