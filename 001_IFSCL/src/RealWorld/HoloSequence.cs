using System.Linq;
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Playables;
using UnityStandardAssets.Utility;

namespace IFSCL.RealWorld
{
    public abstract class HoloSequence : OutPupitreSequence
    {
        public GameObject spawnerContent;
        public bool isQuitting;

        protected HoloSequence()
        {
        }

        /// <summary>
        /// Moves the spawner's motion and the cutscene director onto unscaled time before the game
        /// speed is dropped to zero at the end, so both keep animating while scaled time stands
        /// still.
        /// </summary>
        public void FreezeTime()
        {
            spawnerContent.GetComponent<AutoMoveAndRotate>().ignoreTimescale = true;
            cutsceneContainer.linkedDirector.timeUpdateMode = DirectorUpdateMode.UnscaledGameTime;
            LabLocManager.instance.holoManager.OnHolovisStarted();

            // Null entries in the door list are skipped so their audio lookup is not attempted.
            var _listOfDoors = RealWorldStage.instance.factoryDoorsList.Where(_door => _door != null);

            foreach (var _door in _listOfDoors)
            {
                // Each remaining door must carry an AudioSource.
                _door.GetComponent<AudioSource>().Pause();
            }

            Elevator3D.Instance.audioSource.Pause();

            GameSpeedControl.AdjustSpeedFromCode(0);
        }
    }
}
