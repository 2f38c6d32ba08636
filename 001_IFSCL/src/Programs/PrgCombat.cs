// The battle program: four copies are created at start, each owning one battle window (graph) and its
// combat scene. BattleCollide starts a fight between two units that meet, or brings a unit into the
// battle that the other one is already fighting.
using System.Collections.Generic;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgCombat : ProgramsF
    {
        public static List<PrgCombat> liste = new List<PrgCombat>();

        public FCombatPrefab graph;

        public PrgCombat(params object[] args) : base(args)
        {
            liste.Add(this);
            ProgramsBridge.combatOnQualityChange += () => graph.OnQualityLevelChanged();
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FCombatPrefab>();
            graph.Initialisation(this, liste.IndexOf(this));
        }

        /// <summary>A free battle: its scene exists and holds no fight in progress.</summary>
        public bool IsFree()
        {
            return graph != null && graph.combatScene != null && graph.combatScene.battleState == IFSCL.BattleState.recyclable;
        }

        /// <summary>
        /// Two units meet: the one not yet fighting joins the other's battle, or a free battle starts
        /// between them. Nothing happens when both already fight or no battle is free.
        /// </summary>
        public static void BattleCollide(LyokoGuide current, LyokoGuide opponent)
        {
            if (current == null || opponent == null)
            {
                return;
            }
            bool currentIn = current.battleProfile != null && current.battleProfile.inBattle;
            bool opponentIn = opponent.battleProfile != null && opponent.battleProfile.inBattle;
            if (currentIn && opponentIn)
            {
                return;
            }
            if (currentIn || opponentIn)
            {
                LyokoGuide fighting = currentIn ? current : opponent;
                LyokoGuide joining = currentIn ? opponent : current;
                CombatScene scene = fighting.battleProfile.GetCurrentBattle();
                if (scene != null && joining.CanAddToBattle(true))
                {
                    scene.AddBattleGuide(joining, false);
                }
                return;
            }
            if (!current.CanAddToBattle(true) || !opponent.CanAddToBattle(true))
            {
                return;
            }
            PrgCombat battle = liste.Find(b => b.IsFree());
            if (battle == null)
            {
                return;
            }
            battle.Execution(false, true);
            battle.graph.combatScene.InitNewBattle(current, opponent);
        }

        /// <summary>A unit meets a monster that may already be fought in several battles: the same rules apply.</summary>
        public static void BattleCollide_ByManyBattle(LyokoGuide current, LyokoGuide opponent)
        {
            BattleCollide(current, opponent);
        }

        /// <summary>Forgets the battles of the previous game scene, before a new one creates its own.</summary>
        public static void ClearLikeDomainReload()
        {
            liste.Clear();
        }

        /// <summary>Closes every battle window at once (restart or fenleren).</summary>
        public static void RazALL(bool fromFenleren)
        {
            foreach (PrgCombat battle in liste)
            {
                if (battle.IsOpen())
                {
                    battle.CloseWin(true);
                }
            }
        }
    }
}
