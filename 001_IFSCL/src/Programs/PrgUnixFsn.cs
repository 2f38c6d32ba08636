/*
 * Links a window program to a 3D view singleton: initialisation caches the window's FUnixFsnPrefab
 * component, the 3D view is shown when opening starts and hidden when closing finishes. Execution
 * only posts a blue "already open" message when IsOpen(false) is true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Sirenix.OdinInspector;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.AbstractWorld;
using TMPro;

namespace IFSCL.Programs
{
    public class PrgUnixFsn : ProgramsF
    {
        public FUnixFsnPrefab graph;

        public PrgUnixFsn(params object[] args) : base(args) { }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FUnixFsnPrefab>();
        }

        public override void Execution(bool withErrorMessage = true, bool _direct = false)
        {
            // When the window is not open, this override does nothing.
            if (IsOpen(false))
            {
                AffDejaOuvert(MSGcolor.blue);
            }
        }


        //------------------------------------------------------

        public override void OnOpenStarted()
        {
            UnixFsn3D.Instance.Show(false);
        }

        public override void OnCloseFinished()
        {
            UnixFsn3D.Instance.Hide(false);
            base.OnCloseFinished();
        }
    }
}
