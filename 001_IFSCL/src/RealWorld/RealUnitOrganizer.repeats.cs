/*
 * Picks the daytime places a real-world character can be sent to at random. It matches the stored
 * character against fixed groups and replaces randomPlacesAtDay with that group's locations. Case
 * fall-through lets several characters share one list, so each group is written once.
 */
using UnityEngine;


namespace IFSCL.RealWorld {
    /// <summary>
    /// USED TO GENERATE THE ALREADY EXISTING AI BEHAVIOUR
    /// </summary>
    public class RealUnitOrganizer {
        /// <summary>
        /// Depends on the character that Setup stores, so Setup must be called first. A character
        /// not listed keeps the current array, which by default is just kadic_cour.
        /// </summary>
        public void CheckRU() {
            // Each match builds a fresh array, so no two characters share an array instance, and a
            // later change to one character's places cannot reach another's.
            switch (character) {
                case CharacterBase.delmas:
                    randomPlacesAtDay = new[] { LocationProperty.kadic_corridorTeacher };
                    break;
                case CharacterBase.nicole:
                    randomPlacesAtDay = new[]
                        { LocationProperty.kadic_corridorTeacher, LocationProperty.kadic_corridorFromCour7 };
                    break;
                case CharacterBase.yolande:
                    randomPlacesAtDay = new[] { LocationProperty.kadic_lunchInterior };
                    break;
                case CharacterBase.aelita:
                    randomPlacesAtDay = new[] { LocationProperty.library, LocationProperty.kadic_park };
                    break;
                // Stacked case labels fall through to one body, so both characters here get the
                // same single location.
                case CharacterBase.ulrich:
                case CharacterBase.odd:
                    randomPlacesAtDay = new[] { LocationProperty.kadic_secousse };
                    break;
                case CharacterBase.yumi:
                case CharacterBase.william:
                case CharacterBase.milly:
                case CharacterBase.tamiya:
                    randomPlacesAtDay = new[]
                        { LocationProperty.kadic_lunchExterior, LocationProperty.kadic_lunchCorridor };
                    break;
                case CharacterBase.mathias:
                case CharacterBase.christophe:
                case CharacterBase.bastien:
                case CharacterBase.matthieu:
                case CharacterBase.paul:
                    // These five characters share a five-entry array, and randomPlacesAtDay keeps
                    // the entries in the order written here.
                    randomPlacesAtDay = new[]
                    {
                        LocationProperty.kadic_lunchExterior, LocationProperty.kadic_cour7rear,
                        LocationProperty.kadic_lunchCorridor, LocationProperty.kadic_scienceInterior,
                        LocationProperty.kadic_hall
                    };
                    break;
            }
        }
    }
}
