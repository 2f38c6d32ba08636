/*
 * Named string option that keeps its starting value and, when built, adds itself to a static game
 * or settings list, so every option of one kind can be read or reset together.
 */
using IFSCL;
using System.Collections.Generic;

public class StringOption
{
    public string currentValue = "";
    string initialValue = "";
    public bool hasNoneValue = true;
    public string nom = "";

    public StringOption(LevelableType lTypeX, string newNom, string initialChoice = "", bool hasNONEValue = false)
    {
        nom = newNom;
        // Replaces the field's true default; the constructor argument defaults to false.
        hasNoneValue = hasNONEValue;

        initialValue = initialChoice;
        currentValue = initialChoice;

        // Any other level type leaves the option out of both lists.
        if (lTypeX == LevelableType.game)
        {
            listeGame.AddMany(this);
        }
        if (lTypeX == LevelableType.settings)
        {
            listeSettings.AddMany(this);
        }
    }
    public void ResetValue()
    {
        currentValue = initialValue;
    }
    public string ToValue()
    {
        // With hasNoneValue set, the result is always an empty string, whatever currentValue
        // holds.
        if (hasNoneValue)
        {
            return "";
        }
        return currentValue;
    }
    /// <summary>
    /// Only the constructor adds to these lists, so each new instance adds one more entry.
    /// </summary>
    public static List<StringOption> listeGame = new List<StringOption>();
    public static List<StringOption> listeSettings = new List<StringOption>();
}
