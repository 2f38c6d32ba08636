/*
 * Extends FContentPrefab with a public Animator and Image array, assignable in Unity's inspector.
 */
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL {
    public class FKadikeonPrefab : FContentPrefab {
        public Animator anim;
        public Image[] camHighlights;
    }
}
