using UnityEngine;


namespace IFSCL.RealWorld {
    /// <summary>
    /// USED TO GENERATE THE ALREADY EXISTING AI BEHAVIOUR
    /// </summary>
    public class RealUnitOrganizer {
        private CharacterBase character;

        /// <summary>
        /// which character will be able to appear in common areas and how often
        /// </summary>
        public LocationProperty[] randomPlacesAtDay = { LocationProperty.kadic_cour };

        public CharacterBase[] hangOutAffinity;

        public CharacterCatTag[] hangOutAffinityCat;

        public CharacterBase[] hangOutHighAffinity;
        public CharacterCatTag[] hangOutHighAffinityCat;


        public void Setup(CharacterBase chara) {
            character = chara;
        }
    }
}
