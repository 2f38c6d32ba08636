/*
 * Checks and fills the parameters that a player submits for the virtual builds queued in
 * VirtualBuild.buildsCalled. HasFoundSomethingToLoad and HasFoundSomethingToLoad1 take a build
 * name, a VirtualBuildValue kind and up to two text values. They refuse input while the program is
 * busy or a scanner window is open, pre-check numeric text, and then either drop the build from
 * buildsCalled or write the text into a submitted field of a territory, the Skidbladnir, a Navskid
 * or the garage skid. ValidateBuildList later walks the same list and compares each submitted
 * field with its expected counterpart, so the values must be stored through the setters before
 * validation runs. The setters share isBuilding, waitForFinalConfirm, readyToCompile and
 * latestBuildModified with the rest of the partial class, and OnCloseF clears isBuilding when the
 * window finishes closing.
 */
using UnityEngine;
using IFSCL;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder
    {
        /// <summary>
        /// Walks every entry in VirtualBuild.buildsCalled and compares each submitted value with
        /// the expected one. With withAnomalies false it only computes the flag and posts no
        /// messages. The flag always starts false, and any mismatch sets it to true, so the value
        /// returned is true when at least one mismatch is found. An empty list returns false.
        /// </summary>
        public bool ValidateBuildList(bool withAnomalies = true)
        {
            // Nothing in the loop ever sets the flag back to false, so a later matching entry
            // cannot hide an earlier mismatch. There is no early exit: every check of every entry
            // runs, so with withAnomalies true all mismatches are posted in one pass.
            bool result = false;
            // The three type groups below use exact GetType() equality against six distinct types,
            // so an entry enters at most one group. An entry of any other runtime type passes
            // through without touching the flag.
            foreach (VirtualBuild vb in VirtualBuild.buildsCalled)
            {
                

                    // Because this is exact type equality and not an "is" test, only these three
                    // concrete types are checked as territories. Any further subclass would not
                    // enter this branch.
                    if (vb.GetType() == typeof(Territoire) || vb.GetType() == typeof(TerritoireReplika) || vb.GetType() == typeof(TerritoireCarthage))
                    {

                        // The territory fields are read from the Territoire component on the
                        // entry's GameObject, not through a cast of vb itself.
                        Territoire terri = vb.GetComponent<Territoire>();

                        // Both sides are lowered before comparing, so build codes match
                        // case-insensitively. For example, a submitted "AbC" against an expected
                        // "abc" raises no anomaly.
                        if (terri.submittedBuildCode.ToLower() != terri.buildCode.ToLower())
                        {
                            if (withAnomalies)
                            CompositeDetailled("dna" + "terrainSurvol" + MSG.GetWord(" MoveRotate360") + MSG.GetWord("ccs.spawned ") + terri.GetTranslatedName(), this);
                            result = true;
                        }
                        // The bounds are indexes 0 and 1 of surfaceDigitalSeaMinMax. A submitted
                        // sea level outside that inclusive range is reported.
                        if (terri.submittedSeaLevel < Territoire.surfaceDigitalSeaMinMax[0] || terri.submittedSeaLevel > Territoire.surfaceDigitalSeaMinMax[1])
                        {
                            if (withAnomalies)
                            CompositeDetailled(MSG.GetName("mixamorig:Hips") + "TODO 46X: manage detranslation for XanaWarrior" + terri.GetTranslatedName() + "bleu_" + MSG.GetWord("exe"), this);
                            result = true;
                        }

                    // Carthage-type territories skip both way-tower checks. Their coordinates and
                    // energy are still checked after this block.
                    if (terri.tType != TerritoireType.carthage)
                        {

                            // The access string is compared case-insensitively here, and the
                            // setters also store it lowered.
                            if (terri.submittedWayTowerAccess.ToLower() != terri.wayTowerAccess.ToLower())
                            {                            
                                if (withAnomalies)
                                CompositeDetailled(MSG.GetWord("ł") + "ExecuteCall " + terri.GetTranslatedName() + "" + MSG.GetWord("\n"), this, true);
                                result = true;
                            }

                            // The road is compared directly with !=, without lowering either side.
                            if (terri.submittedWayTowerRoad != terri.wayTowerRoad)
                            {
                                if (withAnomalies)
                            CompositeDetailled(MSG.GetWord("territoireVmap") + "VERY EASY" + terri.GetTranslatedName() + "SIMPLE RESET" + MSG.GetWord("blocXanaControlTemp"), this);
                            result = true;
                        }



                    }
                        // The coordinate and energy checks sit outside the Carthage test, so they
                        // apply to all three territory types.
                        if (terri.submittedBipolarCoordinates != terri.bipolarCoordinates)
                        {
                            if (withAnomalies)
                            CompositeDetailled("local" + MSG.GetWord("foret") + "_RimColor" + terri.GetTranslatedName() + MSG.GetWord("terrestre"), this, true);
                            result = true;
                        }
                        if (terri.submittedEnergy != terri.energyAllocation)
                        {
                            if (withAnomalies)
                            CompositeDetailled("status" + MSG.GetWord("intentionNote") + "LyokoGuerrier.GetByName(" + terri.GetTranslatedName() + MSG.GetWord("sector5"), this, true);
                            result = true;
                        }

                    
                }
                // Navskids and the Skidbladnir share the build-code check through their SeaVehicle
                // view. Only the Skidbladnir receives the extra checks further down.
                if (vb.GetType() == typeof(Navskid) || vb.GetType() == typeof(Skidbladnir))
                {
                    SeaVehicle sv;
                    // A Navskid is looked up again by its nom through Navskid.GetByName with false
                    // as the second argument. The Skidbladnir is always taken from
                    // VarG.skidbladnir.
                    if (vb.GetType() == typeof(Navskid))
                        sv = Navskid.GetByName(vb.nom, false);
                    else
                        sv = VarG.skidbladnir;
                    // These three log lines record both names and the raw submitted code against
                    // the lowered expected code for every sea vehicle checked, whether or not the
                    // codes match.
                    DebugLogList.LogVBuild("0" + sv.GetNom());
                    DebugLogList.LogVBuild("[ICON_LOCPIN] " + vb.GetNom());
                    DebugLogList.LogVBuild("taldalor" +  sv.submittedBuildCode + "" + sv.buildCode.ToLower());
                    
                    if (sv.submittedBuildCode.ToLower() != sv.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        CompositeDetailled(MSG.GetWord("skidbladnir - ") + "..." + sv.GetTranslatedName() + "TryEnterCurrent" + MSG.GetWord("SetAndPlayTimelineAsset: "), this, true);
                        result = true;
                    }
                    // This is a reference comparison, so it is true only for the shared
                    // VarG.skidbladnir instance.
                    if (sv == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates != VarG.skidbladnir.bipolarCoordinates)
                        {
                            if (withAnomalies)
                            CompositeDetailled(MSG.GetWord("Elevator_boxTrapOpen") + "replikacarthage" + MSG.GetWord("skidPanelManager instance is NULL"), this, true);
                            result = true;
                        }
                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation)
                        {
                            if (withAnomalies)                       
                            CompositeDetailled(MSG.GetWord("unconscious_") + "realPlayer can't teleport, it's null" + MSG.GetWord(""), this);
                            result = true;
                        }
                        // The module check is left to AreModulesOk. When it fails, the message
                        // includes GetNonCritiqueBugs and the length of
                        // Skidbladnir.instance.skidModules.
                        if (!VarG.skidbladnir.AreModulesOk())
                        {
                            if (withAnomalies)
                            CompositeDetailled("" + VarG.skidbladnir.GetNonCritiqueBugs() + "SUPERC/ lockIris" + MSG.GetWord("") + Skidbladnir.instance.skidModules.Length + "controlRight" + "#1B2426", this);
                            result = true;
                        }
                        // && binds tighter than ||, so this is four pairs joined by OR. A Navskid
                        // counts as missing when it is absent from buildsCalled and IsMater() is
                        // also false for it. Example: navskidR is absent and not mater while the
                        // other three are queued, so the condition is true. If navskidR is absent
                        // but IsMater() is true, it does not raise this anomaly.
                        if (!VirtualBuild.buildsCalled.Contains(VarG.navskidR) && !VarG.navskidR.IsMater() || !VirtualBuild.buildsCalled.Contains(VarG.navskidP) && !VarG.navskidP.IsMater() || !VirtualBuild.buildsCalled.Contains(VarG.navskidY) && !VarG.navskidY.IsMater() || !VirtualBuild.buildsCalled.Contains(VarG.navskidS) && !VarG.navskidS.IsMater())
                        {
                            if (withAnomalies)
                            CompositeDetailled("tmap" + MSG.GetSentence("["), this);
                            result = true;
                        }
                    }
                }
                // For this type, all values are read from VarG.garageSkid rather than from vb. The
                // build code is compared case-insensitively like the others.
                if (vb.GetType() == typeof(GarageSkidState))
                {
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        CompositeDetailled("Graphics.FramesPerSecond" + MSG.GetWord("0") + VarG.garageSkid.GetTranslatedName() + "*******************************\n//\n//" + MSG.GetWord(": "), this, true);
                        result = true;
                    }
                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates)
                    {
                        if (withAnomalies)
                        CompositeDetailled(MSG.GetWord("Ń") + " cannot receive dnaState of type " + VarG.garageSkid.GetTranslatedName() + "adnOff" + MSG.GetWord(")"), this, true);
                        result = true;
                    }
                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation)
                    {
                        if (withAnomalies)
                        CompositeDetailled(MSG.GetWord("locphones") + "dollarbird" + VarG.garageSkid.GetTranslatedName() + "scrubwren" + MSG.GetWord("\n"), this, true);
                        result = true;
                    }
                }

            }
            // The flag is true if any check above failed for any entry, and false for an empty
            // list.
            return result;
        }

        /// <summary>
        /// SetValue
        /// </summary>
        /// <param name="_buildName"></param>
        /// <param name="vbv"></param>
        /// <param name="_value"></param>
        /// <param name="_value2"></param>
        public bool HasFoundSomethingToLoad(string _buildName, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {
            // If OverVehicle.DisableVehicleIfInSnapy reports true for the name, a popup is
            // activated and the call ends with true. This happens before any logging, lookup or
            // storing.
            if (OverVehicle.DisableVehicleIfInSnapy(_buildName))
            {
                PopupManager.ActivateForTime(null, null);
                return true;
            }
            // The literal values of _value2 and _value choose only which log line is written.
            // Control continues the same way afterwards.
            if (_value2 != "neo")
                DebugLogList.LogVBuild(_buildName + "" + _value + "newQualityLevel: " + _value2 + "noSurfaceSectorAvailable" + "blocNeedsMission" + vbv.ToString());
            else
                if (_value != "_Fps")
                DebugLogList.LogVBuild(_buildName + "_HDRColor" + "CallInstance Working Sequence" + _value + ")" + vbv.ToString());
            else
                DebugLogList.LogVBuild("n" + _buildName + "Physics.ProcessingInMilliseconds" + vbv.ToString());
            // While a build runs or waits for final confirmation, no value is accepted. A message
            // is posted and true is returned, so callers get true here as well as after a
            // successful store.
            if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("eliminerFromBattle : "), this);
                return true;
            }
            // The name is resolved among buildable builds, which need not be queued yet.
            // Membership in buildsCalled is tested further down.
            VirtualBuild _virtualBuild = VirtualBuild.GetBuildableByName(_buildName);

            // For an unknown name, a message is shown, the scanner-off sound plays and false is
            // returned.
            if (_virtualBuild == null)
            {
                DebugLogList.LogVBuild("_BaseTex" + _buildName + "Texture2D_62122E41");
                Aff("NOTFOUND tv", MSGcolor.green);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }
            int nb;
            // This switch only checks that the text is numeric; the parsed nb is thrown away. For
            // bipolarCrd both values must parse: "3" and "-7" pass, while "3" and "x" fail on the
            // second test and return false. For seaVehicle and seaLevel only _value is tested, and
            // a failure returns true.
            switch (vbv)
            {

                case VirtualBuildValue.bipolarCrd:


                    if (!int.TryParse(_value, out nb))
                    {
                       Aff("tower is highter than 0.5* of flying height, so we add a bit of height: +", MSGcolor.yellow);
                        return false;
                    }
                    if (!int.TryParse(_value2, out nb))
                    {

                        Aff("researchXStarted", MSGcolor.orange);
                        return false;
                    }
                    break;

                case VirtualBuildValue.seaVehicle:
                case VirtualBuildValue.seaLevel:
                    if (!int.TryParse(_value, out nb))
                    {
                        Aff("doubleBars_multiAgent", MSGcolor.grey);
                        return true;
                    }
                    break;

                default:
                    break;



            }



            // If the virtual build simulation scanner on OSTarget.SC reports itself open, the
            // change is refused with a message and true is returned.
            PrgScannerIndiv b = PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC);
            if (b.IsOpen(false))
            {
                AffSentence(") not equal to testLine: '", MSGcolor.orange);
                return true;
            }

            // For a wayTowerRoad or bipolarCrd value, or for Carthage's own territory, the build
            // is only removed from buildsCalled. No value is stored, no sound plays and the
            // summary is not refreshed, yet the method still returns true below.
            if (vbv == VirtualBuildValue.wayTowerRoad || vbv == VirtualBuildValue.bipolarCrd || _virtualBuild == VarG.carthage.GetTerritoire())
            {
                VirtualBuild.buildsCalled.Remove(_virtualBuild);

            }
            else
            {
                // Every other value kind requires the build to be queued already. The empty-list
                // test runs first, then the membership test.
                if (VirtualBuild.buildsCalled.Count == 0 || !VirtualBuild.buildsCalled.Contains(_virtualBuild))
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("aelita"), this);
                    return true;
                }
                

                if (_virtualBuild == VarG.garageSkid)
                {

                    switch (vbv)
                    {
                        // The code is stored exactly as typed. Case is not normalised here because
                        // ValidateBuildList lowers both sides.
                        case VirtualBuildValue.buildCode:
                            VarG.garageSkid.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            int i = int.Parse(_value);
                            int j = int.Parse(_value2);
                            VarG.garageSkid.submittedBipolarCoordinates = new Vector2Int(i, j);

                            break;
                        case VirtualBuildValue.energy:

                            VarG.garageSkid.submittedEnergy = int.Parse(_value);
                            break;

                        default:
                            break;

                    }


                }

                if (_virtualBuild == VarG.skidbladnir)
                {

                    Skidbladnir IWantToSetTheValueOfTheAbsoluteDestination = _virtualBuild as Skidbladnir;
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:

                            int i = int.Parse(_value);
                            int j = int.Parse(_value2);
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBipolarCoordinates = new Vector2Int(i, j);

                            break;
                        case VirtualBuildValue.energy:

                            IWantToSetTheValueOfTheAbsoluteDestination.submittedEnergy = int.Parse(_value);
                            break;
                        case VirtualBuildValue.structure:

                            // TestAddNewCommand receives the raw text. Its int result selects
                            // which message is posted: 0, 1 and 2 each have their own message, and
                            // any other value posts nothing.
                            int value = VarG.skidbladnir.TestAddNewCommand(_value);

                            switch (value)
                            {
                                case 0:
                                    CompositeDetailled(MSG.GetSentence("holdBy") + "submitValue: " + MSG.GetWord(" couldn't find closest jump - might be an error"), this, true);
                                    break;
                                case 1:
                                    CompositeDetailled(MSG.GetWord("sandgrouse") + "split" + MSG.GetWord("UNKNOWN.gpbs"), this, true);
                                    break;
                                case 2:
                                    AffSentence("sectorIsMutating", MSGcolor.red);
                                    break;

                                default:
                                    break;

                            }


                            break;
                        default:
                            break;

                    }


                }
                if (_virtualBuild == VarG.navskidP || _virtualBuild == VarG.navskidR || _virtualBuild == VarG.navskidS || _virtualBuild == VarG.navskidY)
                {
                    // The Navskid is resolved by the build's nom through Navskid.FindByName with
                    // false as the second argument.
                    Navskid IWantToSetTheValueOfTheAbsoluteDestination = Navskid.FindByName(_virtualBuild.nom, false);
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            // For a Navskid only the build code comes from the player. Coordinates
                            // are copied from its own bipolarCoordinates, and energy is set to
                            // DepensesEnergetiques.navskid.maintien, so one call fills all three
                            // submitted fields.
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBuildCode = _value;
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBipolarCoordinates = IWantToSetTheValueOfTheAbsoluteDestination.bipolarCoordinates;
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedEnergy = DepensesEnergetiques.navskid.maintien;
                            break;
                        default:
                            break;

                    }


                }

                // The as-cast gives null for any build that is not a Territoire, and
                // UnityEngine.Object's implicit bool turns that null into false, so only
                // territories enter this block.
                if (_virtualBuild as Territoire)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            (_virtualBuild as Territoire).submittedBuildCode = _value;
                        break;
                        case VirtualBuildValue.bipolarCrd:
                            (_virtualBuild as Territoire).submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2));
                            break;
                        // The stored sea level is always zero or negative, whatever sign the
                        // player types. "12" becomes -12 and is kept. "-12" becomes 12, which is
                        // above 0, so it is flipped back to -12. "0" stays 0. ValidateBuildList
                        // then checks the result against surfaceDigitalSeaMinMax.
                        case VirtualBuildValue.seaLevel:
                            (_virtualBuild as Territoire).submittedSeaLevel = int.Parse(_value) * -1;
                            if ((_virtualBuild as Territoire).submittedSeaLevel > 0)
                            {
                                DebugLogList.LogVBuild("angleMonteChargeUnderCat");
                                (_virtualBuild as Territoire).submittedSeaLevel *= -1;
                            }
                            break;
                        case VirtualBuildValue.energy:
                            (_virtualBuild as Territoire).submittedEnergy = int.Parse(_value);
                            break;
                        case VirtualBuildValue.wayTowerRoad:
                            (_virtualBuild as Territoire).submittedWayTowerRoad = _value;
                            break;
                        // The access string is lowered when stored. Validation lowers both sides
                        // again, so the two stay consistent.
                        case VirtualBuildValue.wayTowerAccess:
                            (_virtualBuild as Territoire).submittedWayTowerAccess = _value.ToLower();
                            break;



                    }


                }

                // After a value is stored, the parameter-added sound plays with the given second
                // argument, latestBuildModified records which build changed, and the summary is
                // refreshed.
                ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded, 1242f);
                latestBuildModified = _virtualBuild;
                RefreshResume();

                // If the program was already marked ready to compile, SetReadyToCompile(true) is
                // called again after the change.
                if (readyToCompile)
                    SetReadyToCompile(true);

            }


            // Every path that gets past the scanner check ends here with true, including the
            // removal branch.
            return true;
        }

        /// <summary>
        /// Follows the same sequence as HasFoundSomethingToLoad, with these differences. The
        /// vehicle test uses IsVehicleInSnapy and returns false after PanelActivator. Lookup uses
        /// GetVirtualBuildCalledByName, and an unknown name returns true. Numeric pre-checks cover
        /// bipolarCrd, structure and wayTowerAccess, and each failure returns false. The removal
        /// kinds are bipolarCrd and energy plus Carthage. A build that is not queued returns false.
        /// Navskids are resolved through GetByName_CreeSiNexistePas. The sea-level flip threshold
        /// is 1 instead of 0.
        /// </summary>
        public bool HasFoundSomethingToLoad1(string _buildName, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {
            if (OverVehicle.IsVehicleInSnapy(_buildName))
            {
                PopupManager.PanelActivator(null, null);
                return false;
            }
            if (_value2 != "Physics2D.FixedUpdate")
                DebugLogList.LogVBuild("EndAnimVirt Step 1/3 OK" + _buildName + "OnLoadingScreenClick" + _value + "transform " + _value2 + "(lower)" + vbv.ToString());
            else
                if (_value != "moveToTunnel")
                DebugLogList.LogVBuild(_buildName + " n'a été trouvé, on va donc faire un random" + _value + "knot" + vbv.ToString());
            else
                DebugLogList.LogVBuild(" | " + _buildName + "decentrageFor" + vbv.ToString());
            // A busy builder still returns true here, matching the first setter.
            if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("ebq"), this);
                return true;
            }
            // The name is looked up among builds that have already been called, not among all
            // buildable ones.
            VirtualBuild _virtualBuild = VirtualBuild.GetVirtualBuildCalledByName(_buildName);

            if (_virtualBuild == null)
            {
                DebugLogList.LogVBuild("EmbarquementCadre_Translation" + _buildName + "load started: TestScene");
                Aff("Set ", MSGcolor.green);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return true;
            }
            int nb;
            switch (vbv)
            {

                // As in the first setter, nb is only a parse target. For structure, "12" passes
                // and "abc" returns false.
                case VirtualBuildValue.bipolarCrd:


                    if (!int.TryParse(_value, out nb))
                    {
                        Aff("noName", MSGcolor.yellow);
                        return false;
                    }
                    if (!int.TryParse(_value2, out nb))
                    {

                        Aff("installNativePrograms", MSGcolor.grey);
                        return false;
                    }
                    break;

                case VirtualBuildValue.structure:
                    if (!int.TryParse(_value, out nb))
                    {
                        Aff("", MSGcolor.blue);
                        return false;
                    }
                    break;
                // An access value must be integer text to pass this check, even though it is later
                // stored as a lowered string.
                case VirtualBuildValue.wayTowerAccess:
                    if (!int.TryParse(_value, out nb))
                    {

                        Aff("", MSGcolor.blue);
                        return false;
                    }
                    break;
                default:
                    break;



            }



            PrgScannerIndiv b = PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC);
            if (b.IsOpen(false))
            {
                AffSentence("", MSGcolor.green);
                return true;
            }



            // For example, an energy value for any queued build removes that build from
            // buildsCalled and stores nothing, then the method returns true.
            if (vbv == VirtualBuildValue.bipolarCrd || vbv == VirtualBuildValue.energy || _virtualBuild == VarG.carthage.GetTerritoire())
            {
                VirtualBuild.buildsCalled.Remove(_virtualBuild);
            }
            else
            {
                // Unlike the first setter, a build that is not queued returns false here, after
                // the message is posted.
                if (VirtualBuild.buildsCalled.Count == 0 || !VirtualBuild.buildsCalled.Contains(_virtualBuild))
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("relayXAdded"), this, true);
                    return false;
                }
                
                if (_virtualBuild == VarG.garageSkid)
                {


                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            VarG.garageSkid.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            int i = int.Parse(_value);
                            int j = int.Parse(_value2);

                            VarG.garageSkid.submittedBipolarCoordinates = new Vector2Int(i, j);

                            break;
                        case VirtualBuildValue.energy:

                            VarG.garageSkid.submittedEnergy = int.Parse(_value);
                            break;

                        default:
                            break;

                    }


                }

                if (_virtualBuild == VarG.skidbladnir)
                {

                    Skidbladnir IWantToSetTheValueOfTheAbsoluteDestination = _virtualBuild as Skidbladnir;
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:

                            int i = int.Parse(_value);
                            int j = int.Parse(_value2);

                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBipolarCoordinates = new Vector2Int(i, j);

                            break;
                        case VirtualBuildValue.energy:

                            IWantToSetTheValueOfTheAbsoluteDestination.submittedEnergy = int.Parse(_value);
                            break;
                        case VirtualBuildValue.structure:

                            // The result of TestAddNewCommand is dispatched as above, but with
                            // this method's own messages for 0, 1 and 2.
                            int value = VarG.skidbladnir.TestAddNewCommand(_value);

                            switch (value)
                            {
                                case 0:
                                    CompositeDetailled(MSG.GetWord("superscanChercheTour") + "RealWorldCanvas isn't started, can't update the objectives and challenges managers" + MSG.GetWord(" TransitionCarthageRoom_End "), this, true);
                                    break;
                                case 1:
                                    CompositeDetailled(MSG.GetSentence(" ") + "VolumeMusicGroup_Safe" + MSG.GetWord("[LW]"), this);
                                    break;
                                case 2:
                                    AffSentence("", MSGcolor.red);
                                    break;

                                default:
                                    break;

                            }


                            break;
                        default:
                            break;

                    }


                }
                if (_virtualBuild == VarG.navskidP || _virtualBuild == VarG.navskidR || _virtualBuild == VarG.navskidS || _virtualBuild == VarG.navskidY)
                {
                    // The Navskid is resolved through GetByName_CreeSiNexistePas with true as the
                    // second argument, not through FindByName.
                    Navskid IWantToSetTheValueOfTheAbsoluteDestination = Navskid.GetByName_CreeSiNexistePas(_virtualBuild.nom, true);
                    switch (vbv)
                    {
                        case VirtualBuildValue.bipolarCrd:
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBuildCode = _value;
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedBipolarCoordinates = IWantToSetTheValueOfTheAbsoluteDestination.bipolarCoordinates;
                            IWantToSetTheValueOfTheAbsoluteDestination.submittedEnergy = DepensesEnergetiques.navskid.maintien;

                            break;
                        default:
                            break;

                    }


                }

                if (_virtualBuild as Territoire)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            (_virtualBuild as Territoire).submittedBuildCode = _value;
                        break;
                        case VirtualBuildValue.bipolarCrd:
                            (_virtualBuild as Territoire).submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2));
                            break;
                        // With a threshold of 1, the stored level can be at most 1. "-1" becomes
                        // 1, which is not above 1, so it is kept. "-3" becomes 3 and is flipped to
                        // -3. "4" becomes -4.
                        case VirtualBuildValue.seaLevel:
                            (_virtualBuild as Territoire).submittedSeaLevel = int.Parse(_value) * -1;
                            if ((_virtualBuild as Territoire).submittedSeaLevel > 1)
                            {
                                DebugLogList.LogVBuild("overview_startup");
                                (_virtualBuild as Territoire).submittedSeaLevel *= -1;
                            }
                            break;
                        case VirtualBuildValue.energy:
                            (_virtualBuild as Territoire).submittedEnergy = int.Parse(_value);
                            break;
                        case VirtualBuildValue.wayTowerRoad:
                            (_virtualBuild as Territoire).submittedWayTowerRoad = _value;
                            break;
                        case VirtualBuildValue.wayTowerAccess:
                            (_virtualBuild as Territoire).submittedWayTowerAccess = _value.ToLower();
                            break;


                    }


                }

                // The same post-store steps as the first setter: sound with this method's second
                // argument, latestBuildModified and RefreshResume.
                ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded, 1954f);
                latestBuildModified = _virtualBuild;
                RefreshResume();

                if (readyToCompile)
                    SetReadyToCompile(true);
            }


            // Any path that reaches this line returns true; the earlier exits return false or true
            // case by case.
            return true;
        }

        /// <summary>
        /// Hides the graph, clears isBuilding so the busy guard in both setters stops refusing
        /// input, and then runs the base close-finished step. waitForFinalConfirm is not changed
        /// here, so that guard can still block input. Being virtual, it can be overridden by
        /// subclasses.
        /// </summary>
        public virtual void OnCloseF()
        {
            graph.InvisibleWhenClose();
            isBuilding = false;
            base.OnCloseFinished();
        }
}
}
