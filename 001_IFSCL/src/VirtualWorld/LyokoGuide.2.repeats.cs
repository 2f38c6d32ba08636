using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.UI;
using Pathfinding.RVO;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
	{
		/// <summary>
		/// Excetion propre à la logique carthages et uniquement du côté vmap
		/// </summary>
		public void LostYouVitality(bool direct = false)
		{
			Debug.Log ("vitality lost" + TerritoireCarthage.carthageInterfaceUser.nom);
			// Only the current Carthage interface user reacts. Any other unit returns here.
			if (TerritoireCarthage.carthageInterfaceUser != this) {
				return;
			}

			VarG.carthageParam.RazPartiel ();
			Debug.Log ("Behaviors.UpdateInMilliseconds");
			lgTransition = LgTransitions.lostYouVitality;

			// A direct call jumps to the dome bridge at once. Otherwise, Reculer_interfaceEnd runs
			// when the move finishes.
			if (direct == true) {
				transform.localPosition = VarG.carthageParam.domeBridge.transform.localPosition;
				Reculer_interfaceEnd ();
			} else {
				transform.DOLocalMove (VarG.carthageParam.domeBridge.transform.localPosition, 1248f).OnComplete (Reculer_interfaceEnd);
			}
		}

    }
}
