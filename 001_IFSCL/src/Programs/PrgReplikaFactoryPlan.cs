/*
 * Runs a window that shows the factory plan through a shared 3D camera. Initialisation takes the
 * plan component from the window content, links it back to this program and grabs the camera
 * instance; the other methods rely on graph and cam3D set there. Opening shows the camera and
 * builds the plans, and finishing the close hides it. Damage changes refresh counters, searches
 * point the camera at an element, and undocking or a Replika shell closing shuts the window.
 */
using UnityEngine;
using IFSCL.AbstractWorld;

namespace IFSCL.Programs
{
    public class PrgReplikaFactoryPlan : ProgramsF
    {
        public FReplikaFactoryPlanPrefab graph;
        public ReplikaFactoryPlan3D cam3D;


        public PrgReplikaFactoryPlan(params object[] args) : base(args)
        {
        }
        public void OnSkidUndock()
        {
            CloseWin(false);
        }
        public override Camera3D_Manager GetCam3D()
        {
            return cam3D;
        }
        public void OnPanBreakFollow()
        {
        }
        public override string GetDynamicTitleName()
        {
            // A reduced window shows only the bare level number after the separator, while a full
            // one replaces "[X]" in the translated word, so level 3 fills that placeholder with
            // "3".
            if (IsTailleReduite()) return GetFenetre_TranslatedName() + VarG.twoPoints + graph.currentFactoryLevel.ToString();
            else return GetFenetre_TranslatedName() + VarG.twoPoints + MSG.GetWord("displayLevel").Replace("[X]", graph.currentFactoryLevel.ToString());
        }
        public void SearchElement( ElementTypes _et)
        {
            AffMultiple("searchLoop started: " + _et.ToString(), MSGcolor.blue);
            var elmt = ReplikaFactoryAsset.instance.GetElementByType( _et, -99);
            // If no element is found the camera stays where it is; both log lines are written
            // either way.
            if (elmt != null)
            {
                cam3D.rtsCam.Follow(elmt.transform, false);
            }
            AffMultiple("searchLoop ended: " + _et.ToString(), MSGcolor.blue);
        }
        public override void OnCloseStarted(bool direct = false)
        {
        }
        public override void OnOpenStarted()
        {
            base.OnOpenStarted();
            cam3D.Show(true);
            graph.SetupPlans();
        }
        public override void LockCamControl(bool a)
        {
            // Locking turns mouse control off, and nothing changes when there is no RTS camera.
            if (cam3D.rtsCam)
                cam3D.SetMouseEnable(!a);
        }
        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            if (etat == OpenCloseStatus.Closed)
                OpenWin(_withErrorMessage,  _direct);
            else
                AffDejaOuvert(MSGcolor.blue);
        }
        public void OnFactoryElement_DamageStateChanged()
        {
            graph.UpdateCounters();
        }
        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
        }
        public override void OnCloseFinished()
        {
            cam3D.Hide(false);
        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FReplikaFactoryPlanPrefab>();
            graph.linkedAction = this;
            cam3D = ReplikaFactoryPlan3D.instance;
        }
        public void OnVirtualShellClosed(bool isReplika)
        {
            // A window that is not open is left alone.
            if (!IsOpen(false))
                return;
            if (isReplika)
                CloseWin(false);
        }
    }
}
