/*
 * Loads one shared asset of colors, text gradients, outline sprites and a prefab, and exposes it
 * through a static instance so other code can read its fields. PRE_LOAD must run before anything
 * reads instance, because only PRE_LOAD sets it. GetUiMeterActiveColor maps a meter kind to one of
 * the asset's gauge colors, falling back to white. A separate GameObject extension applies one
 * layer to an object and its whole child hierarchy.
 */
using UnityEngine;
using IFSCL.UI;
using IFSCL;

[System.Serializable]
[CreateAssetMenu(fileName = "Color Set", menuName = "Immu/Color Set")]
public class ColorParameterList : ScriptableObject
{
    /// <summary>
    /// Null until PRE_LOAD runs, and still null afterwards if the asset could not be loaded, so
    /// reading any field through it in that state throws a NullReferenceException.
    /// </summary>
    public static ColorParameterList instance;

    /// <summary>
    /// Color32 fields hold byte channels from 0 to 255, while the Color fields further down hold
    /// float channels. Unity converts between the two implicitly when one is assigned to the other.
    /// </summary>
    public Color32 btnTransBase, btnTransTransf, btnTransScann, btnTransHealthScan;
    public Color32 sectorBgColor, reseauBgColor;
    public TMPro.TMP_ColorGradient questionButton_dark, questionButton_alreadyUsed, questionButton_light;
    public Color32 dialogInputBase, dialogInputHL;
    public Color32 chapterTitleColor;

    [Header("Tower vmap ")]
    [ColorUsage(false, true)]
    public Color towerNeutre;
    [ColorUsage(false, true)]
    public Color towerJeremie;
    [ColorUsage(false, true)]
    public Color towerXana;
    [ColorUsage(false, true)]
    public Color towerHopper;
    [ColorUsage(false, true)]
    public Color towerKo;

    [Header("Vmap Reseau")]
    [ColorUsage(false, true)]
    public Color vmapWorldWhite_baseColor;
    [ColorUsage(false, true)]
    public Color vmapWorldWhite_finalColor;
    
    [Header("Lyokoguides")]
    public Color32 LGuideColorRed;
    public Color32 LGuideColorPurple, LGuideColorYellow, LGuideColorGreen, LGuideColorWhite, LGuideColorOrange, LGuideColorBlue, LGuideColorGrey, LGuideColorNotAnalyzed;
    public Color32 miniCardTextColor, miniCardTextColorNotAnalyzed;

    public Color monoscanTower_red, monoscanTower_green, monoscanTower_blue, monoscanTower_white;

    [Header("Tower Superscan")]
    [ColorUsage(false, true)]
    public Color towerSuperSNeutre_HDR;
    [ColorUsage(false, true)]
    public Color towerSuperSJeremie_HDR;
    [ColorUsage(false, true)]
    public Color towerSuperSXana_HDR;
    [ColorUsage(false, true)]
    public Color towerSuperSHopper_HDR;
    [ColorUsage(false, true)]
    public Color towerSuperSKo_HDR;

    [ColorUsage(false, true)]
    public Color towerNeutreUHD_HDR;
    [ColorUsage(false, true)]
    public Color towerJeremieUHD_HDR;
    [ColorUsage(false, true)]
    public Color towerXanaUHD_HDR;
    [ColorUsage(false, true)]
    public Color towerHopperUHD_HDR;

    public Color32 towerSuperSNeutre_Fresnel;
    public Color32 towerSuperSJeremie_Fresnel;
    public Color32 towerSuperSXana_Fresnel;
    public Color32 towerSuperSHopper_Fresnel;
    public Color32 towerSuperSKo_Fresnel;

    public Color32 accTextGreen;
    public Color32 accTextRed;
    public Color32 accTextColor;
    public Color32 accTextColorPhone;

    public Color32 whiteTransparent;

    public Color32 portraitPhoneOrange;
    public Color32 portraitPhoneGreen;
    public Color32 portraitPhoneBlue;
    public Color32 portraitPhoneGrey;

