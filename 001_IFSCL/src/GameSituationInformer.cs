/*
 * Tracks, through one static instance, whether a first transfer or a battle is under way and which
 * kinds of battle are involved, and other code queries this through IsBattleOngoing.
 * OnBattleStarted sets the flags from the battle's territory types and OnAllBattlesEnded clears
 * them. OnTransitionStateUpdated ends the first-transfer phase once no one is being scanned and
 * both transfer lists are empty. Each of these three changes notifies MissionMusicAI when an
 * instance exists, while RAZ clears every flag without notifying anything.
 */
using System.Linq;
using IFSCL.VirtualWorld;
using UnityEngine;
namespace IFSCL
{
    public class GameSituationInformer : MonoBehaviour
    {
        public static GameSituationInformer instance;
        public bool IsOngoingFirstTransf;
        public bool IsOngoingBattle;
        public bool IsOngoingBattle_Carthage;
        public bool IsOngoingBattle_Sea;
        public bool IsOngoingBattle_Translated;

        public void Awake()
        {
            // A second instance destroys its own GameObject, so the first one stays the static
            // instance.
            if (instance != null)
            {
                Destroy(gameObject);
            }
            else
            {
                instance = this;
            }
        }
        public static bool IsBattleOngoing()
        {
            // With no instance this returns false; otherwise any one of the four battle flags is
            // enough.
            return instance != null && (instance.IsOngoingBattle 
                || instance.IsOngoingBattle_Carthage || instance.IsOngoingBattle_Translated || instance.IsOngoingBattle_Sea);
        }

        public void RAZ()
        {
            IsOngoingFirstTransf = false;
            IsOngoingBattle = false;
            IsOngoingBattle_Carthage = false;
            IsOngoingBattle_Sea = false;
            IsOngoingBattle_Translated = false;
        }
        
        public void OnBattleStarted(TerritoireType[] _tTypes)
        {
            IsOngoingBattle = true;
            // The three sub-flags are recomputed from this call's types alone, so a later battle
            // overwrites the flags set for an earlier one.
            IsOngoingBattle_Sea = _tTypes.Any(x => x == VirtualWorld.TerritoireType.reseau);
            IsOngoingBattle_Translated = _tTypes.Any(x => x == VirtualWorld.TerritoireType.replika);
            IsOngoingBattle_Carthage = _tTypes.Any(x => x == VirtualWorld.TerritoireType.carthage
                || x == VirtualWorld.TerritoireType.replika_carthage);
            Singleton<MissionMusicAI>.Instance?.ManualUpdate();
        }

        public void OnAllBattlesEnded()
        {
            IsOngoingBattle = false;
            IsOngoingBattle_Carthage = false;
            IsOngoingBattle_Translated = false;
            IsOngoingBattle_Sea = false;
            Singleton<MissionMusicAI>.Instance?.OnAllBattlesEnded();
        }

        public void OnTransitionStateUpdated()
        {
            // The phase ends only if it is currently on, so repeated calls after it ends do not
            // notify the music again.
            if (
                IsOngoingFirstTransf
                && !VirtualWorld.LyokoGuerrierUtils.IsThereBeingScanned()
                && VarG.transfertliste.Count == 0
                && VarG.wanabeTransfListe.Count == 0
               )
            {
                IsOngoingFirstTransf = false;
                Singleton<MissionMusicAI>.Instance?.ManualUpdate();
            }
        }

    }
}
