/*
 * Debug helpers for a Replika factory level: one detranslates every translated Replika-team
 * monster in LyokoGuide.liste, and the other spawns two monsters at the level's
 * "replikaMonsterSpot" coordinates.
 */
using Beebyte.Obfuscator;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class ReplikaFactoryLevel : MonoBehaviour
    {
        [Skip]
        private void KillAllEnemies()
        {
            foreach (var monstre in LyokoGuide.liste)
            {
                // Only translated Replika-team monsters are detranslated; null entries and other
                // teams are skipped.
                if (monstre != null && monstre.camp == VirtualWorld.Team.Replika && monstre.IsTranslated()) monstre.DetranslateAsMonster();
            }
        }
        [Skip]
        void TestCreateMonstersHere()
        {
            // The monster type is fetched from ReplikaFactoryAsset separately for each of the two
            // calls, even though both spawn at the same spot.
            LyokoGuide.Create(ReplikaFactoryAsset.instance.GetMonsterType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot"), 0, false, true, false, null, mainElement);
            LyokoGuide.Create(ReplikaFactoryAsset.instance.GetMonsterType(), CRDManager.C(VarG.replikaParam, "replikaMonsterSpot"), 0, false, true, false, null, mainElement);
        }
    }
}
