/*
 * Links a program window to a shared 3D equipment view: opening shows the view, finishing closing
 * hides it, and starting to close stops the reload procedure. SetLW selects the warrior by name
 * for both this window and the view.
 */
using UnityEngine;

namespace IFSCL.Programs
{

    public class PrgEquipment : ProgramsF
    {
        /// <summary>
        /// Null until Initialisation reads it from the window's GameObject.
        /// </summary>
        public FEquipmentPrefab graph = null;

        public int avancement = 0;

        public LyokoGuerrier lg;

        public PrgEquipment( params object[] args ) : base(args)
        {
        }

        public override void OnCloseStarted( bool direct = false )
        {
            GestionnaireProcedures.reloadLw.Stopper(true);
        }

        public override void OnOpenStarted()
        {
            IFSCL.AbstractWorld.Equipment3D.Instance.Show(false);
        }

        public override void OnCloseFinished()
        {
            IFSCL.AbstractWorld.Equipment3D.Instance.Hide(false);
            base.OnCloseFinished();
        }

        public override void Initialisation( FContentPrefab fenetreGameObject )
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FEquipmentPrefab>();
            // Hidden here so the view stays out of sight until OnOpenStarted shows it.
            IFSCL.AbstractWorld.Equipment3D.Instance.Hide(false);
        }

        public void SetLW(string a)
        {
            // The same name feeds lg and the 3D view, keeping them in step.
            lg = LyokoGuerrier.GetByName(a);
            IFSCL.AbstractWorld.Equipment3D.Instance.SetLw(a);
        }

        public override void Execution( bool withErrorMessage = true , bool _direct = false )
        {
            // Besides this warning on an open window, Execution does nothing.
            if( IsOpen(false) )
            {
                AffDejaOuvert(MSGcolor.blue);
                return;
            }
        }
    }

}
