/*
 * Shows a book icon sprite chosen by an enum value. The sprite is found by matching its name to
 * the enum member name in GameSceneData.instance.bookIcons, and the scene data is loaded outside
 * play mode when no instance exists. OnValidate names the object after the icon and, when present,
 * the linked page text.
 */
using UnityEngine;
using TMPro;

public class SetIconInBook : MonoBehaviour
{
    public enum BookIcon
    {
        none,
        losangeYellow,
        crossRed,
        squareBlue,
        triangleYellow,
        circlePink,
        doubleBarOrange,
        triangleRed,
        crossSquishRed,
        starGreen,
        tPink
    }
    public BookIcon bookIcon;

    public SpriteRenderer spriteR;

    [Header("Optional")]
    public TextMeshPro linkedPageTxt;
    public void DoUpdateIcon()
    {
        if (IFSCL.GameSceneData.instance == null)
        {
            IFSCL.GameSceneData.PRE_LOAD_NonPlaying();
        }

        foreach (Sprite sp in IFSCL.GameSceneData.instance.bookIcons)
        {
            // Sprite names must match enum member names exactly, for example "crossRed". With no
            // match, the current sprite stays in place.
            if (sp.name == bookIcon.ToString())
            {
                spriteR.sprite = sp;
                return;
            }
        }
    }

    public void OnValidate()
    {
        // Texts whose names contain "place" or "code" are left alone. Otherwise, bookIcon
        // starGreen with text "12" names the object "starGreen_12". The text object is renamed
        // "linkedTxt", which contains neither word, so the rename happens again on every
        // validation.
        if(linkedPageTxt != null && !linkedPageTxt.name.Contains("place") 
            && !linkedPageTxt.name.Contains("code"))
        {
            gameObject.name = bookIcon.ToString() + "_" + linkedPageTxt.text;
            linkedPageTxt.name = "linkedTxt";
        }
        else
        {
            gameObject.name = bookIcon.ToString();
        }
    }
}
