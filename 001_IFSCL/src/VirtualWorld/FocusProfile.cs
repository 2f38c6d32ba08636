/*
 * Tracks a focus value clamped to 0–100 and fires the supplied callbacks when it changes or runs
 * out. Increase refills it each frame while it is not in use. Deplete and Use_OnBattleTurn empty
 * it, and the ehs coroutine drains it in small steps before calling Deplete. The trail object is
 * toggled with isUsing and hidden during falls.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.VirtualWorld
{
    public class FocusProfile : MonoBehaviour
    {
        public float FOCUS = 50;
        public float focusIncreaseSpeed = 5;

        private Coroutine useCC;
        public bool isUsing = false;
        public UnityAction OnDepleted, OnUpdated, OnSuperspeedUse, OnBattleUse;
        public ParticleSystem trail;

        public static bool focusFeature49X = false;

        public void Setup(bool isLyokoGuerrier, UnityAction _onDepleted, UnityAction _onUpdated, UnityAction _onSuperspeedUse, UnityAction _onBattleUse)
        {
            OnDepleted = _onDepleted;
            OnUpdated = _onUpdated;
            OnSuperspeedUse = _onSuperspeedUse;
            OnBattleUse = _onBattleUse;

            if (isLyokoGuerrier)
            {
                // Only Lyoko warriors get a trail, loaded from resources and parented with
                // worldPositionStays false so it keeps its local offset under this object.
                trail = Instantiate(GameSceneData.ResourcesLoadReplacement("FocusTrailPrefab") as GameObject).GetComponent<ParticleSystem>();
                trail.transform.SetParent(gameObject.transform, false);
                trail.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// Skipped while focus is in use; otherwise empties focus and fires the update, battle-use
        /// and depletion callbacks.
        /// </summary>
        public void Use_OnBattleTurn()
        {
            if (isUsing)
            {
                return;
            }
            SetFocus(0);
            OnUpdated?.Invoke();
            OnBattleUse?.Invoke();
            OnDepleted?.Invoke();
        }

        
        public void OnFallStarted()
        {
            if (trail != null && isUsing) trail.gameObject.SetActive(false);
        }

        public void OnFallStopped()
        {
            if (trail != null && isUsing) trail.gameObject.SetActive(true);
        }



        public void Deplete()
        {
            if (!isUsing)
            {
                return;
            }
            
            SetFocus(0);
            ProgramsBridge.vmapScView().PlayOneShot(Singleton<BanqueSonore>.Instance.data.comCardFocusDepleted);
            isUsing = false;
            if (trail != null)
            {
                trail.gameObject.SetActive(false);
            }
            OnDepleted?.Invoke();
        }

        public void Increase()
        {
            // The exact comparison with 100 works because SetFocus clamps. The gain scales with
            // frame time: at speed 5 one second adds 5 points, so 0 to 100 takes 20 seconds.
            if (FOCUS == 100 || isUsing)
            {
                return;
            }

            SetFocus(FOCUS + Time.deltaTime * focusIncreaseSpeed);
        }

        public void SetFocus(float a)
        {
            FOCUS = Mathf.Clamp(a, 0, 100);
            OnUpdated?.Invoke();
        }


        private IEnumerator ehs()
        {
            // Each step removes 0.1 and then waits 0.01 s, so draining from 100 takes at least
            // 1000 steps, and each wait lasts at least one frame.
            while (FOCUS > 0)
            {
                SetFocus(FOCUS - 0.1f);
                yield return new WaitForSeconds(0.01f);
            }

            Deplete();
        }
    }
}
