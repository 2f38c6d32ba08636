using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Plain copy of the creature controller that a tower attack puts on a real-world guide.
    /// Only the members that the game's kept files call are written here, from those callers:
    /// the registry of live controllers, the current action with its seek tick, the attack
    /// charge shown by the debug panel, and the teleports that TowerAttack and the
    /// supercomputer location ask for. The other copies (RealXanaIA.cs, RealXanaIA.Obfuscated.cs) come
    /// from an obfuscated build and stay out of the build.
    /// </summary>
    public partial class RealXanaIA : MonoBehaviour
    {
        /// <summary>Every controller created since the last restart.</summary>
        public static List<RealXanaIA> listeIA = new List<RealXanaIA>();

        /// <summary>When set, tower attacks keep their units waiting instead of launching an assault.</summary>
        public static bool forceInfiniteWait;

        public CreatureType creatureType;
        public CreatureAction currentAction;
        public RealUnit realUnitLink;
        public TowerAttack linkedAtk;
        public List<GameObject> chosenTargets = new List<GameObject>();
        public bool hasPlayerInRange;
        public uint currentAtkCharge;
        public uint currentAtkChargeMax = 5U;

        /// <summary>Ticks spent seeking the player; restarts each time seeking begins.</summary>
        public int seekToAttackTick;

        /// <summary>
        /// Links the controller to its attack and to the guide it drives, registers it and
        /// lets it appear.
        /// </summary>
        public void Initialize(TowerAttack _atk, RealGuide rg)
        {
            DebugLogList.LogXanaATK("new XANA AI " + gameObject.name);
            linkedAtk = _atk;
            realUnitLink = rg.realUnit;
            if (!listeIA.Contains(this))
            {
                listeIA.Add(this);
            }
            switch (realUnitLink != null ? realUnitLink.character : CharacterBase.xana_sphere)
            {
                case CharacterBase.xana_sphere:
                    creatureType = CreatureType.sphere;
                    break;
                case CharacterBase.xana_krabe:
                    creatureType = CreatureType.monster;
                    break;
                case CharacterBase.xana_swarm:
                    creatureType = CreatureType.swarm;
                    break;
                default:
                    creatureType = CreatureType.human;
                    break;
            }
            currentAtkCharge = 0U;
            hasPlayerInRange = false;
            SetCurrentAction(CreatureAction.APPEAR);
        }

        public void SetCurrentAction(CreatureAction _creatureAction)
        {
            // Re-setting SEEK_TO_ATTACK while already seeking keeps the running tick.
            if (_creatureAction == CreatureAction.SEEK_TO_ATTACK && currentAction != CreatureAction.SEEK_TO_ATTACK)
            {
                seekToAttackTick = 0;
            }
            currentAction = _creatureAction;
            DebugLogList.LogXanaATK("realXanaAI : setAction " + _creatureAction);
        }

        /// <summary>
        /// Sends the creature to the player's location (or to the buffer while that location is
        /// not loaded) and makes the player its target.
        /// </summary>
        public void TeleportCloserToPlayer()
        {
            DebugLogList.LogXanaATK("teleport closer to player");
            if (realUnitLink != null && RealPlayerParametersV2.instance != null)
            {
                realUnitLink.RealTeleport_LocOrBuffer(RealPlayerParametersV2.instance.GetLocationCached());
                if (!chosenTargets.Contains(RealPlayerParametersV2.instance.gameObject))
                {
                    chosenTargets.Add(RealPlayerParametersV2.instance.gameObject);
                }
            }
            SetCurrentAction(CreatureAction.APPEAR);
        }

        /// <summary>
        /// Parks the creature in the buffer and lifts everything it held: electrified ladders and
        /// hatch, elevator pressure, hack and lock.
        /// </summary>
        public void TeleportAway()
        {
            if (realUnitLink != null)
            {
                realUnitLink.RealTeleport_LocOrBuffer(LocationProperty.buffer);
            }
            chosenTargets.Clear();
            hasPlayerInRange = false;
            currentAtkCharge = 0U;
            if (LabLocManager.instance != null)
            {
                LabLocManager.instance.ElectrifyLadder(false);
                LabLocManager.instance.ElectrifyHatch(false);
            }
            if (ScannerLocManager.Instance != null)
            {
                ScannerLocManager.Instance.ElectrifyLadder(false);
            }
            if (Elevator3D.Instance != null)
            {
                Elevator3D.Instance.SetUnderXanaPressure(false, true);
                Elevator3D.XanaHack(false);
                Elevator3D.Instance.DoUnLock(false);
            }
        }

        /// <summary>The tower that spawned the creature is gone: the creature leaves and is destroyed.</summary>
        public void OnTowerDeactivated()
        {
            SetCurrentAction(CreatureAction.DISAPPEAR);
            if (!RAZ.restarting)
            {
                TeleportAway();
            }
            listeIA.Remove(this);
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            listeIA.Remove(this);
        }

        /// <summary>Highest attack charge among creatures seeking a player in range; 0 when none threatens.</summary>
        public static float GetPlayerThreatLevel()
        {
            float level = 0f;
            foreach (RealXanaIA ia in listeIA)
            {
                if (ia != null && ia.hasPlayerInRange && ia.currentAction == CreatureAction.SEEK_TO_ATTACK && ia.currentAtkCharge > level)
                {
                    level = ia.currentAtkCharge;
                }
            }
            return level;
        }

        /// <summary>True while at least one registered controller is still alive.</summary>
        public static bool IsThereUnitLeft()
        {
            foreach (RealXanaIA ia in listeIA)
            {
                if (ia != null)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool AreAllGone()
        {
            return !IsThereUnitLeft();
        }

        /// <summary>Static state outlives the scene, so a restart clears it.</summary>
        public static void Raz_FromRestart()
        {
            listeIA.Clear();
            forceInfiniteWait = false;
        }
    }
}
