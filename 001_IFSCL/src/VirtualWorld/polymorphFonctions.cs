/*
 * A CreatureUnique named from Lex.clone_polymorphe. RAZ always runs RazMinimum, with RazClassique
 * run first when depuisDevirt is true.
 */
using UnityEngine;
using IFSCL.Save;
using IFSCL.Database;

namespace IFSCL.VirtualWorld {
    public class PolymorphFonctions : CreatureUnique {
        public PolymorphFonctions() {
            nom = Lex.clone_polymorphe.ToString();
        }

        public void RAZ(bool depuisDevirt = false) {
            if (depuisDevirt) {
                RazClassique();
            }

            RazMinimum();
        }
    }
}
