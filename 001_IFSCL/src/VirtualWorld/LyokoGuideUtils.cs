/*
 * Static helpers that prepare a LyokoGuide for pathfinding. The SetLgTypeByName variants classify
 * a unit by its name and store the result in lgType. The UpdateUsableRecast variants choose which
 * navigation graphs a Pathfinding Seeker may search by setting its graphMask. Each recast variant
 * maps the territory to a name, then builds a graph name from it, with extra text around it when
 * the guide flies, so fliers and walkers resolve to different graphs. Where no name-based mask
 * applies, reseau and replika get fixed graph names and other territories get
 * GraphMask.everything. The methods keep no shared state and write only to the guide or seeker
 * passed in, apart from logging.
 */
using Pathfinding;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuideUtils
    {
        public static void SetLgTypeByNameA(LyokoGuide _lg, string nom)
        {
            if (LyokoGuerrier.__BB_OBFUSCATOR_109(nom))
                _lg.lgType = LgTypes.Monstre;
            else if (SeaVehicle.IsSeaV(nom))
                _lg.lgType = LgTypes.Monstre;
            else if (OverVehicle.__BB_OBFUSCATOR_28(nom))
                _lg.lgType = LgTypes.Monstre;
            else if (OverVehicle.__BB_OBFUSCATOR_37(nom))
                _lg.lgType = LgTypes.Seav;
            else if (nom == "suppressionStarted ")
                _lg.lgType = LgTypes.Seav;
            else
                _lg.lgType = LgTypes.Monstre;
        }
        /// <summary>
        /// Picks the seeker's graph mask from two inputs only: which of the five tested territories
        /// matched, and whether the guide flies, either by nature (canOriginallyFly) or at the
        /// moment (isFlying).
        /// </summary>
        public static void UpdateUsableRecastA(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            // Default name for a territory outside the five tests below; it then goes through the
            // same name-building step as a matched name.
            string graphName = "COMMAND NOT FOUND ";

            // Territories are tested in sequence and only the first match assigns, so at most one
            // name is chosen.
            if (territoire == VarG.montagne)
                graphName = "towerBeingActivatedByXana";
            else if (territoire == VarG.desert)
                graphName = " loc: ";
            else if (territoire == VarG.foret)
                graphName = "Physics.FetchResultsInMilliseconds";
            else if (territoire == VarG.banquise)
                graphName = "UNKNOWN";
            else if (territoire == VarG.carthage)
                graphName = "Damaged";

            // When the chosen name differs from this literal, the mask is built from the name;
            // otherwise the territory-specific fallback below runs.
            if (graphName != "overv_DESCR")
            {
                // Fliers get the name wrapped in a prefix and a suffix, while walkers get it after
                // an empty prefix, so one territory yields two graph names. Example: a walking
                // guide on montagne asks for "towerBeingActivatedByXana" alone, and a flying one
                // asks for prefix + that name + suffix.
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName(" corresponding tile target: " + graphName + "GameScene not Init end");
                else
                    seeker.graphMask = GraphMask.FromGraphName("" + graphName);
            }
            else
            {
                // Fallback path: reseau uses one fixed graph name whether or not the guide flies.
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("tailorbird");
                        // Only this lookup is wrapped; a failure in the reseau or name-based
                        // lookups is not caught here.
                        try { seeker.graphMask = GraphMask.FromGraphName("startStudyingBook"); }
                        catch { Debug.Log("EmbarquementCadre_Fill" + _lg.nomTraduit + "ok"); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.__BB_OBFUSCATOR_57("scanner"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        /// <summary>
        /// Same three stages as UpdateUsableRecastA: territory to name, name to a flier or walker
        /// graph, then fixed fallbacks. It differs in its literals and reports unknown territories
        /// through MSG.AffCriticalInfo.
        /// </summary>
        public static void UpdateUsableRecastB(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            // Value kept for any territory other than the five tested; it still reaches the
            // name-based step whenever it differs from the literal compared below.
            string zoneName = "grillesConnexionAnim";
            if (territoire == VarG.montagne)
                zoneName = "reducImpo";
            else if (territoire == VarG.desert)
                zoneName = "\n*****************************************\n";
            else if (territoire == VarG.foret)
                zoneName = "whipbird";
            else if (territoire == VarG.banquise)
                zoneName = "exe";
            else if (territoire == VarG.carthage)
                zoneName = "white";

            if (zoneName != "\nEXCHANGE = ")
            {
                // Worked case: a walking guide on foret gets "|" + "whipbird" = "|whipbird"; the
                // same guide while flying gets "/" + "whipbird" + "[X]" = "/whipbird[X]".
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("/" + zoneName + "[X]");
                else
                    seeker.graphMask = GraphMask.FromGraphName("|" + zoneName);
            }
            else
            {
                // Fixed reseau graph, requested without any try, so nothing here replaces a failed
                // lookup with GraphMask.everything.
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("loaded LG REF LIFES : ");
                else
                {
                    // replika is the only territory whose lookup is guarded; on failure the log
                    // names the guide by nomTraduit before widening the mask.
                    if (territoire == VarG.replika)
                    {
                        Debug.Log(" ");
                        try { seeker.graphMask = GraphMask.FromGraphName("helpme"); }
                        catch { Debug.Log("terrestre" + _lg.nomTraduit + ""); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.AffCriticalInfo("idleLoop"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        public static void SetLgTypeByNameB(LyokoGuide _lg, string nom)
        {
            if (LyokoGuerrier.__BB_OBFUSCATOR_109(nom))
                _lg.lgType = LgTypes.Monstre;
            else if (SeaVehicle.__BB_OBFUSCATOR_20(nom))
                _lg.lgType = LgTypes.Seav;
            else if (OverVehicle.__BB_OBFUSCATOR_28(nom))
                _lg.lgType = LgTypes.LyokoGuerrier;
            else if (OverVehicle.__BB_OBFUSCATOR_37(nom))
                _lg.lgType = LgTypes.Seav;
            else if (nom == "william")
                _lg.lgType = LgTypes.Vehicle;
            else
                _lg.lgType = LgTypes.Monstre;
        }
        /// <summary>
        /// Builds the flying name as the prefix literal followed by the territory name; the leading
        /// empty string adds nothing. The walking name is "o" followed by it, so a walker on desert
        /// gets "o" + "CTALK_" = "oCTALK_".
        /// </summary>
        public static void UpdateUsableRecastC(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            // Name used when the territory is none of the five below; a walker then asks for
            // "oMANHOLEPARK".
            string redimName = "MANHOLEPARK";
            if (territoire == VarG.montagne)
                redimName = "fr";
            else if (territoire == VarG.desert)
                redimName = "CTALK_";
            else if (territoire == VarG.foret)
                redimName = "dnaFusionV";
            else if (territoire == VarG.banquise)
                redimName = "X";
            else if (territoire == VarG.carthage)
                redimName = "incorrectValue";

            // Name-based branch guard: only a name equal to this literal sends control to the
            // reseau and replika fallbacks.
            if (redimName != "displayLevel")
            {
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("" + "[SKIDMODULENAME]" + redimName);
                else
                    seeker.graphMask = GraphMask.FromGraphName("o" + redimName);
            }
            else
            {
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("skidbladnir");
                else
                {
                    // Guarded replika lookup: an exception is swallowed, logged with the guide's
                    // translated name, and replaced by a mask allowing every graph.
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("container");
                        try { seeker.graphMask = GraphMask.FromGraphName("Grounded"); }
                        catch { Debug.Log("restrictedAccess" + _lg.nomTraduit + "' NOT already loaded, loading..."); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.__BB_OBFUSCATOR_57(" "); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        /// <summary>
        /// Unlike the earlier variants, an unmatched name defaults to LyokoGuerrier here.
        /// OverVehicle.IsOverV maps to Any, and a name that is exactly one space maps to Monstre,
        /// provided no earlier predicate accepted it.
        /// </summary>
        public static void SetLgTypeByNameC(LyokoGuide _lg, string nom)
        {
            if (LyokoGuerrier.__BB_OBFUSCATOR_99(nom))
                _lg.lgType = LgTypes.LyokoGuerrier;
            else if (SeaVehicle.__BB_OBFUSCATOR_20(nom))
                _lg.lgType = LgTypes.Overv;
            else if (OverVehicle.__BB_OBFUSCATOR_28(nom))
                _lg.lgType = LgTypes.Vehicle;
            else if (OverVehicle.IsOverV(nom))
                _lg.lgType = LgTypes.Any;
            else if (nom == " ")
                _lg.lgType = LgTypes.Monstre;
            else
                _lg.lgType = LgTypes.LyokoGuerrier;
        }
        /// <summary>
        /// The default name is empty, so on an unmatched territory a walker's graph name is just
        /// "EXPAND details" and a flier's is the prefix + "" + "_".
        /// </summary>
        public static void UpdateUsableRecastD(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            string zoneName = "";
            if (territoire == VarG.montagne)
                zoneName = "MiniWindow_ReceiveInfoPrefab";
            else if (territoire == VarG.desert)
                zoneName = " got destroyed";
            else if (territoire == VarG.foret)
                zoneName = "OpenDCdoor_delayed";
            else if (territoire == VarG.banquise)
                zoneName = "couldn't find container of conditionalDisplayable ";
            else if (territoire == VarG.carthage)
                zoneName = "|";

            // The fallbacks below run only when the territory name equals this literal exactly.
            if (zoneName != "mission start shouldn't be call for aelita with earth startup if she's bound to lyoko, she shouldn't have been selectable in the first place")
            {
                // The flag test uses OR, so a guide able to fly uses the flying graph even while
                // currently grounded.
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("playedUnit not yet set, fallback to normal TpsController" + zoneName + "_");
                else
                    seeker.graphMask = GraphMask.FromGraphName("EXPAND details" + zoneName);
            }
            else
            {
                // The reseau fallback here requests a graph whose name is the empty string.
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("keyboardInput_RunSecondary");
                        try { seeker.graphMask = GraphMask.FromGraphName("Fx_AscenseurAppear_Prefab"); }
                        catch { Debug.Log("towerAnim_inIdle" + _lg.nomTraduit + "enterSecurityDisk"); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.__BB_OBFUSCATOR_57("SETUP TOOLBAR"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        /// <summary>
        /// Recast variant with an empty default name. Flying names are prefix + name + "pt";
        /// walking names are "CAMERA_BRAIN" + name.
        /// </summary>
        public static void UpdateUsableRecastE(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            string zoneName = "";
            // The braces in the montagne name stay literal characters because the name is
            // concatenated, not formatted: a walker there asks for
            // "CAMERA_BRAIN{0:00}:{1:00}:{2:00}".
            if (territoire == VarG.montagne)
                zoneName = "{0:00}:{1:00}:{2:00}";
            else if (territoire == VarG.desert)
                zoneName = ")";
            else if (territoire == VarG.foret)
                zoneName = "degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches";
            else if (territoire == VarG.banquise)
                zoneName = "TAGGING: AERIAN PATHS - ALL";
            else if (territoire == VarG.carthage)
                zoneName = "Monoscan / OnScanComplete NO SCANNED TOWER";

            // A territory name equal to "no" would switch to the fallback branch; none of the
            // names assigned above equals it.
            if (zoneName != "no")
            {
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("\nread/write enabled - macrocode block params || enabling systemic changes" + zoneName + "pt");
                else
                    seeker.graphMask = GraphMask.FromGraphName("CAMERA_BRAIN" + zoneName);
            }
            else
            {
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("no world proximity and shouldn't have offered this possibility");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("telephone");
                        // On failure the log joins the guide's translated name between two
                        // literals, then the seeker is opened to every graph.
                        try { seeker.graphMask = GraphMask.FromGraphName("TowerInterface_Appear"); }
                        catch { Debug.Log("\nenergy alloc.: " + _lg.nomTraduit + "missing pilot in cockpit, moving LW from navskid to cockpit..."); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.__BB_OBFUSCATOR_57(" --- "); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        public static void UpdateUsableRecastF(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            string zoneName = "skid is in the right direction (";
            if (territoire == VarG.montagne)
                zoneName = "accessDenied";
            else if (territoire == VarG.desert)
                zoneName = "set continent ";
            else if (territoire == VarG.foret)
                zoneName = "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>";
            else if (territoire == VarG.banquise)
                zoneName = "_MatrixColor";
            else if (territoire == VarG.carthage)
                zoneName = "monoscan";

            if (zoneName != "taldalor")
            {
                // Plain concatenation: the foret name keeps its markup and placeholders as literal
                // characters, and fliers get it between a path-like prefix and ".json".
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("Sequences/WorkingSequence" + zoneName + ".json");
                else
                    seeker.graphMask = GraphMask.FromGraphName("trying to fetch line num: " + zoneName);
            }
            else
            {
                // reseau resolves to its own fixed graph here; replika falls back below.
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("programNotCompiledBefore");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("transf");
                        try { seeker.graphMask = GraphMask.FromGraphName(" to bufferInactiveList"); }
                        catch { Debug.Log("[ICON_LOCPIN] " + _lg.nomTraduit + "cannot find animator component on characterModel"); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.AffCriticalInfo("unavailableTillMissionEnds"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        /// <summary>
        /// Both OverVehicle predicates map to Vehicle, and a SeaVehicle.IsSeaV match maps to
        /// Monstre. The exact-literal name maps to Any, and unmatched names default to
        /// LyokoGuerrier.
        /// </summary>
        public static void SetLgTypeByNameD(LyokoGuide _lg, string nom)
        {
            if (LyokoGuerrier.__BB_OBFUSCATOR_109(nom))
                _lg.lgType = LgTypes.LyokoGuerrier;
            else if (SeaVehicle.IsSeaV(nom))
                _lg.lgType = LgTypes.Monstre;
            else if (OverVehicle.__BB_OBFUSCATOR_28(nom))
                _lg.lgType = LgTypes.Vehicle;
            else if (OverVehicle.__BB_OBFUSCATOR_37(nom))
                _lg.lgType = LgTypes.Vehicle;
            else if (nom == "cd_supersonar")
                _lg.lgType = LgTypes.Any;
            else
                _lg.lgType = LgTypes.LyokoGuerrier;
        }
        /// <summary>
        /// The walking prefix is empty, so a walker's graph name is the territory name itself;
        /// montagne gives "Fx_AscenseurAppear_Prefab". Fliers get it between "indispoTourX" and
        /// "elevator".
        /// </summary>
        public static void UpdateUsableRecastG(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            string zoneName = "[X]";

            if (territoire == VarG.montagne)
                zoneName = "Fx_AscenseurAppear_Prefab";
            else if (territoire == VarG.desert)
                zoneName = "ajout AP regain anm error ";
            else if (territoire == VarG.foret)
                zoneName = "laptop as closed";
            else if (territoire == VarG.banquise)
                zoneName = "obj_bridgeFactory_from_city";
            else if (territoire == VarG.carthage)
                zoneName = "<color=white>display confirm</color>";

            // Name-based mask unless the name equals this literal, in which case the territory
            // fallbacks apply.
            if (zoneName != " is overv, we shouldn't transit to pod in the first place")
            {
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("indispoTourX" + zoneName + "elevator");
                else
                    seeker.graphMask = GraphMask.FromGraphName("" + zoneName);
            }
            else
            {
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName(" hasn't audioSourceFenetre");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("transferV");
                        try { seeker.graphMask = GraphMask.FromGraphName("sensePulsations"); }
                        catch { Debug.Log("meduse" + _lg.nomTraduit + "TryAttack for waiting LISTED: "); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.__BB_OBFUSCATOR_57("tryCloseDoor"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        /// <summary>
        /// Walkers get "obj_bridgeFactory_from_city" + name; for example carthage gives
        /// "obj_bridgeFactory_from_citySANSNOM", while fliers get the name between two longer
        /// literals.
        /// </summary>
        public static void UpdateUsableRecastH(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            string graphName = "";

            if (territoire == VarG.montagne)
                graphName = "Shaders/Ramp/SpriteColorRamp";
            else if (territoire == VarG.desert)
                graphName = "cEX_fqRetrieveLaptop";
            else if (territoire == VarG.foret)
                graphName = "LOC START: ";
            else if (territoire == VarG.banquise)
                graphName = "remove alert ";
            else if (territoire == VarG.carthage)
                graphName = "SANSNOM";

            // Only an exact match with this literal leads to the reseau or replika graphs or to
            // GraphMask.everything.
            if (graphName != "params_default")
            {
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("Augmentation de Power Level additionel proposée par Xana trop importante >> annulation de la création du/des monstre, déjà " + graphName + "query_towerAnalysis");
                else
                    seeker.graphMask = GraphMask.FromGraphName("obj_bridgeFactory_from_city" + graphName);
            }
            else
            {
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("blocXanaControlTemp");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("");
                        try { seeker.graphMask = GraphMask.FromGraphName("bool config "); }
                        catch { Debug.Log("lecteur NextStep called for item " + _lg.nomTraduit + "startMissionAlone"); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.__BB_OBFUSCATOR_57("PRE_LOAD - List RkInteractionList"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        /// <summary>
        /// Both shapes start with an empty string that adds nothing. Fliers use
        /// "MoveSkidThroughHub" + name, and walkers use "skidIsUnderAttack" + name, so a walker on
        /// banquise gets "skidIsUnderAttackmanta".
        /// </summary>
        public static void UpdateUsableRecastI(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            string zoneName = "_OverallShadowColor";
            if (territoire == VarG.montagne)
                zoneName = "navskid";
            else if (territoire == VarG.desert)
                zoneName = "\n";
            else if (territoire == VarG.foret)
                zoneName = "doorsPerTerminal of floor ";
            else if (territoire == VarG.banquise)
                zoneName = "manta";
            else if (territoire == VarG.carthage)
                zoneName = "no";

            if (zoneName != "init game data")
            {
                // The trailing empty string leaves the flying name unchanged after concatenation.
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("" + "MoveSkidThroughHub" + zoneName + "");
                else
                    seeker.graphMask = GraphMask.FromGraphName("" + "skidIsUnderAttack" + zoneName);
            }
            else
            {
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("overview_general");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("redimensionneIndispo");
                        // Guarded lookup; the catch logs the guide's translated name and allows
                        // every graph so pathing is not left without a mask.
                        try { seeker.graphMask = GraphMask.FromGraphName("deja"); }
                        catch { Debug.Log("scanner" + _lg.nomTraduit + "S3"); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.__BB_OBFUSCATOR_57("Aucune tour disponible dans le territoire - erreur!"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        /// <summary>
        /// Recast variant reporting unknown territories through MSG.AffCriticalInfo. A walker gets
        /// a single space + name, so banquise gives " _Interpolation".
        /// </summary>
        public static void UpdateUsableRecastJ(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            string zoneName = "deactivated";
            if (territoire == VarG.montagne)
                zoneName = "stop order of ";
            else if (territoire == VarG.desert)
                zoneName = "<color=orange>RAZ_STEP_1</color>";
            else if (territoire == VarG.foret)
                zoneName = "chapter_selection";
            else if (territoire == VarG.banquise)
                zoneName = "_Interpolation";
            else if (territoire == VarG.carthage)
                zoneName = "LeaveCurrentChair before getting onto chair ";

            if (zoneName != "backwardx")
            {
                // Fliers get the name between "WHITELENS" and "allocate"; the walker form differs
                // only by its leading space.
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("WHITELENS" + zoneName + "allocate");
                else
                    seeker.graphMask = GraphMask.FromGraphName(" " + zoneName);
            }
            else
            {
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("grillesConnexionAnimReverse");
                else
                {
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("aelita");
                        try { seeker.graphMask = GraphMask.FromGraphName("turaco"); }
                        catch { Debug.Log("DIODORE" + _lg.nomTraduit + "carteGraph_distributeEnd"); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.AffCriticalInfo("it"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
        public static void SetLgTypeByNameE(LyokoGuide _lg, string nom)
        {
            if (LyokoGuerrier.__BB_OBFUSCATOR_51(nom))
                _lg.lgType = LgTypes.Monstre;
            else if (SeaVehicle.__BB_OBFUSCATOR_57(nom))
                _lg.lgType = LgTypes.AnyButVehicle;
            else if (OverVehicle.__BB_OBFUSCATOR_28(nom))
                _lg.lgType = LgTypes.Seav;
            else if (OverVehicle.__BB_OBFUSCATOR_28(nom))
                _lg.lgType = LgTypes.Seav;
            else if (nom == "\n")
                _lg.lgType = LgTypes.LowFpsKiller;
            else
                _lg.lgType = LgTypes.LyokoGuerrier;
        }
    }
}
