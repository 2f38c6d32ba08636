/*
 * Captures a snapshot of the running programs, scanners, cameras, real-map items and desktop
 * folders into plain serializable fields. All of the work happens in the constructor, which reads
 * singletons, static lists and program instances looked up through ProgramsF and copies their
 * state into lists, arrays, dictionaries and ints. Enums and object links are stored as ints,
 * identifiers or names, and -1, an empty string or an empty array mark "nothing".
 * IsSaving_While_SkidLeavesWorld is a separate static check against the live VMap and Skidbladnir
 * state.
 */
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Save
{
    /// <summary>
    /// /!\ DATA! COMPATIBLE WITH SERIALIZATION /!\
    /// Stocke les données de gestion des programmes et fonctionnement de l'OS.
    /// </summary>
    public class ProgramsFData
    {
        //PROGRAMMES
        public bool confirmCalibrationRequired;
        /// <summary>
        /// Gets one PrgSubData for each program returned by ProgramsF.GetListForLoadSave, in that
        /// list's order.
        /// </summary>
        public List<PrgSubData> prgSubData = new List<PrgSubData>();
        /// <summary>
        /// Keyed by (int)OSTarget. The constructor fills it for SC, PC_J and LP only, so it holds
        /// three entries, and the same goes for lyokoConnectStatus and both lecteur dictionaries.
        /// </summary>
        public Dictionary<int, string> terminalHistory = new Dictionary<int, string>();
        /// <summary>
        /// The value is the int cast of PrgConnexionLyoko.GetStatus() for that OS.
        /// </summary>
        public Dictionary<int, int> lyokoConnectStatus = new Dictionary<int, int>();
        public Dictionary<int, TimeUnitDateSubSaveData> lecteurBurnEnds = new Dictionary<int, TimeUnitDateSubSaveData>(); //Sous-savedata, avec corrections du temps hors IFS
        public Dictionary<int, TimeUnitDateSubSaveData> lecteurInstallEnds = new Dictionary<int, TimeUnitDateSubSaveData>(); //Sous-savedata, avec corrections du temps hors IFS
        /// <summary>
        /// These empty-array defaults are replaced in the constructor, with one entry per live
        /// virtual shell, folder program or picture viewer.
        /// </summary>
        public PrgVirtualShellSubData[] vshells = new PrgVirtualShellSubData[0];
        public int[] folderViewers = new int[0];
        public string[] pictureViewers = new string[0];
        public List<GmapMonitorSubData> gmapMonitors = new List<GmapMonitorSubData>();
        public NetControlSubData netControlSubData = new NetControlSubData();
        public string diaryToWritePC = "";
        public string diaryToWriteLP = "";
        public bool diaryHintEnabled;

        /// <summary>
        /// Stays empty while the VMap is locating or has no territory shown; otherwise it holds the
        /// territory's nom.
        /// </summary>
        public string vmapTerritoire = "";
        /// <summary>
        /// -1 means no tower; the constructor overwrites it only when the inhibitor program has a
        /// tower set.
        /// </summary>
        public int inhibTower = -1;
        public int monoscanDisplayedTower = -1, ultrascanDisplayedTower = -1, superscanDisplayedTower = -1;

        public bool autoSuperscanEnabled;
        /// <summary>
        /// hyperscan_lastFoundSc holds the worldIdentifier of the last supercomputer found, or -1;
        /// hyperscan_clampedHyperscan is the int cast of PrgHyperscan.clampedHyperscan.
        /// </summary>
        public int hyperscan_lastFoundSc = -1, hyperscan_clampedHyperscan;
        public bool hyperscan_isResearching;
        public int lecteurCdAction;
        public float cryptoCountdownSeconds; //Temps à partir du chargement
        public bool televisionFuture;
        public int linkTabSelected;
        public int gmapTabSelected;
        public string gmapObjectSelectedName = "";
        public bool fenlerenFreezed;
        public MainTimerSubSaveData fenlerenCountdown;
        /// <summary>
        /// The default of 60 is overwritten in the constructor by the Fenleren graph's secondes.
        /// </summary>
        public float fenlerenSeconds = 60;
        public float fenlerenMSeconds;
        /// <summary>
        /// Keyed by (int)Procedure.typeP. Dictionary.Add throws on a duplicate key, so two
        /// procedures that share a typeP would make the constructor throw.
        /// </summary>
        public Dictionary<int, bool> proceduresStates = new Dictionary<int, bool>();
        public int configConsole;
        public double vcomTime;
        public TimeUnitDateSubSaveData timeHyperscan;
        public TimeUnitDateSubSaveData timeMegascan;
        public TimeUnitDateSubSaveData timeReboot;
        public TimeUnitDateSubSaveData timeFenleren;
        public TimeUnitDateSubSaveData timeNetControl;
        /// <summary>
        /// End of the costume extrapolation (PrgCostumeExtrapolator.time_Ends); null when the program
        /// is not on the supercomputer.
        /// </summary>
        public TimeUnitDateSubSaveData timeExtrapolator;
        /// <summary>
        /// Fighter shown by the brain analyzer, as a CharacterBase int (none when empty).
        /// </summary>
        public int brainAnalyzerLw = (int)CharacterBase.none;
        /// <summary>
        /// listID of the supercomputer the virt codes generator works on; -1 when none.
        /// </summary>
        public int virtCodesGeneratorScID = -1;
        /// <summary>
        /// Desktop file references created after init, rebuilt first by DesktopFolderDB on load.
        /// </summary>
        public List<FolderFileREF_PostInit_Save> folderFileREFs_PostInit = new List<FolderFileREF_PostInit_Save>();
        /// <summary>
        /// Keyed by (int)folderType, holding a copy of each folder's file list; two folders with
        /// the same folderType would throw on Add.
        /// </summary>
        public Dictionary<int, string[]> desktopFolderFiles = new Dictionary<int, string[]>();
        /// <summary>
        /// Maps each PrgComCarte's wUUID to its nom.
        /// </summary>
        public Dictionary<string, string> comCartesNames = new Dictionary<string, string>();

        //MULTI-AGENT
        public int multiAgentSource;
        public int multiAgentState;
        public bool multiAgentPropagating;

        /// <summary>
        /// Read from the same PrgMaterCodeGenerator.linkedMv.listID as virtCodesGeneratorScID, with
        /// -1 when nothing is linked.
        /// </summary>
        public int materCodeGenerator_sc_id = -1;

        public float videoPlayer_playbackHead;
        public GameCamData camVmap;
        public GameCamData camGmap;
        public GameCamData camNetHack;
        /// <summary>
        /// The NetHack seed and relay address lists are stored so that the network view can be
        /// brought back to the same layout.
        /// </summary>
        public int[] netHackSeed = new int[0];
        public string[] netHackAllRelays = new string[0], netHackAddedRelay = new string[0];

        //Realmap
        public List<RealMapItemMeteoreData> rmiMeteores = new List<RealMapItemMeteoreData>();
        public List<RealMapItemTrainData> rmiTrains = new List<RealMapItemTrainData>();
        public List<RealMapItemAutobusData> rmiAutobus = new List<RealMapItemAutobusData>();
        public List<RealMapItemSatelliteData> rmiSatellites = new List<RealMapItemSatelliteData>();
        public List<RealMapItemPylonData> rmiPylons = new List<RealMapItemPylonData>();
        public List<RealMapItemWeatherCalculationData> rmiWeather = new List<RealMapItemWeatherCalculationData>();
        /// <summary>
        /// The attack target is saved as its identifiant plus its item type as an int; "" and -1
        /// mean there is no target.
        /// </summary>
        public string rmiAtkIdentifiant = "";
        public int rmiAtkType = -1;

        public int[] uploadSpaceSoftwares = new int[0];

        /// <summary> Applique les logiques de sauvegarde du système virtuel. </summary>
        public ProgramsFData()
        {
            //Ecrasements programmes spécifiques IFS
            confirmCalibrationRequired = PrgScStatus.confirmCalibrationRequired;

            //Programmes ajustements de temps
            timeHyperscan = ProgramsF.GetA_SC<PrgHyperscan>().time_ResearchEnds.GenerateSave();
            // Each timer is turned into a TimeUnitDateSubSaveData by GenerateSave, so its end
            // moment can be restored later.
            timeMegascan = ProgramsF.GetA_SC<PrgMegascan>().time_TillReuse.GenerateSave();
            timeReboot = ProgramsF.GetA_SC<PrgReboot>().time_TillReuse.GenerateSave();
            timeFenleren = FenlerenCore.instance.time_TillReuse.GenerateSave();
            timeNetControl = ProgramsF.GetA_SC<PrgNetControl>().time_TillReuse.GenerateSave();
            timeExtrapolator = ProgramsF.GetA_SC<PrgCostumeExtrapolator>()?.time_Ends.GenerateSave();

            //Analyse et generateur de codes
            PrgVBrainAnalyzer brainAnalyzer = ProgramsF.GetA_SC<PrgVBrainAnalyzer>();
            // Both the program and its selected fighter must exist; otherwise brainAnalyzerLw
            // keeps CharacterBase.none.
            if (brainAnalyzer != null && brainAnalyzer.selectedLW != null)
                brainAnalyzerLw = (int)brainAnalyzer.selectedLW.character;
            PrgMaterCodeGenerator virtCodesGenerator = ProgramsF.GetA_SC<PrgMaterCodeGenerator>();
            // Without a linked machine, virtCodesGeneratorScID stays at -1.
            if (virtCodesGenerator != null && virtCodesGenerator.linkedMv != null)
                virtCodesGeneratorScID = virtCodesGenerator.linkedMv.listID;

            //Fichiers crees apres l'init
            foreach (IFSCL.Programs.FolderFileREF fileRef in IFSCL.Programs.FolderFileREF.GetList())
                if (IFSCL.Programs.FolderFileREF.IsGeneratedPostInit(fileRef.fileType))
                    folderFileREFs_PostInit.Add(new FolderFileREF_PostInit_Save(fileRef));

            //Disques d'apprentissage
            multiAgentSource = (int)ProgramsF.GetA_SC<PrgMultiagent>().multiAgentSource;
            // The multi-agent source and graph state are enums, stored as their int values.
            multiAgentState = (int)ProgramsF.GetA_SC<PrgMultiagent>().graph.state;
            multiAgentPropagating = ProgramsF.GetA_SC<PrgMultiagent>().graph.isPropagating;

            //Caméras
            camVmap = new GameCamData(VmapCam.instance.rtsCam, VmapCam.instance.rtCam);
            camGmap = new GameCamData(GlobalMap3D.instance.rtsCam, GlobalMap3D.instance.rtCam);
            camNetHack = new GameCamData(NetHack3D.instance.rtsCam, NetHack3D.instance.rtCam);

            //Netcontrole
            netHackSeed = NetHack3D.instance.randomSeed;
            netHackAllRelays = NetHack3D.instance.allRelayAddresses.ToArray();
            netHackAddedRelay = NetHack3D.instance.addedRelays.ToArray();

            //Temps chargement programmes
            if (ProgramsF.GetA_SC<PrgCryptoSmasher>().graph.countdownUnit != null)
                cryptoCountdownSeconds = ProgramsF.GetA_SC<PrgCryptoSmasher>().graph.countdownUnit.GetTotalSecondsLeft();

            //Territoire VMap
            if (!ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire != null)
                vmapTerritoire = ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire.nom;
            else
                vmapTerritoire = "";

            //Générateur de code sb
            if (ProgramsF.GetA_SC<PrgMaterCodeGenerator>().linkedMv != null)
                materCodeGenerator_sc_id = ProgramsF.GetA_SC<PrgMaterCodeGenerator>().linkedMv.listID;
            else
                materCodeGenerator_sc_id = -1;

            //Hyperscan
            if (ProgramsF.GetA_SC<PrgHyperscan>().lastFoundSc != null)
                hyperscan_lastFoundSc = ProgramsF.GetA_SC<PrgHyperscan>().lastFoundSc.worldIdentifier;
            else
                hyperscan_lastFoundSc = -1;
            hyperscan_isResearching = ProgramsF.GetA_SC<PrgHyperscan>().isResearching;
            hyperscan_clampedHyperscan = (int)ProgramsF.GetA_SC<PrgHyperscan>().clampedHyperscan;
            //
            foreach (OSTarget os in new OSTarget[] { OSTarget.SC, OSTarget.PC_J, OSTarget.LP })
            {
                //Lyoko status
                lyokoConnectStatus.Add((int)os, (int)ProgramsF.GetAByOS<PrgConnexionLyoko>(os).GetStatus());
                //Terminal history
                terminalHistory.Add((int)os, ProgramsF.GetAByOS<PrgTerminal>(os).graph.history.text);
                //Lecteur CD
                lecteurBurnEnds.Add((int)os, ProgramsF.GetAByOS<PrgLecteurCD>(os).graph.time_BurnEnds.GenerateSave());
                // Both CD reader timers for the OS are saved, each with its own GenerateSave call.
                lecteurInstallEnds.Add((int)os, ProgramsF.GetAByOS<PrgLecteurCD>(os).graph.time_InstallEnds.GenerateSave());
                // Only one lecteurCdAction is kept, so after the loop it holds the value of the
                // last OS in the array (LP); the other two OS values are overwritten.
                lecteurCdAction = (int)ProgramsF.GetAByOS<PrgLecteurCD>(os).graph.cdAction;
            }

            //Procédure
            foreach (Procedure procedure in Procedure.liste)
                proceduresStates.Add((int)procedure.typeP, procedure.etat);

            //Virtual shell friendly references
            vshells = GetVshellRefs();

            //Folder viewer states
            folderViewers = GetFolderRefs();

            //Picture viewer
            pictureViewers = GetFilesRefs();

            //Diary
            if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.PC_J).graph.diaryToWrite != null)
                diaryToWritePC = ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.PC_J).graph.diaryToWrite.UUID;
            if (ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.LP).graph.diaryToWrite != null)
                diaryToWriteLP = ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.LP).graph.diaryToWrite.UUID;
            // True when the diary hint object is active on the PC toolbar, the LP toolbar, or
            // both.
            diaryHintEnabled = PupitrePc.instance.toolbar.diaryHint.activeSelf || PupitreLp.instance.toolbar.diaryHint.activeSelf;

            //Display Video
            videoPlayer_playbackHead = ProgramsF.GetA_SC<PrgVideoPlayer>().GetPlaybackHead();

            //Scans
            if (ProgramsF.GetA_SC<PrgInhibiteurs>().t)
                inhibTower = ProgramsF.GetA_SC<PrgInhibiteurs>().t.inUniverseID;

            // Each scan first checks GetScannedTower(true) for null and only then reads the
            // tower's inUniverseID; when the check gives null, the displayed-tower field keeps -1.
            if (ProgramsF.GetA_SC<PrgMonoscan>().GetScannedTower(true) != null)
                monoscanDisplayedTower = ProgramsF.GetA_SC<PrgMonoscan>().GetScannedTower().inUniverseID;

            if (ProgramsF.GetA_SC<PrgUltrascan>().GetScannedTower(true) != null)
                ultrascanDisplayedTower = ProgramsF.GetA_SC<PrgUltrascan>().GetScannedTower(false).inUniverseID;

            if (ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(true) != null)
                superscanDisplayedTower = ProgramsF.GetA_SC<PrgSuperscan>().GetScannedTower(false).inUniverseID;

            autoSuperscanEnabled = ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled;

            televisionFuture = ProgramsF.GetA_SC<PrgTelevision>().futureTV;
            // Tabs are stored by their num, taken from each upper tab manager's current selection.
            linkTabSelected = ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetSelected().num;
            gmapTabSelected = ProgramsF.GetA_SC<PrgGMap>().graph.upperTabManager.GetSelected().num;
            // Stores the selected object's name, or "" when nothing is selected on the global map.
            gmapObjectSelectedName = GlobalMap3D.selectedGameObject != null ? GlobalMap3D.selectedGameObject.name : "";

            //FENLEREN
            fenlerenCountdown = ProgramsF.GetA_SC<PrgFenleren>().countdown.GenerateSave();
            configConsole = (int)ProgramsF.GetA_SC<PrgConsoleCode>().configConsole;
            // Reads the virtual com timeline position from its PlayableDirector.
            vcomTime = VirtualCom3D.Instance.playableDirector.time;
            fenlerenSeconds = ProgramsF.GetA_SC<PrgFenleren>().graph.secondes;
            fenlerenMSeconds = ProgramsF.GetA_SC<PrgFenleren>().graph.milisecondes;

            //Data programmes
            foreach (ProgramsF prgData in ProgramsF.GetListForLoadSave())
                prgSubData.Add(new PrgSubData(prgData));

            //Noms carte communication
            foreach (PrgComCarte comCarte in PrgComCarte.liste)
                comCartesNames.Add(comCarte.wUUID, comCarte.nom);

            //Folders
            foreach (IFSCL.DesktopFolderDB folder in IFSCL.DesktopFolderDB.listeFolders)
                desktopFolderFiles.Add((int)folder.folderType, folder.filesList.ToArray());

            //Tabs du Gmap - realmapitem type
            foreach (UpperTab upperTab in ProgramsF.GetA_SC<PrgGMap>().graph.upperTabManager.tabs)
            {
                // Tabs with realMapItemType none are skipped, so gmapMonitors holds one entry per
                // tab that shows a real-map item type.
                if (upperTab.realMapItemType == RealMapItemType.none)
                    continue;
                gmapMonitors.Add(new GmapMonitorSubData(upperTab));
            }

            //Netcontrole
            netControlSubData.SetupFrom(ProgramsF.GetA_SC<PrgNetControl>().graph.targetType, ProgramsF.GetA_SC<PrgNetControl>().graph.targetIdentifier);

            //Collect RealMapItems
            foreach (RealMeteore meteor in RealMeteore.liste)
                rmiMeteores.Add(new RealMapItemMeteoreData(meteor));
            foreach (RealSatellite sat in RealSatellite.liste)
                rmiSatellites.Add(new RealMapItemSatelliteData(sat));
            foreach (RealTrain train in RealTrain.liste)
                rmiTrains.Add(new RealMapItemTrainData(train));
            foreach (RealAutobus autobus in RealAutobus.liste)
                rmiAutobus.Add(new RealMapItemAutobusData(autobus));
            foreach (RealPylon pylone in RealPylon.liste)
                rmiPylons.Add(new RealMapItemPylonData(pylone));
            foreach (RealWeatherCalculation weather in RealWeatherCalculation.liste)
                rmiWeather.Add(new RealMapItemWeatherCalculationData(weather));

            //Attaque satellitaire
            if (RealMapItem.attackTarget != null)
            {
                // The identifiant and the item type are read only inside the null check, so both
                // keep their defaults when there is no attack target.
                rmiAtkIdentifiant = RealMapItem.attackTarget.identifiant;
                rmiAtkType = (int)RealMapItem.attackTarget.GetItemType();
            }

            //Software : ConvertAll<CdContentType>(int)
            uploadSpaceSoftwares = Array.ConvertAll(PrgConnexionLyoko.softwareUploadSpace.ToArray(), value => (int)value);

            //Addons
            PrgVirtualShellSubData[] GetVshellRefs()
            {
                List<PrgVirtualShellSubData> output = new List<PrgVirtualShellSubData>();
                // Builds one PrgVirtualShellSubData per entry in PrgVirtualShell.instanceList and
                // returns them as an array.
                foreach (PrgVirtualShell vshell in PrgVirtualShell.instanceList)
                    output.Add(new PrgVirtualShellSubData(vshell));
                return output.ToArray();
            }

            // Each open folder program is recorded only by its folderType, cast to int.
            int[] GetFolderRefs()
            {
                var output = new List<int>();
                foreach (var f in PrgFolder.liste)
                    output.Add((int)f.folderType);
                return output.ToArray();
            }

            // Each picture viewer is recorded by the fileReference string of its graph.
            string[] GetFilesRefs()
            {
                var output = new List<string>();
                foreach (var picv in PrgPictureViewer.liste)
                    output.Add(picv.graph.fileReference);
                return output.ToArray();
            }
        }

        /// <summary> Rend True si l'on sauvegarde alors que l'on se rend de la dimension virtuelle avec Skidbladnir vers la dimension réelle. </summary>
        public static bool IsSaving_While_SkidLeavesWorld()
        {
            // Returns false when the VMap shows no territory, like the guarded read in the
            // constructor.
            return ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire != null && ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire.superc.IsReplika() && VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidLeavingWorld;
        }
    }
}
