/*
 * Holds one option name with a chosen level from 0 to 4, which the Choose_ methods set. The GUI
 * colour highlights the level in use, and the display name is translated from the option's enum
 * name.
 */
using UnityEngine;
using IFSCL.Save;
using IFSCL.UI;
using LanvoVo;
using System;

namespace IFSCL.Database{
	[Serializable]
    public class GameOptionConfigObject
    {
		public GameOptionName nom;
		/// <summary>
		/// Hidden from the inspector, so it changes only through the Choose_ methods or code.
		/// </summary>
		[SerializeField,HideInInspector] public IntConfig val=IntConfig._0;

		[SerializeField] public void Choose_0(){
			val=IntConfig._0;
		}
		[SerializeField] public void Choose_1(){
			val=IntConfig._1;
		}
		[SerializeField] public void Choose_2(){
			val=IntConfig._2;
		}
		[SerializeField] public void Choose_3(){
			val=IntConfig._3;
		}
		[SerializeField] public void Choose_4(){
			val=IntConfig._4;
		}
		public Color GetGUIColor(IntConfig _it){
			if(val==_it)return Color.cyan;
			return Color.grey;
		}

		public void Setup(GameOptionName _nom){
			nom=_nom;
		}
		public string GetCurrentValueName() {
			return MSG.GetWord(nom.ToString());
		}
	}
}
