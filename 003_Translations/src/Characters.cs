/*
 * Holds a fixed, in-memory table of localized strings, each row keyed by a string ID and carrying
 * one value per language column (en, fr, it, es, pl, pt). The private constructor fills the table
 * once through AddRow. The single shared object is reached through Instance, whose backing field
 * lives in a nested holder class. Rows and the ID list are two parallel lists kept in step by
 * position: AddRow appends to both, ClearRows empties both, and GetRow finds an ID's position in
 * the ID list and reads the row at that same position. Lookups are exact, case-sensitive string
 * matches, and a missing ID logs an error to Unity's console and yields null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Translations
{
	/// <summary>
	/// Sealed class derived from DB. Its only constructor is private, so code outside this class
	/// cannot create a second table, and every reader shares the rows built below.
	/// </summary>
	public sealed class Characters : DB 
	{
		/// <summary>
		/// Row objects in insertion order. Rows[i] belongs to the ID at _rowIDs[i], so both lists
		/// must keep the same length and order, or GetRow returns a row from a different ID. The
		/// field is public, so outside code that adds or removes rows here must change _rowIDs the
		/// same way.
		/// </summary>
		public List<Row> Rows = new List<Row>();
		/// <summary>
		/// IDs in insertion order, parallel to Rows. Duplicates are not rejected, and the first
		/// occurrence is the one GetRow finds.
		/// </summary>
		public List<string> _rowIDs = new List<string>();

		/// <summary>
		/// Returns the one shared table. The object comes from the static initializer of NestedDB,
		/// so the constructor and its AddRow calls run once, and every call here returns the same
		/// reference.
		/// </summary>
		public static Characters Instance
		{
			get
			{
				return NestedDB.instance;
			}
		}

		/// <summary>
		/// Hands out _rowIDs itself, not a copy, so changes made through it affect the lookup index
		/// directly. Assigning a new list replaces the index that GetRow searches, so the new list
		/// must line up position by position with Rows.
		/// </summary>
		public List<string> rowIDs
		{
			get
			{
				return _rowIDs;
			}
			set
			{
				_rowIDs = value;
			}
		}

		/// <summary>
		/// Appends one row. The ID goes to the ID list, and a Row built from the ID and the six
		/// language values goes to Rows, so both lists grow by one together. An ID that is already
		/// present is appended again rather than replaced.
		/// </summary>
		public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
		{
			// The ID and its row land at the same index. For example, the first call in the
			// constructor puts "neutre" at index 0 in both lists, and the second puts "template"
			// at index 1.
			this.rowIDs.Add(ID);
			this.Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
		}

		/// <summary>
		/// Empties both lists at once so they stay paired. The constructor runs only once, so the
		/// table stays empty afterwards until AddRow is called again. Until then, every GetRow call
		/// logs an error and returns null.
		/// </summary>
		public void ClearRows()
		{
			this.rowIDs.Clear();
			this.Rows.Clear();
		}

		/// <summary>
		/// Looks up a row by exact ID. It scans the ID list twice, once with Contains and once with
		/// IndexOf, so each lookup takes time linear in the number of rows. When the ID is absent
		/// it returns null after logging, so callers must check for null before reading the row.
		/// </summary>
		public Row GetRow(string in_RowString)
		{
			Row t_Row = null;
			
			// Contains uses ordinal string equality, so "Hopper" does not match the ID "hopper",
			// and "bastienDescr" does not match a "DESCR" suffix. Any argument that matches no
			// stored ID, including one that differs only in case or spacing, takes this branch.
			if (!this.rowIDs.Contains(in_RowString))
			{
				// Logs to Unity's console but does not throw. Execution continues and the caller
				// receives the null held in t_Row.
				UnityEngine.Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Characters\" IDs enumeration.");
				return t_Row;
			}
			
			// IndexOf returns the first matching position, which is valid for Rows because of the
			// pairing. For a repeated ID the earliest row wins. "sandraFullName" is added twice,
			// and this line returns the row added first, whose en value is "dialo"; the later row,
			// with "dialot", is never reached by ID.
			t_Row = this.Rows[this.rowIDs.IndexOf(in_RowString)];
			return t_Row;
		}

		/// <summary>
		/// Fills the table in a fixed order, and each row's list position follows the order of
		/// these calls. Argument order matches AddRow: ID, then en, fr, it, es, pl, pt. Most IDs
		/// come in groups that share a base name, with suffixes such as FullName, DESCR, Title and
		/// Pluriel. Lookups are exact, so a caller must use each suffix with the same case as
		/// written here.
		/// </summary>
		private Characters() 
		{
			// AddRow passes each literal unchanged to the Row constructor. Many cells repeat the
			// same text in all six columns, so one language falls back to nothing special here;
			// every column is simply stored as its own value.
			AddRow("neutre", "neutral", "neutre", "neutro", "neutro", "neutralny", "neutro");
			AddRow("template", "template", "template", "template", "template", "template", "template");
			AddRow("templateDESCR", "template description", "template description", "template description", "template description", "template description", "template description");
			AddRow("dalrenor", "dalrenor", "dalrenor", "dalrenor", "dalrenor", "dalrenor", "dalrenor");
			AddRow("dalrenorFullName", "bata", "bata", "bata", "bata", "bata", "bata");
			AddRow("dalrenorDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("jeremie", "jeremy", "jérémie", "jeremy", "jeremy", "jeremy", "jeremy");
			AddRow("jeremieFullName", "belpois", "belpois", "belpois", "belpois", "belpois", "belpois");
			// In this row the pl cell is an empty string while the other columns hold "-". AddRow
			// stores both kinds of cell as given.
			AddRow("jeremieDESCR", "-", "-", "-", "-", "", "-");
			AddRow("gjeremie", "jeremy", "jérémie", "jeremy", "jeremy", "jeremy", "jeremy");
			AddRow("gjeremieFullName", "belpois", "belpois", "belpois", "belpois", "belpois", "belpois");
			AddRow("gjeremieDESCR", "-", "-", "-", "-", "", "-");
			AddRow("aelita", "aelita", "aelita", "aelita", "aelita", "aelita", "aelita");
			AddRow("aelitaFullName", "schaeffer", "schaeffer", "schaeffer", "schaeffer", "schaeffer", "schaeffer");
			AddRow("aelitaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("odd", "odd", "odd", "odd", "odd", "odd", "odd");
			AddRow("oddFullName", "della Robbia", "della Robbia", "della Robbia", "della Robbia", "della Robbia", "della Robbia");
			AddRow("oddDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("ulrich", "ulrich", "ulrich", "ulrich", "ulrich", "ulrich", "ulrich");
			AddRow("ulrichFullName", "stern", "stern", "stern", "stern", "stern", "stern");
			AddRow("ulrichDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("yumi", "yumi", "yumi", "yumi", "yumi", "yumi", "yumi");
			AddRow("yumiFullName", "ishiyama", "ishiyama", "ishiyama", "ishiyama", "ishiyama", "ishiyama");
			AddRow("yumiDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("akiko", "akiko", "akiko", "akiko", "akiko", "akiko", "akiko");
			AddRow("akikoFullName", "ishiyama", "ishiyama", "ishiyama", "ishiyama", "ishiyama", "ishiyama");
			// Title rows exist only for some groups. For a base ID without one, such as "jeremie",
			// looking up "jeremieTitle" logs an error and returns null.
			AddRow("akikoTitle", "Mrs Ishiyama", "Mme Ishiyama", "Mrs Ishiyama", "Srta. Ishiyama", "Pani Ishiyama", "Sra. Ishiyama");
			AddRow("akikoDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("william", "william", "william", "william", "william", "william", "william");
			AddRow("williamFullName", "dunbar", "dunbar", "dunbar", "dunbar", "dunbar", "dunbar");
			AddRow("williamDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("delmas", "jean-pierre", "jean-pierre", "jean-pierre", "jean-pierre", "jean-pierre", "jean-pierre");
			AddRow("delmasFullName", "delmas", "delmas", "delmas", "delmas", "delmas", "delmas");
			AddRow("delmasTitle", "Mr Delmas", "M. Delmas", "Pres. Delmas", "Sr. Delmas", "Pan Delmas", "Sr. Delmas");
			AddRow("delmasDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("meyer", "brigitte", "brigitte", "brigitte", "brigitte", "brigitte", "brigitte");
			AddRow("meyerFullName", "meyer", "meyer", "meyer", "meyer", "meyer", "meyer");
			AddRow("meyerTitle", "Mrs Meyer", "Mme Meyer", "Mrs Meyer", "Srta. Meyer", "Pani Meyer", "Sra. Meyer");
			AddRow("meyerDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("jim", "jim", "jim", "jim", "jim", "jim", "jim");
			AddRow("jimFullName", "morales", "moralès", "morales", "morales", "morales", "morales");
			AddRow("jimTitle", "Mr Morales", "M. Moralès", "Sig. Morales", "Sr. Morales", "Pan Morales", "Sr. Morales");
			AddRow("jimDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("nicole", "nicole", "nicole", "nicole", "nicole", "nicole", "nicole");
			AddRow("nicoleFullName", "weber", "weber", "weber", "weber", "weber", "weber");
			AddRow("nicoleTitle", "Mrs Weber", "Mme Weber", "Mrs Weber", "Srta. Weber", "Pani Weber", "Sra. Weber");
			AddRow("nicoleDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("yolande", "yolanda", "yolande", "yolanda", "yolanda", "yolandy", "yolanda");
			AddRow("yolandeFullName", "perraudin", "perraudin", "perraudin", "perraudin", "perraudin", "perraudin");
			AddRow("yolandeTitle", "Mrs Perraudin", "Mme Perraudin", "Mrs Perraudin", "Srta. Perraudin", "Pani Perraudin", "Sra. Perraudin");
			AddRow("yolandeDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("suzanne", "suzanne", "suzanne", "suzanne", "suzanne", "suzanne", "suzanne");
			AddRow("suzanneFullName", "hertz", "hertz", "hertz", "hertz", "hertz", "hertz");
			AddRow("suzanneTitle", "Mrs Hertz", "Mme Hertz", "Mrs Hertz", "Srta. Hertz", "Pani Hertz", "Sra. Hertz");
			AddRow("suzanneDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("gilles", "gilles", "gilles", "gilles", "gilles", "gilles", "gilles");
			AddRow("gillesFullName", "fumet", "fumet", "fumet", "fumet", "fumet", "fumet");
			AddRow("gillesTitle", "Mr Fumet", "M. Fumet", "Sig. Fumet", "Sr. Fumet", "Pan Fumet", "Sr. Fumet");
			AddRow("gillesDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("simone", "simone", "simone", "simone", "simone", "simone", "simone");
			AddRow("simoneFullName", "torres", "torres", "torres", "torres", "torres", "torres");
			AddRow("simoneDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("taldalor", "taldalor", "taldalor", "taldalor", "taldalor", "taldalor", "taldalor");
			AddRow("taldalorFullName", "hopper", "hopper", "hopper", "hopper", "hopper", "hopper");
			AddRow("taldalorDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("gfranz", "taldalor", "taldalor", "taldalor", "taldalor", "taldalor", "taldalor");
			AddRow("gfranzFullName", "hopper", "hopper", "hopper", "hopper", "hopper", "hopper");
			AddRow("gfranzDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("sissi", "sissi", "sissi", "sissi", "sissi", "sissi", "sissi");
			AddRow("sissiFullName", "delmas", "delmas", "delmas", "delmas", "delmas", "delmas");
			AddRow("sissiTitle", "elisabeth", "elisabeth", "elisabeth", "elisabeth", "elisabeth", "elisabeth");
			AddRow("sissiDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("tamiya", "tamiya", "tamiya", "tamiya", "tamiya", "tamiya", "tamiya");
			AddRow("tamiyaFullName", "diop", "diop", "diop", "diop", "diop", "diop");
			AddRow("tamiyaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("milly", "milly", "milly", "milly", "milly", "milly", "milly");
			AddRow("millyFullName", "solovieff", "solovieff", "solovieff", "solovieff", "solovieff", "solovieff");
			AddRow("millyDESCR", "-", "-", "-", "-", "-", "-");
			// First of two groups that use the IDs "sandra", "sandraFullName" and "sandraDESCR".
			// GetRow takes the first match, so these three rows are the ones returned for those
			// IDs.
			AddRow("sandra", "sandra", "sandra", "sandra", "sandra", "sandra", "sandra");
			AddRow("sandraFullName", "dialo", "dialo", "dialo", "dialo", "dialo", "dialo");
			AddRow("sandraDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("sam", "sam", "sam", "sam", "sam", "sam", "sam");
			AddRow("samFullName", "knight", "knight", "knight", "knight", "knight", "knight");
			AddRow("samTitle", "samantha", "samantha", "samantha", "samantha", "samantha", "samantha");
			AddRow("samDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("thomas", "thomas", "thomas", "thomas", "thomas", "thomas", "thomas");
			AddRow("thomasFullName", "jolivet", "jolivet", "jolivet", "jolivet", "jolivet", "jolivet");
			AddRow("thomasDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("herve", "herb", "hervé", "herb", "herb", "herve", "herve");
			AddRow("herveFullName", "pichon", "pichon", "pichon", "pichon", "pichon", "pichon");
			AddRow("herveDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("nicolas", "nicolas", "nicolas", "nicolas", "nicolás", "nicolas", "nicolas");
			AddRow("nicolasFullName", "poliakoff", "poliakoff", "poliakoff", "poliakoff", "poliakoff", "poliakoff");
			// The es, pl and pt cells here are empty strings, unlike the "-" used in the en, fr
			// and it columns.
			AddRow("nicolasDESCR", "-", "-", "-", "", "", "");
			AddRow("mathias", "mathias", "mathias", "mathias", "mathias", "mathias", "mathias");
			AddRow("mathiasFullName", "burrel", "burrel", "burrel", "burrel", "burrel", "burrel");
			AddRow("mathiasDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("julien", "julien", "julien", "julien", "julien", "julien", "julien");
			AddRow("julienFullName", "xao", "xao", "xao", "xao", "xao", "xao");
			AddRow("julienDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("matthieu", "matthieu", "matthieu", "matthieu", "matthieu", "matthieu", "matthieu");
			AddRow("matthieuFullName", "ducrocq", "ducrocq", "ducrocq", "ducrocq", "ducrocq", "ducrocq");
			AddRow("matthieuDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("noemie", "noemie", "noemie", "noemie", "noemie", "noemie", "noemie");
			AddRow("noemieFullName", "n'Guyen", "n'Guyen", "n'Guyen", "n'Guyen", "n'Guyen", "n'Guyen");
			AddRow("noemieDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("christophe", "christophe", "christophe", "christophe", "christophe", "christophe", "christophe");
			AddRow("christopheFullName", "m'Bala", "m'Bala", "m'Bala", "m'Bala", "m'Bala", "m'Bala");
			AddRow("christopheDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("chris", "chris", "chris", "chris", "chris", "chris", "chris");
			AddRow("chrisFullName", "morales", "moralès", "morales", "morales", "morales", "morales");
			AddRow("chrisDESCR", "-", "-", "-", "", "", "");
			AddRow("hiroki", "hiroki", "hiroki", "hiroki", "hiroki", "hiroki", "hiroki");
			AddRow("hirokiFullName", "ishiyama", "ishiyama", "ishiyama", "ishiyama", "ishiyama", "ishiyama");
			AddRow("hirokiDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("heidi", "heidi", "heidi", "heidi", "heidi", "heidi", "heidi");
			AddRow("heidiFullName", "klinger", "klinger", "klinger", "klinger", "klinger", "klinger");
			AddRow("heidiDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("kiwi", "kiwi", "kiwi", "kiwi", "kiwi", "kiwi", "kiwi");
			AddRow("kiwiFullName", "pepito", "pepito", "pepito", "pepito", "pepito", "pepito");
			AddRow("kiwiDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("bravo", "bravo", "bravo", "bravo", "bravo", "bravo", "bravo");
			AddRow("bravoFullName", "morgana", "morgana", "morgana", "morgana", "morgana", "morgana");
			AddRow("bravoDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("emilie", "emilie", "emilie", "emilie", "emilie", "emilie", "emilie");
			AddRow("emilieFullName", "leDuc", "leDuc", "leDuc", "leDuc", "leDuc", "leDuc");
			AddRow("emilieDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("tania", "tania", "tania", "tania", "tania", "tania", "tania");
			AddRow("taniaFullName", "grandjean", "grandjean", "grandjean", "grandjean", "grandjean", "grandjean");
			AddRow("taniaDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("theo", "theo", "théo", "theo", "theo", "theo", "theo");
			AddRow("theoFullName", "gauthier", "gauthier", "gauthier", "gauthier", "gauthier", "gauthier");
			AddRow("theoDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("claire", "claire", "claire", "claire", "claire", "claire", "claire");
			AddRow("claireFullName", "girard", "girard", "girard", "girard", "girard", "girard");
			AddRow("claireDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("azra", "azra", "azra", "azra", "azra", "azra", "azra");
			AddRow("azraFullName", "ürgüp", "ürgüp", "ürgüp", "ürgüp", "ürgüp", "ürgüp");
			AddRow("azraDESCR", "-", "-", "-", "-", "-", "-");
			AddRow("jeanne", "jeanne", "jeanne", "jeanne", "jeanne", "jeanne", "jeanne");
			AddRow("jeanneFullName", "le Bihan", "le Bihan", "le Bihan", "le Bihan", "le Bihan", "le Bihan");
			AddRow("jeanneDESCR", "-", "-", "-", "-", "-", "-");
			// Repeats IDs already added above. These rows still take list positions and count
			// toward Rows.Count, but GetRow by ID never returns them.
			AddRow("sandra", "sandra", "sandra", "sandra", "sandra", "sandra", "sandra");
			AddRow("sandraFullName", "dialot", "dialot", "dialot", "dialot", "dialot", "dialot");
			AddRow("sandraDESCR", "-", "-", "-", "-", "-", "-");
			// None of the groups from here to the end has a DESCR row. A lookup such as
			// "bastienDESCR" therefore logs an error and returns null.
			AddRow("bastien", "bastien", "bastien", "bastien", "bastien", "bastien", "bastien");
			AddRow("bastienFullName", "roux", "roux", "roux", "roux", "roux", "roux");
			AddRow("mohamed", "mohamed", "mohamed", "mohamed", "mohamed", "mohamed", "mohamed");
			AddRow("mohamedFullName", "kantaoui", "kantaoui", "kantaoui", "kantaoui", "kantaoui", "kantaoui");
			AddRow("anais", "anais", "anais", "anais", "anais", "anais", "anais");
			AddRow("anaisFullName", "fiquet", "fiquet", "fiquet", "fiquet", "fiquet", "fiquet");
			AddRow("patrick", "patrick", "patrick", "patrick", "patrick", "patrick", "patrick");
			AddRow("patrickFullName", "belpois", "belpois", "belpois", "belpois", "belpois", "belpois");
			AddRow("rosa", "rosa", "rosa", "rosa", "rosa", "rosa", "rosa");
			AddRow("rosaFullName", "grosjean", "grosjean", "grosjean", "grosjean", "grosjean", "grosjean");
			// Some language cells hold "-" in place of a name, and AddRow passes that text through
			// like any other value.
			AddRow("homelessguy", "Homeless", "Sans-abri", "-", "Vagabundo", "-", "-");
			AddRow("homelessguyFullName", "-", "-", "-", "-", "-", "-");
			AddRow("anthea", "Anthea", "Anthéa", "Anthea", "Anthea", "Antea", "Anthea");
			AddRow("antheaFullName", "Schaeffer", "Schaeffer", "Schaeffer", "Schaeffer", "Schaeffer", "Schaeffer");
			// Some IDs, such as "hopper", "lisa" and "tidus", have no FullName row. Their values
			// start with a capital letter, unlike most earlier groups, but the lookup key is still
			// the ID in its own exact case.
			AddRow("hopper", "Hopper", "Hopper", "Hopper", "Hopper", "Hopper", "Hopper");
			AddRow("lisa", "Lisa", "Lisa", "Lisa", "Lisa", "Lisa", "Lisa");
			AddRow("mib1", "Mib1", "Mib1", "Mib1", "Mib1", "Mib1", "Mib1");
			AddRow("manInBlack", "Man in black", "Homme en noir", "Uomo in nero", "Hombre de negro", "Facet w czerni", "Homem de negro");
			AddRow("beckett", "Beckett", "Beckett", "Beckett", "Beckett", "Beckett", "Beckett");
			AddRow("beckettFullName", "-", "-", "-", "-", "-", "-");
			AddRow("waldo", "Waldo", "Waldo", "Waldo", "Waldo", "Waldo", "Waldo");
			AddRow("waldoFullName", "Schaeffer", "Schaeffer", "Schaeffer", "Schaeffer", "Schaeffer", "Schaeffer");
			AddRow("alan", "Alan", "Alan", "Alan", "Alan", "Alan", "Alan");
			AddRow("alanFullName", "Beaugrand", "Beaugrand", "Beaugrand", "Beaugrand", "Beaugrand", "Beaugrand");
			AddRow("flynn", "Flynn", "Flynn", "Flynn", "Flynn", "Flynn", "Flynn");
			AddRow("flynnFullName", "Howard", "Howard", "Howard", "Howard", "Howard", "Howard");
			AddRow("philippe", "Philippe", "Philippe", "Philippe", "Philippe", "Philippe", "Philippe");
			AddRow("philippeFullName", "Torres", "Torres", "Torres", "Torres", "Torres", "Torres");
			AddRow("sergei", "Sergeï", "Sergeï", "Sergeï", "Sergeï", "Sergeï", "Sergeï");
			AddRow("sergeiFullName", "Ludanov", "Ludanov", "Ludanov", "Ludanov", "Ludanov", "Ludanov");
			AddRow("ryan", "Ryan", "Ryan", "Ryan", "Ryan", "Ryan", "Ryan");
			AddRow("ryanFullName", "Silverman", "Silverman", "Silverman", "Silverman", "Silverman", "Silverman");
			AddRow("ludwig", "Ludwig", "Ludwig", "Ludwig", "Ludwig", "Ludwig", "Ludwig");
			AddRow("ludwigFullName", "Eriksen", "Eriksen", "Eriksen", "Eriksen", "Eriksen", "Eriksen");
			AddRow("pietro", "Pietro", "Pietro", "Pietro", "Pietro", "Pietro", "Pietro");
			AddRow("pietroFullName", "Leone", "Leone", "Leone", "Leone", "Leone", "Leone");
			AddRow("enrique", "Enrique", "Enrique", "Enrique", "Enrique", "Enrique", "Enrique");
			AddRow("enriqueFullName", "Quispe", "Quispe", "Quispe", "Quispe", "Quispe", "Quispe");
			AddRow("ian", "Ian", "Ian", "Ian", "Ian", "Ian", "Ian");
			AddRow("ianFullName", "Krakowski", "Krakowski", "Krakowski", "Krakowski", "Krakowski", "Krakowski");
			AddRow("walter", "Walter", "Walter", "Walter", "Walter", "Walter", "Walter");
			AddRow("walterFullName", "Cornut", "Cornut", "Cornut", "Cornut", "Cornut", "Cornut");
			AddRow("kaplan", "Kaplan", "Kaplan", "Kaplan", "Kaplan", "Kaplan", "Kaplan");
			AddRow("kaplanFullName", "Özcan", "Özcan", "Özcan", "Özcan", "Özcan", "Özcan");
			AddRow("yves", "Yves", "Yves", "Yves", "Yves", "Yves", "Yves");
			AddRow("yvesFullName", "Müller", "Müller", "Müller", "Müller", "Müller", "Müller");
			AddRow("hans", "Hans", "Hans", "Hans", "Hans", "Hans", "Hans");
			AddRow("hansFullName", "Bujard", "Bujard", "Bujard", "Bujard", "Bujard", "Bujard");
			// Cells may also be empty strings, as in the it, pl and pt columns here. The row is
			// still added, so GetRow finds the ID and returns the row rather than null.
			AddRow("theboy", "The boy", "Le garçon", "", "El chico", "", "");
			AddRow("theboyFullName", "-", "-", "-", "-", "-", "-");
			AddRow("tidus", "Tidus", "Tidus", "Tidus", "Tidus", "Tidus", "Tidus");
			// Only the en column holds text; the other five columns are empty strings.
			AddRow("silhouette", "Silhouette", "", "", "", "", "");
			// Several IDs exist both with a prefix and alone, as "xana_krabe" and "krabe". Each is
			// its own row with separate values: "xana_krabe" has en "krabe", while "krabe" has en
			// "krab".
			AddRow("xana_sphere", "sphere", "sphere", "sphere", "sphere", "sphere", "esfera");
			AddRow("xana_krabe", "krabe", "krabe", "krabe", "krabe", "krabe", "krabe");
			AddRow("xana_swarm", "swarm", "nuée", "sciame", "enjambre", "swarm", "enxame");
			AddRow("xana", "xana", "xana", "xana", "xana", "xana", "xana");
			AddRow("krabe", "krab", "krabe", "krab", "cangrejo", "krab", "caranguejo");
			// Pluriel rows hold a plural form next to the matching singular row. Nothing in this
			// class links the two, so a caller picks the singular or plural row by ID. Some cells
			// repeat the singular; the it column holds "krab" in both rows.
			AddRow("krabePluriel", "krabs", "krabes", "krab", "cangrejos", "kraby", "caranguejos");
			AddRow("block", "blok", "block", "block", "bloque", "blok", "bloco");
			AddRow("blockPluriel", "bloks", "blocks", "block", "bloques", "bloki", "blocos");
			AddRow("kankrelat", "kankrelat", "kankrelat", "kankrelat", "cucaracha", "karaluch", "barata");
			AddRow("kankrelatPluriel", "kankrelats", "kankrelats", "kankrelat", "cucarachas", "karaluchy", "baratas");
			// The 2D-suffixed IDs are separate keys. "kankrelat" and "kankrelat2D" hold identical
			// values in every column, but they are distinct rows at different indices.
			AddRow("kankrelat2D", "kankrelat", "kankrelat", "kankrelat", "cucaracha", "karaluch", "barata");
			AddRow("kankrelat2DPluriel", "kankrelats", "kankrelats", "kankrelat", "cucarachas", "karaluchy", "baratas");
			AddRow("cyberSpider2D", "cyber spider", "araignée cybernétique", "ragno cibernetico", "ciberaraña", "cyber pająk", "ciberaranha");
			AddRow("cyberSpider2DPluriel", "cyber spiders", "araignées cybernétiques", "ragni cibernetici", "ciberarañas", "cyber pająk", "ciberaranhas");
			AddRow("spiderQueen2D", "spider queen", "reine araignée", "ragno regina", "reina araña", "królowa pająków", "aranha rainha");
			AddRow("cyberSaurien2D", "cyber saurien", "cyber saurien", "cybersauro", "cibersaurio", "cyber jaszczur", "cibersauro");
			AddRow("cyberSaurien2DPluriel", "cyber sauriens", "cyber sauriens", "cybersauri", "cibersaurios", "cyber jaszczury", "cibersauros");
			AddRow("gigaSaurien2D", "giga saurien", "giga saurien", "gigasauro", "gigasaurio", "giga jaszczur", "gigasauro");
			AddRow("gigaSaurien2DPluriel", "giga sauriens", "giga sauriens", "gigasauri", "gigasaurios", "giga jaszczury", "gigasauros");
			// The fr value contains an escaped newline (\n), so that string holds two lines of
			// text. The other columns are single-line.
			AddRow("cyberScorpion2D", "cyber scorpion", "scorpion\ncybernétique", "scorpione cybernetico", "ciberescorpión", "cyber skorpion", "ciber escorpião");
			AddRow("cyberScorpion2DPluriel", "cyber scorpions", "scorpions\ncybernétiques", "scorpioni cybernetici", "ciberescorpiones", "cyber skorpiony", "ciber escorpiões");
			AddRow("superScorpion2D", "super scorpion", "super scorpion", "super scorpione", "superescorpión", "super skorpion", "super escorpião");
			AddRow("superScorpion2DPluriel", "super scorpions", "super scorpions", "super scorpioni", "superescorpiones", "super skorpiony", "super escorpiões");
			AddRow("scientist2D", "scientist", "scientifique", "scienziato", "científico", "naukowiec", "cientista");
			AddRow("scientist2DPluriel", "scientists", "scientifiques", "scienziati", "científicos", "naukowcy", "cientistas");
			AddRow("nekrophore2D", "nekrophorus", "nekrophore", "necroforo", "nekróforo", "nekrofor", "nekróforo");
			AddRow("nekrophore2DPluriel", "nekrophorus", "nekrophores", "nekrofori", "nekróforos", "nekrofory", "nekróforo");
			AddRow("superNekrophore2D", "super nekrophorus", "super nekrophore", "super necroforo", "super nekróforo", "super nekrofor", "super nekróforo");
			AddRow("superNekrophore2DPluriel", "super nekrophorus", "super nekrophores", "super nekrofori", "super nekróforos", "super nekrofory", "super nekróforo");
			AddRow("orb2D", "orb", "orbe", "sfera", "orbe", "kula", "orb");
			AddRow("orb2DPluriel", "orbs", "orbes", "sfere", "orbes", "kule", "orbs");
			AddRow("megaOrb2D", "mega orb", "mega orb", "mega sfera", "mega orbe", "mega kula", "mega orb");
			// Columns can differ in wording, not just spelling. Here the es and pt cells use
			// another word than the en, fr, it and pl cells, and each cell is returned as stored.
			AddRow("mech2D", "mech", "mech", "mech", "robot", "mech", "robô");
			AddRow("mech2DPluriel", "mechs", "mechs", "mech", "robots", "mechy", "robôs");
			AddRow("megaMech2D", "megaMech", "mega mech", "mega mech", "mega robot", "megaMech", "mega robô");
			AddRow("frolion", "hornet", "frolion", "hornet", "avispa", "szerszeń", "vespa");
			AddRow("frolionPluriel", "hornets", "frolions", "hornet", "avispas", "szerszenie", "vespas");
			AddRow("tarentule", "tarantula", "tarentule", "tarantula", "tarántula", "tarantula", "tarantula");
			AddRow("tarentulePluriel", "tarantulas", "tarentules", "tarantule", "tarántulas", "tarantule", "tarantulas");
			AddRow("megatank", "megatank", "mégatank", "megatank", "megatanque", "megaczołg", "megatanque");
			AddRow("megatankPluriel", "megatanks", "mégatanks", "megatank", "megatanques", "megaczołgi", "megatanques");
			AddRow("gardien", "guardian", "gardien", "guardiano", "guardián", "strażnik", "guardião");
			AddRow("meduse", "scyphozoa", "méduse", "scyphozoa", "scyphozoa", "scyfozoa", "scyphozoa");
			AddRow("manta", "manta", "manta", "manta", "manta", "manta", "manta");
			AddRow("mantaPluriel", "mantas", "mantas", "mante", "mantas", "manty", "mantas");
			AddRow("manta_noire", "black manta", "manta noire", "manta nera", "manta negra", "czarna manta", "manta negra");
			AddRow("rampant", "creeper", "rampant", "creeper", "gusano", "pełzacz", "creeper");
			AddRow("rampantPluriel", "creepers", "rampants", "creeper", "gusanos", "pełzacze", "creepers");
			AddRow("kolosse", "kolossus", "kolosse", "kolosso", "koloso", "kolos", "kolossus");
			AddRow("kolosseBras", "kolossus arm", "bras du kolosse", "braccio del kolosso", "brazo del koloso", "ramię kolosa", "braço do kolossus");
			AddRow("cytato", "cytato", "cytato", "cytato", "cytato", "kalmar", "cytato");
			AddRow("kongre", "kongre", "kongre", "kongre", "kongrio", "konger", "enguia");
			AddRow("rekin", "shark", "rekin", "shark", "tiburón", "rekin", "tubarão");
			AddRow("polymorphe", "polymorph", "polymorphe", "poliforme", "polimorfo", "polimorf", "polimorfo");
			AddRow("clone_polymorphe", "polymorphic clone", "clone polymorphe", "clone poliforme", "clon polimórfico", "klon polimorficzny", "clone polimórfico");
			AddRow("clone_polymorphePluriel", "polymorphic clones", "clones polymorphe", "cloni poliformi", "clones polimórficos", "klony polimorficzne", "clones polimórficos");
			AddRow("clone", "clone", "clone", "clone", "clon", "klon", "clone");
			// The names inside these phrases are literal text in each cell, not built at runtime
			// from the name rows above. Changing a name row therefore does not change these
			// values.
			AddRow("clone_aelita", "aelita's clone", "clone d'aelita", "clone di aelita", "clon de aelita", "klon aelity", "clone de aelita");
			AddRow("clone_odd", "odd's clone", "clone d'odd", "clone di odd", "clon de odd", "klon odda", "clone de odd");
			AddRow("clone_ulrich", "ulrich's clone", "clone d'ulrich", "clone di ulrich", "clon de ulrich", "klon urlicha", "clone de ulrich");
			AddRow("clone_yumi", "yumi's clone", "clone de yumi", "clone di yumi", "clon de yumi", "klon yumi", "clone de yumi");
			AddRow("clone_william", "william's clone", "clone de william", "clone di william", "clon de william", "klon williama", "clone de william");
			AddRow("oktopus", "oktopus", "oktopus", "", "oktopus", "", "");
			// These cells also embed names as fixed text, and the wording differs from column to
			// column. Each language's phrase must be edited in its own cell.
			AddRow("manta_taldalor", "taldalor's manta", "manta de taldalor", "manta di taldalor hopper", "manta de taldalor hopper", "manta franza", "manta de taldalor hopper");
			AddRow("rampant_taldalor", "taldalor's creeper", "rampant de taldalor", "creeper di taldalor hopper", "gusano de taldalor hopper", "pełzacz franza", "creeper de taldalor hopper");
			// These are the last rows added, so they take the highest indices in both lists. The
			// en values of "lgXana" and "lgXanaPluriel" are identical.
			AddRow("lgXana", "xanafiedLw", "lgXanatifié", "GLXanificato", "GLXanificado", "zxanafikowanyWL", "GLXanificado");
			AddRow("lgXanaPluriel", "xanafiedLw", "lgXanatifiés", "GLXanificati", "GLXanificados", "zxanafikowaniWL", "GLXanificados");
		}

		/// <summary>
		/// Holder class whose only member is the static field backing Instance. That field's
		/// initializer runs as part of this class's type initialization, which the runtime performs
		/// once.
		/// </summary>
		private class NestedDB
		{
			/// <summary>
			/// readonly keeps this reference fixed once it is set. The table's contents can still
			/// change through AddRow, ClearRows, the rowIDs setter or the public lists.
			/// </summary>
			internal static readonly Characters instance = new Characters();
		}
	}
}
