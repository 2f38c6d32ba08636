/*
 * Runs a one-time reload for a warrior through a window. Execution checks that the warrior is
 * virtualized and has not reloaded yet, then initializes the reloadLw procedure and opens the
 * window. Opening the window shows the 3D reload view. Closing it stops and then ends the
 * procedure, hides the view and hands out leftover AP. SetLW must set lg first, since Execution
 * and OnCloseFinished both dereference it.
 */
using System;

using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgReloadLw : ProgramsF
    {
        public FReloadLwPrefab graph;
        public int avancement;
        public LyokoGuerrier lg;

        public PrgReloadLw(params object[] args) : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FReloadLwPrefab>();
            IFSCL.AbstractWorld.ReloadLw3D.Instance.Hide(false);
        }



        public override void OnCloseFinished()
        {
            GestionnaireProcedures.reloadLw.Terminer(true);
            if (lg.IsVirt())
            {
                // AP still left in the 3D view is granted one point per call, so 3 left gives
                // three AjouterAP(1) calls. Nothing is granted while the guide is being destroyed.
                if (lg.GetGuide(true).status != VirtualBuildStatus.inDestruction)
                    for (int acom = IFSCL.AbstractWorld.ReloadLw3D.Instance.apLeftToGive; acom > 0; acom--) lg.GetGuide(true).battleProfile.AjouterAP(1);
            }
            IFSCL.AbstractWorld.ReloadLw3D.Instance.Hide(false);
            if (lg.IsVirt()) { _ = lg.GetGuide(true).status; }

            base.OnCloseFinished();
        }

        public override void OnOpenStarted()
        {
            IFSCL.AbstractWorld.ReloadLw3D.Instance.Show(false);
        }

        public override void OnCloseStarted(bool direct = false)
        {
            GestionnaireProcedures.reloadLw.Stopper(true);
        }

        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            if (!IsOpen(false))
            {
                if (lg.IsVirt())
                {
                    // The flag is set before the window opens, so any later Execution for this
                    // warrior only prints the message below.
                    if (!lg.hasReloadedOneTime)
                    {
                        lg.hasReloadedOneTime = true;
                        GestionnaireProcedures.reloadLw.Initialiser(this.osTarget);
                        // Opens the SC instance's window, which may not be this instance.
                        ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).OpenWin(_withErrorMessage, _direct);
                    }
                    else
                    {
                        Aff("uneSeuleRechargeFleches", MSGcolor.grey);
                    }
                }
                else
                {
                    AffMultiple(VarG.twoPointsIndispo + lg.nomTraduit + " " + MSG.GetWord("pasVirt"), MSGcolor.grey);
                    return;
                }
            }
            else
            {
                // When the window is already open, the procedure reports that it is already
                // initialized.
                GestionnaireProcedures.reloadLw.Msg_deja_init();
            }
        }


        /// <summary>
        /// The 3D model is swapped only while the window is closed. If the name does not parse,
        /// TryParse leaves _1 at CharacterBase's default value.
        /// </summary>
        public void SetLW(string _a) { lg = LyokoGuerrier.GetByName(_a); if (!IsOpen(false)) { CharacterBase _1; System.Enum.TryParse<CharacterBase>(_a, out _1); IFSCL.AbstractWorld.ReloadLw3D.Instance.SwapLw(_1); } }

    }
}
