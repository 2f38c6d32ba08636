/*
 * Lets code, keyboard toggles and a debug slider set Unity's global Time.timeScale, keeping the
 * slider in step. Awake stores the component as the static Instance and hides it. GenerateInstance
 * shows it and resets speed to 1, or only hides it. The static speedFast and speedSlow flags
 * record which shortcut toggle is on, and a press of either clears the other. While the object is
 * active, Update rounds the scale down to tenths and displays it.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL;
using TMPro;

namespace IFSCL
{
    public class GameSpeedControl : MonoBehaviour
    {
        public static GameSpeedControl Instance;
        public static GameObject DebugTimerSliderPrefab;
        public TextMeshProUGUI valueTXT;
        
        public static bool speedFast;
        public static bool speedSlow;

        public static void ResetSpeed()
        {
            AdjustSpeedFromCode(1);
        }

        public void Update()
        {
            // Floors to one decimal every frame, so a slider value of 0.57 becomes 0.5. Update
            // runs only while the object is active.
            Time.timeScale = Mathf.Floor(Time.timeScale * 10) / 10;
            valueTXT.text = Time.timeScale.ToString();
        }

        public static void GenerateInstance(bool debugStatus)
        {

            if (debugStatus)
            {
                if (Instance)
                    Instance.gameObject.SetActive(true);
                ResetSpeed();
            }
            else
            {
                if (Instance)
                    Instance.gameObject.SetActive(false);
            }
        }

        public static void CheckShortcut(KeyCode key)
        {
            // GetKeyDown is true only on the frame of the press, so callers must poll this every
            // frame. The first press sets 4x speed and the next press restores 1x.
            if (Input.GetKeyDown(key))
            {
                speedSlow = false;
                if (!speedFast)
                {
                    AdjustSpeedFromCode(4);
                    speedFast = true;
                }
                else
                {
                    if (Instance)
                        Instance.ResetSpeedFromSlider();
                    else
                        ResetSpeed();
                    speedFast = false;
                }
            }
        }

        static void SetTimeScale(float _newSpeed)
        {
            Time.timeScale = _newSpeed;
        }

        public static void CheckShortcutSlow(KeyCode key)
        {
            if (Input.GetKeyDown(key))
            {
                speedFast = false;
                // Works the same way as CheckShortcut, toggling between half speed and 1x.
                if (!speedSlow)
                {
                    AdjustSpeedFromCode(.5f);
                    speedSlow = true;
                }
                else
                {
                    if (Instance)
                        Instance.ResetSpeedFromSlider();
                    else
                        ResetSpeed();
                    speedSlow = false;
                }
            }
        }

        public static void AdjustSpeedFromSlider(float newSpeed)
        {
            SetTimeScale(newSpeed);
        }

        public void AdjustSpeedFromSlider()
        {
            // Reads the Slider on Instance, which is not necessarily this object.
            if (Instance)
                AdjustSpeedFromSlider(Instance.GetComponent<Slider>().value);
        }

        public void ResetSpeedFromSlider()
        {
            ResetSpeed();
        }

        public float GetCurrentTimeScale()
        {
            return Time.timeScale;
        }

        public void Awake()
        {
            Instance = this;

            // Starts hidden and leaves timeScale unchanged until the object is shown.
            GenerateInstance(false);
        }

        public static void AdjustSpeedFromCode(float newSpeed)
        {
            DebugLogList.LogTime("TIME AdjustSpeedFromCode to " + newSpeed);
            SetTimeScale(newSpeed);
            // Moves the slider to match, so the UI shows a speed that was set from code.
            if (Instance)
                Instance.GetComponent<Slider>().value = newSpeed;
        }
    }
}
