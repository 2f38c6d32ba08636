/*
 * Pairs two names with a monster name and a battle action, and builds localized description and
 * title text from message templates. The static lookup finds a combo by its action in a named
 * battler's combo list.
 */
using UnityEngine;

namespace IFSCL
{
    public class Combo
    {
        public string nom1;
        public string nom2;
        public string compositeDescr;
        public string nomMonstre;
        public BattleAction battleAction;
        public string compositeName;

        public bool IsMonster_LgXana()
        {
            return this.nomMonstre == "lgXana";
        }

        public void Init(string NOM1, string NOM2, string NOM_MONSTRE, global::IFSCL.BattleAction _battleAction)
        {
            this.nom1 = NOM1;
            this.nom2 = NOM2;
            this.nomMonstre = NOM_MONSTRE;
            // The plural monster name is looked up under the monster name plus "Pluriel", e.g.
            // "lgXana" gives "lgXanaPluriel".
            this.compositeDescr = MSG.GetBattleWord("strongCombo").Replace("[X]", this.nom1).Replace("[X2]", this.nom2).Replace("[X3]", MSG.GetCharacter(this.nomMonstre + "Pluriel"));
            this.compositeName = MSG.GetBattleWord("monsterKiller").Replace("[X]", MSG.GetCharacter(this.nomMonstre + "Pluriel"));
            this.battleAction = _battleAction;
        }

        /// <summary>
        /// Scans in list order, so the first combo whose action matches wins; returns null when
        /// none does.
        /// </summary>
        public static global::IFSCL.Combo GetByAction(global::IFSCL.BattleAction _battleAction, string _battlerName)
        {
            foreach ( global::IFSCL.Combo cb in RefLyokoLife.Get(_battlerName).comboListe )
            {
                if ( cb.battleAction == _battleAction )
                {
                    return cb;
                }
            }

            return null;
        }
    }
}
