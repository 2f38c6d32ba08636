/*
 * Defines research subjects as ScriptableObject assets loaded through AddressableDb.LoadList into
 * the static liste, along with the leads that say how each can be researched. liste holds every
 * loaded subject, while currentGameListe holds the ones unlocked in the running game. AddToGame
 * adds a subject once and raises the suggestion and added callbacks. Task_LOAD must finish before
 * GetRandom, GetByEnum, GetByName or LoadFromGameSave, since they all read liste. Raz_FromRestart
 * empties only the per-game list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using System.Threading.Tasks;
using LanvoVo;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.Programs{
    using Web;
    [CreateAssetMenu(fileName = "Research Subject", menuName = "Evdevo/Research Subject")]
    public class ResearchSubject : ScriptableObject, IFSCL.Database.ISequenceFile
    {
        public static ResearchSubject[] liste;

        public ResearchSubjectID subjectID;

        /// <summary>
        /// Set to the enum member's name at load time, not a translated word; GetByName and GetNom
        /// read it.
        /// </summary>
        [HideInInspector]
        public string nomTraduit = "untranslated";

        public List<ResearchLead> leads = new List<ResearchLead>();

        /// <summary>
        /// Kept between calls and passed back into LoadList, whose returned handle is stored for
        /// the next load.
        /// </summary>
        static AsyncOperationHandle<IList<ResearchSubject>> handle;
        public static async Task Task_LOAD(UnityEngine.Events.UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - List ResearchSubject");
            }
            handle = await AddressableDb.LoadList(handle, "researchSubject", "ResearchSubject", result =>
            {
                // Assign value when loaded
                liste = result.ToArray();
       
                DirectEditorLoading.Log("Task_LOAD - ResearchSubject COMPLETE: " + liste.Length);
                foreach (var row in liste)
                {
                    // A subject whose subjectID member is named X gets nomTraduit "X".
                    row.nomTraduit = row.subjectID.ToString();
                }
            }, callback);
        }

        /// <summary>
        /// The reference is readonly; its contents change only through AddToGame and
        /// Raz_FromRestart.
        /// </summary>
        public static readonly List<ResearchSubject> currentGameListe = new List<ResearchSubject>();

        public static ResearchSubject GetRandom()
        {
            // Integer Range excludes the upper bound, so the index runs from 0 to Length - 1; this
            // needs a loaded, non-empty liste.
            return liste[UnityEngine.Random.Range(0, liste.Length)];
        }

        public static ResearchSubject GetByEnum(ResearchSubjectID _subjectID)
        {
            // Returns null when no loaded subject has that ID.
            return System.Array.Find(liste, x => x.subjectID == _subjectID);
        }

        public static ResearchSubject GetByName(string s)
        {
            // Case-insensitive match on nomTraduit; returns null when nothing matches, and s must
            // not be null.
            return System.Array.Find(liste, x => x.nomTraduit.ToLower().Equals(s.ToLower()));
        }

        public static void Raz_FromRestart()
        {
            currentGameListe.Clear();
        }

        public bool IsAddedToCurrentGame()
        {
            return currentGameListe.Contains(this);
        }

        public static void AddNew(ResearchSubject obj, bool _withFeedback)
        {
            obj.AddToGame(_withFeedback);
        }

        public void AddToGame(bool _withFeedback)
        {
            // Duplicate adds return here before any log or callback, so notifications fire once
            // per subject per game.
            if (IsAddedToCurrentGame()) return;

            Debug.Log("Add Research Subject "+name);

            currentGameListe.Add(this);

            // Suggestion feedback is optional while the added event always fires; either is
            // skipped when no handler is set.
            if(_withFeedback) UIBridge.webSuggestionNotifier?.Invoke(this);

            ProgramsBridge.onResearchSubjectAdded?.Invoke();
        }

        public ResearchLead GetLeadWeb(bool canBeNone = false)
        {
            // Returns the first web-search lead in list order; any later ones are ignored.
            foreach (ResearchLead _lead in leads.Where(rl => rl.leadType == ResearchLeadType.webSearch))
                return _lead;

            // A missing lead logs an error unless the caller allows none, and null comes back
            // either way.
            if (!canBeNone) Debug.LogError("coun't find web lead for " + nomTraduit);

            return null;
        }

        public WebPageType GetLeadWebPage(bool canBeNone = false)
        {
            foreach (ResearchLead _lead in leads.Where(rl => rl.leadType == ResearchLeadType.webSearch))
                return _lead.webPageResult;

            if (!canBeNone) Debug.LogError("coun't find lead web page for " + nomTraduit);

            // WebPageType.none signals that there is no web lead.
            return WebPageType.none;
        }

        public string GetIdentifiant()
        {
            return name;
        }

        public string GetNom()
        {
            return nomTraduit;
        }

        public int GetEnum()
        {
            return (int)subjectID;
        }

        public static void LoadFromGameSave(ResearchSubjectData data)
        {
            if (data != null)
            {
                // Saved ids are enum values cast back to ResearchSubjectID, and AddToGame(false)
                // restores them without suggestion feedback.
                foreach (int id in data.unlocked)
                {
                    ResearchSubject _sb = ResearchSubject.GetByEnum((ResearchSubjectID)id);
                    _sb.AddToGame(false);
                }
            }
        }

    }

    /// <summary>
    /// Serializable so leads can be edited inline in the subject asset's list.
    /// </summary>
    [System.Serializable]
    public class ResearchLead
    {
        public ResearchLeadType leadType;
        public CharacterBase talkTo;
        public LocationProperty searchIn;

        public ScriptableItem lookAt;
        public ScriptableItem studyBook;

        /// <summary>
        /// Returned by GetLeadWebPage for the first webSearch lead.
        /// </summary>
        public WebPageType webPageResult;

        public string underSubjectName = "subjectName";
        public string GetUnderSubjectName_Translated()
        {
            // Non-web leads and empty names give an empty string; otherwise underSubjectName is
            // used as a key for MSG.GetWord.
            if (underSubjectName == "" || leadType != ResearchLeadType.webSearch) return "";
            return MSG.GetWord(underSubjectName);
        }
    }
}
