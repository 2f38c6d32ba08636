using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.AbstractWorld;

namespace IFSCL.Programs
{
    public class FConnexionLyokoPrefab : FContentPrefab
    {
        ///<summary>
        /// Reference of the flag carreaux part
        /// </summary>
        public CarreauxSept carreaux;

        ///<summary>
        /// Reference of the learning part
        /// </summary>
        public Toile toile;

        ///<summary>
        /// Reference of the Grille connexion 3D
        /// </summary>
        public GrilleConnexion3D grille;

        ///<summary>
        /// Raw image of the flag
        /// </summary>
        public RawImage rawImg;

        /// <summary>
        /// Reference of the connexion program of the carreaux
        /// </summary>
        public PrgConnexionLyoko actionLink;

        /// <summary>
        /// Text of the status, used for know what's the researcher finds
        /// </summary>
        public TextMeshProUGUI statusTXT;

        /// <summary>
        /// Variable used to check if the carreaux is already connecting
        /// </summary>
        public bool isConnecting;

        //Store the coroutine of the "Connection" to be able to stop it
        Coroutine connexionRoutineCC;

        /// <summary>
        /// Reference the connexion program of the carreaux
        /// </summary>
        /// <param name="ac"></param>
        public void SetAction(PrgConnexionLyoko ac)
        {
            // The coroutine and UpdateTXT read this link, so it must be set before either runs.
            actionLink = ac;
        }

        /// <summary>
        /// Cette fonction s'occupe d'arrêter la Coroutine si elle est en cours
        /// </summary>
        public void StopConnexionCoroutine()
        {
            if (connexionRoutineCC != null)
                StopCoroutine(connexionRoutineCC);
        }

        /// <summary>
        /// Start the connexion corotuine
        /// </summary>
        public void StartTheCoroutine()
        {
            // Stops any running fill first so two coroutines never advance the same index at once.
            StopConnexionCoroutine();
            connexionRoutineCC = StartCoroutine(ConnexionRoutine());
        }

        /// <summary>
        /// Coroutine used for the Connexion to the lyoko server
        /// </summary>
        /// <returns></returns>
        public IEnumerator ConnexionRoutine()
        {
            // Fills squares from the current actionLink.index through 6, one per half second, so a
            // fresh connection needs index reset by the owning program beforehand; an index
            // already above 6 finishes at once.
            while (actionLink.index <= 6)
            {
                // While paused the index does not advance but the wait still runs, so the fill
                // resumes where it stopped once the pause ends.
                if(!VarG.modePause)
                {
                    carreaux.CompleteCarreau(actionLink.index);
                    actionLink.IsVisible();
                    actionLink.index++;
                }

                // The wait comes after each square, so filling squares 0 to 6 takes about 3.5
                // seconds of unpaused time.
                yield return new WaitForSeconds(0.5f);
            }

            //Connexion Completed
            StopConnexionCoroutine();
            // Reached only once the index passes 6, so the owning program is told exactly once per
            // completed run.
            actionLink.OnConnexionFinished(false);
            yield return null;
        }

        /// <summary>
        /// Mise à jour du texte d'état en fonction des mises à jours du résultat de la connexion
        /// </summary>
        public void UpdateTXT()
        {
            // Leaves the text untouched while the program is closed.
            if (!logicAction.IsOpen(false))
                return;

            // Other statuses leave the previous text in place.
            switch (actionLink.GetStatus())
            {
                case ConnexionStatus.CONNECTED:
                    statusTXT.text = MSG.GetWord("connectionEstablished");
                    break;

                case ConnexionStatus.NOT_CONNECTED:
                    statusTXT.text = MSG.GetWord("notConnected");
                    break;

                case ConnexionStatus.CONNECTING:
                    statusTXT.text = MSG.GetWord("connectionInProgress");
                    break;
            }
        }
    }
}
