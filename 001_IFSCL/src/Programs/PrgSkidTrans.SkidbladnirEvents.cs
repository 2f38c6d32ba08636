/*
 * Handles the Skidbladnir transfer program's command and window events. A command requires the
 * Skidbladnir instance to exist, to pass IsMater and not to be drained. It then asks the graph to
 * animate a transfer and plays the send sound for the current skidTransMode. Opening resets the
 * mode and the selection and shows the 3D scenes before refreshing the graph, and the other events
 * refresh the graph only while the window is open.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Programme du Skidbladnir gérant les échanges entre le vaisseau et son monde numérique.
    /// </summary>
    public partial class PrgSkidTrans : ProgramsF
    {

        public override void OnCmd_Exe()
        {
            // If either check fails, the same message is logged and the method returns, so no
            // anomaly is shown in that case.
            if (Skidbladnir.instance == null || Skidbladnir.instance.IsMater() == false)
            {
                DebugLogList.LogSkTrans("skid instance cannot be found");
                return;
            }

            // Annulation si plus d'energie
            if (Skidbladnir.instance.IsSkidbladnirDrained())
            {
                CompositeAnomaly(AnomalyString.cannotTransfWhileDrained);
                return;
            }

            // The sound plays only when AnimerTransfert returns true; a false result shows the
            // grey sentence instead.
            bool sendingRequestSuccess = graph.AnimerTransfert();
            if (sendingRequestSuccess)
            {
                // The nothing mode is only logged: the switch has no case for it, so no sound
                // plays even though the transfer was sent.
                if (skidTransMode == SkidTransMode.nothing)
                    DebugLogList.LogSkTrans("skidTransMode IS NONE");

                switch (skidTransMode)
                {
                    case SkidTransMode.embarquement:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqSend, 1f);
                        return;
                    case SkidTransMode.debarquement:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqSend, 1f);
                        return;
                    case SkidTransMode.translation:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslSend, 1f);
                        return;
                    case SkidTransMode.detranslation:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrSend, 1f);
                        return;
                }
            }
            else
            {
                AffSentence("noLgFoundToDoSkidTransfer", MSGcolor.grey);
            }
        }

        public override void OnOpenStarted()
        {
            // Every open starts from embarquement mode with nothing selected.
            SetMode(SkidTransMode.embarquement, false);
            UnSelectAll();

            Embarquement3D.Instance.Show(true);
            GarageSkid3D.Instance.Show(true);

            graph.UpdateCadresStatus();
            graph.UpdateCircleColors();

            graph.CheckMissionBloc();
        }
        
        public void OnSkidMater_SkidbladnirOpened()
        {
            // This event checks IsOpen(true) and also refreshes the navskid buttons. The docking
            // event below checks IsOpen(false) and refreshes only the frames and the circle
            // colours.
            if (IsOpen(true) == false)
                return;

            graph.UpdateCadresStatus();
            graph.UpdateCircleColors();
            graph.UpdateNavskidButtonsStatus();
        }

        public void OnNavskid_DockingStatusChanged()
        {
            if (IsOpen(false) == false)
                return;

            graph.UpdateCadresStatus();
            graph.UpdateCircleColors();
        }

        public override void OnSkidDemater()
        {
            CloseWin(false);
        }

    }
}
