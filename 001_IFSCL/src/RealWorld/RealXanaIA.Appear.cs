/*
 * Runs a creature's appearance: it sets the APPEAR action, plays the appear sound, waits one
 * second, then checks the location's config. If a config exists, it applies location-specific
 * effects and moves to SEEK_TO_ATTACK.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.RealWorld
	{
	public partial class RealXanaIA : MonoBehaviour
		{
		/// <summary>
		/// This only runs when started as a coroutine.
		/// </summary>
		private IEnumerator Appear()
			{
			SetCurrentAction(CreatureAction.APPEAR);
			realUnitLink.realGuide.audioSource.PlayOneShot(BanqueSonore.instance.data.electricSphere_appear);
			DebugLogList.LogXanaATK("wait appear");
			yield return new WaitForSeconds( 1f );
			// The location is read after the one-second wait. Without a config, the creature stays
			// in APPEAR and never starts seeking.
			if ( LocConfig.Get( realUnitLink.GetLocation(), true ) != null )
				{
				DebugLogList.LogXanaATK("after appear " + realUnitLink.GetLocation() );
				// A configured location with no case here gets no effects but still switches to
				// SEEK_TO_ATTACK.
				switch ( realUnitLink.GetLocation() )
					{
					case LocationProperty.TRAINSTATION : 
						RealWorldStage.instance.SpawnXanafiedVFX_onCommandBox();
						break;
				
					case LocationProperty.LABROOM:
						RealWorldStage.instance.SpawnXanafiedVFX_onCommandBox();
						LabLocManager.instance.ElectrifyHatch(true);
						LabLocManager.instance.ElectrifyLadder(true);
						break;
				
					case LocationProperty.COMMAND:
						RealWorldStage.instance.SpawnXanafiedVFX_onCommandBox();
						LabLocManager.instance.ElectrifyLadder(true);
						break;

					case LocationProperty.LCOPOS1:
						RealWorldStage.instance.SpawnXanafiedVFX_onCommandBox();
						break;
					}
				SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
				}
			else
				{
				Debug.LogError("realXanaAI chara appeared in unreal location: " + realUnitLink.GetLocation() + ", cannot work");
				}
				
			}
		}
	}
