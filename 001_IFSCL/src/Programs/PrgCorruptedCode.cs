/*
 * Shows a window that announces a coming XANA attack. Initialisation stores the instance in the
 * static Instance. Opening plays the code animation and a camera effect, and the sound plays once
 * the window is fully open. The attack itself starts, through Camps.xana.DoAttack, when the window
 * finishes closing. After that, IsAnticipatingAttack stays true until MissionManager reports a
 * tower alert.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using UnityEngine.UI;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine.AI;
using IFSCL.Save;
using TMPro;
using I2.Loc;
namespace IFSCL.Programs
{
    public class PrgCorruptedCode : ProgramsF
    {
        public FCorruptedCodePrefab graph;

        public static PrgCorruptedCode Instance;

        /// <summary>
        /// Set once the window has closed and the attack has been sent; IsAnticipatingAttack clears
        /// it when a tower alert exists.
        /// </summary>
        bool isWaitingDetectedAttack;

        public PrgCorruptedCode(params object[] args) : base(args)
        {
        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            Instance = this;
            graph = fenetreGameObject.GetComponent<FCorruptedCodePrefab>();
        }
        public override void OnOpenStarted()
        {
            graph.anm.Play("xanaCodeAnm");
            RTCamScManager.Instance.AnimCamGresillement();
        }

        /// <summary>
        /// True while the window is open or closing, and after closing until a tower alert is seen.
        /// </summary>
        public bool IsAnticipatingAttack()
        {
            if (MissionManager.HasXanaTowerAlert())
                isWaitingDetectedAttack = false;
            return IsOpen() || IsClosing() ||
                   isWaitingDetectedAttack || isWaitingDetectedAttack && !MissionManager.HasXanaTowerAlert();
        }

        public override void OnOpenFinished()
        {
            PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
            base.OnOpenFinished();
        }
        public override void OnCloseFinished()
        {
            Debug.Log("waitingForAttack To True");
            isWaitingDetectedAttack = true;
            Camps.xana.DoAttack(VarG.scLyoko);
            base.OnCloseFinished();
        }
    }
}
