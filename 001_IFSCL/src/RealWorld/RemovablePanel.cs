/*
 * Handles a wall panel the player can take off or put back. Only panels without asLink act by
 * themselves. Each one joins the static liste, takes its InteractiveElement's UUID and registers a
 * rewindable int state, 1 for removed and 0 for in place, with ApplyRewind as the callback. Linked
 * panels just forward clicks to their target. In play, each change fades to dark and swaps the
 * cover and removed objects inside the fade callback before recording the new state. Direct calls
 * swap at once, and save loading and rewind use that path with fromRTTP so nothing is recorded.
 */
using System;
using System.Collections.Generic;
using IFSCL.Save;
using IFSCL.UI;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public class RemovablePanel : MonoBehaviour
    {
        public GameObject coverAsset;
        public GameObject removedAsset;

        /// <summary>
        /// Holds only non-linked panels. LoadFromGameSave and GetByEnm search it, and
        /// RazALL_FromRestart clears it.
        /// </summary>
        public static List<RemovablePanel> liste = new();

        public RemovablePanelType panelType;

        /// <summary>
        /// When set, clicks are forwarded to this panel, and Awake skips registration, so
        /// rewindState stays null.
        /// </summary>
        public RemovablePanel asLink;

        /// <summary>
        /// Key shared with the save data and the rewind system, copied from the InteractiveElement
        /// in Awake.
        /// </summary>
        public string inheritedUUID = "";

        public bool panelRemoved;

        public float soundDelay = 0.1f;

        /// <summary>
        /// Null for linked panels, which makes RecordStateChange do nothing and the rewind getters
        /// fall back.
        /// </summary>
        private RewindableState rewindState;

        public GameObject ratsParticleBurst;

        public void Awake()
        {
            if (asLink == null)
            {
                // The visuals always start with the cover on, while the rewind state is registered
                // with whatever panelRemoved holds at this point.
                coverAsset.SetActive(true);
                removedAsset.SetActive(false);
                ratsParticleBurst.SetActive(false);
                liste.Add(this);
                inheritedUUID = GetComponent<InteractiveElement>().UUID;
                
                // Register with the unified rewind system
                rewindState = RewindableState.GetOrRegister(inheritedUUID, panelRemoved ? 1 : 0, ApplyRewind);
            }
        }

        public static void RazALL_FromRestart()
        {
            liste.Clear();
        }

        public void OnClick()
        {
            if (asLink != null)
            {
                asLink.OnClick();
                return;
            }
            // Each click toggles the state: a removed panel is put back, and a panel in place is
            // removed.
            if (panelRemoved)
            {
                AddPanel();
            }
            else
            {
                RemovePanel();
            }
        }

        public void OnValidate()
        {
            if (ratsParticleBurst)
            {
                // Names the burst after the part of the panel name before the first underscore:
                // "Vent_03" gives "Vent_RatsBurst", and a name without an underscore is used
                // whole.
                ratsParticleBurst.name = name.Split("_")[0] + "_RatsBurst";
            }
        }

        public void RemovePanel(bool direct = false, bool fromRTTP = false)
        {
            // Outside play mode, or when direct is true, the swap happens at once below without
            // sound or fade.
            if (Application.isPlaying && !direct)
            {
                GetComponent<InteractiveElement>().PlayItemOpenSound(Database.InteractiveEventType.none, soundDelay);
                // The swap waits for the fade-in callback, so it happens while the screen is dark.
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0.5f, delegate
                {
                    if (Application.isPlaying && !direct)
                    {
                        FadeManager.instance.DoFadeOut(FadeType.Dark, 0.75f);
                        // The burst object is active only while the rats-attack story constant is
                        // on. Random.Range(0, 2) then returns 0 or 1, which picks one of two burst
                        // sounds.
                        ratsParticleBurst.SetActive(StoryConstantREF.GetByEnum(StoryConstantType.ratsAttackOccuring).IsOn());
                        if (StoryConstantREF.GetByEnum(StoryConstantType.ratsAttackOccuring).IsOn())
                        {
                            ratsParticleBurst.GetComponent<ParticleSystem>().Play();
                            switch (UnityEngine.Random.Range(0, 2))
                            {
                                case 0:
                                    BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.ratsBurstA, 0.0f);
                                    break;
                                case 1:
                                    BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.ratsBurstB, 0.0f);
                                    break;
                            }
                        }
                    }
                    coverAsset.SetActive(false);
                    removedAsset.SetActive(true);
                    panelRemoved = true;
                    // Recorded after panelRemoved changes, so the rewind state receives the new
                    // value.
                    RecordStateChange(fromRTTP);
                });
                return;
            }
            {
                coverAsset.SetActive(false);
                removedAsset.SetActive(true);
                panelRemoved = true;
                RecordStateChange(fromRTTP);
            }
        }

        public void AddPanel(bool direct = false, bool fromRTTP = false)
        {
            if (Application.isPlaying && !direct)
            {
                GetComponent<InteractiveElement>().PlayItemCloseSound(soundDelay);
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0.5f, delegate
                {
                    if (Application.isPlaying && !direct)
                    {
                        // Putting the panel back in play also makes the player leave the FPS zone
                        // before the fade-out.
                        RealPlayer.instance.LeaveFpsZone(true);
                        FadeManager.instance.DoFadeOut(FadeType.Dark, 0.75f);
                    }
                    coverAsset.SetActive(true);
                    removedAsset.SetActive(false);
                    panelRemoved = false;
                    RecordStateChange(fromRTTP);
                });
                return;
            }
            {
                coverAsset.SetActive(true);
                removedAsset.SetActive(false);
                panelRemoved = false;
                RecordStateChange(fromRTTP);
            }
        }
        
        // ========== UNIFIED REWIND SYSTEM ==========
        
        private void RecordStateChange(bool fromRTTP)
        {
            // Changes applied by rewind or save loading pass fromRTTP, so they are not recorded as
            // new player changes.
            if (fromRTTP) return;
            // Stores 1 for removed and 0 for in place; linked panels have no state and record
            // nothing.
            rewindState?.Set(panelRemoved ? 1 : 0);
        }
        
        /// <summary>
        /// Callback from the rewind system. It does nothing when the panel already matches, and
        /// otherwise applies the state directly with fromRTTP so the change is not recorded again.
        /// </summary>
        private void ApplyRewind(int value)
        {
            bool shouldBeRemoved = value == 1;
            if (shouldBeRemoved == panelRemoved) return;
            
            if (shouldBeRemoved)
            {
                Debug.Log($"panel {gameObject.name} was removed at target date, rollback removes it again");
                RemovePanel(direct: true, fromRTTP: true);
            }
            else
            {
                Debug.Log($"panel {gameObject.name} was in place at target date, rollback adds it back");
                AddPanel(direct: true, fromRTTP: true);
            }
        }
        
        /// <summary>
        /// Gives RewindableState.NO_PENDING_CHANGE when there is no rewind state or no first change
        /// date.
        /// </summary>
        public DateTime GetRewindFirstChangeDate() 
            => rewindState?.FirstChangeDate ?? RewindableState.NO_PENDING_CHANGE;
        
        /// <summary>
        /// With a rewind state, true only when the anchor value is 1; the lifted comparison is
        /// false when rewindState is null, so linked panels fall back to panelRemoved.
        /// </summary>
        public bool GetRewindAnchorRemoved() 
            => rewindState?.AnchorValue == 1 || (rewindState == null && panelRemoved);

        // Debug helper to print rewind state
        [UsedImplicitly]
        public void PrintRewindState()
        {
            if (rewindState == null)
            {
                Debug.Log("no rewindState (asLink panel?)");
                return;
            }
            Debug.Log($"current={rewindState.CurrentValue} | anchor={rewindState.AnchorValue} | firstChange={rewindState.FirstChangeDate:MM/dd/yyyy HH:mm} | pending={rewindState.HasPendingChange}");
        }
        
        // Debug helper to print current game date
        [UsedImplicitly]
        public void PrintCurrentDate()
        {
            Debug.Log(TimeManager.ABSTRACT_TIME.dateTime.ToString("MM/dd/yyyy HH:mm"));
        }

        /// <summary>
        /// For each saved entry, every registered panel with the same UUID is brought to the saved
        /// state directly and without recording. Panels whose rewind state was not already restored
        /// from the save then import the older fields.
        /// </summary>
        public static void LoadFromGameSave(RemovablePanelSubData[] removablePanelsSubDataList)
        {
            Debug.Log("LoadFromGameSave Removable Panel to apply on listeCount " + liste.Count);
            foreach (RemovablePanelSubData rpsd in removablePanelsSubDataList)
            {
                foreach (RemovablePanel rp in liste)
                {
                    if (rp.inheritedUUID != rpsd.UUID)
                    {
                        continue;
                    }

                    // Only a differing state is applied, so panels that already match keep their
                    // objects untouched.
                    if (rpsd.panelRemoved != rp.panelRemoved)
                    {
                        if (!rpsd.panelRemoved)
                        {
                            rp.AddPanel(true, true);
                        }
                        else
                        {
                            rp.RemovePanel(true, true);                            
                        }
                    }

                    // Import legacy save to rewindable state.
                    if (rp.rewindState != null && !rp.rewindState.RestoredFromSave)
                    {
                        rp.rewindState.ImportLegacyState(
                            rpsd.panelRemoved ? 1 : 0,
                            rpsd.lastWasPanelRemoved ? 1 : 0,
                            rpsd.dateTime_lastStateChange);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first registered panel of that type, or null. Linked panels are never
        /// returned because they are not in liste.
        /// </summary>
        public static RemovablePanel GetByEnm(RemovablePanelType removablePanelType)
        {
            foreach (RemovablePanel rp in liste)
            {
                if (rp.panelType == removablePanelType)
                {
                    return rp;
                }
            }
            return null;
        }
    }
}
