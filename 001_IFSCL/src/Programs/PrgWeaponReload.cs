/*
 * Runs the weapon reload program for one selected warrior. Execution opens the SC window only for
 * a virtualized warrior that has not reloaded yet, marking the warrior and starting the reloadLw
 * procedure first. SetLW selects the warrior by name and swaps the 3D model while the window is
 * closed. Closing stops and then ends the procedure. The close finish gives unspent AP back to the
 * warrior's guide unless that guide is being destroyed, then hides the 3D view.
 */
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgWeaponReload : ProgramsF
    {
        public FWeaponReloadPrefab graph;

        public int avancement = 0;
        public LyokoGuerrier selectedLW;

        public PrgWeaponReload(params object[] args) : base(args) { }

        /// <summary>Initialise n'importe quelle app avec un retour visuel d'utilisation</summary>
        /// <param name="fenetreGameObject">Référence du prefab</param>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FWeaponReloadPrefab>();
            WeaponReload3D.Instance.Hide(false);
        }

        public override void OnOpenStarted()
        {
            WeaponReload3D.Instance.Show(false);
        }

        /// <summary>
        /// The same name is used twice: it looks up the warrior, and it is parsed as a
        /// CharacterBase for the 3D model swap.
        /// </summary>
        public void SetLW(string _a)
        {
            selectedLW = LyokoGuerrier.GetByName(_a);
            if (!IsOpen(false))
            {
                System.Enum.TryParse(_a, out CharacterBase _ch);
                WeaponReload3D.Instance.SwapLw(_ch);
            }
        }
        public override void OnCloseStarted(bool direct = false)
        {
            GestionnaireProcedures.reloadLw.Stopper();
        }
        public override void OnCloseFinished()
        {
            GestionnaireProcedures.reloadLw.Terminer();
            // AP is returned only while the warrior is virtualized and its guide is not in
            // destruction.
            if (selectedLW.IsVirt() && selectedLW.GetGuide().status != VirtualBuildStatus.inDestruction)
            {
                // Gives back one point per pass. Example: with apLeftToGive at 3, AjouterAP(1)
                // runs three times.
                for (int apInHand = WeaponReload3D.Instance.apLeftToGive; apInHand > 0; apInHand--)
                {
                    selectedLW.GetGuide().battleProfile.AjouterAP(1);
                }
            }
            WeaponReload3D.Instance.Hide(false);
            if (selectedLW.IsVirt())
            {
                VirtualBuildStatus currentStatus = selectedLW.GetGuide().status;
            }
            base.OnCloseFinished();
            return;
        }

        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            // Runs only while the window is closed. If it is already open, the procedure's
            // Msg_deja_init is called instead.
            if (!IsOpen(false))
            {
                if (selectedLW.IsVirt())
                {
                    // hasReloadedOneTime limits each warrior to one reload. A second attempt shows
                    // the uneSeuleRechargeFleches message instead.
                    if (!selectedLW.hasReloadedOneTime)
                    {
                        selectedLW.hasReloadedOneTime = true;
                        GestionnaireProcedures.reloadLw.Initialiser(osTarget);
                        // Opens the instance for OSTarget.SC, which may not be this one.
                        GetAByOS<PrgWeaponReload>(OSTarget.SC).OpenWin(_withErrorMessage,_direct);
                    }
                    else
                    {
                        Aff("uneSeuleRechargeFleches", MSGcolor.yellow);
                    }
                }
                else
                {
                    AffMultiple(VarG.twoPointsIndispo + selectedLW.nomTraduit + " " + MSG.GetWord("pasVirt"), MSGcolor.yellow);
                }
            }
            else
            {
                GestionnaireProcedures.reloadLw.Msg_deja_init();
            }
        }
    }

}
