/*
 * Drives the on-screen playback controls. The button handlers pass a PlaybackActions value to
 * fContent. UpdateButtonsStatus takes a PlaybackActions value and redraws the controls: it mirrors
 * and swaps the playback icon, starts or stops rewindSource at a pitch set by the speed, fades the
 * icon for some actions, and sets which buttons can be used or are shown. Sprites and buttons are
 * found by checking whether their lowercased object names contain the enum value's name.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class UiPlaybackControls : MonoBehaviour
    {
        #region PUBLIC MEMBERS
        public CanvasGroup canvasGroup;
		public Button[] buttons;
		public Sprite[] playbackSprites;
		public Image playbackIcon;
        public AudioSource rewindSource;
        public FContentPrefab fContent;

        /// <summary>
        /// Each On...Btn handler only passes its action to fContent; the controls change only when
        /// UpdateButtonsStatus is called.
        /// </summary>
        public void OnBackwardsBtn()
        {
            fContent.CallPlaybackAction(PlaybackActions.backwards);
        }

        //UPDATE BUTTONS STATUS
        public void UpdateButtonsStatus(PlaybackActions _playbackValue)
        {
            // Backward actions flip the icon horizontally, and every other action sets the scale
            // back to normal.
            if (_playbackValue == PlaybackActions.backwards || _playbackValue == PlaybackActions.fastbackward)
            {
                playbackIcon.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                playbackIcon.transform.localScale = new Vector3(1, 1, 1);
            }

            switch (_playbackValue)
            {
                //play actions
                case PlaybackActions.play: case PlaybackActions.pause: case PlaybackActions.stop:
                    rewindSource.Stop();
                    break;
                // rewind actions
                case PlaybackActions.forwards: case PlaybackActions.backwards:
                    rewindSource.Play();
                    // Random.Range with int arguments gives a whole-second offset from 0 to 19, so
                    // the sound starts at a different point each time.
                    rewindSource.time = Random.Range(0, 20);
                    rewindSource.pitch = 1f;
                    break;
                // forward actions
                case PlaybackActions.fastbackward: case PlaybackActions.fastforward:
                    rewindSource.Play();
                    rewindSource.time = Random.Range(0, 20);
                    rewindSource.pitch = 1.5f;
                    break;
            }

            //transform playback icon into new action
            if ((int)_playbackValue <= 2 || ((int)_playbackValue >= 4 && (int)_playbackValue <= 7))
            {
                // The first sprite whose name contains the action name is used, so the order of
                // the array matters; if no name matches, the old sprite stays.
                foreach (Sprite playbackSpr in playbackSprites)
                {
                    if (playbackSpr.name.ToLower().Contains(_playbackValue.ToString()))
                    {
                        playbackIcon.sprite = playbackSpr;
                        break;
                    }
                }
            }

            // Stops any running fade and resets the icon to full alpha, so an earlier fade cannot
            // keep dimming it.
            playbackIcon.DOKill();
            playbackIcon.color = Color.white;
            if ((int)_playbackValue <= 2)
            {
                playbackIcon.DOFade(0f, 3F);
            }


			// Outside the listed value ranges, the interactable flags keep their previous state.
			foreach (Button _button in buttons)
			{
                //disable playback button corresponding to playback action
                //enable all other playback buttons
				if ((int)_playbackValue <= 1 || ((int)_playbackValue >= 4 && (int)_playbackValue <= 7))
                {
                    if (_button.name.ToLower().Contains(_playbackValue.ToString()))
                    {
						_button.interactable = false;
                    }
                    else
                    {
						_button.interactable = true;
                    }
                }

				if (_button.name.ToLower().Contains("pause"))
				{
					// The pause button is shown only when the value is 0; the play button below is
					// shown only for the values it lists.
					if (_playbackValue == 0)
					{
						_button.gameObject.SetActive(true);
					}
					else
					{
						_button.gameObject.SetActive(false);
					}
				}

				if (_button.name.ToLower().Contains("play"))
				{
					if ((int)_playbackValue == 1 || (int)_playbackValue == 2 || (int)_playbackValue == 4 || (int)_playbackValue == 5 || (int)_playbackValue == 6 || (int)_playbackValue == 7)
					{
						_button.gameObject.SetActive(true);
					}
					else
					{
						_button.gameObject.SetActive(false);
					}
				}
			}
        }

        public void OnPauseBtn()
        {
            fContent.CallPlaybackAction(PlaybackActions.pause);
        }

        public void OnFastforwardBtn()
        {
            fContent.CallPlaybackAction(PlaybackActions.fastforward);
        }

        public void OnFastbackwardBtn()
        {
            fContent.CallPlaybackAction(PlaybackActions.fastbackward);
        }

        public void OnPlayBtn()
        {
            fContent.CallPlaybackAction(PlaybackActions.play);
        }

        public void OnForwardsBtn()
        {
            fContent.CallPlaybackAction(PlaybackActions.forwards);
        }
        #endregion
    }
}
