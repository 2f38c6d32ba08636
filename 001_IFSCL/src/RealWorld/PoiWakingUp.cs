/*
 * Shows a progress indicator on an unconscious unit that fills as its wake-up countdown runs down.
 * Create loads the prefab from Resources, attaches it to the unit's realGuide and records the end
 * time against TimeManager.REALTIME_countdowns. It then refreshes the fill once per second until
 * the unit is gone or awake, and destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class PoiWakingUp : MonoBehaviour
    {
        public Image fill;
        public LyokoGuerrier linkedUnit;

        public DateTime unconsciousStart_TIME;
        public DateTime unconsciousEnds_TIME;
        public TimeSpan timeNeeded;

        public TimeSpan GetCalled_TotalSpanTime()
        {
            // Time left until waking, which turns negative once the end time has passed.
            return unconsciousEnds_TIME - TimeManager.REALTIME_countdowns;
        }

        public TimeSpan GetCalled_Original_TotalSpanTime()
        {
            return timeNeeded;
        }

        public static void Create(LyokoGuerrier _unit, int minutes, int secondes)
        {
            GameObject go = Instantiate(Resources.Load("Sequences/PoiWakingUp")) as GameObject;
            PoiWakingUp poiWakingUp = go.GetComponent<PoiWakingUp>();
            poiWakingUp.Setup(_unit, minutes, secondes);
        }

        void Setup(LyokoGuerrier _unit, int minutes, int secondes)
        {
            gameObject.SetActive(true);
            linkedUnit = _unit;
            transform.position = linkedUnit.realGuide.gameObject.transform.position;
            transform.SetParent(linkedUnit.realGuide.gameObject.transform);
            GetComponentInChildren<LanvoVo.FaceCam>(true).CamLink = CameraBrain.instance.cam;

            StartCoroutine(SlowUpdate());

            unconsciousStart_TIME = TimeManager.REALTIME_countdowns;
            unconsciousEnds_TIME = TimeManager.REALTIME_countdowns;
            unconsciousEnds_TIME = unconsciousEnds_TIME.AddMinutes(minutes);
            unconsciousEnds_TIME = unconsciousEnds_TIME.AddSeconds(secondes);

            // The countdown's full length, used as the denominator for the fill; 1 minute and 30
            // secondes gives 90 seconds.
            timeNeeded = new TimeSpan(0, minutes, secondes);
        }

        IEnumerator SlowUpdate()
        {
            while (linkedUnit != null && linkedUnit.IsUnconscious())
            {
                // Skips the update once no time is left, so the fill keeps its last value and a
                // zero timeNeeded is never divided by.
                if (GetCalled_TotalSpanTime().CompareTo(TimeSpan.Zero) > 0)
                {
                    // Example: with 30 of 90 seconds left, scale is 1/3 and the fill is 2/3.
                    float scale = (float)GetCalled_TotalSpanTime().TotalSeconds / (float)GetCalled_Original_TotalSpanTime().TotalSeconds;
                    fill.fillAmount = 1f - scale;
                }
                yield return new WaitForSeconds(1f);
            }
            if (Application.isPlaying) Destroy(gameObject);
        }
    }
}
