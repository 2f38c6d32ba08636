/*
 * Drives the macrocode compiler panel for one piece of software. Configurer stores the software,
 * resets the 3D view and the seven-square grid, hides the four side elements, then shows the pair
 * that matches the code type. DoCompile checks the compiler state and the software's coding status
 * before it sets compilerState to compiling and starts the 3D animation. Anm_OnSlideFolded then
 * attempts the compilation, shows the result icon, sound and message, sets the state to result and
 * notifies the macrocode editor graph on the same OS. OnOpenStarted hides both gauges and returns
 * the state to waitCompileStart.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.AbstractWorld;

namespace IFSCL.Programs
{
    public class FMacrocodeCompilerPrefab : FContentPrefab
    {
        /// <summary>
        /// Moves from waitCompileStart (OnOpenStarted) to compiling (DoCompile) to result
        /// (Anm_OnSlideFolded); DoCompile refuses to start while in compiling or result.
        /// </summary>
        public CompilerState compilerState;
        public Animator MainAnim;
        public Image IconResult;
        public CarreauxSept carreauxSept;
        public PrgMacrocodeCompiler actionLink;
        public GameObject RBup_text;
        public GameObject RBup_pulsations;
        public GameObject RB_dna;
        public GameObject RB_bars;
        public SoftwareCode software;
        public IFSCL.Programs.Helpers.AutoCloseGauge autocloseGauge_red;

        public IFSCL.Programs.Helpers.AutoCloseGauge autocloseGauge_green;

        /// <summary>
        /// Character whose model Configurer swaps into the 3D view for materAelita code; defaults
        /// to aelita.
        /// </summary>
        public CharacterBase selectedLG = CharacterBase.aelita;



        public void SetActionLink(PrgMacrocodeCompiler _action)
        {
            this.actionLink = _action;
        }



        #region Configurer
        public void Configurer(SoftwareCode _software)
        {
            this.software = _software;

            if (Application.isPlaying)
            {
                MacrocodeCompiler_Mater3D.Instance.Hide(true);
            }

            if (this.carreauxSept.gameObject.activeSelf == true)
            {
                this.carreauxSept.Raz(false);
            }



            // All four elements are hidden first so only the pair chosen by the switch stays
            // visible; for example, monoscan ends with RB_bars and RBup_text shown and the other
            // two hidden.
            RB_dna.SetActive(false);
            RB_bars.SetActive(false);
            RBup_pulsations.SetActive(false);
            RBup_text.SetActive(false);




            if (Application.isPlaying)
            {
                MacrocodeCompiler_Mater3D.Instance.Show(false);

                // A null software still sets up the view, with CdContentType.NONE; the switch
                // below is then skipped, so all four elements stay hidden.
                if (_software == null)
                {
                    MacrocodeCompiler_Mater3D.Instance.SetupContentType(CdContentType.NONE, logicAction.osTarget);
                }
                else
                {
                    MacrocodeCompiler_Mater3D.Instance.SetupContentType(_software.codeType, logicAction.osTarget);
                }
            }



            if (_software != null)
            {
                switch (_software.codeType)
                {

#region  menu start




                    case CdContentType.materAelita:
                    
                    if (Application.isPlaying)
                    {
                        // The swap uses the costume type that LyokoGuerrier returns for
                        // selectedLG.
                        MacrocodeCompiler_Mater3D.Instance.SwapLg(selectedLG, LyokoGuerrier.GetByCharacter(selectedLG).GetLyokoCostumeType());
                        }

                        RB_dna.SetActive(true);
                        RBup_pulsations.SetActive(true);
                        break;


                   
                    case CdContentType.monoscan:

                        RB_bars.SetActive(true);
                        RBup_text.SetActive(true);
                        break;


                    case CdContentType.superscan:

                        RB_bars.SetActive(true);
                        RBup_text.SetActive(true);
                        break;
#endregion

                    // Any code type other than materAelita, monoscan or superscan leaves all four
                    // elements hidden and reports that the compiler does not support it.
                    default:
                        MSG.AffCriticalInfo("software " + _software.GetTranslatedName() + " not yet supported by compiler");
                        break;
                }
            }
        }
        #endregion







        #region Methodes - ShowAndDoCompile
        public void DoCompile()
        {
            // Checks run in this order: no software does nothing; an ongoing compile reports
            // progress; a coding status other than readyToCompile or readyToSync reports
            // unresolved issues; a finished result reports that compilation already ended; finally
            // the program must be open.
            if (this.software != null)
            { 
                if (this.compilerState == CompilerState.compiling)
                {
                    this.logicAction.CompositeSentence("compilationInProgress", true);
                }
                else if (this.software.codingStatus == CodingStatus.readyToCompile || this.software.codingStatus == CodingStatus.readyToSync)
                {
                    if (this.compilerState == CompilerState.result)
                    {
                        this.logicAction.CompositeSentence("compilationAlreadyEnded", true);
                    }
                    else
                    {
                        if (this.logicAction.IsOpen(true))
                        {
                            // The state changes before the animation starts, so a repeated
                            // DoCompile call reports progress instead of restarting; the outcome
                            // arrives later through Anm_OnSlideFolded.
                            this.compilerState = CompilerState.compiling;

                            MacrocodeCompiler_Mater3D.Instance.DoAnim();
                            this.PlayOneShot(BanqueSonore.instance.data.materEarthTest);
                        }
                        else
                        { GestionnaireProcedures.Msg_pas_init_sansNom(); }
                    }
                }
                else
                {
                    this.logicAction.CompositeSentence("unresolvedIssuesLeft", true);
                }
            }
        }



        public void OnOpenStarted()
        {

            autocloseGauge_red.gameObject.SetActive(false); 
            autocloseGauge_green.gameObject.SetActive(false); 
            // Resetting the state here is what lets DoCompile start again after an earlier result.
            this.compilerState = CompilerState.waitCompileStart;


        }





        #endregion




        public void Anm_OnSlideFolded()
        {


            // TryCompile alone decides success or failure; the analytics event is sent only
            // outside the editor.
            if (this.software.TryCompile())
            {
                 if ( Application.isEditor == false)
                {
                    UnityEngine.Analytics.Analytics.CustomEvent("compilerSuccess", new System.Collections.Generic.Dictionary<string, object> { { "programType", software.codeType.ToString() } });

                }


                IconResult.sprite = GameSceneData.instance.iconGreenPlus;
                this.PlayOneShot(BanqueSonore.instance.data.materEarthReussite);
                this.logicAction.Aff("compilationSuccessful", MSGcolor.blue);
            }
            else
            {
                IconResult.sprite = GameSceneData.instance.iconRedAnomaly;
                this.PlayOneShot(BanqueSonore.instance.data.materEarthEchec);
                this.logicAction.Aff("compilationFailed", MSGcolor.red);
            }

            // The state becomes result on both success and failure, and the editor graph on the
            // same osTarget is told that compilation has ended.
            this.compilerState = CompilerState.result;

            ProgramsF.GetAByOS<IFSCL.Programs.PrgMacrocodeEditeur>(logicAction.osTarget).graph.OnCompilationEnds_OrClose();
        }



        public void sonConfirmSlide()
        {
            // Plays through actionLink, so SetActionLink must have been called before this runs.
            this.actionLink.PlayOneShot(BanqueSonore.instance.data.materEarthConfirmSlide);
        }




    }
}
