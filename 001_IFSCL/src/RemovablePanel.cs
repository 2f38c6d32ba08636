/*
 * Tracks panels the player can take off or put back by swapping a cover object for an uncovered
 * one. It records when each change happened in game time, so a rewind or a save load can restore
 * the state. Each primary panel registers itself in the static liste in Awake. A linked copy, with
 * asLink set, stays out of the list and forwards its clicks to its primary. In play mode a click
 * runs the swap inside a dark fade, while the direct calls from OnFenleren and LoadFromGameSave
 * apply it at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using JetBrains.Annotations;

namespace IFSCL
{
	public class RemovablePanel : MonoBehaviour
	{
		/// <summary>
		/// Holds only primary panels. OnFenleren, LoadFromGameSave and GetByEnm search it, and
		/// RazALL_FromRestart empties it.
		/// </summary>
		public static List<RemovablePanel> liste = new List<RemovablePanel>();
		
		public GameObject coverAsset, removedAsset;
		public string inheritedUUID = "";// populated from InteractiveElement.UUID
		public RemovablePanelType panelType;
		public RemovablePanel asLink;

		public bool panelRemoved;

		public DateTime dateTime_lastStateChange;
		public bool lastWasPanelRemoved;

		public GameObject ratsParticleBurst;

		public float soundDelay = 0.1f;
		
		public void Awake()
		{
			if (asLink == null) // only primer is add to liste, not its linked copy
			{
				coverAsset.SetActive(true);
				removedAsset.SetActive(false);
				ratsParticleBurst.SetActive(false);
				
				liste.Add(this);
				// The UUID of the sibling InteractiveElement is the key that LoadFromGameSave
				// matches saved entries against.
				inheritedUUID = GetComponent<InteractiveElement>().UUID;

				lastWasPanelRemoved = false;
				// Year 999 is earlier than any game time, so a panel that never changed is skipped
				// by OnFenleren.
				dateTime_lastStateChange = new DateTime(999,1,1);
			}
		}

		public static void RazALL_FromRestart()
		{
			liste.Clear();
		}
		
		public void OnClick()
		{
			// A linked copy never toggles itself; the primary's panelRemoved decides whether the
			// panel is added or removed.
			if (asLink != null) 
			{
				asLink.OnClick();
			}
			else
			{
				if(panelRemoved) AddPanel();
				else RemovePanel();
			}
		}
		
		public void OnValidate() {
			// Names the burst object from the part of the panel's name before the first
			// underscore, so "Panel03_Left" gives "Panel03_RatsBurst".
			if (ratsParticleBurst)
				ratsParticleBurst.name = name.Split("_")[0]+"_RatsBurst";
		}
		
		public void RemovePanel(bool direct = false, bool fromRTTP = false) {
			// The swap is wrapped in a delegate so that in play mode it runs as the fade-in
			// callback, once the screen is dark, and otherwise runs straight away.
			UnityAction applyRemoval = delegate {
				if (Application.isPlaying && !direct)
				{
					FadeManager.instance.DoFadeOut (FadeType.Dark, 0.75f);
					// The rat burst is shown and played only while the ratsAttackOccuring story
					// constant is on. Random.Range(0, 2) returns 0 or 1 to pick one of its two
					// sounds.
					ratsParticleBurst.SetActive(StoryConstantREF.GetByEnum (StoryConstantType.ratsAttackOccuring).IsOn ());
					if (StoryConstantREF.GetByEnum (StoryConstantType.ratsAttackOccuring).IsOn ()) 
					{
						ratsParticleBurst.GetComponent<ParticleSystem> ().Play ();
						switch (UnityEngine.Random.Range (0, 2)) {
						case 0:
							BanqueSonore.PlayOneShot_Sfx (BanqueSonore.instance.data.ratsBurstA);
							break;	
						case 1:
							BanqueSonore.PlayOneShot_Sfx (BanqueSonore.instance.data.ratsBurstB);
							break;
						default:
							break;
						}
					}
				}

				coverAsset.SetActive(false);
				removedAsset.SetActive(true);
				
				// Stores the game time of this change so OnFenleren can undo it if time is rewound to
				// an earlier point.
				if (!panelRemoved) panelRemoved = true;
				dateTime_lastStateChange = TimeManager.ABSTRACT_TIME.dateTime;
				// Inverted flag: false marks a removal and true marks an addition. OnFenleren depends
				// on this meaning.
				lastWasPanelRemoved = false;
			};

			// Edit mode and direct calls skip the sound and the fades, and the delegate runs
			// synchronously before RemovePanel returns.
			if (Application.isPlaying && !direct)
			{
				GetComponent<InteractiveElement>().PlayItemOpenSound (InteractiveEventType.none, soundDelay);
				FadeManager.instance.DoFadeIn (FadeType.Dark, 0.5f, applyRemoval);
				return;
			}

			applyRemoval();
		}


		public void AddPanel(bool direct = false, bool fromRTTP = false) {
			UnityAction applyAddition = delegate {
				if (Application.isPlaying && !direct)
				{
					// Putting a panel back also makes the player leave the FPS zone before the
					// screen fades back.
					RealPlayer.instance.LeaveFpsZone (true);
					FadeManager.instance.DoFadeOut (FadeType.Dark, 0.75f);
				}

				coverAsset.SetActive(true);
				removedAsset.SetActive(false);
				
				if (panelRemoved) panelRemoved = false;
				dateTime_lastStateChange = TimeManager.ABSTRACT_TIME.dateTime;
				lastWasPanelRemoved = true;
			};

			if (Application.isPlaying && !direct)
			{
				GetComponent<InteractiveElement>().PlayItemCloseSound (soundDelay);
				FadeManager.instance.DoFadeIn (FadeType.Dark, 0.5f, applyAddition);
				return;
			}

			applyAddition();
		}

		
		#region Rollback game save
		public static void OnFenleren()
		{
			// Selects panels whose last change is later than the current game time, which are
			// changes made after the point time was rewound to. The direct undo calls stamp the
			// current time again, so an undone panel no longer matches on a later rewind to the
			// same point.
			foreach (RemovablePanel rp in liste.Where(p => p.dateTime_lastStateChange > TimeManager.ABSTRACT_TIME.dateTime))
			{
				if(rp.lastWasPanelRemoved) // AddPanel() was lastly called at a state where the time rvlped shift date > previous date
				{
					// rollback by removing it again
					Debug.Log("panel "+rp.gameObject.name+ " was added after "+TimeManager.ABSTRACT_TIME.dateTime.ToString("MM/dd/yyyy HH:mm")+ " so we rollback by removing it again");
					rp.RemovePanel(true, true);
				}
				else
				{
					// rollback by adding it again
					Debug.Log("panel "+rp.gameObject.name+" was removed after "+TimeManager.ABSTRACT_TIME.dateTime.ToString("MM/dd/yyyy HH:mm")+ " so we rollback by adding it again");
					rp.AddPanel(true, true);
				}
			}
		}

		
		[UsedImplicitly]
		public void PrintSavedDate()
		{
			Debug.Log (dateTime_lastStateChange.ToString("MM/dd/yyyy HH:mm"));
		}

		[UsedImplicitly]
		public void PrintCurrentDate()
		{
			Debug.Log (TimeManager.ABSTRACT_TIME.dateTime.ToString("MM/dd/yyyy HH:mm"));
		}

		[UsedImplicitly]
		public void IsSavedDateHigherThanCurrentDate()
		{
			Debug.Log(dateTime_lastStateChange > TimeManager.ABSTRACT_TIME.dateTime);
		}

		
		#endregion

		/// <summary>
		/// For each saved entry, every listed panel with the same UUID is updated only when its
		/// removed state differs from the saved one. The add or remove call runs first, because it
		/// stamps the current time, and the saved flag and timestamp are then copied over it. When
		/// the states already match, the panel keeps its own flag and timestamp.
		/// </summary>
		public static void LoadFromGameSave(RemovablePanelSubData[] removablePanelsSubDataList) {
			Debug.Log("LoadFromGameSave Removable Panel to apply on listeCount "+liste.Count);
			foreach (RemovablePanelSubData removablePanelSubData in removablePanelsSubDataList)
			{
				foreach (RemovablePanel removablePanel in liste)
				{
					if (removablePanel.inheritedUUID == removablePanelSubData.UUID && removablePanelSubData.panelRemoved != removablePanel.panelRemoved) // if data found and one changed
					{
						if(!removablePanelSubData.panelRemoved)removablePanel.AddPanel(true);
						else removablePanel.RemovePanel(true);

						removablePanel.lastWasPanelRemoved = removablePanelSubData.lastWasPanelRemoved;
						removablePanel.dateTime_lastStateChange = removablePanelSubData.dateTime_lastStateChange;
					}
				}
			}
			
		}

		/// <summary>
		/// Returns the first listed panel of the given type, or null when none matches. Linked
		/// copies are never returned, because they are not in liste.
		/// </summary>
		public static RemovablePanel GetByEnm(RemovablePanelType removablePanelType)
		{
			foreach (var removablePanel in liste.Where(removablePanel => removablePanel.panelType == removablePanelType))
			{
				return removablePanel;
			}
			return null;
		}
	}
}
