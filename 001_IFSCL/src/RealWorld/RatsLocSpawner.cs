/*
 * Shows rats in one location in stages as an assault timer drops, and drives that location's rat
 * soundscape. Every spawner joins a static list on Awake. OnAssaultValueUpdate pushes the timer to
 * all spawners and stores it, so a spawner enabled later can catch up. ClearAttack resets the
 * value, turns every spawner off and silences the player's current location. Lower values mean a
 * stronger assault: three stage objects switch on below 90, 50 and 25, and the particle rate rises
 * in four steps.
 */
using System.Collections.Generic;
using IFSCL;
using IFSCL.Programs;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

namespace IFSCL.RealWorld
{
    public class RatsLocSpawner : MonoBehaviour
    {
        /// <summary>
        /// Last timer value pushed to the spawners. A value of 0 means no assault, and OnEnable
        /// then reapplies nothing unless the story flag is set.
        /// </summary>
        public static float latestAssaultValue = 0f;

        private static readonly List<RatsLocSpawner> liste = new List<RatsLocSpawner>();
        
        
        public GameObject stageAssault_1;

        public GameObject stageAssault_2;

        public GameObject stageAssault_3;

        public ParticleSystem particles;

        /// <summary>
        /// Emission rates run from weakest to strongest. UpdateAssaultTimeLeft reads indices 0 to
        /// 3, so the array needs at least four entries.
        /// </summary>
        public float[] particlesQuantity = {
            10, 20, 30, 40
        };

        /// <summary>
        /// When set, the above-90 branch is skipped, so particles and sound stay on at any timer
        /// value. OnEnable also reapplies the timer even when it is 0.
        /// </summary>
        public bool alwaysEnableStory;

        public LocationProperty loc;


        void OnValidate()
        {
            name = "ratsLocSpawner_" + loc.ToString();
        }

        void Awake()
        {
            // Everything starts hidden with zero emission before the spawner is listed and its
            // particle shadows are matched to the quality level.
            SetOff();
            
            liste.Add(this);

            UpdateQuality();
        }

        public void SetOff()
        {
            if (stageAssault_1)
            {
                stageAssault_1.SetActive(false);
            }

            if (stageAssault_2)
            {
                stageAssault_2.SetActive(false);
            }

            if (stageAssault_3)
            {
                stageAssault_3.SetActive(false);
            }

            if (particles)
            {
                particles.gameObject.SetActive(false);

                var em = particles.emission;
                em.rateOverTime = 0;
            }
        }
        
        /// <summary>
        /// Turns every stage and the particles on at rate 50, regardless of the timer.
        /// </summary>
        void TestOnALL()
        {
            if (stageAssault_1)
            {
                stageAssault_1.SetActive(true);
            }

            if (stageAssault_2)
            {
                stageAssault_2.SetActive(true);
            }

            if (stageAssault_3)
            {
                stageAssault_3.SetActive(true);
            }

            if (particles)
            {
                particles.gameObject.SetActive(true);

                var em = particles.emission;
                em.rateOverTime = 50;
            }
        }

        /// <summary>
        /// Updates the shadow quality of the particleSystems
        /// </summary>
        public void UpdateQuality()
        {
            // The true argument includes inactive children, so particle systems under hidden
            // stages get the setting too. Each particle system needs a Renderer on its own object.
            var pS = GetComponentsInChildren<ParticleSystem>(true);
            
            foreach (var p in pS)
            {
                //None
                if (QualitySettings.GetQualityLevel() <= 1)
                {
                    // Quality levels 0 and 1 disable both casting and receiving shadows. Level 2
                    // only receives them. Any higher level both casts and receives.
                    p.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    p.GetComponent<Renderer>().receiveShadows = false;
                    
                    continue;
                }
                
                //Hard Shadows
                if (QualitySettings.GetQualityLevel() == 2)
                {
                    p.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    p.GetComponent<Renderer>().receiveShadows = true;
                    
                    continue;
                }
                
                //Ultra
                p.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                p.GetComponent<Renderer>().receiveShadows = true;
            }
        }

        public static void OnQualityChange()
        {
            foreach (var rat in liste)
            {
                // Entries whose objects were destroyed but are still listed are skipped.
                if (rat != null)
                {
                    rat.UpdateQuality();
                }
            }
        }

