/*
 * Drives the 3D city map view by holding its two cameras, the city objects and a set of shared
 * materials, and switching the view for each kind of monitored map item. Awake stores the static
 * instance, gathers every CityObject and gives each child transform a click-to-follow component.
 * It then hides the optional overlays, restores base material colors and registers EndCenter as
 * the camera's end-of-follow callback. The current selection lives in a static field that
 * SetSelectedObject changes and EndCenter clears. SetMonitorMode tweens materials or toggles
 * overlays, and ResetMaterials, also run on destroy, puts the base colors back.
 */
using RealMapItemType = IFSCL.Programs.RealMapItemType;
using System.Linq;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using IFSCL.Programs.Web;
using IFSCL.Save;
using IFSCL.UI;
using PathCreation;
using UnityEngine;
using UnityEngine.Rendering;
using Random = UnityEngine.Random;

namespace IFSCL
{
    public class GlobalMap3D : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; the OnEndFollow lambda set there reads this field rather than
        /// capturing this.
        /// </summary>
        public static GlobalMap3D
            instance;

        public Camera rtCam;
        public Color backgroundColorBase;
        public Color backgroundColorMeteor;
        public Material bgBoxMat;

        public Transform camPosMeteor,
            camPosDistrict,
            camPosNuclearPowerPlant;

        public RTSCam.RtsCamera rtsCam;
        public GameObject outlineKadic, outlineFactory, outlineWoods;

        public GameObject cityObjectsContainer;
        public CityObject kadic, factory, woods, hermitage, ishiHouse, nuclearPowerPlant,
            petroChemicalPlant;

        public Color32
            BaseColor,
            BaseHoverColor,
            BaseSelectedColor,

            IssueColor,
            IssueHoverColor,
            IssueSelectedColor;

        public Material waterMat;
        public Color waterBase, waterTransparent;
        public GameObject water;
        public Material detailsMat;

        public Color detailsBaseColor,
            detailsTransparentColor;

        public Material mainRoadsMat;
        public Color mainRoadsBaseColor, mainRoadsMeteorColor;

        public Material hoverMat;
        public Color hoverColorBase;

        public Vector3 offsetCamLock = new Vector3(0, 1.2f, 0.7f);

        public GameObject
            monitorTrain3D,
            monitorMeteorToFactory3D;

        public Material powerLinePulseBase, powerLinePulseRed;
        public MeshRenderer[] powerLinesAttackableRenderers;
        public GameObject powerLinesContainer;
        public Volume ppVolume_fighterAircraft;

        public CityObject[] allObjects;
        /// <summary>
        /// Static, so one selection is shared by every caller; SetSelectedObject and EndCenter are
        /// the only shown writers.
        /// </summary>
        public static GmapObject selectedGameObject;

        public Transform phonesContainer;
        public LineRenderer autobusLineRenderer;

        public Vector3[] autobusLocalPositions;
        public GameObject trainItem, aircraftItem, autobusItem;
        public GameObject autobusContainer;
        public PathCreator pathAutobus;

        public GameObject nKillerFeedback;

        /// <summary>
        /// Ends any active follow before setting a fixed pose; CenterToNuclearPowerPlant uses the
        /// same rotation, distance and tilt values with a different look-at point.
        /// </summary>
        public void CenterBackToDistrict()
        {
            rtsCam.EndFollow();
            rtsCam.LookAt = camPosDistrict.position;
            rtsCam.Rotation = 725f;
            rtsCam.Distance = 70f;
            rtsCam.Tilt = 60f;
        }

        /// <summary>
        /// Copies each saved camera field onto rtsCam one to one; only the field of view goes to
        /// rtCam instead.
        /// </summary>
        public void LoadFromSavegame(GameCamData data)
        {
            rtsCam.LookAt = data.lookAt;
            rtsCam.lookHeight = data.lookHeight;
            rtsCam.LookAtHeightOffset = data.lookHeightOffset;
            rtsCam.Rotation = data.rotation;
            rtsCam.Distance = data.distance;
            rtsCam.Tilt = data.tilt;
            rtsCam.Smoothing = data.smoothing;

            rtCam.fieldOfView = data.fov;
        }

