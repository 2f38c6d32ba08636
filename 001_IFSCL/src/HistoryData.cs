/*
 * Names a history entry and picks a random palette index of 0, 1 or 2.
 */
using System;

public class HistoryData
{
    public string nom;
    public int colorPaletteID;

    public HistoryData(string _nom)
    {
        nom = _nom;
        colorPaletteID = UnityEngine.Random.Range(0,3);
    }
}
