/*
 * Keeps video diary entries as assets whose cyphered state lives on a desktop FolderFileREF found
 * by UUID. Task_LOAD loads them into the static liste and cyphers them all, as Raz_FromRestart
 * does again on restart. Name and UUID lookups drive locking, and LoadFromGameSave cyphers
 * everything before decyphering the UUIDs a save lists. VoixAppel is a fixed set of callers
 * created as static fields, each registering itself with a grade and up to two counter-voice
 * names. CompleteInit turns those names into references and adds links by grade, and
 * IsCounterVoice then checks the result.
 */
using UnityEngine;
using IFSCL.Save;
using IFSCL.Programs;
using System.Collections.Generic;
using System;
using System.Linq;


namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "Diary File", menuName = "Evdevo/Diary File")]
    public class VideoDiaryFile : ScriptableObject
    {
        public static VideoDiaryFile[] liste = new VideoDiaryFile[] { };

        /// <summary>
        /// DateTime.Parse reads this value in GetDate and GetDate2, so it must be a parsable date
        /// once the file is uncyphered.
        /// </summary>
        public string date = "1000-00-00";
        public DiarySource source;
        public int zoomValue = 35;

        public string UUID = "";

        private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<IList<VideoDiaryFile>> handle;

        public static void Raz_FromRestart()
        {
            foreach (VideoDiaryFile i in liste)
            {
                i.Cypher();
            }
        }

        public static async System.Threading.Tasks.Task Task_LOAD(UnityEngine.Events.UnityAction callback)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Task_LOAD - VideoDiaryFiles START");
            // Creates one video-type folder file per entry before cyphering them all, because
            // Cypher looks up its FolderFileREF by UUID.
            handle = await AddressableDb.LoadList<VideoDiaryFile>(handle, "videoDiaryFile", "DiaryFiles", new System.Action<IList<VideoDiaryFile>>(delegate(IList<VideoDiaryFile> result)
            {
                liste = result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - VideoDiaryFiles COMPLETE: "+liste.Length.ToString());
                foreach (VideoDiaryFile i in liste)
                {
                    FolderFileREF.Create(i.name, DesktopFileType.video, SubFolderType.none, i.UUID, true, false);
                }
                Raz_FromRestart();
            }), callback, null);
        }

        public void OnValidate()
        {
            if (this.UUID == "")
            {
                UUID = LanvoVo.TargetMarker.GenerateUUID();
            }
        }

        /// <summary>
        /// Matches the name exactly, unlike TextDiaryFile.GetFile. Only the first match changes,
        /// and an unknown name does nothing.
        /// </summary>
        public static void GetFile_AndSetLock(string _nom, bool _lock)
        {
            foreach (VideoDiaryFile i in liste)
            {
                if (i.name == _nom)
                {
                    if(_lock)
                        i.Cypher();
                    else
                        i.Decypher();
                    return;
                }
            }
        }

        public IFSCL.Programs.FolderFileREF GetFileRef()
        {
            return IFSCL.Programs.FolderFileREF.GetByUUID( this.UUID );
        }

        public static VideoDiaryFile GetFile(string _nom)
        {
            foreach (VideoDiaryFile i in liste)
            {
                if (i.name == _nom)
                {
                    return i;
                }
            }
            // An unknown name returns null with no report.
            return null;
        }
        
        private static VideoDiaryFile GetFileByUUID(string _uuid)
        {
            // An empty UUID returns null with no report. An unknown non-empty UUID is reported
            // before returning null.
            if (_uuid == "")
                return null;

            foreach (VideoDiaryFile i in liste)
            {
                if (i.UUID == _uuid)
                {
                    return i;
                }
            }
            MSG.AffCriticalInfo("videoDiaryFile of UUID " + _uuid + " not found");
            return null;
        }

        public static void SetAllCypherStatus(bool onOff)
        {
            // An empty list is reported as a failed load, and the loops below then run over
            // nothing.
            if(liste.Length == 0)
                MSG.AffCriticalInfo("filesList of diaryFolder is at 0, load has failed");

            if (onOff)
            {
                foreach (VideoDiaryFile i in liste)
                {
                    i.Cypher();
                }
            }
            else
            {
                foreach (VideoDiaryFile i in liste)
                {
                    i.Decypher();
                }
            }
        }

        public int GetDayNumber()
        {
            // Reads the four characters starting at index 6 of the asset name as the day number.
            // For example, a name "abcdef0042" gives 42. A shorter name or non-digits in that span
            // throw.
            return int.Parse(this.name.Substring(6, 4));
        }

        public string GetDate()
        {
            // Gives the parsed date in the current culture's short form, a translated day label
            // and the GetDayNumber value. A cyphered file gives an empty string.
            if (!GetFileRef().cyphered)
                return DateTime.Parse(date).ToShortDateString() + " - " + MSG.GetWord("day") + " " + int.Parse(this.name.Substring(6, 4)).ToString();
            return "";
        }

        public string GetDate2()
        {
            // Same as GetDate but without the day label. It also returns an empty string while
            // cyphered.
            if (!GetFileRef().cyphered)
                return DateTime.Parse(date).ToShortDateString();
            return "";
        }

        public void Cypher()
        {
            GetFileRef().cyphered = true;
        }

        public void Decypher()
        {
            GetFileRef().cyphered = false;
        }

        public static void LoadFromGameSave(DiaryData data)
        {
            // Cyphering every entry first means any file the save does not list ends up cyphered,
            // whatever its state was before loading.
            VideoDiaryFile.SetAllCypherStatus(true);
            foreach (string puzz in data.uncypheredFiles)
            {
                try
                {
                    // GetFileByUUID returns null for an unknown UUID, so Decypher throws and the
                    // catch reports that UUID before the loop continues.
                    VideoDiaryFile.GetFileByUUID(puzz).Decypher();
                }
                catch
                {
                    MSG.AffCriticalInfo("cannot find videodiary of UUID: "+puzz);
                }
            }
        }
    }

    public class VoixAppel
    {
        /// <summary>
        /// Must stay declared above the caller fields. Static initialisers run in textual order,
        /// and each constructor adds its instance to this list.
        /// </summary>
        public static List<VoixAppel> liste = new List<VoixAppel>();

        /// <summary>
        /// Arguments are grade, noS4costume, name, up to two counter-voice names that CompleteInit
        /// resolves later, and a block-reason key. An empty string means no counter-voice.
        /// </summary>
        public static VoixAppel stern = new VoixAppel(0, true, "stern","delmas","","partVacances");
        public static VoixAppel dellarobbia = new VoixAppel(0,true, "dellarobbia","delmas","","partVacances");
        public static VoixAppel dunbar = new VoixAppel(0,true, "dunbar","delmas","","partVacances");
        
        public static VoixAppel ishiyama = new VoixAppel(0,false, "ishiyama","delmas","hiroki","corveesmaison");
        public static VoixAppel johnny = new VoixAppel(1,true, "johnny","hiroki","ishiyama","potdecolle");
        public static VoixAppel hiroki = new VoixAppel(1,false, "hiroki","johnny","milly","chantage");
        public static VoixAppel milly = new VoixAppel(1, false,"milly","tamiya","","potdecolle");
        public static VoixAppel tamiya = new VoixAppel(1,false, "tamiya","milly","","potdecolle");
        public static VoixAppel nicolas = new VoixAppel(1, false, "nicolas","sissi","herve","potdecolle");
        public static VoixAppel herve = new VoixAppel(1, false, "herve","sissi","nicolas","potdecolle");

        public static VoixAppel jim = new VoixAppel(2, false, "jim", "hertz", "delmas", "heuredecolle");
        public static VoixAppel hertz = new VoixAppel(2,false, "hertz","jim","delmas","sortiescolaire");
        public static VoixAppel sissi = new VoixAppel(1, false, "sissi","delmas","","potdecolle");
        public static VoixAppel delmas = new VoixAppel(3,false, "delmas","sissi","","convocation");
        
        

        /// <summary>
        /// CompleteInit links each grade 3 caller into every grade 2 caller's list one way, and
        /// with every grade 0 caller both ways.
        /// </summary>
        public uint grade;

        public string nom = "";
        public bool noS4costume = false;
        public string contreVoixWaitToAdd = "";
        public string contreVoixWaitToAdd2 = "";
        public string raisonBlocage = "";

        public List<VoixAppel> contreVoix = new List<VoixAppel>();
        
        public VoixAppel(
            uint GRADE = 0, 
            bool _noS4costume = false, 
            string NOM = "",
            string contreVoixNew = "",
            string contreVoixNew2 = "", 
            string _raisonBlocage = ""
        )
        {
            this.nom = NOM;
            this.noS4costume = _noS4costume;
            this.grade = GRADE;
            this.contreVoixWaitToAdd = contreVoixNew;
            this.contreVoixWaitToAdd2 = contreVoixNew2;
            this.raisonBlocage = _raisonBlocage;
            
            // Contains compares references because Equals is not overridden here, so each new
            // instance is added once.
            if(!liste.Contains(this))
                liste.Add(this);
        }

        public string GetTranslatedName()
        {
            return MSG.GetCharacter(this.nom);
        }

        public string GetTranslatedRaisonBlocage()
        {
            // The reason is a key suffix: the translated text is looked up under "phoneBlock_"
            // plus the reason.
            return MSG.GetWord("phoneBlock_"+this.raisonBlocage);
        }

        public static void RazALL()
        {
            
        }

        /// <summary>
        /// Normalises known alternate spellings first, then returns the first caller whose internal
        /// or translated name equals the result, or null. Matching is case-sensitive.
        /// </summary>
        public static VoixAppel GetByName(string a)
        {
            a = CleanUp(a);
            return liste.FirstOrDefault((VoixAppel va) => va.nom == a || va.GetTranslatedName() == a);
        }

        static string  CleanUp(string a)
        {
            // Maps alternate spellings to internal names, so "nico" becomes nicolas.nom; anything
            // unlisted passes through unchanged.
            return a switch 
            {
                "aikiko" or "akiko" or "takeho"  => ishiyama.nom,
                "dinbar"            => dunbar.nom,
                "schtern"           => stern.nom,
                "dellarobia" or "delarobia"         => dellarobbia.nom,
                "iroki"            => hiroki.nom,
                "herb" or "hervé"  => herve.nom,
                "nico" or "nic" => nicolas.nom,
                "mily" or "millie" => milly.nom,
                "tamia" or "tamya" => tamiya.nom,
                "suzanne" => hertz.nom,
                "morales" or "moralès" => jim.nom,
                "elizabeth" or "elisabeth" => sissi.nom,
                _ => a
            };
        }

        /// <summary>
        /// Each caller's list is cleared only on its own turn, so links added to another caller
        /// before that turn would be wiped. delmas, the only grade 3 caller, is the last field, so
        /// every grade 0 and grade 2 list is already cleared when its links are added.
        /// </summary>
        public static void CompleteInit()
        {
            foreach (VoixAppel i in liste)
            {
                i.contreVoix.Clear();
                if (i.contreVoixWaitToAdd != "")
                    i.contreVoix.Add(GetByName(i.contreVoixWaitToAdd));
                if (i.contreVoixWaitToAdd2 != "")
                    i.contreVoix.Add(GetByName(i.contreVoixWaitToAdd2));

                if (i.grade == 3)
                {
                    foreach (VoixAppel p in liste.Where((VoixAppel prof) => prof.grade == 2))
                    {
                        p.contreVoix.Add(i);
                    }
                    foreach (VoixAppel p in liste.Where((VoixAppel parent) => parent.grade == 0))
                    {
                        p.contreVoix.Add(i);
                        i.contreVoix.Add(p);
                    }
                }

                // hiroki gets ishiyama as a third counter-voice, besides the two names passed to
                // its constructor.
                if (i == hiroki)
                {
                    i.contreVoix.Add(ishiyama);
                }

            }
        }

        public bool IsCounterVoice(VoixAppel a)
        {
            // Compares by reference. In the editor, every miss is also logged.
            bool res = contreVoix.Any((VoixAppel vA) => vA == a);
            if (!res && UnityEngine.Application.isEditor)
                UnityEngine.Debug.Log(this.nom+" n'a pas pour contrevoix "+a.nom);
            return res;
        }
    }
}
