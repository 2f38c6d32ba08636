/*
 * Runs a scanner chamber in the scene as a four-state machine (Open, Opening, Closed, Closing),
 * with matching animations, one-shot sounds and a particle effect. A direct call jumps straight to
 * the final pose and state. An animated call leaves the status at Opening or Closing until OpenEnd
 * or CloseEnd sets the final state. Every open or close on any chamber except the frontier one
 * also tells ScannerLocManager to refresh its lights. Init must be called with the chamber's list
 * index to name its objectives and command box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class Scanographe3D : InteractiveElement
    {
        /// <summary>
        /// Holds the last chamber whose Awake found "frontiere" in its name, in any letter case;
        /// stays null if no such chamber exists.
        /// </summary>
        public static Scanographe3D frontierScanographe;

        [Header("Scanographe Specifics")]
        public Animator animator;

        public RealObjectif entree;
        public RealObjectif sortie;
        public RealObjectif inside;

        public ParticleSystem particles;

        public ScannerCommandBox commandBox;
        /// <summary>
        /// Only OpenEnd and CloseEnd set the Open and Closed states; the animated paths set only
        /// Opening and Closing.
        /// </summary>
        public OpenCloseStatus currentStatus = OpenCloseStatus.Closed;

        /// <summary>
        /// Calls Open with delay false once the 2.5 seconds pass, so it does not schedule itself
        /// again; the restart and status checks run again at that point.
        /// </summary>
        private IEnumerator OpenDelay(ScannerEnergyAction energyAction, bool direct)
        {
            yield return (new WaitForSeconds(2.5f));
            Open(direct, false, energyAction);
        }

        public override void Awake()
        {
            base.Awake();
            if (name.ToLower().Contains("frontiere"))
            {
                frontierScanographe = this;
            }

            Close(true);
            particles.gameObject.SetActive(false);
        }


        /// <summary>
        /// With an index of 3, the objectives become "obj_ScannerEntree_3", "obj_ScannerInside_3"
        /// and "obj_ScannerSortie_3". UpdateNom runs after each rename, and the command box gets
        /// the same index.
        /// </summary>
        public void Init(int IDinList)
        {
            entree.name = "obj_ScannerEntree_" + IDinList.ToString();
            inside.name = "obj_ScannerInside_" + IDinList.ToString();
            sortie.name = "obj_ScannerSortie_" + IDinList.ToString();

            entree.UpdateNom();
            inside.UpdateNom();
            sortie.UpdateNom();

            commandBox.Init(IDinList);
        }

        public override void InteractiveOverrideEffect()
        {
            BubbleThoughtManager.Call(BubbleT.whatsScanograph, "", "");
        }

        #region Controls


        /// <summary>
        /// Does nothing while RAZ.restarting is set or when the chamber is already Open, so
        /// repeated calls are harmless.
        /// </summary>
        public void Open(bool direct = false, bool delay = false, ScannerEnergyAction energyAction = ScannerEnergyAction.none)
        {
            if (RAZ.restarting == true)
            {
                return;
            }

            if (currentStatus == OpenCloseStatus.Open)
            {
                return; //already open
            }

            // Any exception is passed to MSG.AffCriticalInfo instead of propagating; Close has no
            // such guard.
            try
            {
                if (!direct)
                {
                    if (currentStatus == OpenCloseStatus.Closed)
                    {
                        return; //dont play any effect
                    }
                    else if (energyAction == ScannerEnergyAction.devirt)
                    {
                        audioSource.PlayOneShot(BanqueSonore.instance.data.scannerDevirt);
                    }
                }

                Debug.Log("open scanographe | direct = " + direct.ToString() + " | delay =" + delay.ToString());

                // The coroutine calls Open with the same direct value, so once the wait ends a
                // non-direct open only reaches the animation when the chamber is in neither the
                // Open nor the Closed state.
                if (delay)
                {
                    StartCoroutine(OpenDelay(energyAction, direct));
                    return;
                }


                if (!name.ToLower().Contains("frontiere"))
                {
                    Debug.Log("openScanographe " + direct.ToString());
                }

                if (direct)
                {
                    // Normalized time 1 starts the idle clip on its last frame, so the chamber
                    // shows fully open at once.
                    animator.Play("openIdle", -1, 1f);

                    particles.gameObject.SetActive(false);
                    OpenEnd();
                }
                else
                {
                    animator.Play("open", -1, 0f);
                    currentStatus = OpenCloseStatus.Opening;
                    audioSource.PlayOneShot(BanqueSonore.instance.data.scannerOuverture);
                    particles.gameObject.SetActive(true);
                }

                // The direct flag is passed through so the light update can tell an instant change
                // from an animated one.
                if ((ScannerLocManager.Instance != null) && (this != frontierScanographe))
                {
                    ScannerLocManager.Instance.UpdateLights_FromScanographeChange(direct);
                }
            }
            catch (System.Exception e)
            {
                MSG.AffCriticalInfo("issue on opening scanographe " + e);
            }
        }

        /// <summary>
        /// Called on a Scanographe3D reference, Open(true) resolves to the three-parameter Open,
        /// because C# prefers methods declared in the derived class. Only calls through a base-type
        /// reference reach this method.
        /// </summary>
        public override void Open(bool direct)
        {
            Debug.LogError("legacy opening method, not used for scanographe3D, use the complete 'direct/delay");
        }

        public void OpenEnd()
        {
            currentStatus = OpenCloseStatus.Open;
        }

        public override void Close(bool direct = false)
        {
            if (RAZ.restarting == true)
            {
                return;
            }

            // An animated close is ignored while already Closing, but a direct close can cut an
            // ongoing closing short.
            if (currentStatus == OpenCloseStatus.Closed || (currentStatus == OpenCloseStatus.Closing && !direct))
            {
                return; //already closed or closing : Return
            }

            Debug.Log("close scanographe " + direct.ToString());

            if (direct)
            {
                animator.Play("closeIdle", -1, 1f);
                CloseEnd();
            }
            else
            {
                animator.Play("close", -1, 0f);
                currentStatus = OpenCloseStatus.Closing;
                audioSource.PlayOneShot(BanqueSonore.instance.data.scannerFermeture);

            }

            if ((ScannerLocManager.Instance != null) && (this != frontierScanographe))
            {
                ScannerLocManager.Instance.UpdateLights_FromScanographeChange(direct);
            }
        }

        public void CloseEnd()
        {
            currentStatus = OpenCloseStatus.Closed;
        }
        #endregion
        #region Special

        public void DoSeparateVirtSound()
        {
            audioSource.PlayOneShot(BanqueSonore.instance.data.scannerVirt);
        }
        public void OnDiffvirtConfirmed()
        {
            audioSource.PlayOneShot(BanqueSonore.instance.data.scannerDiffVirt);
        }
        public void OnVirtFailed()
        {
            audioSource.PlayOneShot(BanqueSonore.instance.data.scannerVirtFailed);
        }

        /// <summary>
        /// Hides the particles and stops whatever clip the chamber's audioSource is playing.
        /// </summary>
        public void ClearEffects()
        {
            particles.gameObject.SetActive(false);
            audioSource.Stop();
        }

        private void OnDrawGizmos()
        {
            Gizmos.color = Color.cyan;
            if (commandBox != null)
            {
                // The line starts three units above the chamber and is drawn only in the editor,
                // and only when a command box is assigned.
                Gizmos.DrawLine(transform.position + (Vector3.up * 3), commandBox.transform.position);
            }
        }

        #endregion
    }
}