        void OnEnable()
        {
            //When disabled/enabling, doesnt use receiver
            if (RealPlayer.instance != null && RealPlayer.instance.playedUnit != null)
            {
                // Reapplies the stored timer only once a played unit exists, and only if an
                // assault is running or the story flag forces it.
                if (latestAssaultValue > 0 || alwaysEnableStory)
                {
                    UpdateAssaultTimeLeft(latestAssaultValue);
                }
            }
        }

        void OnDisable()
        {
            // During application quit or a restart, the soundscape is left untouched.
            if (VarG.isQuittingApplication || RAZ.restarting)
            {
                return;
            }
            
            
            if (RatsSoundscape.instance)
            {
                RatsSoundscape.instance.DoSetAudio(loc, false);
            }
        }

        public static void RAZ_FromRestart()
        {
            // Drops spawners from the previous session and resets the stored value, so OnEnable
            // has nothing stale to reapply.
            liste.Clear();
            latestAssaultValue = 0;
        }

        public static void OnAssaultValueUpdate(float assaultTimeLeft)
        {
            foreach (var rat in liste)
            {
                // Every listed spawner gets the value before it is stored for spawners enabled
                // later.
                rat.UpdateAssaultTimeLeft(assaultTimeLeft);
            }

            latestAssaultValue = assaultTimeLeft;
        }

        public static void ClearAttack(bool direct)
        {
            latestAssaultValue = 0;

            foreach (var rat in liste)
            {
                rat.UpdateAssaultTimeLeft(0);
                rat.SetOff();
            }
            
            if (RatsSoundscape.instance && RealPlayer.instance)
            {
                // Needed because UpdateAssaultTimeLeft(0) above takes the active branch and turns
                // sound on for each spawner's location. This call turns it back off for the
                // player's current location, the only location DoSetAudio acts on.
                RatsSoundscape.instance.DoSetAudio(RealPlayer.instance.GetLocationNotCached(false), false);
            }
        }

        /// <summary>
        /// - 90% = 1 stage
        /// - 50% = 2 stage
        /// - 25% = 3 stage
        /// </summary>
        /// <param name="assaultTimeLeft"></param>
        public void UpdateAssaultTimeLeft(float assaultTimeLeft)
        {
            // Stage thresholds decrease: 40 shows stages 1 and 2, 20 shows all three, and 95 shows
            // none.
            if (stageAssault_1)
            {
                stageAssault_1.SetActive(assaultTimeLeft < 90);
            }

            if (stageAssault_2)
            {
                stageAssault_2.SetActive(assaultTimeLeft < 50);
            }

            if (stageAssault_3)
            {
                stageAssault_3.SetActive(assaultTimeLeft < 25);
            }

            // The emission module stays default when no particles are assigned; it is only written
            // inside particle checks.
            ParticleSystem.EmissionModule em = default;
            if (particles)
            {
                em = particles.emission;
            }

            // A value of exactly 90 takes the active branch, turning on sound and particles at
            // index 0, even though no stage is shown yet.
            if (assaultTimeLeft > 90 && !alwaysEnableStory)
            {
                if (particles)
                {
                    particles.gameObject.SetActive(false);
                    em.rateOverTime = 0;
                }

                if (Application.isPlaying)
                {
                    if (RatsSoundscape.instance)
                    {
                        RatsSoundscape.instance.DoSetAudio(loc, false);
                    }
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    if (RatsSoundscape.instance)
                    {
                        RatsSoundscape.instance.DoSetAudio(loc, true);
                    }
                }

                if (particles)
                {
                    particles.gameObject.SetActive(true);
                    
                    float rate;

                    // Rate steps: below 10 uses index 3, 10 up to 25 uses index 2, 25 up to 50
                    // uses index 1, and anything else uses index 0. With the default array, 30
                    // gives a rate of 20.
                    if (assaultTimeLeft < 25)
                    {
                        if (assaultTimeLeft < 10)
                        {
                            rate = particlesQuantity[3];
                        }
                        else
                        {
                            rate = particlesQuantity[2];
                        }
                    }
                    else if (assaultTimeLeft < 50)
                    {
                        rate = particlesQuantity[1];
                    }
                    else
                    {
                        rate = particlesQuantity[0];
                    }

                    em.rateOverTime = rate;
                }
            }
        }
    }
}
