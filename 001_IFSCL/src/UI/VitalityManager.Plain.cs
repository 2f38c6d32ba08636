namespace IFSCL.UI;

/// <summary>
/// Plain vitality meter, written from its callers (VarG creates it; the saves and steps call
/// SetDirectValue and read currentLevel), in the form of its sibling InspirationManager;
/// VitalityManager.cs, the obfuscated build's copy, stays out of the build.
/// </summary>
public class VitalityManager : UiMeterManager
{
    public override void SetDirectValue(int a)
    {
        int num = currentLevel;
        currentLevel = a;
        if (currentLevel > maxLevel)
        {
            currentLevel = maxLevel;
        }
        // Direct sets never notify and report a change of zero.
        UiMeterManager.UpdateMenuVisuals(this, UiMeterType.Vitality, showNotification: false, 0, num);
    }
}
