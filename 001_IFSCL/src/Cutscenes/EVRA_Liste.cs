using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Cutscenes {
    /// <summary>
    ///     A list of objectives.
    /// </summary>
    [Serializable]
    public class EVRA_Liste {
        /// <summary>
        ///     The list.
        /// </summary>
        [SerializeField]
        public List<EVRA_Base> liste = new List<EVRA_Base>();

        /// <summary>
        ///     Add an objective.
        /// </summary>
        public void Add_EVRA_AddObjective() {
            // Each Add method appends one new default entry of its type.
            liste.Add(new EVRA_AddObjective());
        }

        public void Add_EVRA_Base() {
            // The base type can be added as an entry of its own.
            liste.Add(new EVRA_Base());
        }

        /// <summary>
        ///     Completes an objective.
        /// </summary>
        public void Add_EVRA_CompleteObjective() {
            // Appends a completion entry; what it completes is set on the entry afterwards.
            liste.Add(new EVRA_CompleteObjective());
        }

        /// <summary>
        /// Serialization can leave the list null, so it is recreated before use; when it already
        /// exists, its entries are kept.
        /// </summary>
        public void OnEnable() {
            if (liste == null) {
                liste = new List<EVRA_Base>();
            }
        }
    }
}
