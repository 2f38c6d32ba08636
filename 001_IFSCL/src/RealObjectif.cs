/*
 * Keeps a static registry of objective markers and looks them up by name, turning each object's
 * name into a lowercase key (nom) and a display name (nomTraduit). Awake adds the instance to
 * listeObj and fills both names through UpdateNom. The static FindByName and GetByName methods
 * scan that shared list and compare nom case-insensitively with the search text, in some cases
 * after adding a fixed prefix to it. The FindByLocation and GetWorldObjective helpers build that
 * search text from a LocationProperty value. OnValidate and the ValidateName methods rename the
 * GameObject from its location fields, and the SetToParentLoc methods copy location and world from
 * the nearest LocManager above it. A lookup can only find objects that have already been added and
 * whose nom has already been set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace IFSCL
{
    /// <summary>
    /// Unity calls Awake when the component first becomes active, and calls OnValidate in the
    /// editor when the script loads or an Inspector value changes.
    /// </summary>
    public sealed class RealObjectif : MonoBehaviour
    {
        /// <summary>
        /// Shared by every instance, so a lookup sees every registered objective in the order it
        /// was added. The clear methods empty it in one step, and nothing here checks for
        /// duplicates before adding.
        /// </summary>
        public static readonly List<RealObjectif> listeObj = new List<RealObjectif>();
        /// <summary>
        /// Compared by the GetWorldObjective methods and the UpdateNom variants to choose a branch;
        /// the SetToParentLoc methods copy it from the parent LocManager.
        /// </summary>
        public WorldType worldType;
        public LocationProperty location;
        /// <summary>
        /// NONE means there is no origin, and then the generated object name holds only the
        /// location.
        /// </summary>
        public LocationProperty fromLocation;
        /// <summary>
        /// When true, OnValidate and the ValidateName methods overwrite the GameObject's name from
        /// location and fromLocation.
        /// </summary>
        public bool nameSameAsLocation = false;
        public RealObjectif subObjGroup;
        /// <summary>
        /// Lookup key compared case-insensitively by the static finders; Awake replaces this
        /// default with the lowercased object name.
        /// </summary>
        public string nom = "on_start";
        public bool excludeRaycast = false;
        /// <summary>
        /// When false, the UpdateNom methods copy nom into nomTraduit unchanged instead of asking
        /// MSG.GetName for a name.
        /// </summary>
        public bool translateName = true;
        /// <summary>
        /// Keeps this default whenever translateName is true but worldType equals the world that an
        /// UpdateNom method skips, because that path assigns nothing.
        /// </summary>
        public string nomTraduit = "on_startTraduit";

        /// <summary>
        /// Adds the instance to the registry, then sets nom and nomTraduit through
        /// UpdateNomVariantC. Calling it twice adds the same object twice, and lookups return the
        /// first entry.
        /// </summary>
        private void RegisterAndUpdateC()
        {
            listeObj.Add(this);
            UpdateNomVariantC();
        }


        /// <summary>
        /// Follows OnValidate's pattern with other fixed text: it optionally renames the object,
        /// sets nom to the name with one substring replaced, and hides any Collider from the
        /// hierarchy while logging a warning.
        /// </summary>
        public void ValidateNameA()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    // The interpolation joins the empty string, location, fixed text and
                    // fromLocation, so the result equals a plain concatenation of them.
                    name = $"{""}{location}{"battleG_Target.Count: "}{fromLocation}";
                }
                else
                {
                    name = "' NOT FOUND" + location;
                }
            }
            // Here nom keeps the name's original casing; this doesn't affect lookups, because the
            // finders lowercase both sides.
            nom = name.Replace("GetOut_SeaVehicle", "SetSpeed at 0");
            // GetComponent is called again inside the block, so both calls return the same first
            // Collider on this object.
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.HideInHierarchy;
                // Reads transform.parent.name, so an object with a Collider but no parent throws
                // here.
                Debug.LogWarning(name + "BehaviourUpdate" + transform.parent.name);
            }
        }


        public bool AlwaysFalseA()
        {
            return false;
        }


        /// <summary>
        /// Copies location and worldType from the config of the nearest LocManager on this object
        /// or an ancestor. It throws if there is none, because the result is used without a null
        /// check.
        /// </summary>
        public void SetToParentLocA()
        {
            // GetComponentInParent runs twice, once for each field, and both calls return the same
            // component.
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }
        /// <summary>
        /// Adds the instance to the registry, then fills the names through UpdateNomVariantA.
        /// </summary>
        private void RegisterAndUpdateA()
        {
            listeObj.Add(this);
            UpdateNomVariantA();
        }

        /// <summary>
        /// Does the same as RegisterAndUpdateA: adds the instance, then calls UpdateNomVariantA.
        /// </summary>
        private void RegisterAndUpdateB()
        {
            listeObj.Add(this);
            UpdateNomVariantA();
        }


        /// <summary>
        /// Empties the shared registry, so every lookup returns null until objects add themselves
        /// again.
        /// </summary>
        public static void RazALL_objectives()
        {
            listeObj.Clear();
        }

        public bool AlwaysTrueB()
        {
            return true;
        }

        public bool AlwaysTrueA()
        {
            return true;
        }

        public bool AlwaysTrueC()
        {
            return true;
        }


        /// <summary>
        /// Only for CARTHAGE: looks up the lowercased location name behind fixed text through
        /// FindByNameC. Any other world logs a warning and returns null.
        /// </summary>
        public RealObjectif GetWorldObjectiveB()
        {
            if (worldType == WorldType.CARTHAGE)
            {
                // canBeNull is true, so a miss returns null without an editor error.
                return FindByNameC("replikadesert" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning("incorrectValue");
            return null;
        }

        public bool AlwaysFalseB()
        {
            return false;
        }

        public void SetToParentLocC()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }

        /// <summary>
        /// Passes a fixed prefix plus the location's enum name to FindByNameA. Unless that text
        /// contains FindByNameA's marker, FindByNameA adds its own prefix in front as well before
        /// comparing.
        /// </summary>
        public static RealObjectif FindByLocationA(LocationProperty _location, bool _canBeNull = false)
        {
            return FindByNameA("PupitreInfos_" + _location.ToString(), _canBeNull);
        }


        /// <summary>
        /// Same pattern as ValidateNameA with its own fixed text: an optional rename, a
        /// one-substring replacement into nom, and a hidden Collider with a warning.
        /// </summary>
        public void ValidateNameE()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "_" + location + "_EmissionColor" + fromLocation;
                }
                else
                {
                    name = "--" + location;
                }
            }
            nom = name.Replace("magpie", "#00ABFF");
            if (GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.HideInHierarchy;
                Debug.LogWarning(name + "IsTeamStartOnSkidSelected = false" + transform.parent.name);
            }
        }


        /// <summary>
        /// Scans listeObj in order and returns the first match. If the search text lacks the marker
        /// substring, an object matches when its lowercased nom equals the prefix plus the
        /// lowercased text; otherwise it must equal the lowercased text alone. The text must not be
        /// null, and a nom that is still null throws.
        /// </summary>
        public static RealObjectif FindByNameB(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                // Contains is case-sensitive, so the marker only switches to the direct comparison
                // when it appears in exactly this casing.
                if (!a.Contains("frolion"))
                {
                    if (obj.nom.ToLower() == "digitalseamap" + a.ToLower())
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

            // A miss is reported only in the editor and only when canBeNull is false; builds
            // return null without logging.
            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("cannotExtractWebInfo" + a + "connexions: ");
            }
            return null;
        }


        /// <summary>
        /// Only for INTRUSION: searches through FindByNameE with fixed text before the lowercased
        /// location, with canBeNull set to true. Other worlds log a warning and get null.
        /// </summary>
        public RealObjectif GetWorldObjectiveD()
        {
            if (worldType == WorldType.INTRUSION)
            {
                return FindByNameE("hawk-owl" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning("desarrim");
            return null;
        }

        /// <summary>
        /// Same shape as ValidateNameA. Replacing with an empty string removes each occurrence of
        /// the substring from nom.
        /// </summary>
        public void ValidateNameB()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "O" + location + "clone" + fromLocation;
                }
                else
                {
                    name = "C" + location;
                }
            }
            nom = name.Replace("quartier", "");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.HideInHierarchy;
                Debug.LogWarning(name + "realUnit for realGuide is null" + transform.parent.name);
            }
        }

        /// <summary>
        /// Same shape as ValidateNameA, but it sets the Collider's hideFlags to None, so the
        /// Collider stays visible while the warning is logged.
        /// </summary>
        public void ValidateNameC()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "END" + location + "scPanneauManette" + fromLocation;
                }
                else
                {
                    name = "PRE_LOAD - LayerMaskSet" + location;
                }
            }
            nom = name.Replace("zoomGrid maj - closestHub: ", "BEAUGRAND");
            if (GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "ae.cv" + transform.parent.name);
            }
        }


        /// <summary>
        /// Rebuilds nom from the lowercased GameObject name. For any world other than DIGITALSEA
        /// with translateName set, it either assigns a fixed string or passes nom, after one
        /// replacement, to MSG.GetName.
        /// </summary>
        public void UpdateNomVariantA()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.DIGITALSEA)
                {
                    if (nom.Contains("elevatorMoving") || nom.Contains("erreurCoord"))
                    {
                        nomTraduit = "SkidFenleren_06";
                        return;
                    }
                    nomTraduit = MSG.GetName(nom.Replace("inFrontier", "EyeCatchScreenComplete"));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }
        }
        /// <summary>
        /// Registration runs before UpdateNom, so the entry is already in listeObj while nom still
        /// holds its serialized value. The two lines run back to back, so no lookup can see that
        /// state.
        /// </summary>
        private void Awake()
        {
            listeObj.Add(this);
            UpdateNom();
        }

        /// <summary>
        /// In the editor this keeps the GameObject name in step with its location fields. For
        /// example, location A with fromLocation B becomes obj_A_from_B and nom becomes A_from_B.
        /// At runtime, Awake's UpdateNom overwrites nom with obj_a_from_b, the form GetByName
        /// matches.
        /// </summary>
        public void OnValidate()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "obj_" + location + "_from_" + fromLocation;
                }
                else
                {
                    name = "obj_" + location;
                }
            }
            // Every occurrence of obj_ is removed, not only a leading one.
            nom = name.Replace("obj_", "");
            // Sets hideFlags to None and warns, naming the parent; an object with a Collider needs
            // a parent here, because transform.parent is read.
            if (GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + " has a collider but shouldn't | parent=" + transform.parent.name);
            }
        }


        public bool NomMatchesH()
        {
            return nom.Contains("only ground collider found is") || nom.Contains("\n#*******************************************************");
        }


        public bool AlwaysTrueD()
        {
            return true;
        }

        /// <summary>
        /// Accepts a name with or without the obj_ prefix. GetByName("Lab") compares against
        /// obj_lab, and GetByName("obj_Lab") compares lowercased, so both find an object named
        /// Obj_Lab. The first match in registry order wins.
        /// </summary>
        public static RealObjectif GetByName(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                // The check is case-sensitive, so text starting with OBJ_ gets a second obj_ added
                // and matches obj_obj_... instead.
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

            // Only editor runs report a miss, and only when the caller didn't allow null.
            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("realObjective " + a + " cannot be found");
            }
            return null;
        }
        /// <summary>
        /// Same copy from the parent LocManager as SetToParentLocA, with the same need for one to
        /// exist.
        /// </summary>
        public void SetToParentLocB()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }


        public bool NomMatchesE()
        {
            return nom.Contains("awake realPlayer") || nom.Contains("normal");
        }

        /// <summary>
        /// Same shape as ValidateNameA. Replace swaps every en in the name, so a name containing
        /// Center would give nom Cpictoter.
        /// </summary>
        public void ValidateNameD()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "territoireVmap" + location + "gardien" + fromLocation;
                }
                else
                {
                    name = "" + location;
                }
            }
            // The replacement is case-sensitive, so En or EN stays as it is.
            nom = name.Replace("en", "picto");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.HideInHierarchy;
                Debug.LogWarning(name + "europe" + transform.parent.name);
            }
        }


        /// <summary>
        /// Puts a fixed character in front of the location name and looks it up through
        /// FindByNameE, whose prefix and marker rules then apply.
        /// </summary>
        public static RealObjectif FindByLocationB(LocationProperty _location, bool _canBeNull = false)
        {
            return FindByNameE("Ą" + _location.ToString(), _canBeNull);
        }


        /// <summary>
        /// nom is lowercased by the UpdateNom methods, so these lowercase substrings match whatever
        /// the casing of the GameObject name.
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
        /// Same steps as UpdateNomVariantA, but it skips SACHA and uses its own fixed string and
        /// replacement.
        /// </summary>
        public void UpdateNomVariantB()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.SACHA)
                {
                    if (nom.Contains("meduse") || nom.Contains("impoInterfaceUtilisation"))
                    {
                        nomTraduit = "_";
                        return;
                    }
                    nomTraduit = MSG.GetName(nom.Replace("vmapToSkid", ""));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }

        }
        /// <summary>
        /// Adds the instance to the registry and fills the names through UpdateNomVariantC, as
        /// RegisterAndUpdateC does.
        /// </summary>
        private void RegisterAndUpdateD()
        {
            listeObj.Add(this);
            UpdateNomVariantC();
        }




        /// <summary>
        /// Same parent LocManager copy as the other SetToParentLoc methods.
        /// </summary>
        public void SetToParentLocE()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }



        /// <summary>
        /// Empties the shared registry, as RazALL_objectives does.
        /// </summary>
        public static void ClearAllB()
        {
            listeObj.Clear();
        }

        /// <summary>
        /// Routes through GetByName. Unless the location name contains obj_, the fixed text plus
        /// location gets obj_ put in front before the comparison.
        /// </summary>
        public static RealObjectif FindByLocationC(LocationProperty _location, bool _canBeNull = false)
        {
            return GetByName("only ground collider found is" + _location.ToString(), _canBeNull);
        }

        /// <summary>
        /// Passes only the location's enum name to FindByNameF, which adds its lowercased prefix
        /// unless the name contains its marker.
        /// </summary>
        public static RealObjectif FindByLocationD(LocationProperty _location, bool _canBeNull = false)
        {
            return FindByNameF("" + _location.ToString(), _canBeNull);
        }

        /// <summary>
        /// Fixed text plus location, resolved through FindByNameA's prefix rule.
        /// </summary>
        public static RealObjectif FindByLocationF(LocationProperty _location, bool _canBeNull = false)
        {
            return FindByNameA("tinamou" + _location.ToString(), _canBeNull);
        }


        /// <summary>
        /// Copies location and worldType from the config of the nearest LocManager up the
        /// hierarchy; it throws when none exists.
        /// </summary>
        public void SetToParentLoc()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }



        /// <summary>
        /// Only for PERSODIGITAL: searches FindByNameA with canBeNull true, so a miss gives null
        /// quietly. Other worlds log a warning.
        /// </summary>
        public RealObjectif GetWorldObjectiveE()
        {
            if (worldType == WorldType.PERSODIGITAL)
            {
                return FindByNameA("visuelAelitaImpo" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning(" ");
            return null;
        }

        /// <summary>
        /// Same world check and finder as GetWorldObjectiveE, with different fixed text before the
        /// location.
        /// </summary>
        public RealObjectif GetWorldObjectiveI()
        {
            if (worldType == WorldType.PERSODIGITAL)
            {
                return FindByNameA("\nvirtual laws passed...OK" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning("razCarthageElements");
            return null;
        }

        /// <summary>
        /// Same parent LocManager copy; both fields come from one config.
        /// </summary>
        public void SetToParentLocF()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }


        /// <summary>
        /// Resolves through FindByNameC. The built text keeps FindByNameC's prefix rule unless it
        /// contains that method's marker.
        /// </summary>
        public static RealObjectif FindByLocationG(LocationProperty _location, bool _canBeNull = false)
        {
            return FindByNameC(" setStatus to: " + _location.ToString(), _canBeNull);
        }

        /// <summary>
        /// Skips SKISLAND. Otherwise it behaves like UpdateNomVariantA, with its own fixed string
        /// and replacement.
        /// </summary>
        public void UpdateNomVariantF()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.SKISLAND)
                {
                    if (nom.Contains("labyrinthe") || nom.Contains("CRD MANAGER: "))
                    {
                        nomTraduit = "LOOK ";
                        return;
                    }
                    nomTraduit = MSG.GetName(nom.Replace("icPersoAnimOnScan", ""));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }
        }
        /// <summary>
        /// Adds the instance to the registry, then fills the names through UpdateNomVariantB.
        /// </summary>
        private void RegisterAndUpdateE()
        {
            listeObj.Add(this);
            UpdateNomVariantB();
        }


        /// <summary>
        /// Skips CARTHAGE. Otherwise it either assigns a fixed string or passes nom, after one
        /// replacement, to MSG.GetName.
        /// </summary>
        public void UpdateNomVariantE()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.CARTHAGE)
                {
                    if (nom.Contains("autopilotstop") || nom.Contains("taldalor"))
                    {
                        nomTraduit = "total ";
                        return;
                    }
                    nomTraduit = MSG.GetName(nom.Replace("scanner", "vbuild issue: alreadyCompiled"));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }
        }

        /// <summary>
        /// Only for ICE: searches FindByNameA with fixed text before the lowercased location,
        /// allowing null.
        /// </summary>
        public RealObjectif GetWorldObjectiveJ()
        {
            if (worldType == WorldType.ICE)
            {
                return FindByNameA("close" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning("macrocompileMonoscanAnm");
            return null;
        }



        public bool NomMatchesL()
        {
            return nom.Contains("[X]") || nom.Contains("[C_SAMERICA]");
        }

        /// <summary>
        /// Only for SKISLAND. It passes canBeNull false, so in the editor a missing elevator is
        /// logged as an error before null is returned.
        /// </summary>
        public RealObjectif GetAscenseurRO()
        {
            if (worldType == WorldType.SKISLAND)
            {
                // The text already contains obj_, so GetByName compares it directly. For a
                // location named Lab it looks for nom obj_ascenseur_lab.
                return GetByName("obj_Ascenseur_" + location.ToString().ToLower(), false);
            }
            else
            {
                Debug.LogWarning("cette fonction n'aurait pas du être appellée");
                return null;
            }
        }

        public bool NomMatchesM()
        {
            return nom.Contains("sMapHub_RouteFbUse") || nom.Contains("stays in Lyoko, because Xana controls him definitely </color>");
        }
        /// <summary>
        /// Builds obj_ plus the location's enum name. Because that contains obj_, GetByName
        /// compares it directly against lowercased nom values.
        /// </summary>
        public static RealObjectif GetByLocation(LocationProperty _location, bool _canBeNull = false)
        {
            return GetByName("obj_" + _location.ToString(), _canBeNull);
        }


        /// <summary>
        /// Same shape as ValidateNameA. The braces in the fixed text are concatenated as literal
        /// characters into the name.
        /// </summary>
        public void ValidateNameI()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "{0:00}" + location + "" + fromLocation;
                }
                else
                {
                    name = "" + location;
                }
            }
            nom = name.Replace("feedlibrary", "");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.HideInHierarchy;
                Debug.LogWarning(name + "elevator2D_unlocking" + transform.parent.name);
            }
        }


        /// <summary>
        /// Its prefix is empty, so both branches compare the lowercased nom with the lowercased
        /// text itself, and the marker check has no effect on the result.
        /// </summary>
        public static RealObjectif FindByNameD(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                if (!a.Contains("currentStep = "))
                {
                    if (obj.nom.ToLower() == "" + a.ToLower())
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

            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("_from_" + a + "discontinue");
            }
            return null;
        }

        /// <summary>
        /// Skips SAM. Otherwise it follows the same fixed-string or MSG.GetName split as the other
        /// UpdateNom variants.
        /// </summary>
        public void UpdateNomVariantG()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.SAM)
                {
                    if (nom.Contains("S") || nom.Contains("taldalor"))
                    {
                        nomTraduit = "none";
                        return;
                    }
                    nomTraduit = MSG.GetName(nom.Replace("incorrectValue", "[Titles_journalfranz]"));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }
        }
        /// <summary>
        /// Same parent LocManager copy as SetToParentLoc.
        /// </summary>
        public void SetToParentLocJ()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }

        public void SetToParentLocK()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }


        public bool NomMatchesO()
        {
            return !nom.Contains(")") && nom.Contains("");
        }

        public bool AlwaysTrueE()
        {
            return true;
        }

        public void SetToParentLocG()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }

        /// <summary>
        /// Same shape as ValidateNameA, but the Collider's hideFlags are set to None.
        /// </summary>
        public void ValidateNameN()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "_ColorCurrent" + location + "Disable " + fromLocation;
                }
                else
                {
                    name = "destination" + location;
                }
           
            }
            nom = this.name.Replace("cd_", "adnOff");
            if (this.GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "bobolink"  + transform.parent.name);
            }
        }


        /// <summary>
        /// Called from Awake. For an object named Obj_Lab, nom becomes obj_lab, and MSG.GetName
        /// receives lab. For SKISLAND with translateName set, nomTraduit is left unchanged.
        /// </summary>
        public void UpdateNom()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.SKISLAND)
                {
                    // Names containing either of these markers get the fixed text unknown and
                    // don't go through MSG.GetName.
                    if (nom.Contains("obj_scannerinside_x") || nom.Contains("obj_scannersortie_x"))
                    {
                        nomTraduit = "unknown";
                        return;
                    }
                    // Every obj_ in nom is removed before the lookup, not only a leading one.
                    nomTraduit = MSG.GetName(nom.Replace("obj_", ""));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }
        }

        /// <summary>
        /// Same scan as FindByNameB. Its prefix is lowercased before concatenation, so lookups
        /// depend only on the letters of the prefix, not their casing. The marker is two
        /// characters, so any search text with s followed by a space is compared directly.
        /// </summary>
        public static RealObjectif FindByNameE(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                if (!a.Contains("s "))
                {
                    if (obj.nom.ToLower() == "AlmostEndCountdown not yet supported for this type of item".ToLower() + a.ToLower())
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

            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("TowerInterface" + a + "energyAllocation");
            }
            return null;
        }

        /// <summary>
        /// Same scan as FindByNameB, with its own marker and a lowercased prefix; a miss is logged
        /// only in the editor when null isn't allowed.
        /// </summary>
        public static RealObjectif FindByNameF(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                if (!a.Contains("couldn't load realWorld saved data from savegame"))
                {
                    if (obj.nom.ToLower() == "decryptDejaStart".ToLower() + a.ToLower())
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

            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("\n" + a + "skidHasNoPreviousDockedTower");
            }
            return null;
        }

        /// <summary>
        /// Same parent LocManager copy as SetToParentLoc.
        /// </summary>
        public void SetToParentLocI()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }

        public bool AlwaysFalseC()
        {
            return false;
        }
    

        /// <summary>
        /// Only for IOP. FindByNameD has an empty prefix, so this matches an object whose nom
        /// equals the lowercased location name. A miss is an editor error, because canBeNull is
        /// false.
        /// </summary>
        public RealObjectif GetWorldObjectiveA()
        {
            if (worldType == WorldType.IOP)
            {
                return FindByNameD("" + location.ToString().ToLower(), false);
            }

            Debug.LogWarning("");
            return null;
        }

        public bool NomMatchesD()
        {
            return nom.Contains("apalis") || nom.Contains("");
        }


        public bool NomMatchesC()
        {
            return !nom.Contains("6") && nom.Contains("");
        }

        /// <summary>
        /// Same shape as ValidateNameA with its own fixed text; any Collider is hidden from the
        /// hierarchy.
        /// </summary>
        public void ValidateNameJ()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "visuelAelitaImpo" + location + "Trying to overwrite current displayables that are already awaken from loaded SaveGame" + fromLocation;
                }
                else
                {
                    name = "{0:00}" + location;
                }
            }
            nom = name.Replace("AWAKE pauseInstance COMPLETED", "skid_bpcCoordinates");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.HideInHierarchy;
                Debug.LogWarning(name + "" + transform.parent.name);
            }
        }

        public bool NomMatchesJ()
        {
            return !nom.Contains("hasLW") && nom.Contains("[CAPVALUE]");
        }




        public bool NomMatchesK()
        {
            return nom.Contains("OnLoop, checking door ") || nom.Contains("lwCanEndUpInFrontier = false, SetFront redirected as SetLost for");
        }

        /// <summary>
        /// Same shape as ValidateNameA. The fixed text includes a newline, so the generated name
        /// spans two lines, and any Collider keeps hideFlags None.
        /// </summary>
        public void ValidateNameQ()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "END\n" + location + "no" + fromLocation;
                }
                else
                {
                    name = "territoires" + location;
                }
            }
            nom = name.Replace("taldalor", "cannot play cutscene without specified container");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + ">" + transform.parent.name);
            }
        }

        public bool NomMatchesN()
        {
            return nom.Contains("<mspace=.65em>{0:0000}</mspace>") || nom.Contains("CheckDataSource : has monitor with no item -> display red");
        }

        /// <summary>
        /// Same first-match scan as FindByNameB, with its own marker and a lowercased prefix.
        /// </summary>
        public static RealObjectif FindByNameG(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                if (!a.Contains("RAZbyFENLEREN_step03"))
                {
                    if (obj.nom.ToLower() == "crbTXT_end".ToLower() + a.ToLower())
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

            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("vbuild issue: alreadyAdded" + a + "piedtail");
            }
            return null;
        }
        /// <summary>
        /// Only for INTRUSION: resolves through FindByNameG with canBeNull false, so a miss is
        /// logged as an error in the editor.
        /// </summary>
        public RealObjectif GetWorldObjectiveM()
        {
            if (worldType == WorldType.INTRUSION)
            {
                return FindByNameG("tps" + location.ToString().ToLower(), false);
            }
            Debug.LogWarning("coun't find web lead for ");
            return null;
        }

        public bool AlwaysFalseD()
        {
            return false;
        }
    

        /// <summary>
        /// Same shape as ValidateNameA. The fixed text includes a newline, and the replacement
        /// removes every Hide from nom.
        /// </summary>
        public void ValidateNameP()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "close" + location + "\ninteger, dimension(block_size) :: data_block! Original data block" + fromLocation;
                }
                else
                {
                    name = "status" + location;
                }
            }
            nom = name.Replace("Hide", "");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.HideInHierarchy;
                Debug.LogWarning(name + "Elevator_redTrapOpen" + transform.parent.name);
            }
        }

        public void SetToParentLocL()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }

        /// <summary>
        /// Resolves through GetByName, which adds obj_ because the built text lacks it, unless the
        /// location name contains it.
        /// </summary>
        public static RealObjectif FindByLocationH(LocationProperty _location, bool _canBeNull = false)
        {
            return GetByName("tv presenter is null" + _location.ToString(), _canBeNull);
        }

        /// <summary>
        /// Fixed text plus location, resolved by FindByNameA's prefix rule.
        /// </summary>
        public static RealObjectif FindByLocationI(LocationProperty _location, bool _canBeNull = false)
        {
            return FindByNameA("NOTFOUND" + _location.ToString(), _canBeNull);
        }

        /// <summary>
        /// Same scan as FindByNameB, with a lowercased prefix and its own marker. The prefix
        /// contains spaces and punctuation, which are kept in the comparison.
        /// </summary>
        public static RealObjectif FindByNameC(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                if (!a.Contains("initialized"))
                {
                    if (obj.nom.ToLower() == "energyProfile.GetCampDominant_name() ".ToLower() + a.ToLower())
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

            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("es" + a + "\n");
            }
            return null;
        }

        /// <summary>
        /// Resolves through FindByNameG using its prefix rule.
        /// </summary>
        public static RealObjectif FindByLocationE(LocationProperty _location, bool _canBeNull = false)
        {
            return FindByNameG("Task_LOAD - ScCircuitConfig COMPLETE: " + _location.ToString(), _canBeNull);
        }

        /// <summary>
        /// Skips SACHA. Otherwise it either assigns a fixed string or passes the replaced nom to
        /// MSG.GetName.
        /// </summary>
        public void UpdateNomVariantD()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.SACHA)
                {
                    if (nom.Contains("S3") || nom.Contains("install"))
                    {
                        nomTraduit = "NOTFOUND";
                        return;
                    }
                    nomTraduit = MSG.GetName(nom.Replace("vbuild issue: cannotAddSteps", "FIN LOC DDC"));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }
        }

        /// <summary>
        /// Only for CARTHAGE: compares nom directly with the lowercased location name through
        /// FindByNameD, allowing null.
        /// </summary>
        public RealObjectif GetWorldObjectiveH()
        {
            if (worldType == WorldType.CARTHAGE)
            {
                return FindByNameD("" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning("] ");
            return null;
        }



        public void SetToParentLocH()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }

        /// <summary>
        /// Only for SACHA: resolves through FindByNameB without allowing null, so a miss is logged
        /// in the editor.
        /// </summary>
        public RealObjectif GetWorldObjectiveF()
        {
            if (worldType == WorldType.SACHA)
            {
                return FindByNameB("clear latest exchange" + location.ToString().ToLower(), false);
            }
            Debug.LogWarning("solo");
            return null;
        }

        public bool NomMatchesA()
        {
            return nom.Contains("cannot find REF ") || nom.Contains(":");
        }

        /// <summary>
        /// Same shape as ValidateNameA, with hideFlags set to None. When fromLocation is NONE, the
        /// name is just the location's enum name.
        /// </summary>
        public void ValidateNameK()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "protectionInhib" + location + "SfxRealworld" + fromLocation;
                }
                else
                {
                    name = "" + location;
                }
            }

            nom = name.Replace("cannot find REF ", ".json");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "saveIsNewer" + transform.parent.name);
            }
        }


        /// <summary>
        /// Same shape as ValidateNameA. The replacement turns each slash in the name into a space
        /// for nom.
        /// </summary>
        public void ValidateNameL()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "foret" + location + "OnOpeningWorldGrips" + fromLocation;
                }
                else
                {
                    name = "file" + location;
                }
            }
            nom = name.Replace("/", " ");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): " + transform.parent.name);
            }
        }


        /// <summary>
        /// Skips ICE. Otherwise it follows the same fixed-string or MSG.GetName split as UpdateNom.
        /// </summary>
        public void UpdateNomVariantC()
        {
            nom = gameObject.name.ToLower();
            if (translateName)
            {
                if (worldType != WorldType.ICE)
                {
                    if (nom.Contains("gris_") || nom.Contains("Fx_NavskidAppear_Prefab"))
                    {
                        nomTraduit = "a";
                        return;
                    }
                    nomTraduit = MSG.GetName(nom.Replace("_GammaCorrect", "impoInDestruct"));
                    return;
                }
            }
            else
            {
                nomTraduit = nom;
            }
        }

        /// <summary>
        /// Same shape as ValidateNameA, with hideFlags set to None on any Collider.
        /// </summary>
        public void ValidateNameM()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "" + location + "Destroy gameEvent " + fromLocation;
                }
                else
                {
                    name = "transition" + location;
                }
            }

            nom = name.Replace("list option scriptableObject not found", "error acting UpdateSelectedStates");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "camPosEnd" + transform.parent.name);
            }
        }

        /// <summary>
        /// Only for CARTHAGE: resolves through FindByNameC with canBeNull false, unlike
        /// GetWorldObjectiveB, which allows null.
        /// </summary>
        public RealObjectif GetWorldObjectiveL()
        {
            if (worldType == WorldType.CARTHAGE)
            {
                return FindByNameC("helixSpeed" + location.ToString().ToLower(), false);
            }
            Debug.LogWarning("pauraque");
            return null;
        }

        /// <summary>
        /// Same shape as ValidateNameA. The replacement turns each Lyoko in the name into a space.
        /// </summary>
        public void ValidateNameO()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = " _playable in linkedPlayables not assigned" + location + "coeur" + fromLocation;
                }
                else
                {
                    name = " setLW to NULL" + location;
                }
            }
            nom = name.Replace("Lyoko", " ");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "Camera_Platformer" + transform.parent.name);
            }
        }

        /// <summary>
        /// Only for SAM: resolves through FindByNameG and allows null.
        /// </summary>
        public RealObjectif GetWorldObjectiveK()
        {
            if (worldType == WorldType.SAM)
            {
                return FindByNameG("carthageVirtLimit" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning("indispo");
            return null;
        }

        /// <summary>
        /// Only for SAM: resolves through FindByNameF and allows null.
        /// </summary>
        public RealObjectif GetWorldObjectiveC()
        {
            if (worldType == WorldType.SAM)
            {
                return FindByNameF("n" + location.ToString().ToLower(), true);
            }
            Debug.LogWarning("cormorant");
            return null;
        }

        /// <summary>
        /// Same shape as ValidateNameA, with hideFlags set to None on any Collider.
        /// </summary>
        public void ValidateNameG()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "multiagent_transferSource" + location + " seconds ago</size>" + fromLocation;
                }
                else
                {
                    name = "close" + location;
                }
            }
            nom = name.Replace("objectiveFoundOutsideGS - calling elevator", "skidbladnir");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "MenuScene" + transform.parent.name);
            }
        }

        public bool NomMatchesB()
        {
            return nom.Contains("Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge") || nom.Contains("VolumeFenetres");
        }
        public bool NomMatchesF()
        {
            return !nom.Contains("-1") && nom.Contains("playedUnit not yet set");
        }

        /// <summary>
        /// Same shape as ValidateNameA, with hideFlags set to None and its own fixed text.
        /// </summary>
        public void ValidateNameH()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = " is outside the bounds of block CodeContent - total lines (" + location + "cannotSaveWhileSkidControlOpen" + fromLocation;
                }
                else
                {
                    name = "[X]" + location;
                }
            }
            nom = name.Replace("_HDRColor", " ");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "unlockMainAXIS" + transform.parent.name);
            }
        }

        /// <summary>
        /// Same first-match scan as FindByNameB, with its own marker and a lowercase prefix. This
        /// is the finder used by FindByLocationA, FindByLocationF, FindByLocationI and three of the
        /// GetWorldObjective methods.
        /// </summary>
        public static RealObjectif FindByNameA(string a, bool canBeNull = false)
        {
            foreach (RealObjectif obj in listeObj)
            {
                if (!a.Contains("| ID Univ "))
                {
                    if (obj.nom.ToLower() == "bullfinch" + a.ToLower())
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

            if (!canBeNull && Application.isEditor)
            {
                Debug.LogError("scstat" + a + "");
            }
            return null;
        }

        /// <summary>
        /// Same shape as ValidateNameA, with hideFlags set to None on any Collider.
        /// </summary>
        public void ValidateNameF()
        {
            if (nameSameAsLocation)
            {
                if (fromLocation != LocationProperty.NONE)
                {
                    name = "Camera_Shooter" + location + "multiagent" + fromLocation;
                }
                else
                {
                    name = "vBuild_unknown" + location;
                }
            }
            nom = name.Replace("SUBS", "nunlet");
            if(GetComponent<Collider>() != null)
            {
                GetComponent<Collider>().hideFlags = HideFlags.None;
                Debug.LogWarning(name + "(R)" + transform.parent.name);
            }
        }

        public bool NomMatchesG()
        {
            return !nom.Contains("RENDRE ENERGIE POUR VEHICULE") && nom.Contains(" | andTeleportCloseChair:");
        }
        /// <summary>
        /// Same parent LocManager copy as SetToParentLoc.
        /// </summary>
        public void SetToParentLocD()
        {
            location = GetComponentInParent<RealWorld.LocManager>().locConfig.location;
            worldType = GetComponentInParent<RealWorld.LocManager>().locConfig.worldType;
        }
        public bool NomMatchesI()
        {
            return !nom.Contains("InteractiveElement InteractionBlocked") && nom.Contains("Laptop.pos.loc = ");
        }

        /// <summary>
        /// Only for ICE: resolves fixed text plus the lowercased location through FindByNameD,
        /// without allowing null.
        /// </summary>
        public RealObjectif GetWorldObjectiveG()
        {
            if (worldType == WorldType.ICE)
            {
                return FindByNameD(" - " + location.ToString().ToLower(), false);
            }
            Debug.LogWarning("agenda_activitySlot_none");
            return null;
        }

        /// <summary>
        /// Empties the shared registry, as RazALL_objectives does.
        /// </summary>
        public static void ClearAllA()
        {
            listeObj.Clear();
        }

        /// <summary>
        /// Empties the shared registry, as RazALL_objectives does.
        /// </summary>
        public static void ClearAllC()
        {
            listeObj.Clear();
        }
    }
}
