/*
 * Television content volume control: the decrease and increase methods move the volume in steps of
 * 0.1 within 0 to 0.4, play a click sound, then call UpdateSoundBars, which applies the volume to
 * the first audio source and recolors four level bars.
 */
using System.Runtime.CompilerServices;
using IFSCL;
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FTelevisionPrefab : FContentPrefab
    {
        public void DecreaseSound()
        {
            this.volumeLevel -= 0.1f;
            // Anything under one step snaps to exactly zero, so leftover float error cannot leave
            // a faint sound.
            if (this.volumeLevel < 0.1f)
            {
                this.volumeLevel = 0f;
            }
            this.PlayOneShot(BanqueSonore.instance.data.cryptoBip);
            this.UpdateSoundBars();
        }

        public void IncreaseSound()
        {
            this.volumeLevel += 0.1f;
            // 0.4 is the ceiling, matching the four bars.
            if (this.volumeLevel > 0.4f)
            {
                this.volumeLevel = 0.4f;
            }
            this.PlayOneShot(BanqueSonore.instance.data.cryptoBip);
            this.UpdateSoundBars();
        }

        /// <summary>
        /// Bar i turns green once the volume reaches 0.1 × (i + 1). At the default 0.2, bars 0 and
        /// 1 are green and bars 2 and 3 are blue.
        /// </summary>
        public void UpdateSoundBars()
        {
            this.audioSources[0].volume = this.volumeLevel;
            if (this.volumeLevel >= 0.1f)
            {
                this.soundBars[0].color = this.soundBarGreen;
            }
            else
            {
                this.soundBars[0].color = this.soundBarBlue;
            }
            if (this.volumeLevel >= 0.2f)
            {
                this.soundBars[1].color = this.soundBarGreen;
            }
            else
            {
                this.soundBars[1].color = this.soundBarBlue;
            }
            if (this.volumeLevel >= 0.3f)
            {
                this.soundBars[2].color = this.soundBarGreen;
            }
            else
            {
                this.soundBars[2].color = this.soundBarBlue;
            }
            if (this.volumeLevel >= 0.4f)
            {
                this.soundBars[3].color = this.soundBarGreen;
                return;
            }
            this.soundBars[3].color = this.soundBarBlue;
        }

        public void OnChannelSet()
        {
            // The indirect-attack tooltip trigger shows only while the television is in big mode
            // and an attack target is set.
            this.indirectAttackTooltipTrigger.SetActive(Television3D.Instance.isBigMode && RealMapItem.attackTarget != null);
        }

        public float volumeLevel = 0.2f;

        public Color32 soundBarBlue;

        public Color32 soundBarGreen;

        public Image[] soundBars;

        public RectTransform ensemble;

        public GameObject indirectAttackTooltipTrigger;
    }
}
