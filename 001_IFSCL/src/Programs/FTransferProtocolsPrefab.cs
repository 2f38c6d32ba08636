/*
 * Shows a transfer-protocol panel in a virtual or terrestrial state, chosen by
 * VarG.otherData.transferPtcModeVirtual. UpdateOnChange sets the label, swaps the video clip,
 * recolours the arrow, lines and video, and sets the load bar. OnOpenStarted calls it with direct
 * true, so an opened panel shows the current state at once. LogHistory keeps a running text log.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Video;


namespace IFSCL.Programs
{
	public class FTransferProtocolsPrefab : FContentPrefab
	{
		public TextMeshProUGUI stateTXT, historyTXT;
		public Toile toile;
		public Image loadBar;
		public Color textColorOff, textColorOn, lightYellow;
		public Image dashedLines1, dashedLines2;
		public VideoClip terrestrialClip, virtualClip;
		public VideoPlayer videoPlayer;
		public Image movingArrow;
		public RawImage largeSine;


		/// <summary>
		/// With direct true, colours and fill are set at once and no sound plays. With false, they
		/// tween over one second and a mode sound plays.
		/// </summary>
		public void UpdateOnChange( bool direct )
		{
			if (VarG.otherData.transferPtcModeVirtual)
			{
				stateTXT.text = MSG.GetWord( "transfptc_virtual" );
				stateTXT.color = textColorOn;
				movingArrow.color = textColorOn;
				dashedLines1.color = textColorOn;
				dashedLines2.color = textColorOn;
				videoPlayer.clip = virtualClip;
				videoPlayer.GetComponent<RawImage>().color =textColorOn;
				if (direct) { largeSine.color = lightYellow; }
				else { largeSine.DOColor(lightYellow, 1).SetDelay(.25f); }

				// In virtual mode the bar ends full. A non-direct change animates it from 0 to 1.
				if (direct) { loadBar.fillAmount = 1; toile.Complete( false, false, false ); }
				else
				{
					loadBar.fillAmount = 0;
					loadBar.DOFillAmount(1, 1);
					toile.Complete( true, false, false );
					PlayOneShot(BanqueSonore.instance.data.transfPtc_virtual);
				}

				// Returning here keeps the terrestrial settings below from overwriting the virtual
				// ones.
				return;
			}

			if (direct) { largeSine.color = textColorOff; }
			else
			{
				largeSine.DOColor(textColorOff, 1).SetDelay(.25f);
				PlayOneShot(BanqueSonore.instance.data.transfPtc_terrestrial);
			}

			stateTXT.text = MSG.GetWord( "transfptc_terrestrial" );
			stateTXT.color = textColorOff;
			movingArrow.color = textColorOff;
			videoPlayer.clip = terrestrialClip;
			dashedLines1.color = textColorOff;
			dashedLines2.color = textColorOff;
			videoPlayer.GetComponent<RawImage>().color = textColorOff;
			toile.Complete( true, false, false );

			// In terrestrial mode the bar is reset to full and then drains to 0 over one second,
			// even when direct is true.
			loadBar.fillAmount = 1;
			loadBar.DOFillAmount(0, 1);
		}
		public void LogHistory( string _txt )
		{
			// Each entry is appended with a trailing newline, so the history only grows and is
			// never cleared here.
			historyTXT.text += _txt + "\n";
		}
		public void OnOpenStarted()
		{
			UpdateOnChange(true);
		}
	}
}
