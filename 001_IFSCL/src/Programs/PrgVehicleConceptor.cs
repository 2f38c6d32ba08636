/*
 * Holds the vehicle conceptor window program. It only binds its FVehicleConceptorPrefab at
 * initialisation and otherwise keeps all ProgramsF base behaviour.
 */
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs {
    public class PrgVehicleConceptor : ProgramsF {
        public FVehicleConceptorPrefab graph;

        //------------------------
        //init functions
        public PrgVehicleConceptor (params object[] args) : base (args) { }

        public override void Initialisation (FContentPrefab fenetreGameObject) {
            base.Initialisation (fenetreGameObject);

            //Specifications
            graph = fenetreGameObject.GetComponent<FVehicleConceptorPrefab> ();
        }
    }
}
