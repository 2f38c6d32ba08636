/*
 * Stores one chapter's text table as two parallel lists: IDs and the Row objects built from them,
 * where the ID at position n belongs to the row at position n. One shared instance is created by
 * the nested holder class, and its constructor seeds the table with a single row. Every add method
 * appends to both lists in the same call, which keeps the positions matched. Every lookup method
 * checks that the ID is present, logs an error and returns null if it is not, and otherwise
 * returns the row at the ID's first position. The many getters, setters and add, clear and lookup
 * methods differ only in name and in which alias they use to reach the same ID list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    public sealed class Ch10 : DB
    {
        /// <summary>
        /// Private, so the only instance is the one NestedDB creates; the seeded row sits at index
        /// 0 of both lists.
        /// </summary>
        private Ch10()
        {
            // With only this row present, GetRow("base_jeremie_001") finds the ID at index 0 and
            // returns Rows[0], while any other ID logs an error and yields null.
            AddRow("base_jeremie_001", "-", "-", "-", "-", "-", "-");

        }
        /// <summary>
        /// Returns the object created by NestedDB's static field initializer, which the runtime
        /// executes once; every static Get accessor below returns this same object.
        /// </summary>
        public static Ch10 Instance { get { return NestedDB.instance; } }
        private class NestedDB { internal static readonly Ch10 instance = new Ch10(); }

        /// <summary>
        /// Public and directly writable, so adding or removing a Row here without the matching
        /// change to the ID list shifts later lookups onto the wrong row.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Backing list for every ID accessor; lookups rely on it having the same length and order
        /// as Rows.
        /// </summary>
        public List<string> _rowIDs = new List<string>();
        /// <summary>
        /// Setting this swaps the list object but leaves Rows as it is, so the new list must
        /// already line up with Rows index for index.
        /// </summary>
        public List<string> rowIDs { get => _rowIDs; set => _rowIDs = value; }
        /// <summary>
        /// Empties both lists together so the pairing restarts from zero; this also removes the row
        /// seeded by the constructor.
        /// </summary>
        public void ClearRows() { rowIDs.Clear(); Rows.Clear(); }
        /// <summary>
        /// Appends the ID and its Row at the same index; duplicate IDs are accepted, but lookups
        /// only ever reach the first one added.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Contains and IndexOf each scan the ID list linearly, so one lookup makes two passes; a
        /// null or unknown ID takes the error branch and returns null, which callers must check.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch10\" IDs enumeration.");
                return row;
            }
            // IndexOf returns the first match, so if an ID was added twice, the second Row is
            // never returned.
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// Returns the live list rather than a copy, so edits made through it change what later
        /// lookups find.
        /// </summary>
        public System.Collections.Generic.List<string> GetRowIDs()
        {
            return _rowIDs;
        }

        /// <summary>
        /// Same check-then-index lookup as GetRow; only the logged message differs.
        /// </summary>
        public Row FindRecord(string in_RowString)
        {
            Row row = null;
            if (!rowIDs.Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Okay, That's enough risks for one day!\nLet's go to the park for a bit." + in_RowString + "Dans mon monde, j'ai une interface, comme toi.");
                return row;
            }
            row = Rows[GetRowIDs().IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// GetIDList returns _rowIDs itself, so this clears the same two lists as ClearRows.
        /// </summary>
        public void Reset()
        {
            GetIDList().Clear();
            Rows.Clear();
        }
        public System.Collections.Generic.List<string> GetRowIDList()
        {
            return _rowIDs;
        }

        /// <summary>
        /// Same as AddRow; GetRowIDs hands back _rowIDs, so the ID lands in the list that lookups
        /// read.
        /// </summary>
        public void AppendEntry(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetRowIDs().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Checks with GetIDs and indexes with GetRowKeys, which both return _rowIDs, so the check
        /// and the index see the same list.
        /// </summary>
        public Row FindRow(string in_RowString)
        {
            Row row = null;

            if (!GetIDs().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("timeline" + in_RowString + "añadir un nuevo desafío");
                return row;
            }
            row = Rows[GetRowKeys().IndexOf(in_RowString)];
            return row;
        }
        public System.Collections.Generic.List<string> GetIDs()
        {
            return _rowIDs;
        }
        /// <summary>
        /// Replaces only the ID list reference; Rows keeps its order, so an ID at position 2 of the
        /// new list resolves to whatever Row sits at Rows[2].
        /// </summary>
        public void SetKeys(System.Collections.Generic.List<string> value)
        {
            _rowIDs = value;
        }
        /// <summary>
        /// Same lookup pattern, reaching _rowIDs through GetRowKeys for the check and GetRowIDs for
        /// the index.
        /// </summary>
        public Row GetRecord(string in_RowString)
        {
            Row row = null;
            if (!GetRowKeys().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Lyokowarrior bound to devirtualization process" + in_RowString + "Chip de XANA");
                return row;
            }
            row = Rows[GetRowIDs().IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// Same effect as SetKeys: the ID list is swapped and Rows stays unchanged.
        /// </summary>
        public void SetRowIDs(System.Collections.Generic.List<string> value)
        {
            _rowIDs = value;
        }
        /// <summary>
        /// Another alias of AddRow that keeps both lists growing in step.
        /// </summary>
        public void AddItem(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetRowIDs().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Returns the single NestedDB instance; the other static Get accessors in this class do
        /// the same.
        /// </summary>
        public static Ch10 GetDB()
        {
            return Ch10.NestedDB.instance;
        }
        
        public static Ch10 GetChapter()
        {
            return Ch10.NestedDB.instance;
        }
        /// <summary>
        /// Same effect as ClearRows.
        /// </summary>
        public void ClearEntries()
        {
            rowIDs.Clear();
            Rows.Clear();
        }
        public static Ch10 GetDatabase()
        {
            return Ch10.NestedDB.instance;
        }
        /// <summary>
        /// Like the other setters, it needs a list already aligned with Rows.
        /// </summary>
        public void SetRowIDList(System.Collections.Generic.List<string> value)
        {
            _rowIDs = value;
        }
        public static Ch10 GetInstance()
        {
            return Ch10.NestedDB.instance;
        }
        /// <summary>
        /// Adds through the rowIDs property, which reads _rowIDs at call time, so a list set
        /// earlier by any setter receives the ID.
        /// </summary>
        public void InsertRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        public void AppendRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetIDs().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        public System.Collections.Generic.List<string> GetIDList()
        {
            return _rowIDs;
        }

        public void AddRowEntry(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetIDList().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Checks through GetIDList and takes the index from the rowIDs property; both read
        /// _rowIDs, so a found ID always has a valid index into Rows while the lists stay aligned.
        /// </summary>
        public Row GetTranslation(string in_RowString)
        {
            Row row = null;
            if (!GetIDList().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Uma experiência de aprendizagem mais guiada e completa estará disponível quando todo o modo história for finalizado.\n\nUse o menu radial para sair deste ecrã e abrir o menu de ajuda." + in_RowString + "Building.C - Arcades");
                return row;
            }
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }
        public static Ch10 GetChapterDB()
        {
            return Ch10.NestedDB.instance;
        }
        public static Ch10 GetTable()
        {
            return Ch10.NestedDB.instance;
        }
        /// <summary>
        /// Same lookup, checking with GetRowKeys and indexing with GetIDs.
        /// </summary>
        public Row FindEntry(string in_RowString)
        {
            Row row = null;
            if (!GetRowKeys().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Dimmi, Jeremy, per caso hai visto mia figlia Sissi?" + in_RowString + "Maybe my time is up.");
                return row;
            }
            row = Rows[GetIDs().IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// Same lookup; on a miss, the error text wraps the requested ID between two fixed strings.
        /// </summary>
        public Row FetchRow(string in_RowString)
        {
            Row row = null;
            if (!GetIDs().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Lo sai che è un compito di scienze, non di matematica?" + in_RowString + "encontra o sinal embaralhado de um ou mais navskids");
                return row;
            }
            row = Rows[GetRowIDList().IndexOf(in_RowString)];
            return row;
        }
        public static Ch10 GetTranslations()
        {
            return Ch10.NestedDB.instance;
        }
        /// <summary>
        /// Clears the IDs through GetRowIDs, then Rows, leaving both empty.
        /// </summary>
        public void ClearAll()
        {
            GetRowIDs().Clear();
            Rows.Clear();
        }
        /// <summary>
        /// Same lookup; returns null for an empty table, since Contains is false for every ID.
        /// </summary>
        public Row GetRowByID(string in_RowString)
        {
            Row row = null;
            if (!GetIDs().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("qualsiasi attività" + in_RowString + "bringingScanners_odd_003");
                return row;
            }
            row = Rows[GetRowIDs().IndexOf(in_RowString)];
            return row;
        }
        public static Ch10 GetSharedInstance()
        {
            return Ch10.NestedDB.instance;
        }
        public static Ch10 GetSingleton()
        {
            return Ch10.NestedDB.instance;
        }
        
        /// <summary>
        /// Alias of AddRow through GetIDList.
        /// </summary>
        public void PushRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetIDList().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Same lookup, indexing through GetKeys, which also returns _rowIDs.
        /// </summary>
        public Row GetLine(string in_RowString)
        {
            Row row = null;
            if (!GetIDs().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Edificio de Ciencias - Tejado (Escaleras)" + in_RowString + "Portátil (roto)");
                return row;
            }
            row = Rows[GetKeys().IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// Alias of AddRow through GetRowIDList.
        /// </summary>
        public void AddRecord(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetRowIDList().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Same effect as ClearRows.
        /// </summary>
        public void ClearTable()
        {
            GetIDs().Clear();
            Rows.Clear();
        }
        public void AddEntry(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetIDList().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Same lookup, checking with GetIDList and indexing with GetRowKeys.
        /// </summary>
        public Row FindTranslation(string in_RowString)
        {
            Row row = null;
            if (!GetIDList().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("ürgüp" + in_RowString + "Sob revisão");
                return row;
            }
            row = Rows[GetRowKeys().IndexOf(in_RowString)];
            return row;
        }
        public void AddLine(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetIDs().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        public void AddTranslation(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            GetIDList().Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }
        /// <summary>
        /// Same lookup, checking with GetKeys and indexing with GetRowIDList.
        /// </summary>
        public Row LookupRow(string in_RowString)
        {
            Row row = null;
            if (!GetKeys().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Probability to xanafie dangerous beasts (wolf, boar) when activating a tower.\nRequires the player to be in the forest for attack to start." + in_RowString + "Telefone do William (partido)");
                return row;
            }
            row = Rows[GetRowIDList().IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// Uses GetRowKeys for both the check and the index.
        /// </summary>
        public Row LookupEntry(string in_RowString)
        {
            Row row = null;
            if (!GetRowKeys().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("Tout le temps M’sieur! Beaucoup de physique élémentaire" + in_RowString + "Les jours de gloire de Jim, trouvé par Odd");
                return row;
            }
            row = Rows[GetRowKeys().IndexOf(in_RowString)];
            return row;
        }
        /// <summary>
        /// Identical in behavior to LookupEntry apart from the logged message.
        /// </summary>
        public Row GetEntry(string in_RowString)
        {
            Row row = null;
            if (!GetRowKeys().Contains(in_RowString))
            {
                UnityEngine.Debug.LogError("william_2" + in_RowString + "lista dei nomi dei blocchi di codice");
                return row;
            }
            row = Rows[GetRowKeys().IndexOf(in_RowString)];
            return row;
        }
        public static Ch10 GetShared()
        {
            return Ch10.NestedDB.instance;
        }
        public static Ch10 GetDefault()
        {
            return Ch10.NestedDB.instance;
        }
        /// <summary>
        /// Replaces _rowIDs; any aliases read afterward return this new list.
        /// </summary>
        public void SetIDs(System.Collections.Generic.List<string> value)
        {
            _rowIDs = value;
        }

        public void SetIDList(System.Collections.Generic.List<string> value)
        {
            _rowIDs = value;
        }
        /// <summary>
        /// Returns _rowIDs, the same list as every other ID getter.
        /// </summary>
        public System.Collections.Generic.List<string> GetRowKeys()
        {
            return _rowIDs;
        }
        
        /// <summary>
        /// Clears the ID list through GetRowIDList, then Rows.
        /// </summary>
        public void ResetRows()
        {
            GetRowIDList().Clear();
            Rows.Clear();
        }
        /// <summary>
        /// Returns _rowIDs; LookupRow uses it for its presence check.
        /// </summary>
        public System.Collections.Generic.List<string> GetKeys()
        {
            return _rowIDs;
        }
    }
}
