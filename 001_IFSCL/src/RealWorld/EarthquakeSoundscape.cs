/*
 * Singleton wrapper around the earthquake ambience AudioSource, which Awake switches off.
 * Raz_FromRestart silences it again on restart, and does nothing when no instance or source
 * exists. DoSetAudio turns the source on or off and picks a volume from a strength step, but only
 * while a RealPlayer instance exists.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class EarthquakeSoundscape : MonoBehaviour
    {
        public static EarthquakeSoundscape instance;
        public AudioSource soundscapeBase;

        public void Awake()
        {
            instance = this;
            soundscapeBase.enabled = false;
        }

        public static void Raz_FromRestart()
        {
            if (instance == null || instance.soundscapeBase == null)
                return;

            instance.soundscapeBase.enabled = false;  // Etat vide
        }

        public void DBG_Force(int volumeStrength = 1)
        {
            DoSetAudio(true, volumeStrength);
        }

        public void DoSetAudio(bool onOff, int volumeStrength)
        {
            if (RealPlayer.instance && soundscapeBase != null)
            {
                soundscapeBase.enabled = onOff;

                // Strength 0 to 4 maps to volume 0, 0.3, 0.4, 0.5 and 0.6. Any other value keeps
                // the current volume while onOff still applies. Example: DoSetAudio(true, 3)
                // enables the source at 0.5, and DBG_Force() uses strength 1, giving 0.3.
                switch (volumeStrength)
                {
                    case 0:
                        soundscapeBase.volume = 0;
                        break;
                    case 1:
                        soundscapeBase.volume = 0.3f;
                        break;
                    case 2:
                        soundscapeBase.volume = 0.4f;
                        break;
                    case 3:
                        soundscapeBase.volume = 0.5f;
                        break;
                    case 4:
                        soundscapeBase.volume = 0.6f;
                        break;
                }
            }
        }
    }
}