        /// <summary>
        /// Works as a toggle: passing null, or the object already selected, sends
        /// SelectionFeedbackUpdate(false) to the current selection and clears it. Example:
        /// selecting A and then A again leaves nothing selected. Any other object replaces the
        /// selection.
        /// </summary>
        public static void SetSelectedObject(GmapObject
            _gb)
        {
            if (_gb == null || (selectedGameObject != null && selectedGameObject == _gb))
            {
                if (selectedGameObject != null)
                {
                    selectedGameObject.SelectionFeedbackUpdate(false);
                }

                selectedGameObject = null;
            }
            else
            {
                selectedGameObject = _gb;
                _gb.SelectionFeedbackUpdate(false);
            }

            // The new selection is logged only when running in the editor.
            if (Application.isEditor)
                Debug.Log("NEW selectedCityObject: " + selectedGameObject);
        }

        /// <summary>
        /// Copies the line renderer's points in index order, then rebuilds the bus path from them
        /// as an open bezier in full xyz space with AutoControlLength set to zero.
        /// </summary>
        public void BakeAutobusPositions()
        {
            var inList = new List<Vector3>();
            for (int i = 0; i < autobusLineRenderer.positionCount; i++)
            {
                inList.Add(autobusLineRenderer.GetPosition(i));
            }

            autobusLocalPositions = inList.ToArray();

            pathAutobus.bezierPath = new BezierPath(autobusLocalPositions.ToList(), false, PathSpace.xyz)
                {AutoControlLength = 0f,};
        }

        /// <summary>
        /// The order matters: instance must be set before anything can reach the OnEndFollow
        /// lambda, and allObjects is later searched by SelectFromCommand.
        /// </summary>
        void Awake()
        {
            LoadingScreen.SetTextFromGameScene("awake gmap objects");
            instance = this;
            // Passing true includes inactive children, so hidden city objects are collected too.
            allObjects = cityObjectsContainer.GetComponentsInChildren<CityObject>(true);

            // Every descendant transform at any depth gets its own FollowOnClick bound to rtsCam;
            // only the container itself is skipped.
            foreach (var c in cityObjectsContainer.GetComponentsInChildren<Transform>(true))
            {
                if (c != cityObjectsContainer.transform)
                    c.gameObject
                        .AddComponent<RTSCam.FollowOnClick>()
                        .SetRtsCamera(rtsCam);
            }

            // The map starts with all three outlines hidden and the camera disabled until
            // EnableRtsCamera(true) is called.
            UpdateOutlines(false, false, false);

            EnableRtsCamera(false);

            LoadingScreen.SetTextFromGameSceneOk("awake gmap objects");

            ResetMaterials();

            ppVolume_fighterAircraft.gameObject.SetActive(false);
            powerLinesContainer.SetActive(false);
            autobusContainer.SetActive(false);

            phonesContainer.gameObject.SetActive(false);

            // Whenever rtsCam reports that a follow has ended, EndCenter receives the transform
            // that was being followed.
            rtsCam.OnEndFollow = t => instance.EndCenter(t);
            SetNetControlFeedback(false);
        }

        /// <summary>
        /// When enabling, PhoneGuide is first handed the rts camera's Camera so phone markers face
        /// it.
        /// </summary>
        public void EnableRtsCamera(bool onOff)
        {
            if (onOff)
            {
                PhoneGuide.SetFacingCam(
                    rtsCam.GetComponent<Camera>()); //update for new camera pos
                rtsCam.enabled = true;
            }
            else
            {
                rtsCam.enabled = (false);
            }

            // The Camera component on the rts camera is switched on or off together with the
            // rtsCam script.
            rtsCam.GetComponent<Camera>().enabled = (rtsCam.enabled);
            Debug.Log("EnableRtsCamera STATUS = " + rtsCam.enabled);
        }

        void Start()
        {
            OnMonitorHide();
        }

