/*
 * Drives the lab location: it keeps a static instance, switches the upper screen between its
 * matrix and shutdown materials as the main computer boots and shuts down, and tints and scrolls
 * the matrix material per color type. Save data and Start both set the armchair and console
 * mechanism open or closed. Boot, shutdown, door and camera events are passed on to the
 * HoloManager. The lab's closed-off state comes from the second entry of the stage's factory door
 * list, and a damaged look swaps two groups of display objects.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class LabLocManager : LocManager
    {
        /// <summary>
        /// Set in both Awake and Start, so it points at this object whichever runs first.
        /// </summary>
        public static LabLocManager instance;

        public HoloManager holoManager;

        /// <summary>The lab's chip readers, one per chip content type (A: sector entity, B: sector
        /// tower, C: network entity, D: network hub, E: holoscan), as ChipCode.GetDestinedReader reads them.</summary>
        public LecteurChip chipReaderA;
        public LecteurChip chipReaderB;
        public LecteurChip chipReaderC;
        public LecteurChip chipReaderD;
        public LecteurChip chipReaderE;

        public GameObject armChairObject;

        public Chair armChair;
        public GameObject armChair_roomPivot;
        public InteractiveElement pupitre;

        public InteractiveElement ladderToBoiler;

        public InteractiveElement hatchToScanners;


        public MeshRenderer upperScreen;

        public Material matrixMat;
        public Material shutdownMat;

        /// <summary>
        /// HDR colors (no alpha) written to the matrix material's _MatrixColor property by
        /// SetMatrixColor.
        /// </summary>
        [ColorUsage(false, true)] public Color matrixBlue;
        [ColorUsage(false, true)] public Color matrixGreen;
        [ColorUsage(false, true)] public Color matrixOrange;
        [ColorUsage(false, true)] public Color matrixPurple;

        /// <summary>
        /// Shown when SetupDamagedLook is off and hidden when it is on; displayDamaged works the
        /// other way round.
        /// </summary>
        public GameObject[] displayNonDamage;
        public GameObject[] displayDamaged;
        
        #region Init

        public override void Awake()
        {
            instance = this;
            upperScreen.materials[0] = shutdownMat;

            base.Awake();
            // Starts the matrix at once in its green, slow-scrolling state.
            SetMatrixColor(RvColorType.green, true);
        }

        #endregion

        #region Notification

        public override void OnCameraBrainEnter()
        {
            base.OnCameraBrainEnter();
            // Restores the console loop sound when the camera comes back into the lab; exit
            // disables it.
            holoManager.pupitreAudioLoop.Update_LoopSound();
        }

        public override void OnCameraBrainExit()
        {
            base.OnCameraBrainExit();
            holoManager.pupitreAudioLoop.DisableSound();
        }

        #endregion

        #region Save

        public void LoadFromSaveGame(RealWorldData data)
        {
            // Mid-animation states (Opening, Closing) are restored as fully opened, snapped
            // without animation; any value outside the four statuses leaves the chair as it is.
            switch (data.labChairOcs)
            {
                case (int) OpenCloseStatus.Opened:
                case (int) OpenCloseStatus.Opening:
                case (int) OpenCloseStatus.Closing:
                    OuvrirChaise(true);
                    break;

                case (int) OpenCloseStatus.Closed:
                    FermerChaise(true);
                    break;
            }

            // Same mapping as the chair: only Closed closes the console mechanism.
            switch (data.labPupitreMecanismOcs)
            {
                case (int) OpenCloseStatus.Opened:
                case (int) OpenCloseStatus.Opening:
                case (int) OpenCloseStatus.Closing:
                    OuvrirPupitreMecanism(true);
                    break;

                case (int) OpenCloseStatus.Closed:
                    FermerPupitreMecanism(true);
                    break;
            }
        }

        #endregion

        #region Lights

        public void Initialisation()
        {
            holoManager.Initialiser();
        }

        #endregion
        #region Gestion voies logiques

        public void ElectrifyLadder(bool _onOff)
        {
            // Expects the ladder element to carry an Electrifiable component; it is looked up on
            // every call.
            ladderToBoiler.GetComponent<Electrifiable>().DoElectrify(_onOff);
        }
        public void ElectrifyHatch(bool _onOff)
        {
            hatchToScanners.GetComponent<Electrifiable>().DoElectrify(_onOff);
        }

        #endregion
        #region Main Computer

        public override void Start()
        {
            instance = this;
            base.Start();
            // Both are snapped open without animation when the scene starts.
            OuvrirChaise(true);
            OuvrirPupitreMecanism(true);
        }

        public void OnBootSc(bool direct)
        {
            upperScreen.sharedMaterial = matrixMat;
        }

        public void OnBootScCompleted(bool direct)
        {
            holoManager.OnScBootCompleted(direct);
        }

        public void OnShutdownSc(bool direct)
        {
            upperScreen.sharedMaterial = shutdownMat;
            holoManager.OnScShutdown(direct);
        }

        public override void OnOpeningMcDoors()
        {
            holoManager.StartDelayHoloCoroutine();
        }

        public override void OnMcDoorsClosed_IfNoHumanRemaining()
        {
            holoManager.DesactiverLighter(false);
        }

        public void SetMatrixColor(RvColorType rvColor, bool direct)
        {
            // Kills any running tweens on the material so a previous color change cannot keep
            // fading against this one.
            matrixMat.DOKill();
            Color color;
            Vector4 speed;
            switch (rvColor)
            {
                // Green scrolls at 0.1 on the shader's Y speed, while blue, orange and purple
                // scroll at 0.5; an unlisted color falls back to green.
                case RvColorType.green:
                    color = matrixGreen;
                    speed = new Vector4(0, 0.1f, 0, 0);
                    break;

                case RvColorType.blue:
                    color = matrixBlue;
                    speed = new Vector4(0, 0.5f, 0, 0);
                    break;

                case RvColorType.orange:
                    color = matrixOrange;
                    speed = new Vector4(0, 0.5f, 0, 0);
                    break;

                case RvColorType.purple:
                    color = matrixPurple;
                    speed = new Vector4(0, 0.5f, 0, 0);
                    break;

                default:
                    color = matrixGreen;
                    speed = new Vector4(0, 0.1f, 0, 0);
                    break;
            }

            // Direct mode writes the values immediately; otherwise color and speed fade to the
            // target over one second, e.g. green to blue moves Y speed from 0.1 to 0.5.
            if (direct)
            {
                matrixMat.SetVector("_SpeedXY", speed);
                matrixMat.SetColor("_MatrixColor", color);
                return;
            }

            matrixMat.DOColor(color, "_MatrixColor", 1f);
            matrixMat.DOVector(speed, "_SpeedXY", 1f);
        }

        public void OnApplicationQuit()
        {
            // matrixMat is a material asset referenced directly, so it is reset to green when the
            // application quits.
            SetMatrixColor(RvColorType.green, true);
        }

        #endregion
        
        #region Pupitre

        public void OuvrirPupitreMecanism(bool direct)
        {
            pupitre.Open(direct);
        }

        public void FermerPupitreMecanism(bool direct)
        {
            pupitre.Close(direct);
        }

        public void OnPupitreMecanismOpenComplete()
        {
        }

        #endregion

        #region Chair

        public void OuvrirChaise(bool direct)
        {
            armChair.Open(direct);
        }
        
        public void FermerChaise(bool direct)
        {
            armChair.Close(direct);
        }

        #endregion

        #region LocManager

        /// <summary>
        /// Sets the lab's factory door (the one GetClosingDoor names) open or closed at once, as
        /// a chapter step needs it (Ch01_Steps).
        /// </summary>
        public void ReglerEtatPorte(bool ouverte)
        {
            // Only acts when the stage returns a door at that index; a null entry is skipped.
            FactoryDoorController door = GetClosingDoor();
            if (door != null)
            {
                door.TryForceOpenCloseDoor(ouverte);
            }
        }

        public override FactoryDoorController GetClosingDoor()
        {
            return RealWorldStage.instance.factoryDoorsList[1];
        }

        public override bool IsClosedOff()
        {
            // A door that is still closing already counts as closed off.
            return RealWorldStage.instance.factoryDoorsList[1].currentStatus == OpenCloseStatus.Closed ||
                   RealWorldStage.instance.factoryDoorsList[1].currentStatus == OpenCloseStatus.Closing;
        }

        public override void SetupDamagedLook(bool onOff)
        {
            // Null entries in either array are skipped; with onOff true the damaged objects are
            // shown and the intact ones hidden.
            foreach (GameObject item in displayDamaged)
                if (item != null)
                    item.SetActive(onOff);

            foreach (GameObject item in displayNonDamage)
                if (item != null)
                    item.SetActive(!onOff);
        }

        #endregion
    }
}
