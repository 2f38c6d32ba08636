/*
 * Named interaction spots, each tied to a world type and location, kept in a static list for
 * lookup by name. Awake registers the spot and derives its lowercase name, including the obj_
 * prefix, plus a translated display name. GetByName and GetByLocation scan the list for a
 * case-insensitive match and return the first hit. In the editor, OnValidate can rename the object
 * after its location.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.RealWorld {
    /// <summary>
    /// Gere l'emplacement des interactions, utilisé pour le quêteur.
    /// </summary>
    public sealed class RealObjectif : MonoBehaviour {
        /// <summary>
        /// Entries are added in Awake and removed here only by RazALL_Objectives.
        /// </summary>
        public static readonly List<RealObjectif> listeObj = new List<RealObjectif>();
        public string nom = "on_start";
        public bool translateName = true;
        public string nomTraduit = "on_startTraduit";


        public WorldType worldType;
        public LocationProperty location;
        public LocationProperty fromLocation; // only if you set the bool below
        public bool nameSameAsLocation;

        public RealObjectif subObjGroup;

        /// <summary>
        /// si on ne veut pas pouvoir rester debout dessus !
        /// </summary>
        public bool excludeRaycast;

        private void Awake() {
            listeObj.Add(this);
            // At runtime this overwrites the prefix-less value OnValidate stored in nom.
            UpdateNom();
        }

        [UsedImplicitly] // I mean... kinda used in EL_LIFEFORM by the animation "jump ground"
        public bool RaycastBelow() => true;

        public void SetToParentLoc() {
            // Both values come from the nearest LocManager on this object or its parents.
            location = GetComponentInParent<LocManager>().locConfig.location;
            worldType = GetComponentInParent<LocManager>().locConfig.worldType;
        }

        public static RealObjectif GetByLocation(LocationProperty _location, bool _canBeNull = false) {
            // Example: a location named kadic_cour searches for obj_kadic_cour.
            return GetByName("obj_" + _location, _canBeNull);
        }


        public bool IsAscenseur() {
            // Case-sensitive, but nom is lowercased by UpdateNom at runtime.
            return nom.Contains("ascenseur") || nom.Contains("elevator");
        }

        public void OnValidate() {
            if (nameSameAsLocation) // préférable
            {
                if (fromLocation != LocationProperty.none) // si il y a précision qu'on vient d'un coté sinon c'est ambigu pour le système de tp où il prend le 1er venu
                {
                    name = "obj_" + location + "_from_" + fromLocation;
                }
                else {
                    name = "obj_" + location;
                }
            }

            // Editor-time value only; Awake's UpdateNom replaces it with the full lowercased name.
            nom = name.Replace("obj_", "");

            if (TryGetComponent(out Collider coll)) {
                // The collider is made visible in the inspector so it can be found and removed.
                coll.hideFlags = HideFlags.None;
                Debug.LogWarning(name + " has a collider but shouldn't | parent=" + transform.parent.name);
            }
        }


        public void UpdateNom() {
            nom = name.ToLower();

            if (translateName) {
                // For the factory with translation on, nomTraduit keeps whatever value it already
                // had.
                if (worldType != WorldType.factory) {
                    if (nom.Contains("obj_scannerinside_x") || nom.Contains("obj_scannersortie_x")) {
                        nomTraduit = "unknown";
                    } else {
                        // The prefix is stripped before translating, so obj_kadic_cour is looked
                        // up as kadic_cour.
                        nomTraduit = MSG.GetName(nom.Replace("obj_",""));
                    }
                }
            }
            else {
                nomTraduit = nom;
            }
        }

        public static void RazALL_Objectives() {
            listeObj.Clear();
        }

        public RealObjectif GetAscenseurRO() {
            if (worldType == WorldType.factory) {
                // GetByName lowercases both sides, so the capitalised prefix still matches the
                // lowercase runtime nom.
                return GetByName("obj_Ascenseur_" + location.ToString().ToLower());
            }

            Debug.LogWarning("cette fonction n'aurait pas du être appellée");
            return null;
        }


        public static RealObjectif GetByName(string a, bool canBeNull = false) {
            foreach (RealObjectif item in listeObj) {
                // A name already containing obj_ is compared as is; any other name gets obj_
                // prepended, so kadic_cour and obj_kadic_cour find the same spot.
                if (a.Contains("obj_")) // obj_wiwow
                {
                    if (item.nom.ToLower() == a.ToLower()) {
                        return item;
                    }
                }
                else // wiwow
                {
                    if (item.nom.ToLower() == "obj_" + a.ToLower()) {
                        return item;
                    }
                }
            }

            // A miss returns null either way; the error message appears only in the editor, and
            // only when null was not expected.
            if (!canBeNull) {
                if (Application.isEditor) MSG.AffCriticalInfo("realObjective "+a+" cannot be found");
            }
            return null;
        }
    }
}
