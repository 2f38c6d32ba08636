/*
 * Runs the Ultrascan tower-scanning window. It passes each stage of opening, switching and closing
 * on to a FUltrascanPrefab view, the ultrascan procedure and the Ultrascan3D scene. On opening it
 * may pick a tower to show by itself. After each switch it fills the view with the scanned tower's
 * ID, coordinates and sector data. A saved tower index is shown again when a savegame is loaded.
 * Initialisation must run first, because it sets graph and manager3D.
 */
using TMPro;

using UnityEngine;

using IFSCL.AbstractWorld;
using IFSCL.Save;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs {
	public class PrgUltrascan : Generic_PrgTowerscan {
		public FUltrascanPrefab graph;

        public PrgUltrascan(params object[] args) : base(args) {
        }

      public override void OnOpenFinished() {
            graph.OnOpenFinished();
            ChooseTowerAutomatically();
            base.OnOpenFinished();
        }
        
      private void ChooseTowerAutomatically() {
         // Skip the automatic pick while the Megascan program on the supercomputer is open.
         if (ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).IsOpen(false)) return;
         // Camps are checked in this order. The first camp that has an active tower, and whose
         // first active tower can be found by a scan, is the one shown.
         Camp[] ennemis = {Camp.XANA, Camp.HOPPER, Camp.JEREMIE};

         foreach (Camp camp in ennemis) {
            if (Tour.IsThereActiveAnywhere(camp) && Tour.ReturnActiveTowers(camp)[0].IsScanDetectable()) {
               DisplayTowerCamp(camp);
               PlayOneShot(BanqueSonore.instance.data.superscanRechercheStart);
               return;
            }
         }
      }

        public override void OnOpenStarted() {   
         graph.OnOpenStarted();
         GestionnaireProcedures.ultrascan.Initialiser(osTarget);
         Ultrascan3D.instance.Show(false);
         // With no scanned tower, the 3D view stays hidden. Otherwise the tower is called, flagged
         // by whether XANA activated it.
         if (GetScannedTower(true) == null) return;
         Ultrascan3D.instance.CallTower(GetScannedTower(false).IsActivatedBy(Camp.XANA));
      }


      public override void OnSwitchEnded() {
         if (GetScannedTower(true) != null) {
            RaycastHit hitInfo;
            // Casts down from one unit above the tower, up to 30 units, to reach the ground. The
            // hit's z goes into the shown coordinate, while x comes from the tower's local
            // position.
            Physics.Raycast(GetScannedTower(false).transform.position + Vector3.up, Vector3.down, out hitInfo, 30f);
            graph.SetIdTXT(GetScannedTower(false).inUniverseID);
            graph.SetCrdTXT(Mathf.FloorToInt(GetScannedTower(false).transform.localPosition.x), Mathf.FloorToInt(hitInfo.point.z));
            graph.SetWorldTXT(GetScannedTower(false).GetTerritoire().sectorID, GetScannedTower(false).GetDisplayableID_perSector_INT(), GetScannedTower(false).GetSuperc().listID);
            Ultrascan3D.instance.CallTower(GetScannedTower(false).IsActivatedBy(Camp.XANA));
            return;
         }
         Ultrascan3D.instance.HideTower();
      }
      

        public override void OnCloseFinished() {
            GestionnaireProcedures.ultrascan.Terminer(true);
            graph.OnCloseFinished();
         Ultrascan3D.instance.Hide();
         base.OnCloseFinished();
      }

		public override void OnMiddleOfSwitch() {
			graph.OnTowerSwitch();
		}

        public override void Load_Param_FromSavegame(ProgramsFData data) {
            // A value of -1 means no tower was saved. In that case, or with a null save, nothing
            // is shown.
            if (data == null  || data.ultrascanDisplayedTower == -1) return;
            
            DisplayTower(data.ultrascanDisplayedTower);
        }


    public override void Initialisation(FContentPrefab fenetreGameObject) {
		base.Initialisation(fenetreGameObject);
		graph = fenetreGameObject.GetComponent<FUltrascanPrefab>();
		graph.actionLink = this;
		manager3D = Ultrascan3D.instance;
	}
    }
}
