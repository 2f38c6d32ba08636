/*
 * A phone-screen portrait button that makes its warrior follow the warrior on the current call, or
 * stops that. OnClick sets the follow link and copies the called warrior's objective. UpdateBtn
 * sets the highlight, colour and clickability from the follow link, any blocker and whether the
 * warrior is on Earth. setFalse undoes the link and its objectives. Each method looks up the phone
 * program for the OS in use when it runs.
 */
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class PhoneFollowerButton : MonoBehaviour
    {
        public bool selected;
        public Image additive;
        public LyokoGuerrier currentPortrait;
        public bool stopButton;
        public Image pic;
        public Button btn;

        public void SetLg(LyokoGuerrier lg)
        {
            SpriteSheet.SetDnaPortrait(this.pic, lg.character, false);
            this.currentPortrait = lg;
        }

        public void OnClick()
        {
            PrgTelephone prgTelephone = ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetCurrentlyUsedOS());
            Debug.Log(""+"DO FOLLOW");
            // A stop button or an already selected portrait only clears the called warrior's own
            // follow target, and returns without refreshing this button.
            if (this.stopButton || this.selected)
            {
                prgTelephone.appelLG.realFollow = null;
                return;
            }
            // Before this portrait's warrior is set to follow the called one, every warrior
            // currently following it is released.
            foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
            {
                if (lyokoGuerrier.realFollow == this.currentPortrait)
                {
                    lyokoGuerrier.realFollow = null;
                }
            }
            this.currentPortrait.realFollow = prgTelephone.appelLG;
            // The objective is cleared with the true flag first, then the called warrior's
            // objective is copied with the false flag.
            this.currentPortrait.SetObjectif(null, true);
            this.currentPortrait.SetObjectif(prgTelephone.appelLG.objectif, false);
            UpdateBtn();
        }



        public void OnClickShortcut()
        {
            PrgTelephone prgTelephone = ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetCurrentlyUsedOS());
        // The number is dialled with a leading "0", so 5 becomes "05".
        prgTelephone.AutoComposer("0"+ this.currentPortrait.telephoneNumInt.ToString());
        }

    /// <summary>
    /// A stop button keeps its highlight as it is; only the colour and enabled state below are
    /// updated.
    /// </summary>
    public void UpdateBtn(){
        //MAJ DE LA COULEUR
			if (!stopButton) {
				//Si le LG a la même cible comme objectif que le Principal.
                if(  this.currentPortrait.realFollow == ProgramsF.GetAByOS<PrgTelephone>(Pupitre.GetCurrentlyUsedOS()).appelLG){
                    selected = true;
                    additive.gameObject.SetActive (true);
                }
                else{
                    selected = false;
                    additive.gameObject.SetActive (false);
                }
			}
            // Order of precedence: a blocker gives orange and disabled, otherwise off Earth gives
            // green and disabled, and on Earth gives white and enabled. The picture is shown in
            // all three cases.
            if(this.currentPortrait.blockingProfile.GetBloqueur()!=null){
                    if (pic.color != ColorParameterList.instance.portraitPhoneOrange) {
						pic.color = ColorParameterList.instance.portraitPhoneOrange;
					}
					if (btn.enabled)
						btn.enabled = false;
					if (!pic.enabled)
						pic.enabled = true;
            }else{
                if (!this.currentPortrait.IsOnEarth()) {
					if (pic.color != ColorParameterList.instance.portraitPhoneGreen) {
						pic.color = ColorParameterList.instance.portraitPhoneGreen;
					}
					if (btn.enabled)
						btn.enabled = false;
					if (!pic.enabled)
						pic.enabled = true;
				} else {
					if (pic.color != Color.white) {
						pic.color = Color.white;
					}
					if (!btn.enabled)
						btn.enabled = true;
					if (!pic.enabled)
						pic.enabled = true;
				}
            }
        }

    /// <summary>
    /// Clears the highlight, the follow link and both objectives, then refreshes the button.
    /// </summary>
    public void setFalse(){
        selected = false;
        additive.gameObject.SetActive (false);
        currentPortrait.realFollow = null ;
        currentPortrait.SetObjectif(null,false);
        currentPortrait.SetObjectif(null,true);
        UpdateBtn();
    }
    }
}
