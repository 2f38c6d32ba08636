using System.Collections.Generic;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.Database;
using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// An echoes spot of the real world (EchoesSequence opens it): the file it tells, its light
    /// cutscenes (intro, waiting, complete) and camera. Taking the echoes' quest (OnClickSetup)
    /// swaps the intro for the waiting cutscene; the statics keep the quest for the save.
    /// </summary>
    public class ActivitySet_Echoes : MonoBehaviour
    {
        public static List<ActivitySet_Echoes> liste = new List<ActivitySet_Echoes>();

        /// <summary>True once the echoes were listened to and their quest taken.</summary>
        public static bool echoesListened;
        public static GameObjective echoesCompletionObjective;
        /// <summary>UUID of the echoes file whose quest is running.</summary>
        public static string echoesCompletionUUID = "";

        public EchoesFile storyFileSet;
        public EchoesType echoType = EchoesType.storyChapter;

        public GameObject interactiveElement;
        public LightCutsceneContainer storyIntroLightCT;
        public LightCutsceneContainer waitingLightCT;
        public CutsceneContainer completeCT;
        public GameObject opt_listenContainer;
        /// <summary>The exchange played when the quest is completed.</summary>
        public CineExchange cexCompleteSave;

        public CinemachineVirtualCamera cmv;
        public GameObject cmvTarget;
        public GameObject cmvTargetMirror;

        private void Awake()
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
        }

        private void OnDestroy()
        {
            liste.Remove(this);
        }

        /// <summary>The mirror target is used while the mirrorWorld story constant is on.</summary>
        public Transform GetCmvTarget()
        {
            if (cmvTargetMirror != null && StoryConstantREF.GetByEnum(StoryConstantType.mirrorWorld).IsOn())
            {
                return cmvTargetMirror.transform;
            }
            return cmvTarget != null ? cmvTarget.transform : transform;
        }

        /// <summary>The quest is taken: the intro gives way to the waiting cutscene (cexWaiting), cexComplete is kept for the end.</summary>
        public void OnClickSetup(CineExchange cexWaiting, CineExchange cexComplete, GameObjective objective)
        {
            echoesListened = true;
            echoesCompletionUUID = storyFileSet != null ? storyFileSet.UUID : "";
            cexCompleteSave = cexComplete;

            if (storyIntroLightCT != null)
            {
                storyIntroLightCT.gameObject.SetActive(false);
            }
            if (interactiveElement != null)
            {
                interactiveElement.SetActive(false);
            }
            if (waitingLightCT != null)
            {
                waitingLightCT.cEX = cexWaiting;
                waitingLightCT.gameObject.SetActive(true);
            }
            if (completeCT is LightCutsceneContainer completeLight)
            {
                completeLight.cEX = cexComplete;
            }
        }

        public void OnObjectiveAdded(GameObjective objective)
        {
            echoesCompletionObjective = objective;
        }
    }
}
