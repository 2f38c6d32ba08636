/*
 * Runs a progress window that generates virtualization codes for one linked supercomputer. A
 * repeating MainTimer calls OnIncrement, which raises tauxChargement by one per tick up to 100,
 * then closes the window. Closing grants the virt and devirt codes on the first territory of
 * linkedMv and plays a jingle. A clock time skip jumps straight to 100, grants the codes and
 * closes directly. linkedMv must be set through SetupMv, or from the saved supercomputer id,
 * before the window closes.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs {
    public class PrgVirtCodesGenerator : ProgramsF {
        public FVirtCodesGeneratorPrefab graph;

        public Supercalculateur linkedMv;
        public float tauxChargement;

        public readonly MainTimer T_VirtCodesIntervale = new MainTimer ("T_VirtCodesIntervale", 0f);
        /// <summary>
        /// Set in Initialisation, so it refers to the most recently initialised instance.
        /// </summary>
        public static PrgVirtCodesGenerator Instance;
        //------------------------
        //init functions
        public PrgVirtCodesGenerator (params object[] args) : base (args) { }

        public override void Initialisation (FContentPrefab fenetreGameObject) {
            base.Initialisation (fenetreGameObject);
            Instance = this;
            //Specifications
            graph = fenetreGameObject.GetComponent<FVirtCodesGeneratorPrefab> ();
            // Only binds the callback; the timer starts in OnOpenFinished and stops on close or
            // time skip.
            T_VirtCodesIntervale.InvokeSetup (OnIncrement);
        }
        //----------------
        //start
        public override void OnOpenStarted() {
            // Each opening restarts progress at zero.
            tauxChargement = 0;
            graph.StartUpdate();
            graph.UpdateValues(tauxChargement);
        }
        public override void OnOpenFinished(){
            T_VirtCodesIntervale.Start();
            graph.loopAudioSource.Play();
            AffSentence("virtCodesGeneration");
            base.OnOpenFinished();
        }
        public void SetupMv(Supercalculateur _mv) {
            linkedMv = _mv;
        }
        //end
        public override void OnCloseFinished () {
            // Always uses territory index 0 of the linked supercomputer.
            linkedMv.listeTerritoires[0].ObtainVirtCodes(true, false);
            linkedMv.listeTerritoires[0].ObtainDevirtCodes(true, false);
            BanqueSonore.PlayJingle(BanqueSonore.instance.data.DIARY_DECYPHERED);

            T_VirtCodesIntervale.Stop();
            base.OnCloseFinished();
        }
        public override void OnClockTimeSkip(){
            OpenCloseStatus etat = this.etat;
            if(etat == OpenCloseStatus.Closed || etat == OpenCloseStatus.Closing)
                return;
            tauxChargement = 100;
            graph.UpdateValues(tauxChargement);
            graph.loopAudioSource.Stop();
            linkedMv.listeTerritoires[0].ObtainVirtCodes(true, false);
            linkedMv.listeTerritoires[0].ObtainDevirtCodes(true, false);
            T_VirtCodesIntervale.Stop();
            CloseWin(true);
        }
        public void OnIncrement(){
            if(tauxChargement < 100){
                // From 0 it takes 100 ticks to reach 100; the next tick takes the close branch.
                tauxChargement ++;
                graph.UpdateValues(tauxChargement);                
            }else{
                // Once progress reaches 100, later ticks close the window only while IsOpen(true)
                // holds.
                if(!this.IsOpen(true))
                    return;
                graph.loopAudioSource.Stop();
                CloseWin(false);
            }
        }
        public override void Load_Param_FromSavegame_PRE_OPEN(IFSCL.Save.ProgramsFData data){
            base.Load_Param_FromSavegame_PRE_OPEN(data);
            // -1 means no supercomputer id was saved.
            if(data.virtCodesGeneratorScID != -1){//remember that was set (if it was set only) at post open when program got opened
                SetupMv(Supercalculateur.GetSC_ByListId(data.virtCodesGeneratorScID));
            }
        }
    }
}
