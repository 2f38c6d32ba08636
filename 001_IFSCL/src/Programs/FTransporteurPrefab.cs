/*
 * Holds public references for a content prefab: two objects, a line image, two text fields, an
 * animator and an audio source.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FTransporteurPrefab : FContentPrefab
    {
        public GameObject preview;
        public GameObject dot;
        public Image line;
        public Text lwNamesField;
        public Text transferStepsField;
        public Animator ideogrammesAnimator;
        public AudioSource loopAudioSource;

        private void Start() { }
    }
}