    [Header("UI colors")]
    public Color32 windowBorder;
    public Color32 windowBorderHighlighted;
    public Color32 menuBlocRed, menuBlocGrey, menuBlocBlue, menuBlocItemColorGreen, menuBlocTextColorBlue, menuBlocTextColorGrey, menuBlocTextColorRed;
    public Color32 menuBlocEmptyColor;
    public Color32 menuItemAlpha;
    public Color32 agendaUnitSlot_blue, agendaUnitSlot_brown, agendaUnitSlot_red, agendaUnitSlot_redDarker;
    public Color32 customGameOptionGroupIcon_orange, customGameOptionGroupIcon_turquoise, customGameOptionGroupIcon_purple;

    [Header("Real Objects colors")]
    [ColorUsage(false, true)]
    public Color commandBox_red;
    [ColorUsage(false, true)]
    public Color commandBox_grey;

    [Header("Sky colors")]
    public Color32 frontierSkyColor;
    public Color32 bgTimer_red,bgTimer_orange,bgTimer_green,bgTimer_grey,bgTimer_purple,bgTimer_yellow;

    public TMPro.TMP_ColorGradient TMP_red, TMP_light;
    public Color32 remoteStatusLineLight, remoteStatusLineDark;

    public Sprite cardThinOutline, cardThickOutline;
    public Color32 unselectedIconColor;
    public GameObject attackLinePrefab;
    public Color meteorColorPoint;

    public Color screenFadeDark;

    public Color monoscanDot_LightGreen, monoscanDot_DarkGreen, monoscanDot_White, monoscanDot_Red, monoscanDot_Blue, monoscanDot_GreenJeremy, monoscanDot_Grey;
    
    [ColorUsage(false, true)]
    public Color twirlBlue;
    [ColorUsage(false, true)]
    public Color twirlDefault;

    public Color replikaGuideSpriteRed;
    public Color replikaGuideSpriteYellow;
    public Color replikaGuideSpriteGreen;
    public Color replikaGuideSpritePurple;

    public Color translationBackgroundColor;

    public Color tepCost;

    public Color apCost;

    // For call action button colors
    public Color callActionBtn_greyTXT;

    public Color callActionBtn_blueTXT;

    public Color replikaDestinationBlue;
    public Color replikaDestinationDarkRed;

    public Color uiMeterGaugeDisabled;
    public Color uiMeterGaugeDiscretion;
    public Color uiMeterGaugeInspiration;
    public Color uiMeterGaugeVitality;

    public static void PRE_LOAD()
    {
        // The log line is written only when running inside the editor with the debug flag on.
        // Outside the editor, loading proceeds without logging.
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("PRE_LOAD - Colors"); }
        // Resources.Load takes a path relative to a Resources folder, without a file extension. It
        // returns null if nothing is found there or if the asset found is not a
        // ColorParameterList.
        instance = Resources.Load<ColorParameterList>("BDD/ColorParameterList_DB");

        // A missing asset is only reported as an error, not thrown, so startup continues with
        // instance left null.
        if (instance == null)
        {
            Debug.LogError("Color parameters list cannot be found");
        }
    }

    /// <summary>
    /// This is an instance method, so it is reached through the loaded asset rather than
    /// statically. Discretion, Inspiration and Vitality each return their gauge field. Any other
    /// meter value returns Color.white, and so does a value outside the enum's named members.
    /// </summary>
    public Color GetUiMeterActiveColor(UiMeterType meter)
    {
        switch (meter)
        {
            case UiMeterType.Discretion:
                return this.uiMeterGaugeDiscretion;

            case UiMeterType.Inspiration:
                return this.uiMeterGaugeInspiration;

            case UiMeterType.Vitality:
                return this.uiMeterGaugeVitality;

            default:
                return Color.white;
        }
    }

}

public static class GameObjectExtension {
    /// <summary>
    /// Sets the layer recursively.
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="layer">Layer.</param>
    public static void SetLayerRecursively(this GameObject obj, int layer) {
        // The root's layer is set before its children are visited, so the walk is depth-first
        // pre-order. For a root with child A and grandchild B, the order is root, A, then B.
        // Enumerating a Transform yields only its direct children, inactive ones included, so the
        // recursion is what reaches every deeper level. Unity accepts layers from 0 to 31 and
        // reports an error for any other value.
        obj.layer = layer;

        foreach(Transform child in obj.transform) {
            child.gameObject.SetLayerRecursively(layer);
        }
    }
}
