/*
 * Runs the sea sensors program window: it ties the window's open and close phases to the
 * seaSensors procedure and the 3D sensor view, and drives the crypto sequence. Initialisation must
 * run first, since every callback uses graph. On crypto start it picks the closest sea
 * supercomputer. On completion it hands that supercomputer, or the hub, to the graph for code
 * entry.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class PrgSeaSensors : ProgramsF
    {
        /// <summary>
        /// Window component fetched in Initialisation; every later callback dereferences it.
        /// </summary>
        public FSeaSensorsPrefab graph;

        public Supercalculateur selectedSc;
        /// <summary>
        /// Read together with selectedSc: the crypto checks pass when either one is set, and
        /// OnCryptoStart only refreshes selectedSc.
        /// </summary>
        public SupercalculateurHub selectedHub;


        public PrgSeaSensors(params object[] args) : base(args)
        {
        }


        public override void Initialisation(FContentPrefab fenetreGameObject) //Initialiser
    {
            base.Initialisation(fenetreGameObject); //Normal
        graph = fenetreGameObject.GetComponent<FSeaSensorsPrefab>();
        }

        ///<summary>doit être appelé par le scSensor lorsque le crypto démarre</summary>
    public override void OnCryptoStart()
        {
            // Text is cleared before the guard checks, so it is emptied even when the start is
            // aborted.
            graph.ClearTXT();
            
            //bugfix si le skid n'est pas encore créé (ou attaqué)
            if (VarG.skidbladnir.GetStatus() != VirtualBuildStatus.created)
            {
                Debug.LogError("skid should be created at this point for cryptoWORLD to work");
                return;
            }
            
            // Overwritten on every crypto start, so a target from an earlier run is not reused.
            selectedSc = VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, true); //seaSensors le plus proche qui peut sniffer
            
            // A hub left set from before lets the start go on even when no supercomputer was
            // found.
            if (selectedSc == null && selectedHub == null)
            {
                Debug.LogError("supercomputer (replika in sea) or Hub undefined while crypto start working");
                return;
            }
            
            PlayOneShot(BanqueSonore.instance.data.seaSensorsAppear);
            graph.animator.SetBool("cryptoStarted", true);
            Skidbladnir.instance.OnCryptoSmashStarted();
            SeaSensors3D.Instance.OnCryptoStarted();
        }

        public override void OnOpenFinished()
        {
            // The three window phases call MajIfNeeded with different flag pairs: (true, false)
            // here, (false, true) on open call, (false, false) on close start.
            graph.zoomGrid.MajIfNeeded(true, false);
            
            base.OnOpenFinished();
        }

        public override void OnOpenCall()
        {
            graph.zoomGrid.MajIfNeeded(false, true);
        }

        public override void OnCloseStarted(bool direct = false)
        {
            graph.zoomGrid.MajIfNeeded(false, false);
        }

        public override void OnCloseFinished() //Fonction qui met fenetre.SetActive(false) à la fin du program
        {
            // The procedure and 3D view are torn down before base deactivates the window.
            GestionnaireProcedures.seaSensors.Terminer(true);
            SeaSensors3D.Instance.Hide(true);
            
            base.OnCloseFinished();
        }

        public override void OnCryptoCompleted()
        {
            if (selectedSc == null && selectedHub == null)
            {
                Debug.LogError("supercomputer (replika in sea) or Hub undefined while ending cryptoSmasher");
                return;
            }
            
            PlayOneShot(BanqueSonore.instance.data.seaSensorsCryptoConfirm);
            graph.animator.SetBool("cryptoCompleted", true);
            SeaSensors3D.Instance.OnCryptoCompleted();
            
            // The two checks are independent: if a supercomputer and a hub are both set, code
            // entry is started for each in turn.
            if (selectedSc != null)
            {
                graph.StartEnterCryptoCode(selectedSc);
            }

            if (selectedHub != null)
            {
                graph.StartEnterCryptoCode(selectedHub);
            }
        }


        public override void OnCryptoCancelled()
        {
            // Both flags are cleared whether or not completion was reached.
            graph.animator.SetBool("cryptoStarted", false);
            graph.animator.SetBool("cryptoCompleted", false);
        }

        public override bool CanReceiveCrypto()
        {
            return true;
        }


        ///<summary>méthode rajoutée au initialiser de VIRTbase pour être call avant l'activation de la fenêtre</summary>
    public override void OnOpenStarted()
        {
            SeaSensors3D.Instance.Show(false);
            
            // osTarget is passed to the procedure before the window is activated; text and
            // animations are then reset so a reopened window shows nothing from the last run.
            GestionnaireProcedures.seaSensors.Initialiser(osTarget);
            
            graph.ClearTXT();
            graph.ResetAnims();
        }


        public override void Execution(bool _withErrorMessage = true, bool _direct = false) //Execution/Méthode de base
    {
            if (etat == OpenCloseStatus.Closed) // If fenetre pas déjà ouverte => si on doit ouvrir
                OpenWin(_withErrorMessage, _direct); //On appelle la méthode d'ouverture
            else AffDejaOuvert(MSGcolor.blue); //Sinon, on met le msg Déjà ouvert
        }
    }
}
