/*
 * Sets IsOngoingFirstTransf first, then has the MissionMusicAI singleton, when one exists, run
 * ManualUpdate.
 */
using System.Linq;
using IFSCL.VirtualWorld;
using UnityEngine;
namespace IFSCL
{
    public class GameSituationInformer : MonoBehaviour
    {
        public void OnTransferStarted()
        {
            IsOngoingFirstTransf = true;
            Singleton<MissionMusicAI>.Instance?.ManualUpdate();
        }
    }
}
