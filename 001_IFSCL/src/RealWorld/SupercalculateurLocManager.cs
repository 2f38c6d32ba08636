/*
 * Drives one location's machine through two separate state machines: status tracks the shell and
 * iris (closed, opened, changing, closedAndLocked), and workingStatus tracks power (shutdown,
 * changing, working). Each visible change has a direct path that sets colors, lights and animator
 * states at once. The direct path serves loading, initialisation and edit mode. A timed path does
 * the same through DOTween tweens, coroutines and audio. On the timed path a method only sets
 * status or workingStatus to changing, and an Anm_ handler or the EndAllumage/EndCoupure coroutine
 * later sets the final value. Save loading and Initialisation replay the direct paths in a fixed
 * order.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;


namespace IFSCL.RealWorld
{

    /// <summary>
    /// Overrides the LocManager hooks for entry, doors, damage look and Awake, and exposes a static
    /// instance that Awake sets.
    /// </summary>
    public class SupercalculateurLocManager : LocManager
    {
        /// <summary>
        /// Its emission module is cached in scParticleSystem_emission by Initialisation;
        /// UpdateParticlesStatus shows it only while power is changing or working and quality level
        /// is above 0.
        /// </summary>
        public ParticleSystem scParticleSystem;

        /// <summary>
        /// SetupDamagedLook shows exactly one of these two cable sets: the undamaged ones when
        /// passed false, the damaged ones when passed true.
        /// </summary>
        public GameObject[] undamagedCables;
        public GameObject[] damagedCables;

        /// <summary>
        /// AllumerSc refuses to power up while IsBatteryDepleted reports true.
        /// </summary>
        public ScBattery scBattery;

        public ScDerivateur scDerivateur;

        /// <summary>
        /// Visible only while the shell is fully opened: activated at the end of a direct OuvrirSc
        /// or in Anm_OnEndOuvrirSc, and hidden in Awake and when FermerSc starts.
        /// </summary>
        public GameObject leverPortalShot;
        /// <summary>
        /// Each value maps to one lights container in SetLightSetup; saves restore it by casting an
        /// int, so an int outside these four values deactivates every container.
        /// </summary>
        public enum ScLightSetup
        {

            normal,
            partialBlue,

            fullBlue,

            travaux
        }


        /// <summary>
        /// Holds the audio clips, the iris animator and the irisAutoLockOnClose flag that
        /// CloseAndLockIris, Anm_OnEndFermerSc and the iris handlers pass between them.
        /// </summary>
        public SupercManager supercManager;

        public SupercAudioSources audioSources;

        /// <summary>
        /// Set in Awake; OnQualityChange reads it and does nothing while it is null.
        /// </summary>
        public static SupercalculateurLocManager instance;


        /// <summary>
        /// Closed when a timed power-up completes, on DoShrink and on every FermerSc.
        /// </summary>
        public InteractiveElement levier;

        public InteractiveElement digipad;

        /// <summary>
        /// One-shot request: the next timed power-up plays the white flash in EndAllumage, which
        /// then clears this.
        /// </summary>
        public bool allumageLumineux;
        public GameObject fxEclair;

        /// <summary>
        /// Shell/iris state; timed transitions leave it at changing until an Anm_ handler sets the
        /// end value, and non-direct OuvrirSc/FermerSc calls are ignored unless it is closed or
        /// opened respectively.
        /// </summary>
        public ScState status = ScState.closed;

        /// <summary>
        /// Power state; the methods here change it only through SetWorkingStatus so particles and
        /// audio follow every value.
        /// </summary>
        public ScWorkingState workingStatus = ScWorkingState.shutdown;

        /// <summary>
        /// Copy of the particle system's emission module taken in Initialisation; setting its
        /// enabled flag writes through to the particle system, and it is only toggled in play mode.
        /// </summary>
        public ParticleSystem.EmissionModule scParticleSystem_emission;

        /// <summary>
        /// Fade_Lights colors this array and the two blue arrays below; travaux_MainLights is never
        /// touched by it.
        /// </summary>
        public Light[] mainLights;

        public Light[] fullBlue_MainLights;

        public Light[] partialBlue_MainLights;

        public Light[] travaux_MainLights;

        /// <summary>
        /// Off color for all three faded arrays; switching on uses lightColor_on for mainLights and
        /// lightColor_fullBlue_on for both blue arrays.
        /// </summary>
        public Color lightColor_off;

        public Color lightColor_on;

        public Color lightColor_fullBlue_on;

        public Animator panelManette;
        public Animator panelBatterie;


        public Animator supercalculateur;



        /// <summary>
        /// ColorUsage(false, true) gives an HDR picker without alpha, so values can exceed 1; white
        /// is the flash peak before the body settles on orange or blue.
        /// </summary>
        [ColorUsage(false, true)]
        public Color scHDRcolor_white;

        [ColorUsage(false, true)]
        public Color scHDRcolor_orange;

        [ColorUsage(false, true)]
        public Color scHDRcolor_blue;



        /// <summary>
        /// Floor emission colors: base for the normal look, blue for the full and partial blue
        /// looks.
        /// </summary>
        [ColorUsage(false, true)]
        public Color underCablesHDRcolor_base;



        [ColorUsage(false, true)]
        public Color underCablesHDRcolor_blue;

        /// <summary>
        /// After SetLightSetup exactly one of these four containers is active.
        /// </summary>
        public GameObject mainlightsContainer;

        public GameObject travauxLightsContainer;
        public GameObject fullBlueLightsContainer;
        public GameObject blueAndYellowLightsContainer;
        public GameObject floor;
        /// <summary>
        /// AllumerSc and the SetScAs methods show only the closed shell and hide the opened and
        /// separated variants.
        /// </summary>
        public GameObject coqueClosed;

        public GameObject coqueOpened;

        public GameObject coqueSeparated;

        public ScLightSetup scLightSetup;









        /// <summary>
        /// Started by OnInteraction right after the lever panel's push trigger, one second ahead of
        /// the power change. The two checks run in order on the same field. After AllumerSc(false)
        /// starts, workingStatus is changing, so the second check cannot also cut power in the same
        /// pass. With a depleted battery the status stays shutdown and nothing happens.
        /// </summary>
        public IEnumerator CO_OnManettePush()
        {
            yield return new WaitForSeconds(1f);
            if (this.workingStatus == ScWorkingState.shutdown)
            {
                AllumerSc(false, false);
            }
            if (this.workingStatus == ScWorkingState.working)
            {
                CouperSc(false);
            }
            yield break;
        }

        /// <summary>
        /// Timed end of CouperSc: the 3 s wait matches the 3 s body fade, after which power becomes
        /// shutdown.
        /// </summary>
        private IEnumerator EndCoupure()
        {
            yield return new WaitForSeconds(3f);
            SetWorkingStatus(ScWorkingState.shutdown);
            yield break;
        }



        /// <summary>
        /// Powers down. With direct, the body and floor black out at once. Otherwise the loss sound
        /// plays, the floor emission fades to black in 2 s and the body in 3 s, and the working
        /// loop fades out over 1 s. EndCoupure then sets shutdown after 3 s.
        /// </summary>
        public void CouperSc(bool direct)
        {

            // Tweens, coroutines and audio only run in play mode, so outside it every call takes
            // the direct path.
            if (!Application.isPlaying)
            {
                direct = true;
            }
            // Status stays changing until the direct branch below or EndCoupure sets shutdown.
            this.SetWorkingStatus(ScWorkingState.changing);
            if (Application.isPlaying)
            {
                this.panelManette.SetBool("Fonctionne", false);
            }
            if (direct)
            {
                // sharedMaterial is edited, so the change applies to every renderer using that
                // material and, outside play mode, to the material asset itself.
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_HDRColor", Color.black);
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_EmissionColor", Color.black);
            }
            else
            {
                audioSources.audioStep.PlayOneShot(this.supercManager.scPertePuissance);
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(Color.black, "_EmissionColor", 2f);
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(Color.black, "_HDRColor", 3f);
            }
            if (Application.isPlaying)
            {
                // Must follow SetWorkingStatus(changing), which may just have enabled emission
                // through UpdateParticlesStatus; that method ignores shutdown, so emission stays
                // off from here on.
                this.scParticleSystem_emission.enabled = false;
            }
            if (direct)
            {
                this.SetWorkingStatus(ScWorkingState.shutdown);
            }
            else
            {
                // Stop runs only after the 1 s fade completes, so the loop is not cut abruptly.
                audioSources.loopWorkingA.DOFade(0f, 1f).OnComplete(delegate
                {
                    audioSources.loopWorkingA.Stop();
                });
                StartCoroutine(EndCoupure());
            }
        }

        /// <summary>
        /// Powers up; forceUpdate lets a load repeat the power-up even when already working. On the
        /// timed path the body flashes to white in 0.5 s, then settles to orange in 2 s. The floor
        /// goes to white in 0.2 s, then to base in 2.5 s. EndAllumage sets working 2 s after the
        /// call.
        /// </summary>
        public void AllumerSc(bool direct, bool forceUpdate = false)
        {
            if (!Application.isPlaying)
            {
                direct = true;
            }


            if (!forceUpdate)
            {
                if (workingStatus == ScWorkingState.working)

                {
                    return;
                }
            }

            // A depleted battery aborts before any state change, so workingStatus, lights and
            // shell stay as they were.
            if (scBattery.IsBatteryDepleted())
            {
                UnityEngine.Debug.Log("SUPERC/ no enough nuclear energy");
                return;
            }
            this.SetWorkingStatus(ScWorkingState.changing);
            // Set before the direct branch, so the panel shows the on state while status is still
            // changing.
            this.panelManette.SetBool("Fonctionne", true);
            if (direct)
            {
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_HDRColor", this.scHDRcolor_orange);
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_EmissionColor", this.underCablesHDRcolor_base);
            }
            else
            {
                audioSources.audioStep.PlayOneShot(this.supercManager.scAllumage);
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_EmissionColor", 0.2f).OnComplete(delegate
                {
                    this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.underCablesHDRcolor_base, "_EmissionColor", 2.5f);
                });
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_HDRColor", 0.5f).OnComplete(delegate
                {
                    this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_orange, "_HDRColor", 2f);
                });
            }
            // Powering up always resets to the normal lights and closed shell, so a blue or
            // travaux setup is dropped; LoadFromSaveGame reapplies the saved setup after calling
            // this.
            SetLightSetup(SupercalculateurLocManager.ScLightSetup.normal);
            this.coqueClosed.SetActive(true);
            this.coqueOpened.SetActive(false);
            this.coqueSeparated.SetActive(false);
            if (direct)
            {
                this.SetWorkingStatus(ScWorkingState.working);
                return;
            }
            // Volume is zeroed before Play so the loop fades in over 1 s instead of starting loud.
            audioSources.loopWorkingA.volume = 0f;
            audioSources.loopWorkingA.Play();
            audioSources.loopWorkingA.DOFade(1f, 1f);
            StartCoroutine(EndAllumage());

        }

        /// <summary>
        /// Stores the setup and activates only the matching container; partialBlue, for example,
        /// turns on blueAndYellowLightsContainer and turns the other three off.
        /// </summary>
        public void SetLightSetup(SupercalculateurLocManager.ScLightSetup _scLightSetup)
        {
            this.scLightSetup = _scLightSetup;
            this.mainlightsContainer.SetActive(this.scLightSetup == SupercalculateurLocManager.ScLightSetup.normal);
            this.blueAndYellowLightsContainer.SetActive(this.scLightSetup == SupercalculateurLocManager.ScLightSetup.partialBlue);
            this.fullBlueLightsContainer.SetActive(this.scLightSetup == SupercalculateurLocManager.ScLightSetup.fullBlue);
            this.travauxLightsContainer.SetActive(this.scLightSetup == SupercalculateurLocManager.ScLightSetup.travaux);
        }


        /// <summary>
        /// Waits 0.2 s, optionally flashes, then waits 1.8 s more, so power becomes working 2 s
        /// after AllumerSc and the lever closes.
        /// </summary>
        private IEnumerator EndAllumage()
        {
            yield return new WaitForSeconds(0.2f);
            if (this.allumageLumineux)
            {
                this.DoEclairBlanc();
                this.allumageLumineux = false;
            }
            yield return new WaitForSeconds(1.8f);
            this.SetWorkingStatus(ScWorkingState.working);
            this.levier.Close(false);
            yield break;
        }

        /// <summary>
        /// Runs when the iris finishes opening. If the auto-lock flag is still set and the shell is
        /// not opened, status is forced to closed so that OuvrirSc's closed-only guard passes and
        /// the shell opens. The flag is cleared in either case.
        /// </summary>
        public void Anm_OnEndIrisOpened()
        {
            if (this.supercManager.irisAutoLockOnClose)
            {
                if (this.status != ScState.opened)
                {
                    this.status = ScState.closed;
                    this.OuvrirSc(false);
                }
                this.supercManager.irisAutoLockOnClose = false;
            }
        }


        /// <summary>
        /// In play mode, entering matches the audio to the current power state before any pressure
        /// check.
        /// </summary>
        public override void OnPlayerEnter()
        {
            base.OnPlayerEnter();

            if (Application.isPlaying)
            {
                audioSources.UpdateFromWorkingStatus(workingStatus);


                // Any one of these four conditions shows the battery bubble and pulls every linked
                // unit of each non-recyclable TowerAttack.
                if (digipad.IsElectrified() || Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    BubbleThoughtManager.Call(BubbleT.SupercBattery, "", "");

                    foreach (var item in TowerAttack.liste)
                    {
                        if (!item.recyclable)
                        {
                            foreach (RealXanaIA item2 in item.linkedUnits)
                            {
                                if (item2.currentAction == CreatureAction.SEEK_TO_ATTACK)
                                {
                                    // A unit seeking to attack with a tick below 20 is set to 19
                                    // and skipped (tick 5 becomes 19). A unit with tick 20 or
                                    // more, or in any other action, falls through to the teleport.
                                    if (item2.seekToAttackTick < 20)
                                    {
                                        item2.seekToAttackTick = 19;

                                        continue;

                                    }
                                }
                                item2.TeleportCloserToPlayer();
                            }
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Ends the shrink started by DoShrink: status returns from changing to opened.
        /// </summary>
        public void Anm_OnShrinkEnded()
        {
            this.audioSources.audioStep.PlayOneShot(this.supercManager.scEndClose);
            this.status = ScState.opened;
        }

        /// <summary>
        /// Starts the iris closing; status stays changing until Anm_OnEndIrisClosed sets
        /// closedAndLocked.
        /// </summary>
        private void LockIris()
        {
            UnityEngine.Debug.Log("SUPERC/ lockIris");
            this.status = ScState.changing;
            this.supercManager.irisAnimator.SetBool("Open", false);
        }

        /// <summary>
        /// Jumps the iris to the end of openIdle (normalized time 1, layer found by name) instead
        /// of animating it, and marks the shell closed.
        /// </summary>
        public void DirectUnlockIris()
        {
            this.status = ScState.closed;
            this.supercManager.irisAnimator.SetBool("Open", true);
            this.supercManager.irisAnimator.Play("openIdle", -1, 1f);
        }

        /// <summary>
        /// Running out of nuclear energy triggers the timed power-down.
        /// </summary>
        public void OnMissingNuclearEnergy()
        {

            this.CouperSc(false);
        }

        public void OnFenlerenLaunched()
        {
        }


        /// <summary>
        /// Returns door index 1 of the stage's factory door list; IsClosedOff checks index 3
        /// instead.
        /// </summary>
        public override FactoryDoorController GetClosingDoor()
        {
            return RealWorldStage.instance.factoryDoorsList[1];
        }

        /// <summary>
        /// Reads the animator's Shrink bool, which DoShrink sets and DoUnshrink and FermerSc clear.
        /// </summary>
        public bool IsShrink()
        {
            return supercalculateur.GetBool("Shrink");
        }

        /// <summary>
        /// End of the timed open: the moving loop fades out over 0.5 s and then stops, the shell is
        /// marked opened and leverPortalShot is shown.
        /// </summary>
        public void Anm_OnEndOuvrirSc()
        {
            this.audioSources.loopMoving.DOFade(0f, 0.5f).OnComplete(delegate
            {
                this.audioSources.loopMoving.Stop();
            });
            this.status = ScState.opened;
            this.audioSources.audioStep.PlayOneShot(this.supercManager.scEndOpen);
            this.leverPortalShot.SetActive(true);
        }

        /// <summary>
        /// End of the timed close: status becomes closed. If CloseAndLockIris set the auto-lock
        /// flag, this chains into LockIris, which puts status back to changing until the iris
        /// finishes.
        /// </summary>
        public void Anm_OnEndFermerSc()
        {
            this.audioSources.loopMoving.DOFade(0f, 0.5f).OnComplete(delegate
            {
                this.audioSources.loopMoving.Stop();
            });
            this.leverPortalShot.SetActive(false);
            this.status = ScState.closed;
            this.audioSources.audioStep.PlayOneShot(this.supercManager.scEndClose);
            if (this.supercManager.irisAutoLockOnClose)
            {
                this.LockIris();
            }
        }


        /// <summary>
        /// fxEclair is activated only here; Awake hides it.
        /// </summary>
        public void DoEclairBlanc()
        {
            this.fxEclair.SetActive(true);
            this.audioSources.audioStep.PlayOneShot(this.supercManager.eclairAllumage);
        }

        /// <summary>
        /// A lever push while working shows only a hint bubble: DecompRain in story chapter 1,
        /// LightningStorm otherwise. While shutdown it plays the push animation and starts
        /// CO_OnManettePush. While changing it is ignored. A battery put shows a popup, and any
        /// other event does nothing.
        /// </summary>
        public void OnInteraction(InteractiveEventType ie)
        {
            if (ie != InteractiveEventType.evScManettePush)
            {
                if (ie == InteractiveEventType.evScBatteryPut)
                {
                    IFSCL.UI.PopupManager.DisplayFutureOnlyPopup(null, null);
                    return;
                }
            }
            else
            {

                if (workingStatus == ScWorkingState.working)
                {

                    if (VarG.gameMode == GameMode.Story)
                    {
                        if (ChapterManager.currentChapter.id == 1)
                        {
                            BubbleThoughtManager.Call(BubbleT.SC_StartNeed_DecompRain, "", "");
                            return;
                        }
                    }

                    BubbleThoughtManager.Call(BubbleT.SC_StartNeed_LightningStorm, "", "");

                }

                else if (workingStatus == ScWorkingState.shutdown)
                {

                    this.panelManette.SetTrigger("ManettePush");
                    StartCoroutine(CO_OnManettePush());

                }
            }
        }

        /// <summary>
        /// Opens the shell. A non-direct call is ignored unless status is closed, and it leaves
        /// status at changing until Anm_OnEndOuvrirSc. With direct, the iris unlocks, the lights
        /// switch on at once and status becomes opened.
        /// </summary>
        public void OuvrirSc(bool direct)
        {


            if (!direct)
            {
                if (this.status != ScState.closed)
                {
                    return;
                }
            }
            UnityEngine.Debug.Log("SUPERC/ OuvrirSc | direct= " + direct);
            if (direct)
            {
                this.DirectUnlockIris();
            }
            // Also set on the direct path, where the branch below overwrites it with opened.
            this.status = ScState.changing;
            this.supercalculateur.SetBool("Open", true);



            this.Fade_Lights(1, direct);
            if (!direct)
            {
                // The start sound is skipped when the source is disabled, but the moving loop
                // still starts.
                if (audioSources.audioStep.enabled)
                {
                    this.audioSources.audioStep.PlayOneShot(this.supercManager.scStartOpen);
                }
                audioSources.loopMoving.volume = 0f;
                audioSources.loopMoving.Play();
                this.audioSources.loopMoving.DOFade(1f, 0.5f);
            }

            else
            {
                audioSources.loopMoving.volume = 0f;
                audioSources.loopMoving.Stop();
                // Normalized time 1 jumps to the last frame of open, matching the Open bool set
                // above.
                this.supercalculateur.Play("open", -1, 1f);
                this.status = ScState.opened;
                leverPortalShot.SetActive(true);


            }


        }

        /// <summary>
        /// Full blue look: the body and floor both go blue, either at once or through the same
        /// white-flash timing as AllumerSc. The fullBlue lights and the closed shell are selected.
        /// </summary>
        public void SetScAsFullBlue(bool direct)
        {
            if (!Application.isPlaying)
            {
                direct = true;
            }
            if (direct)
            {
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_HDRColor", this.scHDRcolor_blue);
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_EmissionColor", this.underCablesHDRcolor_blue);
            }
            else
            {
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_EmissionColor", 0.2f).OnComplete(delegate
                {
                    this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.underCablesHDRcolor_blue, "_EmissionColor", 2.5f);
                });
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_HDRColor", 0.5f).OnComplete(delegate
                {
                    this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_blue, "_HDRColor", 2f);
                });
            }
            SetLightSetup(SupercalculateurLocManager.ScLightSetup.fullBlue);
            this.coqueClosed.SetActive(true);
            this.coqueOpened.SetActive(false);
            this.coqueSeparated.SetActive(false);
        }

        /// <summary>
        /// Starts the shrink after closing the lever and circuits; status is changing until
        /// Anm_OnShrinkEnded sets opened.
        /// </summary>
        public void DoShrink()
        {
            supercalculateur.SetBool("Shrink", true);
            levier.Close(false);
            SupercCircuitsManager.Instance.CloseAll();

            status = ScState.changing;
        }

        /// <summary>
        /// Opens the iris by animation only; status stays changing until Anm_OnEndIrisOpened, which
        /// opens the shell when the auto-lock flag is set.
        /// </summary>
        public void UnlockIrisAndOpen()
        {
            status = ScState.changing;

            this.supercManager.irisAnimator.SetBool("Open", true);
        }





        public void SetBatteryStatus()
        {

        }

        /// <summary>
        /// True while door index 3 is closed or still closing.
        /// </summary>
        public override bool IsClosedOff()
        {
            return RealWorldStage.instance.factoryDoorsList[3].currentStatus == OpenCloseStatus.Closed || RealWorldStage.instance.factoryDoorsList[3].currentStatus == OpenCloseStatus.Closing;
        }






        /// <summary>
        /// Opens only when the player is inside the elevator and no change is in progress; OuvrirSc
        /// then also requires status closed.
        /// </summary>
        public override void OnOpeningMcDoors()
        {

            if (RealPlayerParametersV2.instance.isInsideElevator && this.status != ScState.changing)
            {
                this.OuvrirSc(false);
            }
        }

        /// <summary>
        /// Timed close, which FermerSc ignores unless status is opened.
        /// </summary>
        public override void OnMcDoorsClosed_IfNoHumanRemaining()
        {
            FermerSc(false);
        }

        /// <summary>
        /// Closes the shell. A non-direct call requires opened and leaves status at changing until
        /// Anm_OnEndFermerSc, while direct sets closed at once. Either way the Open and Shrink
        /// bools are cleared, the lever closes, the circuits close in play mode and the lights go
        /// off.
        /// </summary>
        public void FermerSc(bool direct)
        {

            if (!direct)
            {
                if (this.status != ScState.opened)
                {
                    return;
                }
            }

            leverPortalShot.SetActive(false);
            UnityEngine.Debug.Log("SUPERC/ FermerSc | direct= " + direct);
            this.status = ScState.changing;
            this.supercalculateur.SetBool("Open", false);
            this.supercalculateur.SetBool("Shrink", false);
            this.levier.Close(direct);
            if (Application.isPlaying)
            {
                SupercCircuitsManager.Instance.CloseAll();
            }

            this.Fade_Lights(0, direct);
            if (!direct)
            {
                if (audioSources.audioStep.enabled)
                {
                    this.audioSources.audioStep.PlayOneShot(this.supercManager.scEndClose);
                }
                audioSources.loopMoving.volume = 0f;
                audioSources.loopMoving.Play();
                this.audioSources.loopMoving.DOFade(1f, 0.5f);
                return;
            }
            this.status = ScState.closed;
        }

        /// <summary>
        /// a picks the target: 0 for lights off, 1 for on, and any other value does nothing. Direct
        /// sets colors and probe intensity at once. Otherwise the probe tweens over 1 s, and the
        /// colors over 5 s for off or 8 s for on. The gradient flag passed on is true for off and
        /// false for on.
        /// </summary>
        public void Fade_Lights(int a, bool direct = false)
        {

            UnityEngine.Debug.Log("SUPERC/ Fade_Lights " + a + " | direct = " + direct);
            switch (a)
            {
                case 0:

                    if (direct)
                    {
                        reflectionProbe.intensity = 0.5f;
                        foreach (var item in mainLights)
                        {
                            item.color = lightColor_off;
                        }
                        foreach (var item in this.fullBlue_MainLights)
                        {
                            item.color = lightColor_off;
                        }
                        foreach (var item in this.partialBlue_MainLights)
                        {
                            item.color = lightColor_off;
                        }
                    }
                    else
                    {

                        // DOKill(false) stops any color tween still running on these lights
                        // without completing it, so an unfinished 8 s on-fade cannot keep driving
                        // colors during the off-fade.
                        foreach (var item in mainLights)
                        {
                            item.DOKill(false);
                        }

                        foreach (var item in fullBlue_MainLights)
                        {
                            item.DOKill(false);
                        }
                        foreach (var item in partialBlue_MainLights)
                        {
                            item.DOKill(false);
                        }

                        // Tweens the probe intensity from its current value to 0.5 over 1 s.
                        DOTween.To((float x) => reflectionProbe.intensity = x, reflectionProbe.intensity, 0.5f, 1f);
                        foreach (var item in mainLights)
                        {
                            item.DOColor(lightColor_off, 5f);
                        }

                        foreach (var item in fullBlue_MainLights)
                        {
                            item.DOColor(lightColor_off, 5f);
                        }
                        foreach (var item in partialBlue_MainLights)
                        {
                            item.DOColor(lightColor_off, 5f);
                        }
                    }
                    this.supercManager.SetGradientLight(true, direct);
                    break;
                case 1:
                    if (direct)
                    {
                        foreach (var item in mainLights)
                        {
                            item.color = lightColor_on;
                        }
                        foreach (var item in fullBlue_MainLights)
                        {
                            item.color = lightColor_fullBlue_on;
                        }
                        foreach (var item in partialBlue_MainLights)
                        {
                            item.color = lightColor_fullBlue_on;
                        }
                        reflectionProbe.intensity = 1f;
                    }
                    else
                    {


                        foreach (var item in mainLights)
                        {
                            item.DOKill(false);
                        }

                        foreach (var item in fullBlue_MainLights)
                        {
                            item.DOKill(false);
                        }
                        foreach (var item in partialBlue_MainLights)
                        {
                            item.DOKill(false);
                        }

                        DOTween.To((float x) => reflectionProbe.intensity = x, reflectionProbe.intensity, 1f, 1f);

                        foreach (var item in mainLights)
                        {
                            item.DOColor(lightColor_on, 8f);
                        }
                        foreach (var item in fullBlue_MainLights)
                        {
                            item.DOColor(lightColor_fullBlue_on, 8f);
                        }
                        foreach (var item in partialBlue_MainLights)
                        {
                            item.DOColor(lightColor_fullBlue_on, 8f);
                        }
                    }
                    this.supercManager.SetGradientLight(false, direct);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The shrink animation starting uses the same start clip as OuvrirSc.
        /// </summary>
        public void Anm_OnShrinkStarted()
        {
            this.audioSources.audioStep.PlayOneShot(this.supercManager.scStartOpen);
        }

        public override void SetupDamagedLook(bool onOff)
        {
            foreach (var item in undamagedCables)
            {
                item.SetActive(!onOff);
            }

            foreach (var item in damagedCables)
            {
                item.SetActive(onOff);
            }
        }

        /// <summary>
        /// Locks the iris, closing the shell first if the animator shows it open; ignored while
        /// status is changing. With the shell open, the flag makes Anm_OnEndFermerSc call LockIris.
        /// Otherwise status becomes closedAndLocked at once while the iris animator closes.
        /// </summary>
        public void CloseAndLockIris(bool direct = false)
        {
            if (this.status == ScState.changing)
            {
                return;
            }
            this.supercManager.irisAutoLockOnClose = true;
            if (this.supercalculateur.GetBool("Open"))
            {
                this.FermerSc(direct);
                return;
            }
            UnityEngine.Debug.Log("SUPERC/ closedAndLocked");
            this.status = ScState.closedAndLocked;
            this.supercManager.irisAnimator.SetBool("Open", false);
        }

        /// <summary>
        /// Single entry point for power changes, so particles and audio follow every value.
        /// </summary>
        public void SetWorkingStatus(ScWorkingState ss)
        {
            this.workingStatus = ss;
            this.UpdateParticlesStatus();
            audioSources.UpdateFromWorkingStatus(ss);
        }

        /// <summary>
        /// End of the iris close: clears the auto-lock flag and marks the shell locked.
        /// </summary>
        public void Anm_OnEndIrisClosed()
        {
            this.supercManager.irisAutoLockOnClose = false;
            this.status = ScState.closedAndLocked;
        }

        /// <summary>
        /// Immediate power cut plus the travaux lights; the shell objects are left as they are.
        /// </summary>
        public void SetScAsTravaux()
        {
            CouperSc(true);
            SetLightSetup(ScLightSetup.travaux);
        }

        /// <summary>
        /// Restores state in a fixed order: circuits and the auto-lock flag first, then a power cut
        /// if the saved working status is 1. The shell state follows through the direct paths, then
        /// a forced power-up for any other working status. The saved light setup comes last,
        /// because AllumerSc resets the lights to normal.
        /// </summary>
        public void LoadFromSaveGame(IFSCL.Save.RealWorldData data)
        {
            SupercCircuitsManager.LoadFromSaveGame(data.scCircuits, data.hasCircuitsMissing, data.hasCircuitsDefective, data.hasCircuitsLocked);
            this.supercManager.irisAutoLockOnClose = data.scIrisAutoLockOnClose;
            if (data.scWorkingStatus == 1)
            {
                this.CouperSc(true);
            }
            // A save taken mid-change is restored as fully opened.
            switch ((ScState)data.scState)
            {
                case ScState.closed:
                    DirectUnlockIris();
                    FermerSc(true);
                    break;
                // Runs with direct false; when the animator's Open bool is clear, status becomes
                // closedAndLocked immediately.
                case ScState.closedAndLocked:
                    CloseAndLockIris();
                    break;
                case ScState.opened:
                case ScState.changing:
                    DirectUnlockIris();
                    OuvrirSc(true);
                    break;
                default:
                    break;
            }
            if (data.scWorkingStatus != 1)
            {
                // forceUpdate repeats the power-up even if already working, though a depleted
                // battery still makes it return early.
                this.AllumerSc(true, true);
            }
            this.SetLightSetup((ScLightSetup)data.scLightSetup);
            this.supercManager.SetMount2010(data.scMount2010);
        }

        /// <summary>
        /// Sets a fresh state: particles hidden with emission off, lights off and shell closed at
        /// once, undamaged cables and direct power-up. The iris is then opened with auto-lock
        /// cleared.
        /// </summary>
        public void Initialisation()
        {
            this.scParticleSystem_emission = this.scParticleSystem.emission;
            this.scParticleSystem_emission.enabled = false;
            this.scParticleSystem.gameObject.SetActive(false);


            this.Fade_Lights(0, true);
            // With direct true, FermerSc skips its opened-only guard and sets status to closed
            // whatever it was.
            this.FermerSc(true);

            this.SetupDamagedLook(false);
            // Returns early if workingStatus is already working or the battery is depleted.
            this.AllumerSc(true, false);
            this.supercManager.Init();
            this.supercManager.SetIrisMaterialDissolveOrigin();
            this.supercManager.irisAutoLockOnClose = false;
            this.supercManager.irisAnimator.SetBool("Open", true);
        }




        /// <summary>
        /// True only when the shell is settled (opened or closed, not changing or locked) and power
        /// is shut down.
        /// </summary>
        public bool CanLock()
        {
            return (this.status == ScState.opened || this.status == ScState.closed) && this.workingStatus == ScWorkingState.shutdown;
        }





        /// <summary>
        /// Selects the partialBlue lights and a blue floor, with the same white-flash timing as the
        /// other SetScAs methods.
        /// </summary>
        public void SetScAsPartialBlue(bool direct)
        {
            if (!Application.isPlaying)
            {
                direct = true;
            }
            if (direct)
            {
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_HDRColor", this.scHDRcolor_orange);
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_EmissionColor", this.underCablesHDRcolor_blue);
            }
            else
            {
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_EmissionColor", 0.2f).OnComplete(delegate
                {
                    this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.underCablesHDRcolor_blue, "_EmissionColor", 2.5f);
                });
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_HDRColor", 0.5f).OnComplete(delegate
                {
                    this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_blue, "_HDRColor", 2f);
                });
            }
            SetLightSetup(SupercalculateurLocManager.ScLightSetup.partialBlue);
            this.coqueClosed.SetActive(true);
            this.coqueOpened.SetActive(false);
            this.coqueSeparated.SetActive(false);
        }

        /// <summary>
        /// Starts the unshrink; status is changing until Anm_OnUnShrinkEnded sets opened.
        /// </summary>
        public void DoUnshrink()
        {
            supercalculateur.SetBool("Shrink", false);
            status = ScState.changing;
        }

        public void Anm_OnUnShrinkStarted()
        {
            this.audioSources.audioStep.PlayOneShot(this.supercManager.scStartOpen);
        }



        /// <summary>
        /// Normal look: orange body, base floor, normal lights and closed shell; Awake calls it
        /// with direct true to reset the shared materials.
        /// </summary>
        public void SetScAsNormalColor(bool direct)
        {
            if (!Application.isPlaying)
            {
                direct = true;
            }
            if (direct)
            {
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_HDRColor", this.scHDRcolor_orange);
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.SetColor("_EmissionColor", this.underCablesHDRcolor_base);
            }
            else
            {
                this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_EmissionColor", 0.2f).OnComplete(delegate
                {
                    this.floor.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.underCablesHDRcolor_base, "_EmissionColor", 2.5f);
                });
                this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_white, "_HDRColor", 0.5f).OnComplete(delegate
                {
                    this.supercalculateur.GetComponent<MeshRenderer>().sharedMaterial.DOColor(this.scHDRcolor_orange, "_HDRColor", 2f);
                });
            }
            SetLightSetup(SupercalculateurLocManager.ScLightSetup.normal);
            this.coqueClosed.SetActive(true);
            this.coqueOpened.SetActive(false);
            this.coqueSeparated.SetActive(false);
        }

        public void Anm_OnUnShrinkEnded()
        {
            this.audioSources.audioStep.PlayOneShot(this.supercManager.scEndClose);
            this.status = ScState.opened;
        }

        /// <summary>
        /// instance is set before base.Awake runs, and the flash and portal shot start hidden.
        /// </summary>
        public override void Awake()
        {

            SupercalculateurLocManager.instance = this;
            this.fxEclair.SetActive(false);
            this.leverPortalShot.SetActive(false);
            SetScAsNormalColor(true);
            base.Awake();
        }

        /// <summary>
        /// The null guard covers calls made before any instance has run Awake.
        /// </summary>
        public static void OnQualityChange()
        {
            if (SupercalculateurLocManager.instance == null)
            {
                return;
            }
            SupercalculateurLocManager.instance.UpdateParticlesStatus();
        }

        /// <summary>
        /// Acts only while power is changing or working: at quality level 0 the particle object is
        /// hidden, otherwise it is shown, and emission is toggled to match in play mode. In
        /// shutdown the particles are left as they are, so CouperSc turns emission off itself.
        /// </summary>
        public void UpdateParticlesStatus()
        {


            if (this.workingStatus == ScWorkingState.changing || this.workingStatus == ScWorkingState.working)
            {
                if (OptimizationManager.GetCurrentQualityLevel() == 0)
                {


                    this.scParticleSystem.gameObject.SetActive(false);
                    if (Application.isPlaying)
                    {
                        this.scParticleSystem_emission.enabled = false;
                    }
                }
                else
                {
                    this.scParticleSystem.gameObject.SetActive(true);
                    if (Application.isPlaying)
                    {
                        this.scParticleSystem_emission.enabled = true;
                    }
                }
            }
        }
    }


}
