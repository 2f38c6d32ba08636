/*
 * A central notification that also fills a mini portrait with the given character, using no phone
 * and no costume.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.UI
{
	public class CentralNotifierMiniPortrait : CentralNotifier
	{
		
		public void Show(string titleTxt, string secondaryTxt, CharacterBase portraitChara)
		{
			base.Show(titleTxt, secondaryTxt);
			this.miniPortrait.Setup(portraitChara, PhoneBase.none, CostumeType.NONE);
		}

		
		public MiniPortrait miniPortrait;
	}
}
