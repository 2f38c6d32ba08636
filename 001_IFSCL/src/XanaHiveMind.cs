using System.Linq;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// XANA's reactions (Camps.xana.hiveMind): to its towers being activated or lost, to the
    /// warriors it controls, to virtualizations, and the monsters it sends after the warriors.
    /// The monsters, orders and DNA changes wait while XANA cannot react (off, paused or knocked
    /// out); the tower bookkeeping always runs.
    /// </summary>
    public class XanaHiveMind
    {
        /// <summary>
        /// Checked on the slow timer: a warrior virtualized on the sector of a tower XANA holds,
        /// whom no monster targets, gets monsters sent from that tower to harass him (one warrior
        /// a tower a check).
        /// </summary>
        public void UsualBossToHarassCheck()
        {
            if (!Camps.xana.CanReact())
            {
                return;
            }
            foreach (Tour tour in Tour.ReturnActiveTowers(Camp.XANA).ToList())
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg == null || !lg.IsVirt() || lg.controle != XanaControlStatus.None)
                    {
                        continue;
                    }
                    LyokoGuide guide = lg.GetGuide(true);
                    if (guide == null || guide.GetTerritoire() != tour.GetTerritoire())
                    {
                        continue;
                    }
                    if (!LyokoGuideUtilities.IsThereEnemies_TargettingLW(lg))
                    {
                        Xana.DebugXana("harass", guide.nom, "from tower", tour.inUniverseID.ToString());
                        XanaMonsterCreator.CreateStartum(tour, LyokoOrder.harass, SpecialOrder.NONE, guide.nom);
                        break;
                    }
                }
            }
        }

        /// <summary>Any tower changed hands: XANA aims at a tower it just took, and drops its aim at one it lost.</summary>
        public void REACT_OnTowerActived(Tour tour)
        {
            Supercalculateur sc = tour.GetSuperc();
            if (tour.IsActivatedBy(Camp.XANA))
            {
                Camps.xana.utils.SetTowerTarget(sc, tour);
            }
            else if (sc != null && Camps.xana.utils.GetTowerTarget(sc) == tour)
            {
                Camps.xana.utils.SetTowerTarget(sc, null);
            }
        }

        /// <summary>A XANA tower was deactivated: its aim is dropped, and losing the last one knocks XANA out.</summary>
        public void REACT_OnTowerFullyDeactivated(Tour tour)
        {
            Supercalculateur sc = tour.GetSuperc();
            if (sc != null && Camps.xana.utils.GetTowerTarget(sc) == tour)
            {
                Camps.xana.utils.SetTowerTarget(sc, null);
            }
            if (!Camps.xana.HasActivatedTower_Anywhere())
            {
                Camps.xana.KnockOut();
            }
        }

        /// <summary>The warriors XANA controls and that stand on Lyoko defend the tower XANA holds.</summary>
        public void Gerer_Xanatifies()
        {
            if (!Camps.xana.CanReact())
            {
                return;
            }
            Tour held = Tour.ReturnActiveTowers(Camp.XANA).FirstOrDefault();
            if (held == null)
            {
                return;
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg != null && lg.controle != XanaControlStatus.None && lg.IsVirt() && lg.GetGuide(true) != null)
                {
                    lg.GetGuide(true).orderProfile.GiveTowerDefenseOrder(lg.GetGuide(true), held.inUniverseID);
                }
            }
        }

        /// <summary>
        /// A warrior just virtualized (lastScan: the one virtualized before him in the same batch,
        /// for the log): XANA alters his DNA, a part of it goes missing.
        /// </summary>
        public void OnVirt_ManipDna(CharacterBase _LG, CharacterBase lastScan)
        {
            if (!Camps.xana.CanReact())
            {
                return;
            }
            LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(_LG);
            if (lg == null)
            {
                return;
            }
            Xana.DebugXana("OnVirt_ManipDna", _LG.ToString(), lastScan.ToString());
            lg.dnaProtocols.SetSoloState(DnaModes.manquant, false, false);
        }

        /// <summary>A maze tile that is not the key's: XANA sends creepers to it.</summary>
        public void CreateMonsters_ForMaze(bool isKey, Vector3 pos)
        {
            if (isKey || !Camps.xana.CanReact())
            {
                return;
            }
            XanaMonsterCreator.CreateSuite(CRDManager.C(VarG.carthage, pos, false), "rampant", 1, LyokoOrder.attackMaze);
        }
    }
}
