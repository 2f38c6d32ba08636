using IFSCL;
using UnityEngine;

/// <summary>
/// The mixes of the game's sound by screen. Menu sets the main menu's mix on the game's mixer
/// (BanqueSonore's data): the plain music group heard, the contextual and crisis groups silent.
/// </summary>
public static class SoundManager
{
    public static readonly MenuSounds Menu = new MenuSounds();

    public class MenuSounds
    {
        public void SetSnapshot_MainMenu()
        {
            if (BanqueSonore.instance == null || BanqueSonore.instance.data == null || BanqueSonore.instance.data.mainAudioMixer == null)
            {
                Debug.LogWarning("SetSnapshot_MainMenu: no mixer loaded");
                return;
            }
            BanqueSonore.instance.data.mainAudioMixer.SetFloat("VolumeMusicGroup_NoContextual", 0f);
            BanqueSonore.instance.data.mainAudioMixer.SetFloat("VolumeMusicGroup_Contextual", -80f);
            BanqueSonore.instance.data.mainAudioMixer.SetFloat("VolumeMusicGroup_Safe", 0f);
            BanqueSonore.instance.data.mainAudioMixer.SetFloat("VolumeMusicGroup_Crisis", -80f);
        }
    }
}
