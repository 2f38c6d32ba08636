/*
 * Captures a few global flags at construction: two Earth-code flags from LyokoGuerrierUtils,
 * whether the music group is fading out or already out, and each radial button's enabled state
 * keyed by its enum as an int.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System.Collections.Generic;

namespace IFSCL.Save
{
    public class UtilitiesData
    {
        public readonly bool earthCodeNeeded;
        public readonly bool aelitaBoundToEarth;

        public readonly Dictionary<int, bool> radial_buttonsEnableState = new Dictionary<int, bool>();

        public readonly bool musicIsShutdown;

        public UtilitiesData()
        {
            earthCodeNeeded = LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA;
            aelitaBoundToEarth = LyokoGuerrierUtils.aelitaBoundToEarth;

            foreach(RadialMenuButton button in RadialMenuV2.instance.radialButtons){
                // Dictionary.Add throws on a repeated key, so each button's radialButton value
                // must be unique; the value saved is !indispo.
                radial_buttonsEnableState.Add(((int)(button.radialButton)), !button.indispo);
            }

            musicIsShutdown = BanqueSonore.instance.safeMusicGroupStatus == VolumeStatus.isFadingOut || BanqueSonore.instance.safeMusicGroupStatus == VolumeStatus.isOut;
        }
    }
}
