/*
 * Window program that, during initialisation, stores the window's FSatControlPrefab component in
 * graph before running the base setup.
 */
using UnityEngine;


namespace IFSCL.Programs {
    public class PrgSatControl : ProgramsF {

        public FSatControlPrefab graph;

        public PrgSatControl(params object[] args) : base(args) { }


        public override void Initialisation(FContentPrefab fenetreGameObject) {
            graph = fenetreGameObject.GetComponent<FSatControlPrefab>();
            base.Initialisation(fenetreGameObject);
        }
    }
}
