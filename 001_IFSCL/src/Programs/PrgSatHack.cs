/*
 * Window program that, during initialisation, stores the window's FSatHackPrefab component in
 * graph, then hands off to the base setup.
 */
using UnityEngine;

namespace IFSCL.Programs {
    public class PrgSatHack : ProgramsF {

        public FSatHackPrefab graph;

        public CountdownUnit countdownUnit;

        public PrgSatHack(params object[] args) : base(args) { }

        public override void Initialisation(FContentPrefab fenetreGameObject) {

            graph = fenetreGameObject.GetComponent<FSatHackPrefab>();
            base.Initialisation(fenetreGameObject);
        }
    }
}
