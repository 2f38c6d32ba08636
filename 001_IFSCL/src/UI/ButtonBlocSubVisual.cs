/*
 * Turns four biome images on a button on or off according to the startup option for each Lyoko
 * sector. It greys or restores all listed images through their material's _Saturation value.
 */
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class ButtonBlocSubVisual : MonoBehaviour
	{
		public void SetSubVisuals(GameOptionName[] options)
		{
			this.subVisual_desert.gameObject.SetActive(LevelableOption.GetOp(GameOptionName.lyokoDesertOnStartup).ToBool());
			this.subVisual_ice.gameObject.SetActive(LevelableOption.GetOp(GameOptionName.lyokoIceOnStartup).ToBool());
			this.subVisual_mountain.gameObject.SetActive(LevelableOption.GetOp(GameOptionName.lyokoMountainOnStartup).ToBool());
			this.subVisual_forest.gameObject.SetActive(LevelableOption.GetOp(GameOptionName.lyokoForestOnStartup).ToBool());
		}

		
		public void Hide()
		{
			foreach (Image image in this.subVisuals)
			{
				image.gameObject.SetActive(false);
			}
		}

		
		public void SetGrey()
		{
			foreach (Image image in this.subVisuals)
			{
				// A saturation of 0 renders the images grey; SetNormal puts it back to 1.
				image.material.SetFloat("_Saturation", 0f);
			}
		}

		
		public void SetNormal()
		{
			foreach (Image image in this.subVisuals)
			{
				image.material.SetFloat("_Saturation", 1f);
			}
		}

		
		public Image subVisual_desert;

		
		public Image subVisual_ice;

		
		public Image subVisual_mountain;

		
		public Image subVisual_forest;

		
		/// <summary>
		/// This is the list that Hide, SetGrey and SetNormal walk. The four named images are
		/// reached only if they are also listed here.
		/// </summary>
		public Image[] subVisuals;
	}
}
