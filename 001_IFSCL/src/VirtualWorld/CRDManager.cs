/*
 * Turns a description of a place or target in the virtual world into one record. The description
 * can be a tower, guide, warrior, vehicle, territory, named spot, scan command or raw vector, and
 * the record holds the territory, tower, vehicle or warrior it matched, a display name and two
 * positions. Each static C overload makes a fresh instance and passes its arguments, with a
 * trailing flag, to the private Create. Create walks the arguments in order and lets each one fill
 * or overwrite fields, so an earlier territory gives context to a later tower number or spot name.
 * The flag skips the virtual coordinate when only the local position is needed. Callers read the
 * result through the getters and ask IsNotLocalizable whether the target can be shown.
 */
using IFSCL.Programs;
using IFSCL.Skid;
using UnityEngine;
using IFSCL.VirtualWorld;

//--- A class to manage any CRD Format ----
// THIS CLASS CAN BE USED TO STRUCTURE ANY CRD SENTENCE
namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Holds the result of one resolution; the fields are written only by Create, so build it
    /// through the C overloads.
    /// </summary>
    public class CRDManager
    {
        #region CONSTRUCTORS
        //---------------  CONSTRUCTORS -----------------
        public static CRDManager C(Tour t, bool onlyToLocate = false)
        {
            // Every overload puts its bool last, because Create reads the final argument as the
            // flag before looking at the others.
            var crdM = new CRDManager();
            return crdM.Create(t, onlyToLocate);
        }
        public static CRDManager C(LyokoGuide lyokoguide, bool onlyToLocate = false)
        {
            var crdM = new CRDManager();
            return crdM.Create(lyokoguide, onlyToLocate);
        }
        public static CRDManager C(Territoire t, Vector3 v3_local, bool onlyToLocate)
        {
            var crdM = new CRDManager();
            return crdM.Create(t, v3_local, onlyToLocate);
        }
        /// <summary>
        /// The territory goes before the number so that, when Create reaches the int, the territory
        /// is already known; for example (t, 2, false) picks t.towerList[1].
        /// </summary>
        public static CRDManager C(Territoire t, int tourNum, bool onlyToLocate)
        {
            var crdM = new CRDManager();
            return crdM.Create(t, tourNum, onlyToLocate);
        }
        /// <summary>
        /// The territory sets the context first, then the string is tried as a spot or tower name
        /// inside it.
        /// </summary>
        public static CRDManager C(Territoire t, string nomEmplacement, bool onlyToLocate)
        {
            var crdM = new CRDManager();
            return crdM.Create(t, nomEmplacement, onlyToLocate);
        }
        //--------
        public static CRDManager C(LyokoGuerrier lguerrier, bool onlyToLocate = false)
        {
            // A warrior is resolved through its guide (fetched with true), whose LyokoGuerrier
            // branch also fills the warrior field by name.
            var crdM = new CRDManager();
            return crdM.Create(lguerrier.GetGuide(true), onlyToLocate);
        }
        public static CRDManager C(Vehicle vehicle, bool onlyToLocate = false)
        {
            var crdM = new CRDManager();
            // Vehicles are passed as their guide, so the guide branch sets the vehicle field from
            // the guide's name and type.
            return crdM.Create(vehicle.GetGuide(), onlyToLocate);
        }
        public static CRDManager C(OverVehicle vehicle, bool onlyToLocate = false)
        {
            var crdM = new CRDManager();
            return crdM.Create(vehicle.GetGuide(), onlyToLocate);
        }
        public static CRDManager C(SeaVehicle vehicle, bool onlyToLocate = false)
        {
            var crdM = new CRDManager();
            return crdM.Create(vehicle.GetGuide(), onlyToLocate);
        }
        //--------
        public static CRDManager C(GameObject gb, bool onlyToLocate = false)
        {
            var crdM = new CRDManager();
            return crdM.Create(gb, onlyToLocate);
        }
        //--------
        public static CRDManager C(string s, bool onlyToLocate = false)
        {
            var crdM = new CRDManager();
            // A lone string is tried in turn as a scan command, territory, warrior, sea vehicle
            // and over vehicle, and the first match wins.
            return crdM.Create(s, onlyToLocate);
        }
        //--------
        public static CRDManager C(string territoireName, string nomEmplacement, bool onlyToLocate = false)
        {
            var crdM = new CRDManager();
            // The territory is looked up by name first; if the lookup gives null, Create throws as
            // soon as it meets that argument.
            return crdM.Create(Territoire.GetByName(territoireName), nomEmplacement, onlyToLocate);
        }
        //--------------------------
        //+B) Generate From String
        public static CRDManager C(string territoire_Lguerrier_Vehicle, Vector3 v3_local, bool onlyToLocate)
        {
            var crdM = new CRDManager();
            // The string resolves the territory or target, then the Vector3 replaces both
            // positions and the display name but leaves the territory and target fields as they
            // were.
            return crdM.Create(territoire_Lguerrier_Vehicle, v3_local, onlyToLocate);
        }
        public static CRDManager C(string territoire_Lguerrier_Vehicle, int tourNum, bool onlyToLocate)
        {
            var crdM = new CRDManager();
            return crdM.Create(territoire_Lguerrier_Vehicle, tourNum, onlyToLocate);
        }
        //----------------------------------------------------------------------------------
        #endregion


        #region CRDMANAGER STRUCTURE
        private CRDManager Create(params object[] objL)
        {
            // The flag is read before the loop, so it governs every argument, including those
            // listed before it; the loop then skips it as a bool.
            bool onlyToLocate = (bool)objL[objL.Length-1];
            foreach (var obj in objL)
            {
                // A null argument stops construction with an exception instead of leaving a
                // half-filled record.
                if (obj == null)    throw new System.Exception("CRD MANAGER: " + obj + " is NULL");
                if (obj.GetType() != typeof(bool))
                {
                    DebugLogList.LogCrdManager("newValue " + obj + " // " + obj.GetType());
                    // Both flags are declared inside the loop, so they start false again for each
                    // argument.
                    bool _keepOverVehicle = false, _keepSeaVehicle = false;

                    // Types are compared exactly, so a subclass instance does not match its base
                    // type here; this is why the four territory types are listed one by one
                    // further down.
                    if (obj.GetType() == typeof(LyokoGuide))
                    {
                        LyokoGuide lg = obj as LyokoGuide;
                        // For vehicle guides the vehicle is looked up by the guide's name; a Clone
                        // guide is kept as is and read through GetClone.
                        if (lg.lgType == LgTypes.Overv)                     {   vehicle = OverVehicle.GetByName(lg.nom);      _keepOverVehicle = true; DebugLogList.LogCrdManager("_keepOverVehicle "+vehicle.GetNom());}
                        else if (lg.lgType == LgTypes.Seav)             {   vehicle = SeaVehicle.GetByName(lg.nom); _keepSeaVehicle = true;   DebugLogList.LogCrdManager("_keepSeaVehicle "+vehicle.GetNom());}
                        else if (lg.lgType == LgTypes.Clone)            {   clone = lg;  }

                        ObjectName = lg.nom;
                        tr = lg.GetTerritoire();
                        // When onlyToLocate is set, XYZvirt keeps its earlier value, which is zero
                        // unless an earlier argument set it.
                        if(!onlyToLocate)       XYZvirt = lg.GetCrdToVirt(false);
                        XYZloc = lg.GetPosToVirt();
                        // Only guides of warrior type fill lgu; the error log fires when the name
                        // lookup gives null.
                        if (lg.lgType == LgTypes.LyokoGuerrier)
                        {if(LyokoGuerrier.GetByName(lg.nom) == null) Debug.LogError("LW not fully recognized as LyokoWarrior");
                        lgu = LyokoGuerrier.GetByName(lg.nom); DebugLogList.LogCrdManager("_TargetLGuerrier " + lgu.nomTraduit);}
                        DebugLogList.LogCrdManager("_TargetLGuide " + lg.nomTraduit);
                    }
                    // A)  DECLARE LYOKOGUERRIER ----------New value is an LyokoGuerrier  (Character).
                    else if (obj.GetType() == typeof(LyokoGuerrier))
                    {
                        LyokoGuerrier _lgu = obj as LyokoGuerrier;
                        lgu = _lgu;
                        ObjectName = _lgu.character.ToString();
                        // A warrior who is not virtualized leaves no territory, and the positions
                        // keep whatever earlier arguments set.
                        if (_lgu.IsVirt())
                        {
                            tr = _lgu.GetGuide(true).GetTerritoire();
                            if(!onlyToLocate)       XYZvirt = _lgu.GetGuide(true).GetCrdToVirt(false);
                            XYZloc = _lgu.GetGuide(true).GetPosToVirt();
                        }
                        else
                            tr = null;
                        DebugLogList.LogCrdManager("_TargetLGuerrier " + ObjectName);
                    }
                    else //On est pas un lguerrier
                    {
                        // Any argument that is not a warrior clears lgu, so a warrior given
                        // earlier is lost if a later argument takes this path.
                        lgu = null;
                        if (obj.GetType() == typeof(Vehicle))
                        {
                            vehicle = obj as Vehicle;
                            ObjectName = vehicle.nom;
                            // A vehicle that is not materialized gives no territory, which
                            // IsNotLocalizable later treats as not localizable.
                            if (vehicle.IsMater())
                            {
                                tr = vehicle.GetGuide().GetTerritoire();
                                if(!onlyToLocate)       XYZvirt = vehicle.GetGuide().GetCrdToVirt(false);
                                XYZloc = vehicle.GetGuide().GetPosToVirt();
                            }
                            else tr = null;
                        }
                        else  //On est pas un obj.Vehicle
                        {
                            // Anything that is not a plain Vehicle clears the vehicle field; the
                            // SeaVehicle branch below sets it again.
                            if (!_keepOverVehicle && !_keepSeaVehicle) vehicle = null;
                            if (obj.GetType() == typeof(SeaVehicle))
                            {
                                vehicle = obj as SeaVehicle;
                                ObjectName = vehicle.nom;
                                if (vehicle.IsMater())
                                {
                                    tr = vehicle.GetGuide().GetTerritoire();
                                    if(!onlyToLocate)       XYZvirt = vehicle.GetGuide().GetCrdToVirt(false);
                                    XYZloc = vehicle.GetGuide().GetPosToVirt();
                                }
                                else tr = null;
                            }
                            else //On est pas un obj.SeaVehicle
                            {
                                if (!_keepOverVehicle && !_keepSeaVehicle) vehicle = null;  
                                if (obj.GetType() == typeof(Territoire) || obj.GetType() == typeof(TerritoireReseau) ||
                                    obj.GetType() == typeof(TerritoireReplika) || obj.GetType() == typeof(TerritoireCarthage))    {
                                    // A territory alone gives its general location, so the virtual
                                    // coordinate is simply copied from the local one.
                                    SetTr(obj as Territoire); ObjectName = tr.GetNom();   XYZvirt = XYZloc;
                                }
                                else//On est pas un Territoire (obj)
                                {

                                    // B - 1)  DECLARE TOUR  ------- Le new value est une instance de type Tour.
                                    if (obj.GetType() == typeof(Tour)){
                                        tour = (obj as Tour);
                                        // For a tower the display name is the territory's name,
                                        // not the tower's.
                                        tr = tour.GetTerritoire();   ObjectName = tr.GetNom();
                                        if(!onlyToLocate)       XYZvirt = tour.GetCrdToVirt(false);
                                        XYZloc = tour.crdUtils.GetPosToVirt();
                                    }
                                    // B - 2) --------------------Le 'new' est un int pour un numéro de tour. 
                                    else if (tr != null && obj.GetType() == typeof(int))
                                    {
                                        int numT = (int)obj;
                                        tour = tr.towerList[numT - 1];
                                        if(!onlyToLocate)       XYZvirt = tour.GetCrdToVirt(false);
                                        XYZloc = tour.crdUtils.GetPosToVirt();
                                    }
                                    else
                                    //A 3 ---------- Le 'new' est une String
                                    {
                                        if (obj.GetType() == typeof(string))
                                        {
                                            
                                            // ObjectName must be set before the scan tests,
                                            // because XPT_SCANS compares it with the command word.
                                            ObjectName = obj as string;
                                                // A4 -----Si le nom de l'objet est le nom un des programmes de localisation
                                                if (XPT_SCANS(ProgramsF.GetA_SC<PrgSuperscan>(), "tsuperscan")
                                                || XPT_SCANS(ProgramsF.GetA_SC<PrgMonoscan>(), "tmonoscan")
                                                  || XPT_SCANS(ProgramsF.GetA_SC<PrgUltrascan>(), "tultrascan")) continue;
                                                //A 5 -----Si l'objet est un Territoire.
                                                else if (Territoire.IsATerritoire(obj as string, false, false)) //Ici le nom donné est un territoire
                                                {
                                                    DebugLogList.LogCrdManager("Territoire.IsATerritoire(newValue '" +obj+ "' as String)");
                                                    // The territory found by name replaces any earlier
                                                    // one, and its name becomes the display name.
                                                    SetTr(Territoire.GetByName(obj as string));
                                                    if (tr == null)   Debug.LogError("tr NOT FOUND for " + obj);
                                                    ObjectName = tr.GetNom();   XYZvirt = XYZloc;    //On donne la localisation générale
                                                    continue;
                                                }
                                                //A 6 -----Si l'objet est un Lguerrier.
                                                else if (LyokoGuerrier.IsLyokoGuerrier(obj as string))
                                                {
                                                    DebugLogList.LogCrdManager("LyokoGuerrier.IsLyokoGuerrier(newValue '" +obj+ "' as String)");
                                                    // A warrior name works like a LyokoGuerrier
                                                    // argument, except that a warrior who is not
                                                    // virtualized clears the territory through
                                                    // SetTrNull.
                                                    lgu = LyokoGuerrier.GetByName(obj as string);
                                                    ObjectName = lgu.character.ToString();
                                                    if (lgu.IsVirt())
                                                    {
                                                        SetTr (lgu.GetGuide(true).GetTerritoire());
                                                        if(!onlyToLocate)       XYZvirt = lgu.GetGuide(true).GetCrdToVirt(false);
                                                        XYZloc = lgu.GetGuide(true).GetPosToVirt();
                                                        continue;
                                                    }
                                                    else { SetTrNull(); continue; }
                                                }
                                                //A 7.5 -----Si l'objet est un SeaVehicle.
                                                else if (SeaVehicle.IsSeaV(obj as string))
                                                {
                                                    DebugLogList.LogCrdManager("SeaVehicle.IsSeaVehicle(newValue '" +obj+ "' as String)");
                                                    // Sea vehicles given by name go into seav rather
                                                    // than vehicle; GetVehicle returns seav first.
                                                    seav = SeaVehicle.GetByName(obj as string);
                                                    ObjectName = seav.GetNom();
                                                    if(seav.IsMater())
                                                    {
                                                        SetTr(seav.GetGuide().GetTerritoire());
                                                        if(!onlyToLocate)       XYZvirt = seav.GetGuide().GetCrdToVirt(false);
                                                        XYZloc = seav.GetGuide().GetPosToVirt();
                                                    }
                                                    else SetTrNull();
                                                    DebugLogList.LogCrdManager("_TargetSeaV " + obj);
                                                    continue;
                                                }
                                                //A 7 -----Si l'objet est un OverVehicle.
                                                else if (OverVehicle.IsOverV(obj as string))
                                                {
                                                    DebugLogList.LogCrdManager("OverVehicle.IsOverVehicle(newValue '" +obj+ "' as String)");
                                                    // Over vehicles given by name go into the shared
                                                    // vehicle field.
                                                    vehicle = OverVehicle.GetByName(obj as string);
                                                    ObjectName = vehicle.nom;
                                                    if(vehicle.IsMater())
                                                    {
                                                        SetTr(vehicle.GetGuide().GetTerritoire());
                                                        if(!onlyToLocate)       XYZvirt = vehicle.GetGuide().GetCrdToVirt(false);
                                                        XYZloc = vehicle.GetGuide().GetPosToVirt();
                                                    }
                                                    else SetTrNull();
                                                    DebugLogList.LogCrdManager("_TargetOverV " + obj);
                                                    continue;
                                                }
                                                //A 7 -----Si l'objet est un Emplacement  ou  une Tour de Lyoko.
                                                if (tr != null)
                                                {
                                                    var nT = obj.ToString();
                                                    DebugLogList.LogCrdManager("testNewValueToString " + nT);
                                                    // A territory name reaching this point is logged as
                                                    // an error and skipped.
                                                    if (Territoire.GetByName(nT))   { Debug.LogError("value shouldn't be recognized as sector here"); continue; }

                                                    if (tr.GetEmplacementByName(nT) != null)    // nom d'objet existant (objet non-null donc)
                                                    {
                                                        if(tr.GetEmplacementByName(nT).GetComponent<Tour>())
                                                        {
                                                            // A spot name that is not a bare number has its
                                                            // first four characters removed; for example "Tour
                                                            // 3" becomes " 3", which int.Parse reads as 3,
                                                            // giving towerList[2].
                                                            int t;  if(!int.TryParse(nT, out t))    nT = nT.Substring(4);        //Parser le param 2. = il contient 'Tour '
                                                            tour = tr.towerList[int.Parse(nT) - 1];
                                                            if(!onlyToLocate)       XYZvirt = tour.GetCrdToVirt(false);
                                                            XYZloc = tour.crdUtils.GetPosToVirt();
                                                            // The display name is rebuilt from the translated
                                                            // word for tower and the parsed number.
                                                            ObjectName = MSG.GetWord("tour") + " " + nT;
                                                            DebugLogList.LogCrdManager("_TargetTour " + nT);
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            // A non-tower spot's local position is its
                                                            // transform's local position; with onlyToLocate that
                                                            // is all this argument sets.
                                                            XYZloc = tr.GetEmplacementByName(nT).transform.localPosition;
                                                            if(onlyToLocate)    continue;
                                                            if(tr.GetEmplacementByName(nT).GetComponent<LyokoElement>() || tr.GetEmplacementByName(nT).GetComponent<CarthageElement>())
                                                            {
                                                                XYZvirt = tr.GetEmplacementByName(nT).GetComponent<LyokoElement>().GetCrdToVirt(false);
                                                                DebugLogList.LogCrdManager("_TargetEmplacement " + nT + " onSector " + tr.GetTranslatedName());
                                                                continue;
                                                            }
                                                            else Debug.LogWarning("emplacement '" + nT + "' , it's lyokoElement hasn't been found");
                                                            continue;
                                                        }
                                                    }
                                                    else MSG.AffCriticalInfo("tr.GetEmplacementByName(nT) " + nT + " is NULL");
                                                }
                                                else DebugLogList.LogCrdManager("No Sector in 1st value to test the 2nd value: " + obj);   //tr == null
                                        }
                                        //A 8 -----Si l'Objet est une simple position
                                        if (obj.GetType() == typeof(Vector3))
                                        {
                                            // A raw vector sets both positions to the same value
                                            // and uses its text form as the display name.
                                            XYZvirt = (Vector3)obj;    XYZloc = (Vector3)obj;
                                            ObjectName = XYZloc.ToString();
                                            DebugLogList.LogCrdManager("XYZvirt: " + XYZvirt + " | XYZloc: " + XYZloc);
                                            DebugLogList.LogCrdManager("_TargetVector3 " + obj);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns the same instance so that each C overload can hand it straight back.
            return this;

            // Local function sharing Create's flag and the instance fields: it matches only when
            // the scan program is installed and ObjectName equals its command word. It then takes
            // the tower from the program's stored universe ID, sets the territory from that tower,
            // and builds a name such as "<sector> -  <tower word>: <id>".
            bool XPT_SCANS(Generic_PrgTowerscan prg, string cmd)
            {
                if (prg.installed && ObjectName == cmd) //Param 2. is of type String, and is a SCAN call
                {
                    int i = prg.IDUniv_tour_aff; //Récupérer le numéro de la tour Lyoko, que le scan doit pinner
                    tour = Tour.GetByUnivID(i, null, false);
                    if(!onlyToLocate)       XYZvirt = tour.GetCrdToVirt(false);
                    XYZloc = tour.crdUtils.GetPosToVirt();
                    SetTr(tour.GetTerritoire());
                    ObjectName = tr.GetTranslatedName() + " -  " + MSG.GetWord("tour") + ": " + tour.GetDisplayableID_perSector();
                    DebugLogList.LogCrdManager("_Target" + cmd);
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region  CRDMANAGER DATA
        //________________________________________ THE CRDMANAGER CLASS STRUCTURE
        Territoire tr;
        /// <summary>
        /// Display name of the last argument that set it; strings keep their raw text unless a
        /// branch renames them.
        /// </summary>
        string ObjectName;
        Tour tour;
        /// <summary>
        /// Both positions start at zero; XYZloc is the local position, XYZvirt the virtual
        /// coordinate, which onlyToLocate leaves untouched.
        /// </summary>
        Vector3 XYZloc = new Vector3(0,0,0), XYZvirt = new Vector3(0,0,0);
        /// <summary>
        /// Warrior target, cleared by any later argument that takes a non-warrior path.
        /// </summary>
        LyokoGuerrier lgu;
        Vehicle vehicle;
        /// <summary>
        /// Set only when a sea vehicle is named by string.
        /// </summary>
        SeaVehicle seav;
        /// <summary>
        /// Set only by a guide of Clone type.
        /// </summary>
        LyokoGuide clone;

        /// <summary>
        /// Creates an empty record; the C overloads fill it through Create.
        /// </summary>
        public CRDManager()
        {

        }
#endregion

        #region  GETTERS SETTERS FOR TERRITOIRE,TOUR,VEHICLE,LYOKOGUERRIER,LOCAL/VIRT XYZ
        ///Getters
        public Vector3 GetXYZvirt() {   return XYZvirt;}
        public Vector3 GetXYZ_localPos() {   return XYZloc;}
        public Territoire GetTerritoire() { return tr;}
        public Tour GetTour() { return tour;}
        public LyokoGuide GetClone() { return clone;}
        /// <summary>
        /// A sea vehicle found by name takes precedence over the general vehicle field.
        /// </summary>
        public Vehicle GetVehicle()
        { 
            if(seav != null) return seav;
            else return vehicle;
        }
        /// <summary>
        /// Reads the supercomputer from the territory, so a territory must have been resolved.
        /// </summary>
        public Supercalculateur GetSuperc() 
        { 
            return tr.GetSuperc();
        }
        public LyokoGuerrier GetLyokoGuerrier()
        {
            return lgu;
        }
        /// <summary>
        /// When the stored name is a territory name, the territory's translated name is returned
        /// instead.
        /// </summary>
        public string GetObjectName(bool AndTranslateIfPossible = false) {
            if(Territoire.GetByName(ObjectName) != null)
                return Territoire.GetByName(ObjectName).GetTranslatedName();
            else
                return ObjectName; 
        }

        /// <summary>
        /// Replaces the territory and logs the change.
        /// </summary>
        public void SetTr(Territoire _tt) {     DebugLogList.LogCrdManager("SET Territoire to " + _tt);  tr = _tt;  }
        /// <summary>
        /// Clears the territory only when one is set, so the log records what was lost.
        /// </summary>
        public void SetTrNull() { if (tr != null) { DebugLogList.LogCrdManager("SET Territoire to NULL whereas previously equal to " + tr.GetTranslatedName()); tr = null;  } }
        #endregion

        #region LOCALIZATION
        /// <summary>
        /// Returns true when the resolved target must not be located or shown, checking the
        /// conditions in order so that the first match decides.
        /// </summary>
        public bool IsNotLocalizable()
        {
            var gardien = GetLyokoGuerrier();
            // Checked first, so every later call to GetSuperc has a territory to read from.
            if (GetTerritoire() == null)    return true;
            if (GetVehicle() != null && !GetVehicle().IsMater()) return true;
            else if (gardien != null && !gardien.IsVirt()) return true;
            else if (gardien != null && gardien.IsVirt() && gardien.GetGuide(true).hiddenByFOW) return true;
            else if (gardien != null && gardien.IsVirt() && gardien.GetGuide(true).lgTransition == LgTransitions.waitInSeaForHopper)  return true;
            else if (gardien != null && gardien.IsInTransporteur()) {  return true; }
            else if (gardien != null && gardien.IsVirt() && gardien.IsInReplika() && !(VarG.skidbladnir.IsMater() && Skidbladnir.instance.GetGuide().territoire == gardien.GetGuide(true).territoire)) return true;
            else if (gardien != null && gardien.IsVirt() && gardien.GetGuide(true).IsNested() && gardien.GetGuide(true).nestedIN.nom == "taldalor")    return true;
            else if (gardien != null && VarG.gardienFonction.capturedLw == gardien)     return true;
            else if (gardien != null && gardien.IsVirt() && gardien.IsInSkidbladnirOrNavskid(false) && gardien.GetGuide(true).vehicleProfile.build.nom.Contains("navskid") && Navskid.GetNavskidByName(gardien.GetGuide(true).vehicleProfile.build.nom, false).adriftStatus == AdriftStatus.scrambledSignal) return true;
            else if (GetVehicle() != null && !GetVehicle().IsMater()) {  return true; }
            else if (GetVehicle() != null && GetVehicle().nom.Contains("navskid") && Navskid.GetNavskidByName(GetVehicle().nom, false).adriftStatus == AdriftStatus.scrambledSignal) return true;
            else if (GetTour() != null && !GetTour().IsAvailable()) { return true; }
            else if (GetTerritoire() != null && GetSuperc().GetStatus() == default) { return true; }
            // Past all other checks, a target in a core sector can only be located while the
            // supercomputer's shell is connected; any other sector is localizable.
            return (GetTerritoire() != null && GetTerritoire().isCoreSector && !GetSuperc().IsShellConnected());
        }
        #endregion
    }
}
