/*
 * Holds scene references for the factory area behind a singleton and switches them on and off.
 * Exterior props and the sky-dependent cloud, dusk and fog objects follow AmbianceManager's
 * current sky and weather. Command boxes and doors are registered as scanners load, and the door
 * list is kept sorted so that index lookups follow orderID. PrepareForScan and AfterScan work as a
 * pair: the first hides the doors, the stairs obstacle, the elevator and the anti-fall object, and
 * the second shows them again.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.Save;
using UnityEngine;
using IFSCL.Cutscenes;

namespace IFSCL.RealWorld
{
    public class FactoryWorld : Singleton<FactoryWorld>
    {
        public GameObject nightAndDuskClouds_Factory;

        public GameObject dayClouds_Factory;

        public GameObject dusk_Factory; //Only to make the dusk more visible in cathedral

        public GameObject stormyFog_Factory;

        public GameObject factoryExtFront;

        public GameObject exteriorElements;

        public float dividerCableScale = 38.1f;

        public GameObject trancheCathedraleMachines_RIGHT;

        public GameObject posMonteCharge_0;

        public GameObject cathedralAntifall;

        public MeshRenderer shutterRenderer;
        public Collider shutterCollider;

        public Elevator3D elevator3D;
        public GameObject corridorCatStairsObstacle;

        public Animator cutscene_elevator3D_ext;

        public List<FactoryDoorController> factoryDoorsList = new List<FactoryDoorController>();

        public InteractiveElement[] commandBoxes;

        protected override void Awake()
        {
            // A second copy destroys its GameObject and returns before base.Awake, so the existing
            // Instance stays in place.
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }

            base.Awake();
        }


        public void SetupExtLocSpecific(bool ext)
        {
            if(exteriorElements.activeSelf != ext)
            {
                exteriorElements.SetActive(ext);
            }
            // Without an ambiance manager, the clouds and fog are hidden, but dusk_Factory keeps
            // whatever state it already has.
            if(AmbianceManager.instance == null)
            {
                nightAndDuskClouds_Factory.SetActive(false);
                dayClouds_Factory.SetActive(false);
                stormyFog_Factory.SetActive(false);
                return;
            }
            SkyType sky = AmbianceManager.instance.GetCurrentSky();
            WeatherType weather = AmbianceManager.instance.GetCurrentWeather();
            // Example: sky Dusk with Clear weather turns on the night/dusk clouds and
            // dusk_Factory, and turns off the day clouds and the fog. Sky Night with Rain turns on
            // only the night/dusk clouds and the fog.
            nightAndDuskClouds_Factory.SetActive(sky == SkyType.MoonLight || sky == SkyType.Night || sky == SkyType.Dusk || weather == WeatherType.RedStorm);
            dusk_Factory.SetActive(sky == SkyType.Dusk);
            dayClouds_Factory.SetActive(sky == SkyType.Day && weather == WeatherType.Clear);
            stormyFog_Factory.SetActive(sky == SkyType.MoonLight || sky == SkyType.Night || weather == WeatherType.Rain || weather == WeatherType.StormNoLightning || weather == WeatherType.GreenStorm || weather == WeatherType.StormLightning || weather == WeatherType.Snow);
        }

        public void OnScannersLoaded(InteractiveElement commandBox, FactoryDoorController factoryDoor)
        {
            // The array is rebuilt through a list so that a box already present is not added
            // twice.
            List<InteractiveElement> buffedList = commandBoxes.ToList();
            if (!buffedList.Contains(commandBox))
            {
                buffedList.Add(commandBox);
            }
            commandBoxes = buffedList.ToArray();



            if (!factoryDoorsList.Contains(factoryDoor))
            {
                factoryDoorsList.Add(factoryDoor);
            }
            // The list is sorted after every registration, so the index in GetFactoryDoor means
            // rank by orderID, whatever order the scanners load in.
            factoryDoorsList = factoryDoorsList
                .OrderBy(x => x.orderID)
                .ToList();
        }


        public void DoDynamicAtkCommandBox(DynamicAtkLockVFX vfx)
        {
            foreach (InteractiveElement cb in commandBoxes)
            {
                if (cb == null) continue;
                DynamicAttackBlocker daTr = cb.GetComponent<DynamicAttackBlocker>();
                // When no effect object exists yet, rats are skipped entirely, including DoLockFX.
                // Other effects get a prefab instance parented at the box origin, which is stored
                // on the blocker and reused on later calls.
                if (daTr.GetLockVFX(vfx) == null)
                {
                    if (vfx == DynamicAtkLockVFX.rats)
                    {
                        continue;
                    }
                    GameObject vfxLock = Instantiate(GameSceneData.ResourcesLoadReplacement_FX(DynamicAttackBlocker.GetLockVFXPrefab(vfx)) as GameObject, cb.transform);
                    vfxLock.transform.localPosition = Vector3.zero;
                    vfxLock.transform.localRotation = Quaternion.identity;

                    daTr.SetLockVFXobject(vfx, vfxLock);
                }
                daTr.DoLockFX(vfx, true);
            }
        }

        public void DoDynamicAtkCommandBox_False()
        {
            foreach (InteractiveElement cb in commandBoxes)
            {
                if (cb == null) continue;
                cb.GetComponent<DynamicAttackBlocker>().DoLockFX_FalseAll();
            }
        }

        /// <summary>
        /// CheckInstance only logs, so the instance must exist and positionIndex must fall within
        /// the sorted door list.
        /// </summary>
        public static FactoryDoorController GetFactoryDoor(int positionIndex)
        {
            CheckInstance();
            return Instance.factoryDoorsList[positionIndex];
        }

        public static void DisplayExt(bool b)
        {
            CheckInstance();
            Instance?.exteriorElements.SetActive(b);
            Instance?.factoryExtFront.SetActive(b);
        }

        /// <summary>
        /// Logs a warning when there is no instance; it does not stop the caller.
        /// </summary>
        public static void CheckInstance()
        {
            if (Instance != null) return;

            Debug.LogWarning("FactoryWorld.Instance is null");
        }

        public static void PrepareForScan()
        {
            CheckInstance();
            if (Instance == null) return;

            foreach (FactoryDoorController fd in Instance.factoryDoorsList)
            {
                fd.gameObject.SetActive(false);
            }

            Instance.corridorCatStairsObstacle.SetActive(false);
            Instance.elevator3D.gameObject.SetActive(false);
            Instance.cathedralAntifall.SetActive(false);
        }
        public static void AfterScan()
        {
            CheckInstance();
            if (Instance == null) return;

            foreach (FactoryDoorController fd in Instance.factoryDoorsList)
            {
                fd.gameObject.SetActive(true);
            }

            Instance.corridorCatStairsObstacle.SetActive(true);
            Instance.elevator3D.gameObject.SetActive(true);
            Instance.cathedralAntifall.SetActive(true);
        }

    }


}
