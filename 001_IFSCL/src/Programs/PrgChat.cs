/*
 * Opens a chat window on request, or reports it as already open; closing needs no extra work, so
 * OnCloseStarted is empty.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Programme chat.
    /// </summary>
    public class PrgChat : ProgramsF
    {
        public FChatPrefab graph;

        public PrgChat(params object[] args) : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FChatPrefab>();
        }

        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            // Unlike the tunnel program, opening needs no shell connection; any state other than
            // Closed is reported as already open.
            if (etat == OpenCloseStatus.Closed)
            {
                OpenWin(_withErrorMessage, _direct);
            }
            else
            {
                AffDejaOuvert(MSGcolor.blue);
            }
        }

        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
        }

        public override void OnCloseStarted(bool direct = false)
        {
        }
    }
}
