/*
 * Animation events call this component's handlers to play a sound, change the object's place among
 * its siblings, move it back to its home parent, or turn it off. SetOrigins stores the sound
 * player and home parent that these handlers share, so it should run before they fire; until then
 * the sound and reparenting steps are skipped.
 */
using System.Reflection;
using Beebyte.Obfuscator;
using System;
using UnityEngine;

namespace IFSCL
{
    public class Annexe : MonoBehaviour
    {
        [Obfuscation(Exclude = true)]
        public GameObject objectMove;

        public Animator anim;

        [Obfuscation(Exclude = true)]
        public ProgramsF af;

        [Obfuscation(Exclude = true)]
        public GameObject linked;

        [Obfuscation(Exclude = true)]
        public Transform originalGameParent;

        #region Play/Stop Sound (Animation event)

        [Obfuscation(Exclude = true)]
        public void callSoundFromAnim()
        {
            // The null-conditional skips playback when no sound player has been set.
            af?.PlayOneShot(BanqueSonore.instance.data.annexe);
        }
        #endregion

        #region For Reuseable TReadmill
        public void SetOrigins(ProgramsF AF, Transform GameParent)
        {
            af = AF;
            originalGameParent = GameParent;
        }
        #endregion

        #region Desctivate Game Object (Animation Event)
        [Obfuscation(Exclude = true)]
        public void desactivateGameObject()
        {
            if (linked != null)
            {
                // The object turns off only when its stored home parent is the linked object's
                // transform; otherwise it stays active.
                if (originalGameParent == linked.transform)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        #endregion

        #region Set Last Sibling 1 (Animation Event)
        [Obfuscation(Exclude = true)]
        public void pushOverBorders()
        {
            // Placing the object last in its parent's child order draws it over its siblings under
            // a UI canvas.
            gameObject.transform.SetAsLastSibling();
        }
        #endregion

        #region  Set As last sibling 2 (Animation Event)
        [Obfuscation(Exclude = true)]
        public void backBehindBorders()
        {
            if (originalGameParent != null)
            {
                // The object is reparented first so that the next line puts it first among the
                // home parent's children, not the current parent's.
                gameObject.transform.SetParent(originalGameParent);
            }
            gameObject.transform.SetAsFirstSibling();
        }
        #endregion
    }
}
