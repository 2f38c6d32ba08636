/*
 * Tests the game speed control, the debug log lists and the boss-chances widget, each against the
 * engine's static state. The constructor clears the engine loop and time scale before every test,
 * because speed and logging settings are static and would carry over between tests. The speed
 * tests drive the F8 shortcut and the slider. The timer test counts frames until one second of
 * game time has passed. The log test captures Unity's log output, and the widget test checks the
 * text, fill and alpha that the widget produces.
 */
using System.Collections.Generic;
using IFSCL;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Part 008's game speed, debug log lists and boss-chances widget.
    public class Part008Tests
    {
        public Part008Tests()
        {
            // The reset runs per test because xUnit builds a new instance for each test.
            EngineLoop.Reset();
            Time.timeScale = 1f;
        }

        [Fact]
        public void GameSpeedFollowsItsShortcutAndItsSliderThenResets()
        {
            var go = new GameObject("GameSpeed");
            var slider = go.AddComponent<Slider>();
            slider.maxValue = 10f;
            var control = go.AddComponent<GameSpeedControl>();
            control.valueTXT = new GameObject("Value").AddComponent<TextMeshProUGUI>();
            // Setting speedFast false means the first F8 press switches to fast speed (4) and the
            // second press switches back to 1.
            GameSpeedControl.speedFast = false;

            Input.PressKey(KeyCode.F8);
            GameSpeedControl.CheckShortcut(KeyCode.F8);
            Assert.Equal(4f, Time.timeScale);
            Assert.Equal(4f, slider.value);
            // Frames run before and after the release so the second press counts as a new
            // key-down.
            EngineLoop.Frame();
            Input.ReleaseKey(KeyCode.F8);
            EngineLoop.Frame();
            Input.PressKey(KeyCode.F8);
            GameSpeedControl.CheckShortcut(KeyCode.F8);
            Assert.Equal(1f, Time.timeScale);
            Input.ReleaseKey(KeyCode.F8);

            slider.value = 2f;
            control.AdjustSpeedFromSlider();
            Assert.Equal(2f, Time.timeScale);

            // ResetSpeed is static, yet the test expects it to move this slider back to 1 as well.
            GameSpeedControl.ResetSpeed();
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(1f, slider.value);
        }

        [Fact]
        public void AGameTimerKeepsGameTimeAtTheFastSpeed()
        {
            GameSpeedControl.speedFast = false;
            Input.PressKey(KeyCode.F8);
            GameSpeedControl.CheckShortcut(KeyCode.F8); // the fast speed, 4
            Input.ReleaseKey(KeyCode.F8);
            var timer = new MainTimer(1f); // one second of game time
            timer.Start();
            int frames = 1;
            // The first frame is already counted, so frames counts every frame up to and including
            // the one where the timer reaches its end.
            for (EngineLoop.Frame(); !timer.IncrementReach(); EngineLoop.Frame()) frames++;
            // The range allows one extra frame for rounding at the boundary.
            Assert.InRange(frames, 15, 16); // a quarter of a real second, at 60 frames a second
            GameSpeedControl.ResetSpeed();
        }

        [Fact]
        public void ASubsystemLogsOnlyWhenItsListEnablesIt()
        {
            // These hooks create DebugLogList.instance, which the next line checks.
            EngineLoop.RunInitializeHooks(typeof(DebugLogList).Assembly, RuntimeInitializeLoadType.BeforeSceneLoad);
            Assert.NotNull(DebugLogList.instance);
            var lines = new List<string>();
            Application.LogCallback keep = (text, stack, type) => lines.Add(text);
            Application.logMessageReceived += keep;
            try
            {
                DebugLogList.instance.logTime = true;
                DebugLogList.LogTime("speed 2");
                DebugLogList.instance.logTime = false;
                DebugLogList.LogTime("speed 3");
            }
            finally
            {
                Application.logMessageReceived -= keep;
                // logTime is switched back on even if logging throws, so later tests are not
                // affected.
                DebugLogList.instance.logTime = true;
            }
            Assert.Contains("TIME/ speed 2", lines);
            Assert.DoesNotContain("TIME/ speed 3", lines);
        }

        [Fact]
        public void TheBossChancesWidgetShowsTheChanceItIsGiven()
        {
            var go = new GameObject("Widget");
            // The object stays inactive while its fields are wired, so the widget's Awake and
            // OnEnable run only once every field is set.
            go.SetActive(false);
            var widget = go.AddComponent<BossChancesWidget>();
            widget.bossType = BossType.meduse;
            widget.canvasGroup = go.AddComponent<CanvasGroup>();
            widget.nameField = new GameObject("Name").AddComponent<Text>();
            widget.chancesValueField = new GameObject("Value").AddComponent<Text>();
            widget.chancesValueFill = new GameObject("Fill").AddComponent<Image>();
            go.SetActive(true);
            BossChancesWidget.meduse_couldSpawn = true;

            widget.UpdateValues(0, 3, 6, 0);

            Assert.Equal("Meduse", widget.nameField.text);
            Assert.Equal("50%", widget.chancesValueField.text);
            Assert.Equal(0.5f, widget.chancesValueFill.fillAmount);
            Assert.Equal(1f, widget.canvasGroup.alpha);

            BossChancesWidget.meduse_couldSpawn = false;
            // While meduse_couldSpawn is false, the widget is expected to dim to alpha 0.3 even
            // though it shows 100%.
            widget.UpdateValues(0, 9, 0, 0);
            Assert.Equal("100%", widget.chancesValueField.text);
            // The last argument is the precision: the comparison uses three decimal places.
            Assert.Equal(0.3f, widget.canvasGroup.alpha, 3);
        }
    }
}
