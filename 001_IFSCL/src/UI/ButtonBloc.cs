/*
 * Sets up one menu tile for a levelable game option, with an icon, a level gauge, a label, a group
 * icon and an incompatibility outline. InitFirst names and numbers each tile from a shared static
 * counter, which ResetIDB sets back to zero. AfterSetContent then sets the icon, the text and
 * colours, the gauge and the group icon, in that order, from the option word and its current and
 * maximum values. An empty option word gives a blank tile in the empty colour with no icon and no
 * description.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class ButtonBloc : MenuButton
	{
		/// <summary>
		/// Shared by every tile: each InitFirst takes the current value as its name suffix and id,
		/// then advances it.
		/// </summary>
		public static int idb;

		public Image visual;

		public Image level;

		public Button btt;

		public TextMeshProUGUI TXT;

		/// <summary>
		/// Per-tile copy of the icon material, made on first use in SetupTextAndColor, so changing
		/// its _Saturation only affects this tile.
		/// </summary>
		[SerializeField]
		private Material mat;

		public Image groupIcon;

		public Image mask;

		public GameObject incompatibilityOutline;

		/// <summary>
		/// Picks the gauge sprite by maxValue: 1 uses the on/off set, 2 and 3 their own sets, and
		/// any other value the level4 set. Without gradation a "b" is added, so maxValue 3,
		/// currentValue 2 and hasGradation false gives "blocMenu_level3b_2".
		/// </summary>
		private void SetupSprite(LevelableOption original_Level, bool hasGradation)
		{
			this.level.enabled = (original_Level != null);
			if (original_Level == null)
			{
				return;
			}
			string str = "";
			if (!hasGradation)
			{
				str = "b";
			}
			if (original_Level.maxValue == 1)
			{
				this.level.sprite = SpriteSheet.GetByName(GameSceneData.instance.blocMenuBase_sp, "blocMenu_levelonoff" + original_Level.currentValue.ToString(), true);
				return;
			}
			if (original_Level.maxValue == 2)
			{
				this.level.sprite = SpriteSheet.GetByName(GameSceneData.instance.blocMenuBase_sp, "blocMenu_level2" + str + "_" + original_Level.currentValue.ToString(), true);
				return;
			}
			if (original_Level.maxValue == 3)
			{
				this.level.sprite = SpriteSheet.GetByName(GameSceneData.instance.blocMenuBase_sp, "blocMenu_level3" + str + "_" + original_Level.currentValue.ToString(), true);
				return;
			}
			this.level.sprite = SpriteSheet.GetByName(GameSceneData.instance.blocMenuBase_sp, "blocMenu_level4" + str + "_" + original_Level.currentValue.ToString(), true);
		}

		/// <summary>
		/// Colours are chosen in this order: no word or no option gives the empty colour; no button
		/// or a non-interactable one gives grey and no saturation; a value of 0 gives red and no
		/// saturation; anything else gives blue and full saturation. The mask always matches the
		/// base colour.
		/// </summary>
		private void SetupTextAndColor(LevelableOption original_Level, bool translateFirstWord, string wordToTranslate)
		{
			if (this.texte && wordToTranslate != "")
			{
				if (translateFirstWord)
				{
					this.texte.text = MSG.GetOptionNames(wordToTranslate).UppercaseFirst();
				}
				else
				{
					this.texte.text = wordToTranslate.UppercaseFirst();
				}
			}
			if (this.mat == null)
			{
				this.mat = UnityEngine.Object.Instantiate<Material>(this.visual.material);
				this.visual.material = this.mat;
			}
			if (wordToTranslate == "" || original_Level == null)
			{
				this.baseCouleur.color = ColorParameterList.instance.menuBlocEmptyColor;
				this.mask.color = this.baseCouleur.color;
				return;
			}
			if (this.bt == null || !this.bt.interactable)
			{
				this.baseCouleur.color = ColorParameterList.instance.menuBlocGrey;
				this.mask.color = this.baseCouleur.color;
				if (this.texte)
				{
					this.texte.color = ColorParameterList.instance.menuBlocTextColorGrey;
				}
				this.mat.SetFloat("_Saturation", 0f);
				return;
			}
			if (original_Level.currentValue == 0)
			{
				this.baseCouleur.color = ColorParameterList.instance.menuBlocRed;
				this.mask.color = this.baseCouleur.color;
				if (this.texte)
				{
					this.texte.color = ColorParameterList.instance.menuBlocTextColorRed;
				}
				this.visual.material.SetFloat("_Saturation", 0f);
				return;
			}
			this.baseCouleur.color = ColorParameterList.instance.menuBlocBlue;
			this.mask.color = this.baseCouleur.color;
			if (this.texte)
			{
				this.texte.color = ColorParameterList.instance.menuBlocTextColorBlue;
			}
			this.visual.material.SetFloat("_Saturation", 1f);
		}

		/// <summary>
		/// A variation of 0 or 1 gives the plain sprite; above 1 the suffix is variation minus one,
		/// so 3 gives "cg_a_2".
		/// </summary>
		private void SetVisualSprite(string a, int variation)
		{
			if (variation > 1)
			{
				this.visual.sprite = GameSceneData.instance.menuIcons_atlas.GetSprite("cg_" + a + "_" + (variation - 1).ToString());
				return;
			}
			this.visual.sprite = GameSceneData.instance.menuIcons_atlas.GetSprite("cg_" + a);
		}

		public ButtonBloc()
		{
		}

		public static void ResetIDB()
		{
			ButtonBloc.idb = 0;
		}

		public override void InitFirst()
		{
			base.name = "bloc" + ButtonBloc.idb.ToString();
			// These inherited fields are set before the base InitFirst runs.
			this.bt = this.btt;
			this.texte = this.TXT;
			base.InitFirst();
			// The id is read before the counter goes up, so the next tile gets the next number.
			this.id = ButtonBloc.idb;
			ButtonBloc.idb++;
		}

		private void SetupVisual(string wordToTranslate, LevelableOption original_Level, bool picVariation)
		{
			// An empty word hides the icon and mask and turns off the description.
			if (wordToTranslate == "")
			{
				this.visual.enabled = false;
				this.mask.enabled = this.visual.enabled;
				this.forceNoDescr = true;
				return;
			}
			this.visual.enabled = true;
			this.mask.enabled = this.visual.enabled;
			this.forceNoDescr = false;
			if (picVariation)
			{
				// When there are no mater codes, teamMissionPos at value 3 uses the sprite for
				// variation 4 ("_3") instead of "_2". Both branches read original_Level, so it
				// must not be null here.
				if (wordToTranslate == "teamMissionPos" && !VarG.carthage.HasMaterCodes() && original_Level.currentValue == 3)
				{
					this.SetVisualSprite(wordToTranslate, 4);
					return;
				}
				this.SetVisualSprite(wordToTranslate, original_Level.currentValue);
				return;
			}
			else
			{
				this.SetVisualSprite(wordToTranslate, 0);
			}
		}

		protected override void AfterSetContent(BtnLineStatus blAction, string wordToTranslate = "", string translatedValue = "", bool translateFirstWord = true, bool hasDescription = false, string replaceDescription = "", LevelableOption original_Level = null, bool picVariation = false, LevelableOption disableIfDisabled = null, bool futureOnly = false, bool hasGradation = true)
		{
			this.SetupVisual(wordToTranslate, original_Level, picVariation);
			this.SetupTextAndColor(original_Level, translateFirstWord, wordToTranslate);
			this.SetupSprite(original_Level, hasGradation);
			this.SetupGroupIcon(wordToTranslate);
			if (this.incompatibilityOutline)
			{
				// The outline is shown only when IncompatibilityCheck returns true for this option
				// word.
				this.incompatibilityOutline.gameObject.SetActive(CustomOptionsComparer.IncompatibilityCheck(wordToTranslate));
			}
		}

		private void SetupGroupIcon(string _wordToTranslate)
		{
			if (!this.groupIcon)
			{
				return;
			}
			// If no option reference is found for the word, the group icon is hidden.
			if (GameOptionREF.GetOptionRef(_wordToTranslate, true) != null)
			{
				this.groupIcon.enabled = GameOptionREF.GetOptionRef(_wordToTranslate, true).GetGroupIconEnabling();
				this.groupIcon.color = GameOptionREF.GetOptionRef(_wordToTranslate, true).GetGroupIconColor();
				return;
			}
			this.groupIcon.enabled = false;
		}
	}
}
