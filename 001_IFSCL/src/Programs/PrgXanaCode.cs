/*
 * Window program that, once closed, launches a Xana attack and keeps it flagged as pending until a
 * tower alert appears. IsAnticipatingAttack reports true from opening through that wait.
 * Initialisation must run first, since it sets Instance and graph.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgXanaCode : ProgramsF
    {
        public FXanaCodePrefab graph;
        public static PrgXanaCode Instance;
        /// <summary>
        /// Set when the window finishes closing, and cleared only inside IsAnticipatingAttack once
        /// a tower alert exists.
        /// </summary>
        private bool isWaitingDetectedAttack;

        public PrgXanaCode(params object[] args) : base(args)
        {
        }

        public bool IsAnticipatingAttack()
        {
            // Clearing the flag here ends the waiting phase as soon as the attack's tower alert is
            // seen.
            if (MissionManager.HasXanaTowerAlert())
                isWaitingDetectedAttack = false;

            return IsOpen(false) || IsClosing() || isWaitingDetectedAttack || (isWaitingDetectedAttack && !MissionManager.HasXanaTowerAlert());
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            Instance = this;
            graph = fenetreGameObject.GetComponent<FXanaCodePrefab>();
        }

        public override void OnOpenFinished()
        {
            PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
            base.OnOpenFinished();
        }

        public override void OnOpenStarted()
        {
            graph.anm.Play("xanaCodeAnm");
            ScCamAnimator.Instance.AnimCamGresillement();
        }

        public override void OnCloseFinished()
        {
            Debug.Log("waitingForAttack To True");
            // The flag is set before DoAttack runs.
            isWaitingDetectedAttack = true;
            Camps.xana.DoAttack(VarG.scLyoko);
            base.OnCloseFinished();
        }
    }
}
