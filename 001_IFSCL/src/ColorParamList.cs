/*
 * Holds the game's shared palette as one ScriptableObject asset: HDR and regular colors, 8-bit
 * Color32 values, TextMeshPro gradients, a few sprites and a prefab. PRE_LOAD loads the asset from
 * Resources and stores it in the static instance, so it must run before anything reads instance.
 * Until then, or when loading fails, instance is null. GetUiMeterActiveColor maps a meter type to
 * one of the gauge fields. ColorKit bundles a set of related UI colors so that one field carries a
 * whole theme.
 */
using System;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL
{
[Serializable]
[CreateAssetMenu(fileName = "Color Set", menuName = "Evdevo/Color Set")]
 public class ColorParameterList : ScriptableObject
 {
     #region  INIT

        /// <summary>
        /// Set only by PRE_LOAD; it is null before PRE_LOAD runs or when the asset cannot be
        /// loaded.
        /// </summary>
        public static ColorParameterList instance;

        /// <summary>
        /// In the editor it first writes a trace when before-scene-load logging is switched on;
        /// builds skip that check and go straight to loading.
        /// </summary>
        public static void PRE_LOAD()
        {
            if(Application.isEditor)
            {
                if(global::DebugLogList.logBeforeSceneLoad)
                {
                    global::DirectEditorLoading.Log("PRE_LOAD - Colors");
                }
            }

            // The path is relative to a Resources folder. The as cast yields null both when
            // nothing is found and when the asset there is another type, so both cases reach the
            // error below.
            instance = Resources.Load("BDD/ColorParameterList_DB") as ColorParameterList;

            if (instance == null)
            {
                // Only logs; nothing is retried and instance stays null.
                Debug.LogError("Color parameters list cannot be found");
            }
        }

        #endregion


        
        //Tower

        #region MonoLyoko

        [ColorUsage(false, true)] public Color vmapWorldWhite_baseColor;

        /// <summary>
        /// ColorUsage(false, true) hides the alpha channel in the inspector picker and allows HDR
        /// intensities above 1, here and on every other field marked the same way.
        /// </summary>
        [ColorUsage(false, true)] public Color vmapWorldWhite_finalColor;

        [ColorUsage(false, true)] public Color twirlBlue;

        [ColorUsage(false, true)] public Color twirlDefault;

        /// <summary>
        /// Color32 stores 8-bit channels from 0 to 255 and Color stores floats. Unity converts
        /// between them implicitly, clamping floats into the 8-bit range.
        /// </summary>
        public Color32 sectorBgColor;

        public Color32 reseauBgColor;
      
      
        
        
        /// <summary>
        /// Five tower colors. The same five suffixes recur in the towerSuperS HDR and Fresnel sets
        /// below, while the UHD set has four, with no Ko entry.
        /// </summary>
        [ColorUsage(false, true)] public Color towerNeutre;

        [ColorUsage(false, true)] public Color towerJeremie;

        [ColorUsage(false, true)] public Color towerXana;

        [ColorUsage(false, true)] public Color towerHopper;

        [ColorUsage(false, true)] public Color towerKo;
        
        
        #endregion

        #region LG
        
        
        

        public Color32 LGuideColorRed;

        public Color32 LGuideColorPurple;

        public Color32 LGuideColorYellow;

        public Color32 LGuideColorGreen;

        public Color32 LGuideColorWhite;

        public Color32 LGuideColorOrange;

        public Color32 LGuideColorBlue;

        public Color32 LGuideColorGrey;

        public Color32 LGuideColorNotAnalyzed;
        
        
        
        public Color32 miniCardTextColor;

        public Color32 miniCardTextColorNotAnalyzed;
        #endregion
        
               
        #region MONOSCAN

        /// <summary>
        /// These fields carry no ColorUsage attribute, so the inspector shows alpha and offers only
        /// ordinary, non-HDR values.
        /// </summary>
        public Color monoscanTower_red;
        
        public Color monoscanTower_green;
        
        public Color monoscanTower_blue;
        
        public Color monoscanTower_white;
        
        
        public Color monoscanDot_LightGreen;
        
        public Color monoscanDot_DarkGreen;
        
        public Color monoscanDot_White;
        
        public Color monoscanDot_Red;

        public Color monoscanDot_Blue;
        
        public Color monoscanDot_GreenJeremy;
        
        public Color monoscanDot_Grey;

        
        
        #endregion
        
        //==================================
        
        
        #region INGAME_REPLIKA

        [ColorUsage(false, true)] public Color towerSuperSNeutre_HDR;

        [ColorUsage(false, true)] public Color towerSuperSJeremie_HDR;

        [ColorUsage(false, true)] public Color towerSuperSXana_HDR;

        [ColorUsage(false, true)] public Color towerSuperSHopper_HDR;

        [ColorUsage(false, true)] public Color towerSuperSKo_HDR;
        
                
        [ColorUsage(false, true)] public Color towerNeutreUHD_HDR;

        [ColorUsage(false, true)] public Color towerJeremieUHD_HDR;

        [ColorUsage(false, true)] public Color towerXanaUHD_HDR;

        [ColorUsage(false, true)] public Color towerHopperUHD_HDR;

        
        /// <summary>
        /// As Color32 values, these Fresnel colors cannot exceed full intensity, unlike the HDR
        /// tower sets above.
        /// </summary>
        public Color32 towerSuperSNeutre_Fresnel;

        public Color32 towerSuperSJeremie_Fresnel;

        public Color32 towerSuperSXana_Fresnel;

        public Color32 towerSuperSHopper_Fresnel;

        public Color32 towerSuperSKo_Fresnel;

        #endregion
        
        
        
        
        

        
        
        public Color32 accTextGreen;
        public Color32 accTextRed;
        public Color32 accTextColor;
        public Color32 accTextColorPhone;
        
        
        
        public Color32 portraitPhoneOrange;
        public Color32 portraitPhoneGreen;
        public Color32 portraitPhoneBlue;
        public Color32 portraitPhoneGrey;
        
        public Color objectiveOutlineEnter;
        public Color objectiveOutlineDefault;
        
        
        

        public Color32 bgTimer_red;
        public Color32 bgTimer_orange;
        public Color32 bgTimer_green;
        public Color32 bgTimer_grey;
        public Color32 bgTimer_purple;
        public Color32 bgTimer_yellow;


            
        public Color replikaGuideSpriteRed;
        public Color replikaGuideSpriteYellow;
        public Color replikaGuideSpriteGreen; 
        public Color replikaGuideSpritePurple;
        public Color translationBackgroundColor;
        
        
        public Color tepCost;
        public Color apCost;


        public Color callActionBtn_greyTXT;
        public Color callActionBtn_blueTXT;

        public Color replikaDestinationBlue;        
        public Color replikaDestinationDarkRed;
        
        public Color32 btnTransBase;
        public Color32 btnTransTransf;
        public Color32 btnTransScann;
        public Color32 btnTransHealthScan;
        public Color32 combineBlockGreen;
        public Color32 combineBlockOrange;
        public Color32 combineBlockWhite;
        public Color32 combineBlockGrey;

        public Color32 windowBorder;
        public Color32 chapterTitleColor;
        public Color32 windowBorderHighlighted;  
        
        /// <summary>
        /// Each ColorKit carries border, background, text, highlight and enabled or disabled
        /// colors, so each of these three fields is a complete UI theme.
        /// </summary>
        public ColorKit turquoiseUI;
        public ColorKit blueUI_CH;
        public ColorKit turquoiseUI_CH;
        
        
      
        
        

        public Color32 menuBlocRed; //menu block rare
        public Color32 menuBlocGrey; //menu items block
        public Color32 menuBlocBlue; //activated block
        
        public Color32 menuBlocItemColorGreen; //activated block
      
        public Color32 menuBlocTextColorBlue;
        public Color32 menuBlocTextColorGrey;
        public Color32 menuBlocTextColorRed;
        public Color32 menuBlocEmptyColor;//block empty
        public Color32 menuItemAlpha; //Menu items block


        
        //####agenda
        public Color32 agendaUnitSlot_blue;
        
        public Color32 agendaUnitSlot_brown;
        
        
        
        public Color32 agendaUnitSlot_red;
        public Color32 agendaUnitSlot_redDarker;
        
        
        
        //Options détails de jeu
        public Color32 customGameOptionGroupIcon_orange;
        
        public Color32 customGameOptionGroupIcon_turquoise;

        public Color32 customGameOptionGroupIcon_purple;
        
        
        
        //textes questions
        public TMP_ColorGradient questionButton_dark;
        public TMP_ColorGradient questionButton_alreadyUsed;
        public TMP_ColorGradient questionButton_light;
        
        public Color32 dialogInputBase;
        public Color32 dialogInputHL;

        public Color uiMeterGaugeEmpty;
        
        public Color uiMeterGaugeDiscretion;

        public Color uiMeterGaugeInspiration;
        
        public Color uiMeterGaugeVitality;

        /// <summary>
        /// An attribute on its own line still applies only to the single field declared right after
        /// it.
        /// </summary>
        [ColorUsage(false, true)]
        public Color commandBox_red;
        
        [ColorUsage(false, true)]
        public Color commandBox_grey;

        public Color32 whiteTransparent;

        //Battle
        public Color32 frontierSkyColor;



        public Color screenFadeDark;
        
        //RED
        public TMP_ColorGradient TMP_red;
        public TMP_ColorGradient TMP_light;

        
        public Color32 remoteStatusLineLight;
        
        public Color32 remoteStatusLineDark;
        
        /// <summary>
        /// Sprites and the prefab further down are not colors but are read through the same
        /// instance as everything else here.
        /// </summary>
        public Sprite cardThinOutline;
        public Sprite cardThickOutline;
	
        public Color32 unselectedIconColor;

        public GameObject attackLinePrefab;

        public Color meteorColorPoint;
        [ColorUsage(false, true)] public Color vmapTowerOverload;
        
        /// <summary>
        /// Discretion, Inspiration and Vitality each get their own gauge color. Any other
        /// UiMeterType value returns Color.white, not uiMeterGaugeEmpty.
        /// </summary>
        public Color GetUiMeterActiveColor(UiMeterType meter)
        {
	        switch (meter)
	        {
		        case UiMeterType.Discretion:
			        return uiMeterGaugeDiscretion;
		        
		        case UiMeterType.Inspiration:
			        return uiMeterGaugeInspiration;
		        
		        case UiMeterType.Vitality:
			        return uiMeterGaugeVitality;
		        
		        default:
			        return Color.white;
	        }
        }
 }


/// <summary>
/// Serialized inline inside whatever holds it, so each field of this type keeps its own set of
/// colors.
/// </summary>
[Serializable]
public class ColorKit
{
	public  Color border;
	public  Color bg;
	public  Color bg2;
	public Color bg3;
	public  Color txt;
	public  Color txt2;
	public  Color hl;

	public Color cEnabled;
	public Color cDisabled;
	
	public Color cEnabledBG;
	/// <summary>
	/// FormerlySerializedAs makes Unity also read data stored under the key cDdisabledBG into this
	/// field, so assets saved with that key keep their value.
	/// </summary>
	[FormerlySerializedAs("cDdisabledBG")] public Color cDisabledBG;
}

}