        /// <summary>
        /// Starts following the item; when the follow ends, EndCenter runs through the OnEndFollow
        /// callback registered in Awake.
        /// </summary>
        public void CenterToAttackTarget(GameObject _mapItem)
        {
            rtsCam.Follow(_mapItem);
        }

        public void OnMonitorHide()
        {
        }

        /// <summary>
        /// Sets the base colors instantly, with no tween. These are the same targets that
        /// SetMonitorMode tweens to when meteor mode is turned off, so either path leaves the same
        /// look.
        /// </summary>
        public void ResetMaterials()
        {
            waterMat.SetColor("_TintColor", waterTransparent);
            detailsMat.SetColor("_TintColor", detailsBaseColor);
            mainRoadsMat.SetColor("_TintColor", mainRoadsBaseColor);
            rtCam.backgroundColor = backgroundColorBase;
            bgBoxMat.color = backgroundColorBase;
            hoverMat.SetColor("_TintColor", hoverColorBase);
        }

        /// <summary>
        /// Goes through CityObject.DeselectAllOthers only; the static selectedGameObject field is
        /// not touched here.
        /// </summary>
        public void UnSelect()
        {
            CityObject.DeselectAllOthers();
        }

        public void SetNetControlFeedback(bool _onOff)
        {
            nKillerFeedback.SetActive(_onOff);
        }

        /// <summary>
        /// Swaps the shared material on each attackable power line renderer: red when attacked,
        /// base otherwise.
        /// </summary>
        public void SetPowerLinesRed(bool attacked)
        {
            if (attacked)
            {
                foreach (var r in powerLinesAttackableRenderers)
                {
                    r.material = powerLinePulseRed;
                }
            }
            else
            {
                foreach (var r in powerLinesAttackableRenderers)
                {
                    r.material = powerLinePulseBase;
                }
            }
        }

        /// <summary>
        /// Pylon centers the camera on a fixed point rather than following an item; the other item
        /// types do nothing here.
        /// </summary>
        public void LocateMonitorTarget(RealMapItemType item)
        {
            switch (item)
            {
                case RealMapItemType.autobus:
                    CenterToAttackTarget(autobusItem);
                    break;
                case RealMapItemType.fighterAircraft:
                    CenterToAttackTarget(aircraftItem);
                    break;
                case RealMapItemType.train:
                    CenterToAttackTarget(trainItem);
                    break;
                case RealMapItemType.pylon:
                    CenterToNuclearPowerPlant();
                    break;
            }
        }

        /// <summary>
        /// Clears the static selection only when it is the transform whose follow just ended. A
        /// followed object carrying both CityObject and PhoneGuide gets both deselect calls.
        /// </summary>
        public void EndCenter(Transform followTransform)
        {
            if (selectedGameObject != null && selectedGameObject.transform == followTransform)
            {
                SetSelectedObject(null);
            }

            if (followTransform.gameObject.GetComponent<CityObject>() != null)
            {
                followTransform
                    .gameObject
                    .GetComponent<CityObject>()
                    .OnDeselect();
            }


            if (followTransform.gameObject.GetComponent<PhoneGuide>() != null)
            {
                followTransform
                    .gameObject
                    .GetComponent<PhoneGuide>()
                    .Deselect();
            }
        }

        /// <summary>
        /// Steps the volume weight by 0.1 every 0.1 s. Fading in starts from 0, so it reaches 1
        /// after about ten steps, roughly one second. Fading out starts from the current weight; if
        /// that is already 0, the object is deactivated at once.
        /// </summary>
        public IEnumerator Weighting(Volume ppVolume, bool onOff)
        {
            if (onOff)
            {
                ppVolume.weight = 0;
                ppVolume.gameObject.SetActive(true);
                while (ppVolume.weight < 1)
                {
                    ppVolume.weight += 0.1f;
                    yield return new WaitForSeconds(0.1f);
                }
            }
            else
            {
                while (ppVolume.weight > 0)
                {
                    ppVolume.weight -= 0.1f;
                    yield return new WaitForSeconds(0.1f);
                }

                ppVolume.gameObject.SetActive(false);
            }
        }

