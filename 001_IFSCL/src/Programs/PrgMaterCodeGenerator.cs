/*
 * Runs a progress window that fills a gauge and then grants mater codes. Each timer tick adds one
 * to the rate and redraws the gauge; past 100 the window closes and, on close, the linked
 * supercalculator's first territory obtains its mater codes. A clock time skip jumps straight to
 * 100 and closes at once. Initialisation must run before opening and SetupMv before closing, since
 * graph and linkedMv are used on those paths.
 */
using IFSCL.Save;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgMaterCodeGenerator : ProgramsF
    {
        public FMaterCodeGeneratorPrefab graph;
        public MainTimer T_Intervale = new MainTimer(0.05f);
        public Supercalculateur linkedMv;
        /// <summary>
        /// Runs from 0 to 100 in steps of one per tick, so 100 ticks reach 100 and the next tick
        /// closes the window.
        /// </summary>
        public float tauxChargement;
        public static PrgMaterCodeGenerator
            Instance;

        public PrgMaterCodeGenerator(params object[] args) : base(args)
        {
        }

        public void SetupMv(Supercalculateur _mv)
        {
            linkedMv = _mv;
        }

        public override void Load_Param_FromSavegame_PRE_OPEN(ProgramsFData data)
        {
            base.Load_Param_FromSavegame_PRE_OPEN(data);
            // A value of -1 means the save holds no linked supercalculator, so linkedMv stays
            // unset.
            if (data.materCodeGenerator_sc_id != -1)
                SetupMv(Supercalculateur.GetSC_ByListId(data.materCodeGenerator_sc_id));
        }


        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // The static Instance points at the most recently initialised window.
            Instance = this;
            graph = fenetreGameObject.GetComponent<FMaterCodeGeneratorPrefab>();
        }

        public override void OnOpenStarted()
        {
            tauxChargement = 0;
            graph.UpdateValues(0);
        }

        public override void OnOpenFinished()
        {
            T_Intervale.Start();
            graph.loopAudioSource.Play();

            AffSentence("materCodesGeneration", MSGcolor.blue);
            base.OnOpenFinished();
        }

        public override void UpdateTimersFast()
        {
            if (T_Intervale.IncrementReach())
            {
                if (tauxChargement < 100)
                {
                    tauxChargement += 1;
                    graph.UpdateValues(tauxChargement);
                }
                else
                {
                    // Stops later ticks from stopping the audio and closing again once the window
                    // is no longer open.
                    if (!IsOpen(true))
                        return;
                    graph.loopAudioSource.Stop();
                    CloseWin(false);
                }
            }
        }

        public override void OnClockTimeSkip()
        {
            // A skip on a window that is closing or closed does nothing, so no codes are requested
            // from here.
            if (etat == OpenCloseStatus.Closed || etat == OpenCloseStatus.Closing)
                return;

            tauxChargement = 100;
            graph.UpdateValues(100);
            graph.loopAudioSource.Stop();

            linkedMv.listeTerritoires[0].ObtainMaterCodes(true);
            T_Intervale.Stop();
            CloseWin(true);
        }

        public override void OnCloseFinished()
        {
            linkedMv.listeTerritoires[0].ObtainMaterCodes(true);
            T_Intervale.Stop();
        }
    }
}
