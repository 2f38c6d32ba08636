/*
 * Stores the colour set of an EyeCatchScreen as a reusable asset. SetupFromCurrent copies each
 * colour from a live screen's graphics into these fields.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[CreateAssetMenu(fileName = "EyeCatch Color Palette", menuName = "Evdevo/EyeCatch Color Palette")]
[System.Serializable]
public class EyeCatchColorPalette : ScriptableObject
{
    public Color background;

    public Color gradientSide;
    public Color blurLine;

    public Color lines;
    public Color xanaLogo;
    public Color txtGradientTop;
    public Color txtGradientBottom;

    public Color swipes;

    public void SetupFromCurrent(IFSCL.EyeCatchScreen ecs)
    {
        background = ecs.background.color;
        gradientSide = ecs.gradientSide.color;
        lines = ecs.lines.color;
        blurLine = ecs.blurLine.color;

        xanaLogo = ecs.xanaLogo.color;
        // The text gradient is read only from the first character-name text, using its two left
        // corners, so characterNameTXT must hold at least one element.
        txtGradientTop = ecs.characterNameTXT[0].colorGradient.topLeft;
        txtGradientBottom = ecs.characterNameTXT[0].colorGradient.bottomLeft;


        // Only the first swipe graphic is sampled, so swipes must not be empty.
        swipes = ecs.swipes[0].color;
    }
}
