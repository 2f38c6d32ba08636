/*
 * Places a movable interface object at a chosen spawn position and opens its desk mechanism.
 * OnSpawnCalled turns on the override and points the desk's camera location at the spawn. It then
 * sets up the chair's item and cursor, adjusts the interaction height, moves and shows the object,
 * and finally opens the desk. Init must run first, because it sets the static instance that
 * EnableOverride reads, and it hides the object until a spawn.
 */
using DG.Tweening;
using UnityEngine;
using IFSCL;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public class KingScDynamic : MonoBehaviour
    {
        public static KingScDynamic instance;
        public DynamicInterfaceSpawnPos currentPos;
        public InteractiveElement pupitre;
        public GameObject mainObjectContainer;
        public GameObject tpsInteractor;
        public Chair chair;
        public float heightTps_default = -1.16f;
        public float heightTps_floor = 0.159f;
        public bool overrideIsOn;

        public void Init()
        {
            instance = this;
            base.gameObject.SetActive(false);
        }

        public void OnPlayerExitLoc(LocationProperty loc)
        {
        }
        
        public void EnableOverride()
        {
            overrideIsOn = true;
            RealWorldStage.instance.OnEnablePupitreKG();
            // Reads the chair through the static instance, so Init must have run before this call.
            Pupitre.GetByPupitreType(PupitreType.KingChair).linkedChair = instance.chair;
        }

        public void OnSpawnCalled(DynamicInterfaceSpawnPos pos, bool asOpened, bool manually, bool overrideChairWithUse)
        {
            if (pos == null)
            {
                MSG.AffCriticalInfo("DynamicInterfaceSpawnPos is NULL",null,true);
                return;
            }
            
            EnableOverride();

            // Reactivates the previous spawn marker when moving to a different one.
            if (currentPos != null && currentPos != pos)
            {
                currentPos.gameObject.SetActive(true);
            }

            Pupitre.GetByPupitreType(pos.pType).infos.enablingCamLoc = pos.loc;

            if (CameraBrain.instance)
            {
                // The view counts as interior when the camera was last at the spawn's location or
                // in BATIMENT. Otherwise both locations are logged.
                bool interior = CameraBrain.instance.latestCamLocation == pos.loc ||
                                CameraBrain.instance.latestCamLocation == LocationProperty.BATIMENT;

                PupitreCameraController.EnableCam(Pupitre.GetByPupitreType(pos.pType), interior);

                if (!interior)
                {
                    Debug.Log("CameraBrain.instance.latestCamLocation = " + CameraBrain.instance.latestCamLocation);
                    Debug.Log("KingSc.pos.loc = " + pos.loc);
                }
            }
            
            chair.itemRef = InventoryItem.GetByName("scInterface");
            chair.overrideDefaultPointerOnHover = PointerStyle.Use;

            // Sitting cross-legged on the floor uses height 0.159, and every other pose uses the
            // default -1.16. Only the local Y value changes.
            float interactionCursorYaw = pos.dynamicPos == LaptopDynamicPos.onSitFloorCrossLegs ? heightTps_floor :heightTps_default;
            var localPos = tpsInteractor.transform.localPosition;
            tpsInteractor.transform.localPosition = new Vector3(localPos.x,interactionCursorYaw,localPos.z) ;
            
            base.gameObject.SetActive(true);
            currentPos = pos;
            base.transform.SetPositionAndRotation(pos.transform.position, pos.transform.rotation);

            // A manual spawn that is not already open starts 0.2 units forward on local Z and
            // slides to 0 over half a second. Other spawns appear in place.
            if (manually &&
                !asOpened)
            {
                mainObjectContainer.transform.localPosition = new Vector3(0f, 0f, 0.2f);
                mainObjectContainer.transform.DOLocalMoveZ(0f, 0.5f);
            }
            else
            {
                mainObjectContainer.transform.localPosition = Vector3.zero;
            }

            PupitreSc.instance.linkedChair.leavePos = pos.leavePos;
            OuvrirPupitreMecanism(true);
        }

        public void OuvrirPupitreMecanism(bool direct)
        {
            pupitre.Open(direct);
        }
    }
}
