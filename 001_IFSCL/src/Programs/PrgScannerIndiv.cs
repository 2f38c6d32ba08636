/*
 * Window program for individual scanner windows. The constructor maps the configured program name
 * to a scanner type, initialisation adds each instance to a shared static list, and GetSpecific
 * searches that list by type. The list lives until RazAll_FromRestart clears it. Starting to open
 * stops the graph animation, and finishing the open restarts it and plays the load sound.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs {
    public class PrgScannerIndiv : ProgramsF {

        public FScannerIndivPrefab graph;
        public static List<PrgScannerIndiv> liste = new List<PrgScannerIndiv>();


        public ScannerIndivType scannerIndivType;

        public PrgScannerIndiv(params object[] args) : base(args) {
            // The name comes from the argument index that ProgramsF supplies; a name other than
            // these three leaves scannerIndivType at its default.
            ProgramConfigName programName = (ProgramConfigName)args[ProgramsF.GetNameArgID()];

            switch (programName) {
                case ProgramConfigName.soloScanCloning: scannerIndivType = ScannerIndivType.clonageSim; break;
                case ProgramConfigName.soloScanMultiagent: scannerIndivType = ScannerIndivType.scanMultiAgent; break;
                case ProgramConfigName.soloScanVBuild: scannerIndivType = ScannerIndivType.virtualBuildSim; break;
            }

        }



        public static void RazAll_FromRestart() { liste.Clear(); }
        public override void Initialisation(FContentPrefab fenetreGameObject) {
            base.Initialisation(fenetreGameObject);
            liste.Add(this);
            graph = fenetreGameObject.GetComponent<FScannerIndivPrefab>();
        }

        public static PrgScannerIndiv GetSpecific(ScannerIndivType _type, OSTarget _osTarget) {
            // Returns the first registered window whose type matches, and logs an error and
            // returns null when none does.
            foreach (PrgScannerIndiv item in liste) if (item.scannerIndivType == _type) return item;

            Debug.LogError("cannot find specific scannerIndiv window");
            return null;
        }

        public override void OnOpenStarted() {
            graph.StopAnim();
        }
        public override void OnOpenFinished() {
            graph.StartAnim(false);
            PlayOneShot(BanqueSonore.instance.data.scannerIndivLoad);
            base.OnOpenFinished();
        }
    }

}
