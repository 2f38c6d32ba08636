/*
 * Drives one contextual music track from this object's enable state and the camera's current
 * location. Enabling starts the track, and disabling stops it only if it is still the current
 * track in BanqueSonore. Update calls DoUpdate only when the camera location differs from the
 * cached latestLoc. In DoUpdate, diegetic tracks play with a low cutoff chosen per location and
 * stop outside the listed locations.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using IFSCL.RealWorld;

namespace IFSCL
{
    public class ContextualMusic : SerializedMonoBehaviour
    {
        public MusicTrack               musicTrack      = new MusicTrack();
        public BanqueSonore.MusicStartOption      startOption = new BanqueSonore.MusicStartOption();
        public MusicDiffusionType       diffusionType      = new MusicDiffusionType();
        /// <summary>
        /// Maps each location where a diegetic track is heard to the low cutoff applied there; any
        /// location missing from it stops the track.
        /// </summary>
        public Dictionary<LocationProperty, float>  locationsAndCutOff = new Dictionary<LocationProperty, float>();

        public LocationProperty           latestLoc           = new LocationProperty();

        private bool                                IsDiegetic()     { return diffusionType == MusicDiffusionType.diegetic;   }

        public void OnValuesChanged()
        {
            // Clearing the cache makes the next Update call DoUpdate again, unless the camera
            // location is itself none.
            latestLoc = LocationProperty.none;
        }

        private void OnValidate()
        {
            if (GetComponent<Displayable>())
                {
                    name = "DP_MUSIC_CONTEXTUAL_" + musicTrack.ToString();
                }
            else
                { 
                    name = "MUSIC_CONTEXTUAL_" + musicTrack.ToString();
                }
        }

        public void OnEnable()
        {
            if(musicTrack != MusicTrack.none) 
                { 
                    BanqueSonore.PlayContextualMusic(musicTrack, true, startOption); 
                }
        }

        public void OnDisable()
        {
            // Stops the music only if no other contextual track has replaced this one since it
            // started.
            if(BanqueSonore.latestContextMusicTrack == musicTrack) 
                { 
                    BanqueSonore.PlayContextualMusic(MusicTrack.none, true, BanqueSonore.MusicStartOption.zero); 
                }
                
            latestLoc    = LocationProperty.none;
        }

        void Update()
        {
            // Skips work while the camera stays in one location, so DoUpdate runs once per
            // location change.
            if( CameraBrain.instance.latestCamLocation == latestLoc ) 
                { 
                    return; 
                }
                
            latestLoc = CameraBrain.instance.latestCamLocation;
            DoUpdate(false, latestLoc);
        }

        public void DoUpdate(bool direct ,LocationProperty _loc)
        {
            if (musicTrack == MusicTrack.none)
                {
                    return;
                }

            else if (diffusionType == MusicDiffusionType.nowhere)
                {
                    // Tracks of type nowhere get the same fixed cutoff of 22000 wherever the
                    // camera is.
                    BanqueSonore.SetContextualMusic_LowCutoff(direct, 22000);
                }

            else if (diffusionType == MusicDiffusionType.diegetic)
                {
                    if (locationsAndCutOff.ContainsKey(_loc))
                        {
                            // Restarts this track if another contextual track has taken over, so
                            // re-entering a listed location brings it back.
                            if(BanqueSonore.latestContextMusicTrack != musicTrack)
                            {
                                BanqueSonore.PlayContextualMusic(musicTrack, true, startOption);
                            }
                            float _cutOff;
                            locationsAndCutOff.TryGetValue(_loc, out _cutOff);
                            BanqueSonore.SetContextualMusic_LowCutoff(direct, _cutOff);
                        }

                    else if(BanqueSonore.latestContextMusicTrack == musicTrack)
                        {
                            BanqueSonore.PlayContextualMusic(MusicTrack.none, true, BanqueSonore.MusicStartOption.zero);
                        }
                }
        }
    }
}
