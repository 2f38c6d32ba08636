/*
 * Per-clip text settings; color defaults to white, size to 14.
 */
using UnityEngine.Playables;
using UnityEngine;

[System.Serializable]
public class TextSwitcherBehaviour : PlayableBehaviour
{
    public string text;
    public Color color = Color.white;
    public int fontSize = 14;
}
