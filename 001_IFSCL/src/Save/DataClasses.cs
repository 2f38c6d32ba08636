/*
 * Snapshots live game state into plain data objects with public fields. Each constructor reads
 * either a live object passed in or static managers (ChapterManager, option lists, CameraBrain,
 * RealPlayer.instance) and copies the values it needs, turning enums into ints and some composite
 * values into strings. The map-item classes share BaseSave, which copies the identifier and the
 * two flags before each subclass adds its own fields. Since most constructors read static state,
 * they can only run once that state is set up. Several dictionaries are filled with Add, which
 * throws ArgumentException on a repeated key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;

using UnityEngine;
using LyokoPluginLoader;
using IFSCL.Programs;
using IFSCL.UI;
using Beebyte.Obfuscator;
using RTSCam;
using IFSCL.RealWorld;

namespace IFSCL.Save
{
    [Obfuscation(Exclude = true)]
    public class RealMapItemData
    {
        public string identifiant = "";
        public bool ended;
        public bool ndecelerated;

        /// <summary>
        /// Each map-item subclass calls this first in its constructor, so every saved item carries
        /// the identifier and both flags no matter which subclass stores it.
        /// </summary>
        protected void BaseSave(RealMapItem _item)
		{
            identifiant = _item.identifiant;
            ended = _item.ended;
            ndecelerated = _item.ndecelerated;
        }
    }

    [Obfuscation(Exclude = true)]
    public class RealMapItemMeteoreData : RealMapItemData
	{
        public int departMinute = -1;
        public int departSeconde = -1;
        public float comptereboursminute = -1;
        public float comptereboursseconde = -1;
        /// <summary>
        /// Seconds left on the meteor's countdown (CU_Base), read back by RealMeteore's constructor.
        /// </summary>
        public float countdownSec = -1;
        public int cible = -1;
        public float pourcentageRestant = -1;

        /// <summary>
        /// The countdown is stored as one total of seconds taken from CU_Base.GetTotalSecondsLeft,
        /// not as separate minutes and seconds; the remaining percentage comes from
        /// GetPourcentageRestant.
        /// </summary>
        public RealMapItemMeteoreData(RealMeteore _item)
		{
            BaseSave(_item);

            departMinute = _item.departMinute;
            departSeconde = _item.departSeconde;
            countdownSec = _item.CU_Base.GetTotalSecondsLeft();
            pourcentageRestant = _item.GetPourcentageRestant();
            cible = _item.cible;
        }
    }

    [Obfuscation(Exclude = true)]
    public class RealMapItemSatelliteData : RealMapItemData
    {
        /// <summary>
        /// A satellite saves nothing beyond the shared identifier and flags from BaseSave.
        /// </summary>
        public RealMapItemSatelliteData(RealSatellite _item)
        {
            BaseSave(_item);
        }
    }
    [Obfuscation(Exclude = true)]
    public class RealMapItemTrainData : RealMapItemData
    {
        public string destination = "";
        public RealMapItemTrainData(RealTrain _item)
        {
            BaseSave(_item);

            destination = _item.destination;
        }
    }
    [Obfuscation(Exclude = true)]
    public class RealMapItemAutobusData : RealMapItemData
    {
        public float distanceTraveled;
        public float totalPercentTraveled;
        /// <summary>
        /// Saves both the absolute distance and the overall percentage travelled, read directly
        /// from the live bus.
        /// </summary>
        public RealMapItemAutobusData(RealAutobus _item)
        {
            BaseSave(_item);

            distanceTraveled = _item.distanceTraveled;
            totalPercentTraveled = _item.totalPercentTraveled;
        }
    }

    [Obfuscation(Exclude = true)]
    public class RealMapItemPylonData : RealMapItemData
    {
        public float decompte;
        public RealMapItemPylonData(RealPylon _item)
        {
            BaseSave(_item);

            decompte = _item.decompte;
        }
    }

    [Obfuscation(Exclude = true)]
    public class GmapMonitorSubData
    {
        public int itemType;

        public string itemIdentifiant = "";

        /// <summary>
        /// The tab's realMapItemType enum is stored as its int value, alongside the identifier of
        /// the tab's item.
        /// </summary>
        public GmapMonitorSubData(UpperTab upperTab)
        {
            itemType = ((int)upperTab.realMapItemType);
            itemIdentifiant = upperTab.realMapItemIdentifiant;
        }
    }

    [Obfuscation(Exclude = true)]
    public class NetControlSubData
    {
        public int itemType;

        public string itemIdentifiant = "";

        /// <summary>
        /// Unlike its siblings, this class is filled by calling SetupFrom after construction; until
        /// then itemType is 0 and itemIdentifiant is empty.
        /// </summary>
        public void SetupFrom(RealMapItemType _itemType, string _itemIdentifiant)
		{
            itemType = ((int)_itemType);
            itemIdentifiant = _itemIdentifiant;
        }
    }

    [Obfuscation(Exclude = true)]
    public class PrgVirtualShellSubData
    {
        public bool shellConnected = false;
        public int virtualWorld_listID = -1;
        public int shellWindow_listID = -1;
        public string nameInfo = "";

        /// <summary>
        /// The shell window's listID is always saved; the virtual-world fields are read only when
        /// the window is linked to a world.
        /// </summary>
        public PrgVirtualShellSubData(PrgVirtualShell prg)
        {
            shellWindow_listID = prg.graph.listID;
            if (prg.graph.linkedVirtualWorld != null)
            {
                shellConnected = prg.graph.linkedVirtualWorld.IsShellConnected();
                virtualWorld_listID = prg.graph.linkedVirtualWorld.listID;
                nameInfo = prg.graph.linkedVirtualWorld.nom;
            }
            else
            {
                shellConnected = false;
                virtualWorld_listID = -1;
                nameInfo = " - ";
            }
        }
    }

    /// <summary>
    /// Savedata des programmes
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class PrgSubData
    {
        public Vector3 pos;
        public Vector2 anchorPos;
        public int etape;
        //ocs sert à connaitre l'état du processeur (etat_processeur)
        public int ocs; //0 lance // 1 perdu // 2 normal // 3 fermé
        public bool installed;
        public bool tailleReduite = false;

        public string wUUID = "";

        public PrgSubData(ProgramsF prg)
        {
            wUUID = prg.wUUID;

            //check d'infos pour etat dans la liste
            pos = prg.GetFenetrePos();
            anchorPos = prg.GetFenetreAnchorPos();
            tailleReduite = prg.IsTailleReduite();
            // Exact type comparison: only PrgAnomaly and PrgCombat themselves, not subclasses, are
            // always saved with ocs 3 whatever their etat; every other program stores its etat
            // cast to int.
            if (prg.GetType() == typeof(PrgAnomaly) || prg.GetType() == typeof(PrgCombat))
            {
                ocs = 3;
            }
            else
            {
                ocs = (int)prg.etat;
            }

            installed = prg.installed;
            etape = prg.etape;
        }
    }

    /// <summary>
    /// Savedata de la caméra
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class GameCamData
    {
        public Vector3 lookAt;
        public float lookHeight = 50.0f;
        public float lookHeightOffset = 50.0f;
        public float rotation = 50.0f;
        public float distance = 50.0f;
        public float tilt = 50.0f;
        public bool smoothing = true;

        public float fov = 50f;

        /// <summary>
        /// Copies the RTS camera's framing (look target, heights, rotation, distance, tilt,
        /// smoothing) plus the Unity camera's field of view, enough to restore the same view.
        /// </summary>
        public GameCamData(RtsCamera _rtsCam, Camera _cam)
        {
            lookAt = _rtsCam.LookAt;
            lookHeight = _rtsCam.lookHeight;
            lookHeightOffset = _rtsCam.LookAtHeightOffset;
            rotation = _rtsCam.Rotation;
            distance = _rtsCam.Distance;
            tilt = _rtsCam.Tilt;
            smoothing = _rtsCam.Smoothing;

            fov = _cam.fieldOfView;
        }
    }

    /// <summary>
    /// Gestion des objectifs de lancement
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class GameObjectiveAndChallengeData
    {
        public Dictionary<int, int> addedToGameIncomplete = new Dictionary<int, int>();
        public Dictionary<int, int> addedToGameComplete = new Dictionary<int, int>();

        /// <summary>
        /// Reads the static GameObjectiveList.listeLoaded lists, objectives first, then challenges.
        /// Null entries are skipped, and each entry goes into the complete or incomplete dictionary
        /// keyed by its objectiveRef.obj as an int, with intValue as the value. A key repeated
        /// within one dictionary, including across the two lists, makes Add throw.
        /// </summary>
        public GameObjectiveAndChallengeData(GameObjectiveList data)
        {
            foreach (GameObjectiveInstance g in GameObjectiveList.listeLoaded.objectivesGameListe)
            {
                if (g != null)
                {
                    if (g.completed == true)
                    {
                        addedToGameComplete.Add((int)(g.objectiveRef.obj), g.intValue);
                    }
                    else
                    {
                        addedToGameIncomplete.Add((int)(g.objectiveRef.obj), g.intValue);
                    }
                }
            }
            foreach (GameObjectiveInstance g in GameObjectiveList.listeLoaded.challengesGameListe)
            {
                if (g != null)
                {
                    if (g.completed == true)
                    {
                        addedToGameComplete.Add((int)(g.objectiveRef.obj), g.intValue);
                    }
                    else
                    {
                        addedToGameIncomplete.Add((int)(g.objectiveRef.obj), g.intValue);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Savedata du menu radial
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class MenuInfoData
    {
        public bool radUnlock = true;
        
        public MenuInfoData()
        {
            // Copies the static unlocked flag of the radial menu at the moment of saving.
            radUnlock = RadialMenuV2.unlocked;
        }
    }

    /// <summary>
    /// Savedata du joueur en jeu
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class RealPlayerData
    {
		public string chairUniqueID = "";
		public int isInEv = 0; //false 0 true1
		public UnityEngine.Vector3 pos;
		public Quaternion rot;
		public bool camIsPupitre;
		public int camPupitreType;
		public int cBase = 3;
		public int csType = 2; //0 combat 1 roublard 2 normal
		public int lc = 2; //0 superalloc 1 lyoko 2 exterieur 3 salle calibr 4 subsector
		public int camType = -1; // -1 si le joueur n'est pas assigné
		public bool wasHoldingCase;
		/// <summary>
		/// The player's animation states (RealPlayer.animStates): forced stress, and the exclusive
		/// pose as a UniqueAnimParam int.
		/// </summary>
		public bool stressForced;
		public int uniqueAnimParam;

		/// <summary>
		/// Builds a snapshot of the local player: animation state, chair, elevator, character,
		/// costume, location, transform and camera.
		/// </summary>
		public RealPlayerData(RealPlayerParametersV2 data)
		{
			IFSCL.RealWorld.RealPlayer player = IFSCL.RealWorld.RealPlayer.instance;
			// Animation state is read only when the player instance and its animStates exist;
			// otherwise stressForced stays false and uniqueAnimParam stays 0.
			if (player != null && player.animStates != null)
			{
				stressForced = player.animStates.stressForced;
				uniqueAnimParam = (int)player.animStates.uniqueAnimParameter;
			}
			// No current chair is saved as an empty string.
			chairUniqueID = data.currentChair != null ? data.currentChair.UUID : "";
			isInEv = (data.isInsideElevator == false) ? 0 : 1;
			// The five listed characters store their own enum value as an int; any other character
			// falls back to 3, the same value as the field default.
			switch (data.playedUnit.character)
			{
				case CharacterBase.ulrich:
					cBase = ((int)CharacterBase.ulrich);
				break;
				case CharacterBase.yumi:
					cBase = ((int)CharacterBase.yumi);
				break;
				case CharacterBase.odd:
					cBase = ((int)CharacterBase.odd);
				break;
				case CharacterBase.gjeremie:
					cBase = ((int)CharacterBase.gjeremie);
				break;
				case CharacterBase.waldo:
					cBase = ((int)CharacterBase.waldo);
				break;
				default:
					cBase = 3;
				break;
			}
			csType = ((int)data.costumeType);
			// Uses GetLocationNotCached, so the location is computed fresh at save time.
			lc = ((int)data.GetLocationNotCached());

			pos = data.transform.position;
			rot = data.transform.rotation;

			// Duplicates information in camType: true exactly when the current camera type is
			// pupitre.
			camIsPupitre = (CameraBrain.instance.realCameraType == RealCameraType.pupitre) ? true : false;
			camType = ((int)(CameraBrain.instance.realCameraType));
			wasHoldingCase = data.IsHoldingCase();
			// camPupitreType is set only when a closest Pupitre exists; otherwise it stays 0.
			if (Pupitre.GetClosest() != null)
				camPupitreType = ((int)Pupitre.GetClosest().Get_pType());
		}
	}

    /// <summary>
    /// Data du ChapterManager
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class ChapterManagerData
    {
        public int chID;
        public int stepID;

        /// <summary>
        /// Requires ChapterManager.currentChapter to be set, since its id is read directly.
        /// </summary>
        public ChapterManagerData()
        {
            chID = ChapterManager.currentChapter.id;
            stepID = ChapterManager.currentStep;
        }
    }

    [Obfuscation(Exclude = true)]
    public class UserSettingsData
    {
        public Dictionary<string,string> options = new Dictionary<string, string>();

        public UserSettingsData()
        {
            //On sauvegarde toutes les options
            foreach (LevelableOption l in LevelableOption.listeSettings)
            {
                options.Add(l.nom, l.currentValue.ToString());
            }
            // String options go into the same dictionary, so a string option whose nom matches a
            // levelable setting also throws.
            foreach (global::StringOption l in global::StringOption.listeSettings)
            {
                options.Add(l.nom, l.currentValue);
            }
        }
    }

    public class UserProfileData
    {
        public readonly string username = "";
        public FKeysData customGame_DefaultFKeys;
        public string lastFilename = "";
        public string completedChList = "";

        public Dictionary<string, string> options = new Dictionary<string, string>();

        /// <summary>
        /// saveLastFilename and saveFKeys each choose between the current game's value and the
        /// value already held by SavedProfileOptions.
        /// </summary>
        public UserProfileData(bool saveFKeys, bool saveLastFilename)
        {
            //username, on sauvegarde direct
            username = SavedProfileOptions.username;

            //Sauvegarde tuto etc
            completedChList = SavedProfileOptions.completedChList;

            //On sauvegarde le lastfilename
            if (saveLastFilename == true)
            {
                // When true, the profile records the currently loaded game's filename; otherwise
                // it keeps the profile's previous one.
                lastFilename = SavedGameOptions.filename;
            }
            else
            {
                lastFilename = SavedProfileOptions.lastFilename;
            }
            //On sauvegarde les fkeys
            if (saveFKeys == true)
            {
                // Saving F-keys also writes VarG.fkeys back into SavedProfileOptions, so
                // constructing this object changes profile state as a side effect.
                customGame_DefaultFKeys = VarG.fkeys;
                SavedProfileOptions.customGame_DefaultFKeys = customGame_DefaultFKeys;
            }
            else
            {
                customGame_DefaultFKeys = SavedProfileOptions.customGame_DefaultFKeys;
            }
            //On sauvegarde toutes les autres options
            foreach (LevelableOption l in LevelableOption.listeProfile)
            {
                options.Add(l.nom, l.currentValue.ToString());
            }
        }
    }

    /// <summary>
    /// Data de réglages des options de partie
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class GameOptionsData
    {
        public Dictionary<string, string> options = new Dictionary<string, string>();
        public Dictionary<int, string> challenges = new Dictionary<int, string>();

        public GameOptionsData()
        {
            options.Clear();
            challenges.Clear();

            foreach (LevelableOption l in LevelableOption.listeCustomGame)
            {
                // The ContainsKey guard means the first option with a given nom wins and later
                // duplicates are silently dropped, including a string option that shares a name
                // with a levelable one.
                if (!options.ContainsKey(l.nom))
                {
                    options.Add(l.nom, l.currentValue.ToString());
                }
            }
            foreach (global::StringOption l in global::StringOption.listeGame)
            {
                if (!options.ContainsKey(l.nom))
                {
                    options.Add(l.nom, l.currentValue);
                }   
            } 
            
            // Challenges are keyed by their position in ChallengeOption.listeGame (0, 1, 2, ...),
            // so the ContainsKey check never skips one.
            int i = 0;
            foreach (ChallengeOption l in ChallengeOption.listeGame)
            {
                if (!challenges.ContainsKey(i))
                {
                    // The value joins the challenge's ToString and its numValue with "$": a
                    // challenge printing as A with numValue 5 is stored as "A$5".
                    challenges.Add(i, l.challenge.ToString() + "$" + (l.numValue.ToString()));
                }
                i++;
            }
        } 
    }

    /// <summary>
    /// Data de savegame
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class GameInfoData
    {
        public System.DateTime saveTimeStamp;
        public string name = "save noName";

        public string gameVersion = "";
        public string buildNumber = "";

        public int ch;
        public int step;
        public int totalGameTimeSeconds;

        /// <summary>
        /// With fakeGeneration true, only the timestamp and version strings are filled and
        /// totalGameTimeSeconds, ch and step stay 0. With storySave false, ch and step stay 0 while
        /// play time is still recorded.
        /// </summary>
        public GameInfoData(bool storySave, bool fakeGeneration = false)
        {
            // DateTime.Now is local time, so the timestamp depends on the machine's time zone.
            saveTimeStamp = System.DateTime.Now;
            gameVersion = VarG.followTxtVersion;
            buildNumber = VarG.buildNumber;
            if (fakeGeneration == false)
            {
                totalGameTimeSeconds = TimeManager.GetGamingTime_TOTAL_seconds();
                if (storySave == true)
                {
                    ch = ChapterManager.currentChapter.id;
                    step = ChapterManager.currentStep;
                }
            }
        }
    }

    /// <summary>
    /// Data du soft des serveurs
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class SoftwareCodeData
    {
        public SoftwareCodeSubData[] listeSoft;

        public SoftwareCodeData(SoftwareCode[] data)
        {
            // Wraps each SoftwareCode in a SoftwareCodeSubData in the same order, one to one; a
            // null array makes Select throw ArgumentNullException.
            listeSoft = data.Select(x => new SoftwareCodeSubData(x)).ToArray();
        }
    }
}