        public void CenterToNuclearPowerPlant()
        {
            rtsCam.EndFollow();
            rtsCam.LookAt = camPosNuclearPowerPlant.position;
            rtsCam.Rotation = 725f;
            rtsCam.Distance = 70f;
            rtsCam.Tilt = 60f;
        }

        /// <summary>
        /// Only the first CityObject whose gType matches is triggered, because of the break; if
        /// none matches, nothing happens.
        /// </summary>
        public void SelectFromCommand(GlobalMapViewType _cityObjectTypeType) //UTILE !!! SELECT CITY OBJECT CAM IN GMAP
        {
            Debug.Log("SelectFromCommand " + _cityObjectTypeType.ToString());
            foreach (var c in allObjects)
            {
                if (c.gType == _cityObjectTypeType)
                {
                    Debug.Log("found object to center " + c.name);
                    c.OnMouseDownRaycast(false, false, true);
                    break;
                }
            }
        }

        public void UpdateOutlines(bool kadic, bool factory, bool woods)
        {
            outlineKadic.SetActive(kadic);
            outlineFactory.SetActive(factory);
            outlineWoods.SetActive(woods);
        }

        /// <summary>
        /// Meteor and fighterAircraft animate the change, while pylon, autobus and telecom just
        /// show or hide their containers. Train, militarySat and gravityCenter have no effect.
        /// </summary>
        public void SetMonitorMode(RealMapItemType _type, bool onOff)
        {
            switch (_type)
            {
                case RealMapItemType.meteor:
                    if (onOff)
                    {
                        // rtsCam is disabled before its transform is tweened over one second to
                        // the stored meteor pose. Turning meteor mode off re-enables rtsCam but
                        // does not tween the camera back.
                        rtsCam.enabled = false;
                        rtsCam.transform.DOMove(camPosMeteor.position, 1f);
                        rtsCam.transform.DORotate(camPosMeteor.rotation.eulerAngles, 1f, RotateMode.Fast);

                        waterMat.DOColor(waterBase, "_TintColor", 1);
                        detailsMat.DOColor(detailsTransparentColor, "_TintColor", 1);
                        mainRoadsMat.DOColor(mainRoadsMeteorColor, "_TintColor", 1);
                        rtCam.DOColor(backgroundColorMeteor, 1);
                        // The background box color is set instantly while the other colors tween
                        // over one second; the hover material also tweens to the meteor background
                        // color.
                        bgBoxMat.color = backgroundColorMeteor;
                        hoverMat.DOColor(backgroundColorMeteor, "_TintColor", 1);
                    }
                    else
                    {
                        rtsCam.enabled = true;
                        waterMat.DOColor(waterTransparent, "_TintColor", 1);
                        detailsMat.DOColor(detailsBaseColor, "_TintColor", 1);
                        mainRoadsMat.DOColor(mainRoadsBaseColor, "_TintColor", 1);
                        rtCam.DOColor(backgroundColorBase, 1);
                        bgBoxMat.color = backgroundColorBase;
                        hoverMat.DOColor(hoverColorBase, "_TintColor", 1);
                    }

                    break;
                case RealMapItemType.pylon:
                    powerLinesContainer.SetActive(onOff);
                    break;
                case RealMapItemType.autobus:
                    autobusContainer.SetActive(onOff);
                    break;
                case RealMapItemType.fighterAircraft:
                    // Fades the post-process volume in or out through the Weighting coroutine on
                    // this component.
                    if (onOff)
                        StartCoroutine(Weighting(ppVolume_fighterAircraft, true));
                    else
                        StartCoroutine(Weighting(ppVolume_fighterAircraft, false));
                    break;
                case RealMapItemType.telecom:
                    phonesContainer.gameObject.SetActive(onOff);
                    break;
                case RealMapItemType.train:
                    break;
                case RealMapItemType.militarySat:
                    break;
                case RealMapItemType.gravityCenter:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restores base colors when the map is destroyed, so tints from meteor mode do not stay on
        /// the shared materials.
        /// </summary>
        public void OnDestroy()
        {
            ResetMaterials();
        }

        public void OnMonitorDisplay(WebItemData webItemData)
        {
        }
    }
}
