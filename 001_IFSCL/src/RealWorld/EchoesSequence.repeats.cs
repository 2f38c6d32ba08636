/*
 * Handles the click that takes the loaded Echoes file. It picks the two exchanges and the game
 * objective, plays the quest sound, and sets up and notifies the current activity. It then queues
 * the objective to be added on exit, leaves and clears the action info.
 */
using System;
using System.Linq;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.UI;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using IFSCL.Database;
using UnityEngine.Playables;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class EchoesSequence : SocialShopSequence
    {
        public void OnClickAction()
        {
            // Without a loaded file nothing is set up, played or queued.
            if (loadedFile == null)
                return;

            CineExchange cex1;
            CineExchange cex2;

            if (loadedFile.echoType == EchoesType.generic)
            {
                // Random.Range with ints excludes the upper bound, so num runs from "01" to "07";
                // a roll of 3 asks for the exchange echoesThanks03.
                var num = $"{UnityEngine.Random.Range(1,8):00}";
                cex1 = CineExchange.Get($"{nameof(CineExchangeList.echoesThanks)}" + num);
                cex2 = CineExchange.Get(nameof(CineExchangeList.echoesWaitGeneric));
        
                currentGameObjective = GameObjective.EC_toSetMenusystTuto;
            }
            else
            {
                currentGameObjective = loadedFile.gameObjective;
                cex1 = loadedFile.cexOutro;
                cex2 = loadedFile.cexWaiting;
                
                // Each missing value is only reported; the method carries on with whatever was
                // read.
                if (currentGameObjective == GameObjective.none)
                    MSG.AffCriticalInfo($"missing gameObjective for kadic Echoes", gameObject);
                
                if (cex1 == null)
                    MSG.AffCriticalInfo($"missing cexOutro for kadic Echoes", gameObject);
                
                if (cex2 == null)
                    MSG.AffCriticalInfo($"missing cexWaiting for kadic Echoes", gameObject);
            }
            
            BanqueSonore.PlayOneShot_Menu(Singleton<BanqueSonore>.Instance.data.takingEchoesQuest);
            
            // The waiting exchange is passed first and the outro second, the reverse of the order
            // in which they were picked.
            currentActivity.OnClickSetup(cex2, cex1, currentGameObjective);
            currentActivity.OnObjectiveAdded(currentGameObjective);

            // The lambda reads currentGameObjective when it runs, not when it is queued, so a
            // later change to the field reaches it.
            ExitDelegate += () =>
            {
                GameObjectiveREF.AddNew(currentGameObjective, true, BubbleT.tz, VarG.gameMode != GameMode.Story);
            };
            
            OnClickExit();
            
            ClearActionInfo();

        }
    }
}
