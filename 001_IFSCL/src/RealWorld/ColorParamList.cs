/*
 * Keeps the game's shared palette in one ScriptableObject asset. Most fields are plain Color and
 * Color32 values grouped by the screen or feature noted above them. A few TMP_ColorGradient,
 * Sprite and prefab references sit beside them, along with ColorKit bundles for UI themes.
 * PRE_LOAD loads the asset from Resources into the static instance, so any code reading colors
 * through instance needs PRE_LOAD to have run first. GetUiMeterActiveColor maps a meter attribute
 * to its gauge color. The values themselves come from the inspector; the code here only reads
 * them.
 */
using LanvoVo;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// CreateAssetMenu adds Evdevo/Color Set to the editor's Create menu; PRE_LOAD expects one such
    /// asset named ColorParameterList_DB under a Resources/BDD folder.
    /// </summary>
    [System.Serializable]
    [CreateAssetMenu(fileName = "Color Set", menuName = "Evdevo/Color Set")]
    public class ColorParameterList : ScriptableObject
    {
        /// <summary>
        /// Set only by PRE_LOAD; it is null until PRE_LOAD runs, and stays null if the asset is
        /// missing from Resources.
        /// </summary>
        public static ColorParameterList instance;

        //VMAP
        [ColorUsage(false, true)]
        public Color vmapWorldWhite_baseColor;

        //VMAP
        [ColorUsage(false, true)]
        public Color vmapWorldWhite_finalColor;

        //VMAP
        [ColorUsage(false, true)]
        public Color twirlBlue;

        //VMAP
        [ColorUsage(false, true)]
        public Color twirlDefault;

        //VMAP
        public Color32 sectorBgColor;

        //VMAP
        public Color32 reseauBgColor;

        //VMAP
        [ColorUsage(false, true)]
        public Color towerNeutre;

        //VMAP
        [ColorUsage(false, true)]
        public Color towerJeremie;

        //VMAP
        [ColorUsage(false, true)]
        public Color towerXana;

        /// <summary>
        /// ColorUsage(false, true) makes the inspector picker hide alpha and accept HDR intensities
        /// above 1; code can still assign any alpha to the field.
        /// </summary>
        [ColorUsage(false, true)]
        public Color towerHopper;
        [ColorUsage(false, true)]
        public Color towerKo;

        //LGUIDE
        public Color32 LGuideColorRed;

        //LGUIDE
        public Color32 LGuideColorPurple;

        //LGUIDE
        public Color32 LGuideColorYellow;

        //LGUIDE
        public Color32 LGuideColorGreen;

        //LGUIDE
        public Color32 LGuideColorWhite;

        //LGUIDE
        public Color32 LGuideColorOrange;

        //LGUIDE
        public Color32 LGuideColorBlue;

        //LGUIDE
        public Color32 LGuideColorGrey;

        //LGUIDE
        public Color32 LGuideColorNotAnalyzed;

        //LGUIDE
        public Color32 miniCardTextColor;

        //LGUIDE
        public Color32 miniCardTextColorNotAnalyzed;

        //MONOSCAN
        public Color monoscanTower_red;

        //MONOSCAN
        public Color monoscanTower_green;

        //MONOSCAN
        public Color monoscanTower_blue;

        //MONOSCAN
        public Color monoscanTower_white;

        //MONOSCAN
        public Color monoscanDot_LightGreen;

        //MONOSCAN
        public Color monoscanDot_DarkGreen;

        //MONOSCAN
        public Color monoscanDot_White;

        //MONOSCAN
        public Color monoscanDot_Red;

        //MONOSCAN
        public Color monoscanDot_Blue;

        //MONOSCAN
        public Color monoscanDot_GreenJeremy;

        //MONOSCAN
        public Color monoscanDot_Grey;

        //MONOSCAN
        [ColorUsage(false, true)]
        public Color towerSuperSNeutre_HDR;

        //MONOSCAN
        [ColorUsage(false, true)]
        public Color towerSuperSJeremie_HDR;

        //MONOSCAN
        [ColorUsage(false, true)]
        public Color towerSuperSXana_HDR;

        //MONOSCAN
        [ColorUsage(false, true)]
        public Color towerSuperSHopper_HDR;
        [ColorUsage(false, true)]
        public Color towerSuperSKo_HDR;

        //MONOSCAN
        [ColorUsage(false, true)]
        public Color towerNeutreUHD_HDR;

        //MONOSCAN
        [ColorUsage(false, true)]
        public Color towerJeremieUHD_HDR;

        //MONOSCAN
        [ColorUsage(false, true)]
        public Color towerXanaUHD_HDR;

        [ColorUsage(false, true)]
        public Color towerHopperUHD_HDR;

        //MONOSCAN
        public Color32 towerSuperSNeutre_Fresnel;

        //MONOSCAN
        public Color32 towerSuperSJeremie_Fresnel;

        //MONOSCAN
        public Color32 towerSuperSXana_Fresnel;

        /// <summary>
        /// Color32 stores each channel as a byte from 0 to 255, so these fields cannot hold HDR
        /// intensities, unlike the float Color fields marked with ColorUsage.
        /// </summary>
        public Color32 towerSuperSHopper_Fresnel;
        public Color32 towerSuperSKo_Fresnel;

        //ACCOUNT
        public Color32 accTextGreen;

        //ACCOUNT
        public Color32 accTextRed;

        //ACCOUNT
        public Color32 accTextColor;

        //ACCOUNT
        public Color32 accTextColorPhone;

        //PROFIL - CENTRE LOGISTIQUE
        public Color32 accTextColorCL;

        //PHONE
        public Color32 portraitPhoneOrange;

        //PHONE
        public Color32 portraitPhoneGreen;

        //PHONE
        public Color32 portraitPhoneBlue;

        //PHONE
        public Color32 portraitPhoneGrey;

        //MISSION
        public Color objectiveOutlineEnter;

        //MISSION
        public Color objectiveOutlineDefault;

        //MISSION TIMER
        public Color32 bgTimer_red;

        //MISSION TIMER
        public Color32 bgTimer_orange;

        //MISSION TIMER
        public Color32 bgTimer_green;

        //MISSION TIMER
        public Color32 bgTimer_grey;

        //MISSION TIMER
        public Color32 bgTimer_purple;

        //MISSION TIMER
        public Color32 bgTimer_yellow;

        //MISSION REPLIKA
        public Color replikaGuideSpriteRed;

        //MISSION REPLIKA
        public Color replikaGuideSpriteYellow;

        //MISSION REPLIKA
        public Color replikaGuideSpriteGreen;

        //MISSION REPLIKA
        public Color replikaGuideSpritePurple;

        //MISSION TRANSLATION
        public Color translationBackgroundColor;

        //COMMANDTEXT
        public Color tepCost;

        public Color apCost;

        public Color callActionBtn_greyTXT;

        public Color callActionBtn_blueTXT;

        public Color replikaDestinationBlue;

        public Color replikaDestinationDarkRed;

        //BtnTransition
        public Color32 btnTransBase;

        //BtnTransition
        public Color32 btnTransTransf;

        //BtnTransition
        public Color32 btnTransScann;

        //BtnTransition
        public Color32 btnTransHealthScan;

        //COMBINEFORM
        public Color32 combineBlockGreen;

        //COMBINEFORM
        public Color32 combineBlockOrange;

        //COMBINEFORM
        public Color32 combineBlockWhite;

        //COMBINEFORM
        public Color32 combineBlockGrey;

        //Window
        public Color32 windowBorder;

        //Window
        public Color32 chapterTitleColor;

        //Window
        public Color32 windowBorderHighlighted;

        /// <summary>
        /// Each ColorKit groups border, background, text, highlight and enabled/disabled colors for
        /// one theme, so a whole theme is read through a single field.
        /// </summary>
        public ColorKit turquoiseUI;
        public ColorKit blueUI_CH;
        public ColorKit turquoiseUI_CH;

        //menuBlocColor
        public Color32 menuBlocRed;

        public Color32 menuBlocGrey;

        public Color32 menuBlocBlue;

        public Color32 menuBlocItemColorGreen;

        public Color32 menuBlocTextColorBlue;

        public Color32 menuBlocTextColorGrey;

        public Color32 menuBlocTextColorRed;

        public Color32 menuBlocEmptyColor;

        public Color32 menuItemAlpha;

        //Pièce de rechange
        public Color32 agendaUnitSlot_blue;

        public Color32 agendaUnitSlot_brown;
        public Color32 agendaUnitSlot_red;
        public Color32 agendaUnitSlot_redDarker;

        //LOBBY
        public Color32 customGameOptionGroupIcon_orange;

        public Color32 customGameOptionGroupIcon_turquoise;
        public Color32 customGameOptionGroupIcon_purple;

        /// <summary>
        /// TMP_ColorGradient assets give TextMeshPro text four corner colors instead of one flat
        /// color.
        /// </summary>
        public TMP_ColorGradient questionButton_dark;
        public TMP_ColorGradient questionButton_alreadyUsed;
        public TMP_ColorGradient questionButton_light;

        public Color32 dialogInputBase;

        public Color32 dialogInputHL;

        /// <summary>
        /// uiMeterGaugeEmpty is never returned by GetUiMeterActiveColor; that method covers only
        /// the three active gauge colors.
        /// </summary>
        public Color uiMeterGaugeEmpty;

        public Color uiMeterGaugeDiscretion;

        public Color uiMeterGaugeInspiration;

        public Color uiMeterGaugeVitality;

        [ColorUsage(false, true)]
        public Color commandBox_red;

        [ColorUsage(false, true)]
        public Color commandBox_grey;

        public Color32 whiteTransparent;
        public Color32 frontierSkyColor;
        public Color screenFadeDark;

        public TMP_ColorGradient TMP_red;
        public TMP_ColorGradient TMP_light;

        public Color32 remoteStatusLineLight;

        public Color32 remoteStatusLineDark;

        /// <summary>
        /// Sprites and the attack line prefab are referenced here too, so loading this one asset
        /// through Resources also loads them as dependencies.
        /// </summary>
        public Sprite cardThinOutline;

        public Sprite cardThickOutline;

        public Color32 unselectedIconColor;

        public GameObject attackLinePrefab;

        public Color meteorColorPoint;

        [ColorUsage(false, true)]
        public Color vmapTowerOverload;

        //INIT

        public static void PRE_LOAD()
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("PRE_LOAD - Colors");
            }

            // The path is relative to any Resources folder and has no extension; Resources.Load
            // returns null when no asset of this type is found there.
            instance = Resources.Load<ColorParameterList>("BDD/ColorParameterList_DB");

            // A missing asset only logs an error; instance stays null and any later field read
            // through it throws a NullReferenceException.
            if (instance == null)
            {
                Debug.LogError("Color parameters list cannot be found");
            }
        }

        /// <summary>
        /// Discretion, Inspiration and Vitality return their own gauge fields; any other attribute
        /// value falls through to Color.white.
        /// </summary>
        public Color GetUiMeterActiveColor(AttributeType meter) => meter switch
        {
            AttributeType.Discretion => uiMeterGaugeDiscretion,
            AttributeType.Inspiration => uiMeterGaugeInspiration,
            AttributeType.Vitality => uiMeterGaugeVitality,
            _ => Color.white,
        };
    }

    /// <summary>
    /// A plain serializable class rather than a ScriptableObject, so each ColorKit field is stored
    /// inline inside the ColorParameterList asset.
    /// </summary>
    [System.Serializable]
    public class ColorKit
    {
        public Color border;
        public Color bg;
        public Color bg2;
        public Color bg3;
        public Color txt;
        public Color txt2;
        public Color hl;

        public Color cEnabled;
        public Color cDisabled;
        public Color cEnabledBG;
        /// <summary>
        /// FormerlySerializedAs lets Unity load values saved under the earlier name cDdisabledBG
        /// into this field.
        /// </summary>
        [FormerlySerializedAs("cDdisabledBG")]
        public Color cDisabledBG;
    }
}
