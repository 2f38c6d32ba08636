/*
 * Abstract base for combos that pair two names against a monster type. It holds the battle action
 * involved and two localized strings. Init fills every field and builds both strings from battle
 * word templates.
 */
using System;
using UnityEngine;
using IFSCL.Save;

namespace IFSCL.VirtualWorld {
    public abstract class Combo {
        public string nom1;
        public string nom2;
        public string compositeDescr;
        public string nomMonstre;
        public BattleAction battleAction;
        public string compositeName;

        public void Init(string NOM1, string NOM2, string NOM_MONSTRE, BattleAction _battleAction) {
            nom1 = NOM1;
            nom2 = NOM2;
            nomMonstre = NOM_MONSTRE;
            // The placeholders are replaced one after another. "[X]" does not match inside "[X2]"
            // or "[X3]" because of its closing bracket. The monster's plural comes from the
            // character key nomMonstre + "Pluriel", e.g. "lgXanaPluriel".
            compositeDescr = MSG.GetBattleWord("strongCombo").Replace("[X]", nom1).Replace("[X2]", nom2)
                .Replace("[X3]", MSG.GetCharacter(nomMonstre + "Pluriel"));
            compositeName = MSG.GetBattleWord("monsterKiller")
                .Replace("[X]", MSG.GetCharacter(nomMonstre + "Pluriel"));
            this.battleAction = _battleAction;
        }

        public bool IsMonster_LgXana() {
            return nomMonstre == "lgXana";
        }

        public static Combo GetByAction(BattleAction _battleAction, string _battlerName) {
            return null;
        }
    }
}
