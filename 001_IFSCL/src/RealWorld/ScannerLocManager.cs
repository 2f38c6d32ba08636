/*
 * Drives the scanner room's scene state. On load it registers itself as the shared instance and
 * hands its command box and factory door to the real-world stage.
 * UpdateLights_FromScanographeChange counts the scanographes that are open or opening and passes
 * that count to Setup_Lights, which either sets light colours and reflection probe intensity at
 * once or tweens them over one second. It also resets the room's cameras when the player leaves
 * and answers door queries from the stage's factory door list.
 */
using UnityEngine;
using DG.Tweening;
using Cinemachine;
using IFSCL.RealWorld;

// I. LocManager pour le scanographe + salle de commandes

// I. 5 : LocManager pour le scanographe + salle de commandes
namespace IFSCL.RealWorld
{
    public class ScannerLocManager : LocManager
    {
        public InteractiveElement ladderToLab;
        /// <summary>
        /// Switches the Electrifiable component on the ladder to the lab on or off, so the ladder
        /// object must carry that component.
        /// </summary>
        public void ElectrifyLadder(bool _onOff)
        {
            ladderToLab.GetComponent<Electrifiable>().DoElectrify(_onOff);
        }

        [HideInInspector]
        public static ScannerLocManager Instance;  // cf https://docs.unity3d.com/ScriptReference/MonoBehaviour.Awake.html
        /// <summary>
        /// Read on each light update, where only currentStatus is used, so the count follows
        /// however many entries this array holds.
        /// </summary>
        public Scanographe3D[] scanographes;
        // d'autres Ã©lÃ©ments peuvent s'allumer / s'Ã©teindre avec les Ã©tats des scanos
        // on rÃ©cupÃ¨re ces Ã©lements :
        // rampe vers labo
        // puzzle

        public InteractiveElement commandBox;
        public FactoryDoorController factoryDoorController;
        
        //Lights
        public Light[] lights;
        public Color lightColor_lightOn;
        public Color lightColor_lightExtinct;
        public Color lightColor_scannersClosed;
        public Color lightColor_1ScannerOpen;
        public Color lightColor_2ScannerOpen;
        public Color lightColor_3ScannerOpen;
        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// LocManager_Scanners manages UNIQUELY the lights and final closed drawbridge
        /// </summary>
        public override void Awake()
        {
            // Set before base.Awake and the Scanner callback, so any code they run can already
            // reach this instance.
            Instance = this;
            base.Awake();
            Scanner.OnScannerLocManagerLoaded();
            // The stage is only told about the command box and door when a stage instance already
            // exists.
            if (RealWorldStage.instance)
                RealWorldStage.instance.OnScannersLoaded(commandBox, factoryDoorController);
        }



        // Lights From Change to Scanographes
        public void UpdateLights_FromScanographeChange(bool direct=false)
        {
            // Opening counts as on, so the lights change as soon as a scanographe starts opening;
            // for example, two open and one closing gives 2.
            int _howManyScansAreOn = 0;
            foreach (var _scan in scanographes)
            {
                if (_scan.currentStatus == OpenCloseStatus.Open || _scan.currentStatus == OpenCloseStatus.Opening)
                {
                    _howManyScansAreOn++;
                }
            }
            Setup_Lights(_howManyScansAreOn, direct);
        }
        /// <summary>
        /// Counts of 0 and 1 give the extinguished colour, 2 gives the two-scanner colour, and only
        /// 3 raises the reflection probe to full intensity; any other value changes nothing. With
        /// direct set, values are applied at once, otherwise they tween over one second.
        /// </summary>
        public void Setup_Lights(int a, bool direct=false)
        {
            switch (a)
            {
                case 0:
                case 1:
                    
                    if (direct)
                    {
                        reflectionProbe.intensity = 0f;
                        foreach (var _light in lights)
                        {
                            _light.color = lightColor_lightExtinct;
                        }
                    }
                    else
                    {
                        foreach (var _light in lights)
                        {
                            // Running tweens on each light are killed first so that a previous
                            // colour tween cannot keep overwriting the new target.
                            DOTween.Kill(_light);
                        }
                        DOTween.To(x => reflectionProbe.intensity = x, reflectionProbe.intensity, 0f, 1f);
                        foreach (var _light in lights)
                        {
                            _light.DOColor(lightColor_lightExtinct, 1f);
                        }
                    }
                    break;
                case 2:
                    if (direct)
                    {
                        foreach (var _light in lights)
                        {
                            _light.color = lightColor_2ScannerOpen;
                        }

                        // Two open scanographes still leave the probe dark; only the third brings
                        // it back.
                        reflectionProbe.intensity = 0f;
                    }
                    else
                    {
                        foreach (var _light in lights)
                        {
                            DOTween.Kill(_light);
                        }
                        DOTween.To(x => reflectionProbe.intensity = x, reflectionProbe.intensity, 0f, 1f);
                        foreach (var _light in lights)
                        {
                            _light.DOColor(lightColor_2ScannerOpen, 1f);
                        }
                    }
                    break;
                case 3:
                    if (direct)
                    {
                        foreach (var _light in lights)
                        {
                            _light.color = lightColor_3ScannerOpen;
                        }

                        reflectionProbe.intensity = 1f;
                    }
                    else
                    {
                        foreach (var _light in lights)
                        {
                            DOTween.Kill(_light);
                        }
                        DOTween.To(x => reflectionProbe.intensity = x, reflectionProbe.intensity, 1f, 1f);
                        foreach (var _light in lights)
                        {
                            _light.DOColor(lightColor_3ScannerOpen, 1f);
                        }
                    }
                    break;
            }
        }


        //FOR TESTING ONLY
        void Setup1() => Setup_Lights(1, !Application.isPlaying);
        /// <summary>
        /// Setup1 to Setup3 apply the colours at once outside play mode and tween them during play.
        /// </summary>
        void Setup2() => Setup_Lights(2, !Application.isPlaying);
        void Setup3() => Setup_Lights(3, !Application.isPlaying);

        /// <summary>
        /// Bricolage sinon problÃ¨mes d'affichage Ensemble et Sentinelle intempestifs
        /// </summary>
        public override void OnPlayerExit()
        {
            base.OnPlayerExit();
            // Leaves only vCam_Ensemble active, with priority 12, and disables every other child
            // camera at priority 1, so the next entry starts from that camera.
            foreach (var _cam in clearShot.ChildCameras)
            {
                if (_cam.gameObject.name == "vCam_Ensemble")
                {
                    _cam.Priority = 12;
                    _cam.gameObject.SetActive(true);
                }
                else
                {
                    _cam.Priority = 1;
                    _cam.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The door is looked up by its position in the stage's list, so reordering that list
        /// changes which door this returns.
        /// </summary>
        public override FactoryDoorController GetClosingDoor() { return RealWorldStage.instance.factoryDoorsList[1]; } // FD_toScanner_FromPrecint0
        
        /// <summary>
        /// Counts as closed off as soon as the door at position 2 starts closing, not only once it
        /// is fully closed.
        /// </summary>
        public override bool IsClosedOff() { return RealWorldStage.instance.factoryDoorsList[2].currentStatus == OpenCloseStatus.Closed || RealWorldStage.instance.factoryDoorsList[2].currentStatus == OpenCloseStatus.Closing; }
    }
}
