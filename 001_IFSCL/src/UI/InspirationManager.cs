namespace IFSCL.UI;

public class InspirationManager : UiMeterManager
{
    public override void SetDirectValue(int a)
    {
        // The old level is kept so UpdateMenuVisuals can compare old with new; a direct set passes
        // a change of 0 and never notifies.
        int num = currentLevel;
        currentLevel = a;
        if (currentLevel > 8)
        {
            currentLevel = 8;
        }
        UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Inspiration, showNotification: false, 0, num);
    }

    public override void Increase(int a, bool showNotification = true)
    {
        int num = currentLevel;
        // The level is capped at 8: from 6, Increase(5) ends at 8, while the visuals are still
        // told the change was 5.
        currentLevel += a;
        if (currentLevel > 8)
        {
            currentLevel = 8;
        }
        UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Inspiration, showNotification, a, num);
    }

    public override void Decrease(int a, bool showNotification = true)
    {
        int num = currentLevel;
        // The level is floored at 0 and the change is reported as -a: from 2, Decrease(3) gives 0
        // with a change of -3.
        currentLevel -= a;
        if (currentLevel < 0)
        {
            currentLevel = 0;
        }
        UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Inspiration, showNotification, -a, num);
    }
}
