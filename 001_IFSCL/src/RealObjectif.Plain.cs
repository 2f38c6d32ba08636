// Plain members of RealObjectif, moved out of RealObjectif.cs (a copy padded with lettered decoy
// variants of these members under other world names; out of the build).
using UnityEngine;
using System.Collections.Generic;
using System;

namespace IFSCL
{
    public sealed class RealObjectif : MonoBehaviour
    {
        /// <summary>
        /// Shared registry of every RealObjectif that has run Awake. It is static, so entries
        /// outlive a scene load; nothing here removes an entry when its object is destroyed, and
        /// entries stay until one of the clear methods empties the whole list. Lookups scan it in
        /// insertion order, so with duplicate names the earliest registered object wins.
        /// </summary>
        public static readonly List<RealObjectif> listeObj = new List<RealObjectif>();
        public WorldType worldType;
        /// <summary>
        /// Location this objective stands for. GetByLocation and GetAscenseurRO build lookup keys
        /// from its enum name.
        /// </summary>
        public LocationProperty location;
        /// <summary>
        /// Optional origin. none means the object has no origin, and OnValidate then names it from
        /// location alone.
        /// </summary>
        public LocationProperty fromLocation;
        /// <summary>
        /// When set, OnValidate overwrites the GameObject name from location and fromLocation, so a
        /// manual rename in the editor will not stick.
        /// </summary>
        public bool nameSameAsLocation = false;
        public RealObjectif subObjGroup;
        /// <summary>
        /// Key matched by the name lookups. UpdateNom overwrites it with the lowercased GameObject
        /// name, so this initial value is only seen before Awake.
        /// </summary>
        public string nom = "on_start";
        public bool excludeRaycast = false;
        /// <summary>
        /// When false, UpdateNom copies nom into nomTraduit unchanged and skips MSG.GetName.
        /// </summary>
        public bool translateName = true;
        /// <summary>
        /// Display name. UpdateNom leaves it untouched for factory objects with translateName set,
        /// so those keep this default or the value stored on the component.
        /// </summary>
        public string nomTraduit = "on_startTraduit";

        /// <summary>
        /// Empties the shared registry. Objects that are still alive do not re-register until their
        /// Awake runs again, so lookups return null until then.
        /// </summary>
        public static void RazALL_objectives()
        {
            listeObj.Clear();
        }

        /// <summary>
        /// Registration happens in Awake, so objects on inactive GameObjects are not in listeObj
        /// until they are first activated. UpdateNom runs after Add, but it only writes fields and
        /// does not depend on the list.
        /// </summary>
        private void Awake()
        {
            listeObj.Add(this);
            UpdateNom();
        }

        /// <summary>
        /// Unity editor callback. It runs when a field changes in the inspector or when the script
        /// reloads, so with nameSameAsLocation set the GameObject name always tracks location and
        /// fromLocation.
        /// </summary>
        public void OnValidate()
        {
            if (nameSameAsLocation)
            {
                // With an origin, the name becomes "obj_" + location + "_from_" + fromLocation.
                // For example, location A with origin B gives "obj_A_from_B".
                if (fromLocation != LocationProperty.none)
                {
                    name = "obj_" + location + "_from_" + fromLocation;
                }
                else
                {
                    name = "obj_" + location;
                }
            }
            // nom keeps the name's original case here, e.g. "A_from_B". Awake later replaces it
            // with the lowercased full name, e.g. "obj_a_from_b", and that is the form GetByName
            // matches.
            nom = name.Replace("obj_", "");
            // A collider on an objective is reported as unexpected. transform.parent must be set
            // for the warning line to run without throwing.
            if (GetComponent<Collider>() != null)
            {
                // hideFlags None keeps the collider visible in the hierarchy, so the warning can
                // be acted on.
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + " has a collider but shouldn't | parent=" + transform.parent.name);
            }
        }

        /// <summary>
        /// Linear, case-insensitive search by nom. A key without "obj_" gets that prefix first:
        /// "Lobby" is compared as "obj_lobby", while "obj_Lobby" is used as given. It returns the
        /// first match in registration order.
        /// </summary>
        public static RealObjectif GetByName(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                if (!a.Contains("obj_"))
                {
                    if (obj.nom.ToLower() == "obj_" + a.ToLower())
                    {
                        return obj;
                    }
                }
                else
                {
                    if (obj.nom.ToLower() == a.ToLower())
                    {
                        return obj;
                    }
                }
            }

            // A miss logs an error only in the editor and only when canBeNull is false. The method
            // returns null in every miss case.
            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("realObjective " + a + " cannot be found");
            }
            return null;
        }

        /// <summary>
        /// Case-sensitive substring test on nom. After UpdateNom nom is lowercase, so names
        /// containing "Ascenseur" or "Elevator" in any case still match.
        /// </summary>
        public bool IsAscenseur()
        {
            return nom.Contains("ascenseur") || nom.Contains("elevator");
        }

        public bool RaycastBelow()
        {
            return true;
        }

        /// <summary>
        /// The LocManager lookup runs twice. Both lines need the parent to exist, or the first one
        /// throws before any field changes.
        /// </summary>
        public void SetToParentLoc()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }

        /// <summary>
        /// Only factory objects have an elevator lookup. For other world types it warns and
        /// returns null. The key already contains "obj_", so GetByName does not add a second
        /// prefix. canBeNull is false, so a missing elevator logs an error in the editor.
        /// </summary>
        public RealObjectif GetAscenseurRO()
        {
            if (worldType == WorldType.factory)
            {
                // Both sides are lowercased during the comparison. Location X gives
                // "obj_ascenseur_x", which matches a GameObject named "obj_Ascenseur_X".
                return GetByName("obj_Ascenseur_" + location.ToString().ToLower(), false);
            }
            else
            {
                Debug.LogWarning("cette fonction n'aurait pas du être appellée");
                return null;
            }
        }

        /// <summary>
        /// Key is "obj_" plus the exact enum name. GetByName lowercases both sides, so the enum's
        /// case does not matter.
        /// </summary>
        public static RealObjectif GetByLocation(LocationProperty _location, bool _canBeNull = false)
        {
            return GetByName("obj_" + _location.ToString(), _canBeNull);
        }

        /// <summary>
        /// Derives both names from the GameObject name, so renaming the object after Awake does not
        /// update nom until this runs again.
        /// </summary>
        public void UpdateNom()
        {
            // Lowercasing here is what lets IsAscenseur and the lowercase Contains checks below
            // match names written in any case.
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                // factory objects with translateName set keep their existing nomTraduit. Only
                // other world types go through the translation below.
                if (worldType != WorldType.factory)
                {
                    // Scanner entry and exit objects get a fixed display name instead of a message
                    // lookup.
                    if (nom.Contains("obj_scannerinside_x") || nom.Contains("obj_scannersortie_x"))
                    {
                        nomTraduit = "unknown";
                        return;
                    }
                    // The message key is nom without the "obj_" prefix: "obj_lobby" is looked up
                    // as "lobby".
                    nomTraduit = MSG.GetName(nom.Replace("obj_", ""));
                    return;
                }
            }
            else
            {
                // With translation off, the display name is the lowercased GameObject name.
                nomTraduit = nom;
            }
        }
    }
}
