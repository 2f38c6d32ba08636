/*
 * Shows which fighters and monsters are present on a scanned tower that sits on a Replika.
 * Characters translated onto a Replika get one bloc each, and a single monster bloc may follow.
 * The blocs are filled in list order and the rest are hidden. If there is no tower, or it is not
 * on a Replika, the whole object is deactivated. DBG_CheckDisplay gets the scanned tower from a
 * parent superscan or monoscan prefab.
 */
using System.Collections.Generic;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class TowerScanEnergyzeBlocManager : MonoBehaviour
    {
        public List<TowerScanEnergyzeBloc> blocs = new List<TowerScanEnergyzeBloc>();

        public void DBG_CheckDisplay()
        {
            if (GetComponentInParent<FSuperscanPrefab>())
                CheckDisplay(GetComponentInParent<FSuperscanPrefab>().actionLink.GetScannedTower(false));
            if (GetComponentInParent<FMonoscanPrefab>())
                CheckDisplay(GetComponentInParent<FMonoscanPrefab>().actionLink.GetScannedTower());
        }

        public void CheckDisplay(Tour _t)
        {
            if (_t == null || !_t.GetSuperc().IsReplika())
            {
                Hide();
                return;
            }

            // i counts the blocs filled so far. The blocs list must hold at least one entry per
            // matching character plus one for the monster bloc, or indexing fails.
            var i = 0;
            gameObject.SetActive(true);

            foreach (CharacterBase __obj in VarG.translatedList)
            {
                var r = LyokoGuerrier.GetByCharacter(__obj);
                if (r.IsTranslatedOnReplika())
                {
                    // An uncontrolled character shows only when Jeremie activated the tower, and a
                    // controlled one only when XANA did. The bool passed to Show marks the
                    // controlled case.
                    if (r.controle == XanaControlStatus.None && _t.IsActivatedBy(global::Camp.JEREMIE))
                    {
                        blocs[i].Show(r, false);
                        ++i;
                    }
                    else if (r.controle != XanaControlStatus.None && _t.IsActivatedBy(global::Camp.XANA))
                    {
                        blocs[i].Show(r, true);
                        ++i;
                    }
                }
            }

            if (_t.IsActivatedBy(global::Camp.XANA))
            {
                bool thereIsMonster = false;
                // Null entries are skipped. The loop stops at the first monster, so at most one
                // monster bloc is added.
                foreach (var __obj in RealWorld.TowerAttack.replikaEnemiesCreatedByTower)
                    if (__obj != null && __obj.lgType == LgTypes.Monstre)
                    {
                        thereIsMonster = true;
                        break;
                    }

                if (thereIsMonster)
                {
                    blocs[i].ShowKankrelat();
                    ++i;
                }
            }

            // Hides blocs left over from an earlier call. For example, with two blocs shown out of
            // five, indexes 2 to 4 are hidden.
            for (int _i = i; _i < blocs.Count; ++_i) blocs[_i].Hide();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
