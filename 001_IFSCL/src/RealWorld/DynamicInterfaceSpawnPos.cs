/*
 * Marks a place where the desk interface of one PupitreType can be spawned, and registers each
 * instance in a static list from Awake so it can be looked up by UUID or by location. Call hands
 * the spawn to the KingScDynamic or LaptopDynamic singleton chosen by pType. It then updates the
 * trigger zone, the closest interface and camera visibility. The list is emptied only by
 * RAZ_FromRestart.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class DynamicInterfaceSpawnPos : MonoBehaviour
    {
        public bool callOnStart = true;
        public string UUID = "";
        public LocationProperty loc;

        public PupitreType pType = PupitreType.LP;


        public GameObject leavePos;
        


        public GameObject triggerZone;
        public bool hideChair = false;

        [Header("Laptop Specific")]
        public bool useVerbReplaceChair =>
            dynamicPos != LaptopDynamicPos.NONE;
        
        public LaptopDynamicPos dynamicPos;
        public Transform lpKneePos;

        public GameObject posPupitreLP_Bench_fpsController;
        


        /// <summary>
        /// Filled in Awake; entries leave only when RAZ_FromRestart clears the whole list.
        /// </summary>
        public static List<DynamicInterfaceSpawnPos> liste = new List<DynamicInterfaceSpawnPos>();

        public void Awake()
        {
            liste.Add(this);
        }

        public void Start()
        {
            if (callOnStart)
                Call(false,false);
        }

        public static void RAZ_FromRestart()
        {
            liste.Clear();
        }

        public void CallAuto()
        {
            Call(false,false);
        }

        /// <summary>
        /// When manually is true, the interface's linked chair is also clicked after spawning;
        /// asOpened is only passed through to the handler. A pType other than KINGSC or LP still
        /// enables the camera and hides the trigger zone, but spawns nothing.
        /// </summary>
        public void Call(bool manually,bool asOpened)
        {
            PupitreCameraController.EnableCam(Pupitre.GetByPupitreType(pType),true);
            
            switch (pType)
            {
                case PupitreType.KINGSC:
                    KingScDynamic.instance.OnSpawnCalled(this,asOpened,manually,useVerbReplaceChair);
                    break;
                
                case PupitreType.LP:
                    LaptopDynamic.instance.OnSpawnCalled(this,asOpened,manually,useVerbReplaceChair);
                    break;
            }

            triggerZone.SetActive(false);


            // The interface becomes the closest one only when the player is currently at this
            // spawn's location.
            if (RealPlayer.instance.GetLocationNotCached() == loc)
            {
                Pupitre.SetClosest(Pupitre.GetByPupitreType(pType));
            }

            if (manually)
            {
                Pupitre.GetByPupitreType(pType).linkedChair.OnClick();
                //Get a dual intereaction with the chair cuz it's more clear what it is doing
            }
			
            Camera3D_Manager.CheckRtCam_Visibility_ALL();
        }

        

        public bool RequireLpOnKnees() =>
            (dynamicPos == LaptopDynamicPos.onSitBench || dynamicPos == LaptopDynamicPos.onSitFloorCrossLegs);




        /// <summary>
        /// Both lookups return the first registered match, or null when none matches.
        /// </summary>
        public static DynamicInterfaceSpawnPos Get(string uuid,PupitreType pType) =>
            liste.FirstOrDefault(spp => spp.UUID == uuid && spp.pType == pType);


        public static DynamicInterfaceSpawnPos Get(LocationProperty loc, PupitreType pType) =>
            liste.FirstOrDefault(spp => spp.loc == loc && spp.pType == pType);
    }
}
