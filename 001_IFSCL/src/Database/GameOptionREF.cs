/*
 * Defines the 0–4 option levels and the catalogue entry for one game option: its level range,
 * default, display flags, dependency, group and per-level preview texts. Static lookups search
 * GameOptionList.listeLoaded, loading it on first use, either by enum or by a name string compared
 * without case. A miss returns null. The group icon colour comes from the shared
 * ColorParameterList palette.
 */
using UnityEngine;
using System.Linq;
using LanvoVo;
using IFSCL.RealWorld;
using System;
namespace IFSCL.Database{
	public enum IntConfig : int{
		_0=0,
		_1=1,
		_2=2,
		_3=3,
		_4=4
	}
	
	public abstract class IntConfigTools{
		/// <summary>
		/// Maps each level to its integer; _0 and any value outside _1 to _4 yield 0.
		/// </summary>
		public static int GetVal(IntConfig _cf){
			switch (_cf) {
				default: 
					return 0;
				case IntConfig._1:
					return 1;
				case IntConfig._2:
					return 2;
				case IntConfig._3:
					return 3;
				case IntConfig._4:
					return 4;
			}
		}
	}

	[Serializable]
	public class GameOptionREF {
		[SerializeField] public GameOptionName nom;
		[SerializeField] public IntConfig max=IntConfig._1;
		[SerializeField] public IntConfig min=IntConfig._0;
		[SerializeField] public IntConfig def=IntConfig._0;
		[SerializeField] public bool grad=true;
		[SerializeField] public bool femFR=false;
		[SerializeField] public bool future = false;
		[SerializeField] public bool picVar=false;
		[SerializeField] public GameOptionName dependency=GameOptionName.none;
		[SerializeField] public GameOptionGroup group = 0;
		public void Setup(GameOptionName _nom){
			nom=_nom;
		}

		/// <summary>
		/// Static, so this preview setting is shared by every option rather than stored per entry.
		/// </summary>
		public static bool previewTextDisplayed=true;
		public string previewText_0="";
		public string previewText_1="";
		public string previewText_2="";
		public string previewText_3="";
		public string previewText_4="";
		/// <summary>
		/// Ids 1 to 4 pick the matching text; 0 and any other id, such as 7 or -1, fall back to
		/// previewText_0.
		/// </summary>
		public string GetPrevTextByID(int a) {
			switch (a){
				default:
					return this.previewText_0;
				case 1:
					return this.previewText_1;
				case 2:
					return this.previewText_2;
				case 3:
					return this.previewText_3;
				case 4:
					return this.previewText_4;
			}
		}
		public Color GetGUIColor(IntConfig _it){
			if(def==_it)return Color.cyan;
			return Color.white;
		}
		public bool GetNone() {
			return min==IntConfig._0;
		}
		/// <summary>
		/// Clamps def into [min, max] by the enum's integer values. For example, min _1, max _3 and
		/// def _4 gives _3. If min exceeds max, def ends at min because that check runs last.
		/// </summary>
		public void ResetDef() {
			if(this.def>this.max)this.def=this.max;
			if(this.def<this.min)this.def=this.min;
		}
		public static GameOptionREF GetByEnum(GameOptionName _refName){
			if(GameOptionList.listeLoaded==null)GameOptionList.PRE_LOAD();
			if(GameOptionList.listeLoaded!=null){
				foreach(var _gb in GameOptionList.listeLoaded.content){
					if(_gb.nom==_refName){
						return _gb;
					}
				}
			}
			Debug.LogError("cannot find REF "+_refName.ToString());
			return null;
		}
		public static GameOptionREF GetOptionRef(string _refName,bool canBeNull=false){
			if(GameOptionList.listeLoaded==null)GameOptionList.PRE_LOAD();
			if(GameOptionList.listeLoaded!=null){
				// Compares lower-cased enum names, so "Foo" and "foo" both match; the first match
				// is returned.
				foreach(var _gb in GameOptionList.listeLoaded.content.Where(_gb => _gb.nom.ToString().ToLower()==_refName.ToLower())){
					return _gb;
				}
			}
			// canBeNull only silences the log; the result is null either way.
			if(!canBeNull)Debug.LogError("cannot find REF "+_refName);
			return null;
		}
		#region functions
		public Color GetGroupIconColor() {
			switch (this.group) {
				default:
					return Color.white;
				case GameOptionGroup.gmapAtk:
					return ColorParameterList.instance.customGameOptionGroupIcon_orange;
				case GameOptionGroup.labAtk:
					return ColorParameterList.instance.customGameOptionGroupIcon_turquoise;
				case GameOptionGroup.labAtkWIP:
					return ColorParameterList.instance.customGameOptionGroupIcon_purple;
			}
		}
		public bool GetGroupIconEnabling() {
			// Group 0 hides the icon; any other group shows it, even one that the colour switch
			// maps to white.
			if(this.group==0)return false;
			return true;
		}
		#endregion
	}
}
