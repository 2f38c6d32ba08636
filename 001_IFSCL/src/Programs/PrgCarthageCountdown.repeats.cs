using UnityEngine;
using UnityEngine.UI;
using IFSCL.Save;
using DG.Tweening;

namespace IFSCL.Programs
{
    public partial class PrgCarthageCountdown
    {
        /// <summary>
        /// Open variant that hides the countdown frame while the timer runs. When the timer is
        /// stopped, it shows the countdown text instead.
        /// </summary>
        public virtual  void OnOpenStartedHideFrame() {
            base.OnOpenStarted();//appel de la methode parent
            if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){ //si le cpt tourne
                VarG.scLyoko.mazeManager.countdownUnit.Relaunch();
				graph.audioSources[0].Play();//on joue le son "cpt des dernieres secondes"
				graph.GetCountdownFrame().SetActive(false);
            }
            else{ //si le cpt ne tourne pas
                graph.audioSources[0].Stop();//on stop les audios
				graph.GetCountdownText().SetActive(true);
            }
        }

        /// <summary>
        /// Open variant for the long countdown. It uses audio source 1, the 30-minute track, where
        /// the other variants use source 0. The countdown text is shown in both states.
        /// </summary>
        public virtual void OnOpenStartedLongCountdown()
        {
            base.OnOpenStarted();//appel de la methode parent
            if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){//si le cpt tourne
                VarG.scLyoko.mazeManager.countdownUnit.Relaunch();
                graph.audioSources[1].Play();//on joue le son "cpt 30min"
				graph.GetCountdownText().SetActive(true);
            }
            else{ //si le cpt ne tourne pas
                graph.audioSources[1].Stop();//on stop les audios

				//mise a jour du cpt :
				graph.GetCountdownText().SetActive(true);
            }
        }

        /// <summary>
        /// Open variant that shows the text while the timer runs and the countdown bar when it is
        /// stopped.
        /// </summary>
        public virtual  void OnOpenStartedShowText() {
            base.OnOpenStarted();//appel de la methode parent
			if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){//si le cpt tourne
                VarG.scLyoko.mazeManager.countdownUnit.Relaunch();
				graph.audioSources[0].Play();//on joue le son "cpt des dernieres secondes"
				graph.GetCountdownText().SetActive(true);
            }
            else{ //si le cpt ne tourne pas
                graph.audioSources[0].Stop();//on stop les audios
				graph.GetCountdownBar().SetActive(true);
            }
        }

        /// <summary>
        /// Open variant that hides the yellow bar while the timer runs and shows the countdown bar
        /// when it is stopped.
        /// </summary>
        public virtual  void OnOpenStartedHideBar() {
            base.OnOpenStarted();//appel de la methode parent
			if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){//si le cpt tourne
                VarG.scLyoko.mazeManager.countdownUnit.Relaunch();
                graph.audioSources[0].Play();//on joue le son "cpt des dernieres secondes"
                graph.GetBarretteJaune().SetActive(false);//on cache la barre du cpt
            }
            else{ //si le cpt ne tourne pas
                graph.audioSources[0].Stop();//on stop les audios

				//mise a jour des barres du cpt :
				graph.GetCountdownBar().SetActive(true);
            }
        }

        /// <summary>
        /// Same flow as Execution, with two differences: a running countdown is relaunched rather
        /// than launched, and a stopped countdown is halted rather than reset.
        /// </summary>
        public virtual  void ExecuteCheckingShell(bool _withErrorMessage = true, bool _direct = false) {
            if (etat == OpenCloseStatus.Closed)
            {
                if (VarG.scLyoko.IsShellConnected())
                {
                    this.OpenWin(_withErrorMessage, _direct);
                }
                else
                {
                    CompositeDetailled(MSG.GetAnomaly(")"), this, false);
                }
            }//s il s'ouvre, on active ou desactive la barre jaune selon si le cpt drepart est lance
            else
            {
                if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){//si le cpt tourne
                    VarG.scLyoko.mazeManager.countdownUnit.Relaunch();
                    graph.audioSources[0].Play();//on joue le son "cpt des dernieres secondes"
                    graph.GetBarretteJaune().SetActive(true);
                }
                else{ //si le cpt ne tourne pas
                    VarG.scLyoko.mazeManager.countdownUnit.Halt();
                    graph.GetBarretteJaune().SetActive(false);
                }
            }
        }

        /// <summary>
        /// Opens only when the shell is linked, which is a different check from IsShellConnected.
        /// When the window is already open, it uses the long countdown audio (source 1) and shows
        /// the countdown bar instead of the yellow bar. When the countdown is stopped, it clears
        /// the unit and still shows the yellow bar.
        /// </summary>
        public virtual  void ExecuteCheckingLink(bool _withErrorMessage = true, bool _direct = false) {
            if (etat == OpenCloseStatus.Closed)
            {
                if (VarG.scLyoko.IsShellLinked())
                {
                    this.OpenWin(_withErrorMessage, _direct);
                }
                else
                {
                    CompositeDetailled(MSG.GetAnomaly(".."), this, false);
                }
            }//s il s'ouvre, on active ou desactive la barre jaune selon si le cpt drepart est lance
            else
            {
                if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){//si le cpt tourne
                    VarG.scLyoko.mazeManager.countdownUnit.Relaunch();
                    graph.audioSources[1].Play();//on joue le son "cpt 30min"
                    graph.GetCountdownBar().SetActive(true);
                }
                else{ //si le cpt ne tourne pas
                    VarG.scLyoko.mazeManager.countdownUnit.Clear();
                    graph.GetBarretteJaune().SetActive(true);
                }
            }
        }

        /// <summary>
        /// Each PlaceLayout method picks a reference size and a target position per design. The
        /// graph rect is sized from the matching ensemble, so the basic and variation designs keep
        /// their own dimensions.
        /// </summary>
        public virtual  void PlaceLayoutAlpha() {
            //on deplace tlm en (548;1288); (1851;658) (x;y) + sprite
            if(variationActive){
                // Variation design: reference size 548x1288 and position (635;534).
                ChangerTailleOriginelle(548, 1288, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(635,534, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.ApplyVariationSprite(false);   
            }
            else{
                // Basic design: reference size 1851x658 and position (1604;649).
                ChangerTailleOriginelle(1851, 658, true, true);
                
                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1604,649, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.ApplyVariationSprite(true);
            }
        }

        ////////////fin ouverture
        public virtual  void PlaceLayoutBeta() {
            //on deplace tlm en (1320;677); (1991;1792)+ sprite
            if(variationActive){
                // Variation design: 425x540 at (1991;1792). Basic design: 802x1612 at (1320;677).
                ChangerTailleOriginelle(425, 540, true, true);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1991,1792, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.SetVariationSprite(true);    
            }
            else{
                ChangerTailleOriginelle(802, 1612, true, true);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1320,677, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.ApplyVariationSprite(true);    
            }

        }

        /// <summary>
        /// Variation design: 1458x283 at (77;6). Basic design: 1408x1712 at (1545;1132).
        /// </summary>
        public virtual  void PlaceLayoutGamma() {
			//on deplace tlm en 1458;283; (77;6) (1545,1132) + sprite
            if(variationActive){
                ChangerTailleOriginelle(1458f, 283f, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(77,6, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.RefreshVariationSprite(true);    
            }
            else{
                ChangerTailleOriginelle(1408f, 1712f, true, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1545,1132, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.RefreshVariationSprite(false);    
            }
        }

        /// <summary>
        /// Variation design: 901x1584 at (1010;1599). Basic design: 699x1886 at (825;967).
        /// </summary>
        public virtual  void PlaceLayoutDelta() {
			//on deplace tlm en 901;1584 (1010;1599); ((825,967)) + sprite
            if(variationActive){
                ChangerTailleOriginelle(901f, 1584f, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1010,1599, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.UpdateCountdownPosToVariation(isInVariation:true);  
            }
            else{
                ChangerTailleOriginelle(699f, 1886f, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(825,967, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.RefreshVariationSprite(false);    
            }
            

		}

        /// <summary>
        /// Variation design: 1028x1966 at (1433;348). Basic design: 352x1411 at (1673;859).
        /// </summary>
        public virtual  void PlaceLayoutEpsilon() {
            //on deplace tlm en 1028;1966 (1433;348) ((1673,859)) + sprite
			if(variationActive){
                ChangerTailleOriginelle(1028f, 1966f, false, true);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1433,348, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.UpdateCountdownPosToVariation(isInVariation:true);    
            }
            else{
                ChangerTailleOriginelle(352f, 1411f, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1673,859, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.UpdateCountdownPosToVariation(isInVariation:false);    
            }			
		}

        /// <summary>
        /// Variation design: 1015x1397 at (463;1344). Basic design: 282x447 at (1251;1946).
        /// </summary>
        public virtual  void PlaceLayoutZeta() {
			//on deplace tlm en 1015;1397; (282;447)+ sprite
            if(variationActive){
                ChangerTailleOriginelle(1015f, 1397f, false, true);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(463,1344, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.RefreshVariationSprite(false);    
            }
            else{
                ChangerTailleOriginelle(282f, 447f, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1251,1946, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.ApplyVariationSprite(true);    
            }
		}

        /// <summary>
        /// Variation design: 866x612 at (526;860). Basic design: 1705x273 at (164;1577).
        /// </summary>
        public virtual  void PlaceLayoutEta() {
            //on deplace tlm en 866;612 (164;1577) ((526,860)) + sprite
			if(variationActive){
                ChangerTailleOriginelle(866f, 612f, true, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(526,860, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.ApplyVariationSprite(false);   
            }
            else{
                ChangerTailleOriginelle(1705f, 273f, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(164,1577, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.RefreshVariationSprite(true);    
            }

		}

        /// <summary>
        /// Variation design: 1869x1603 at (1566;85). Basic design: 1480x1449 at (1853;635).
        /// </summary>
        public virtual  void PlaceLayoutTheta() {
			//on deplace tlm en 1869;1603 (1566;85) ((1853,635)) + sprite
			if(variationActive){
                ChangerTailleOriginelle(1869, 1603, false, true);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1566,85, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.SwapVariationSprite(true);    
            }
            else{
                ChangerTailleOriginelle(1480, 1449, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1853,635, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.RefreshVariationSprite(false);
            }
		}

        /// <summary>
        /// Variation design: 1677x729 at (1232;1314). Basic design: 1187x1632 at (8;999).
        /// </summary>
        public virtual  void PlaceLayoutIota() {
			//on deplace tlm en 1677;729; (1232;1314) ((8,999)) + sprite
            if(variationActive){
                ChangerTailleOriginelle(1677f, 729f, false, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(1232,1314, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.x, graph.ensemble_variation.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.RefreshVariationSprite(false);   
            }
            else{
                ChangerTailleOriginelle(1187f, 1632f, true, false);

                //on efface le sprite :
                this.graph.GetComponent<RectTransform>().rect.Set(8,999, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.x, graph.ensemble_basic.GetComponent<RectTransform>().rect.size.y);
                //on modifie le sprite :
                graph.UpdateCountdownPosToVariation(isInVariation:false);
            }
		}
    }
}
