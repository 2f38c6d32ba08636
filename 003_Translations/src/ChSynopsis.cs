/*
 * Holds a fixed table of chapter synopses, each row keyed by a string ID and carrying one text per
 * language column, and serves it through a single shared instance. The private constructor fills
 * the table by calling AddRow once per entry, and callers reach it only through Instance. Lookups
 * go through GetRow, which finds an ID's position in rowIDs and returns the Row at the same
 * position in Rows. The two lists are parallel, so anything that adds or removes from one must do
 * the same to the other.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    /// <summary>
    /// Sealed, and its only constructor is private, so Instance is the single way to obtain a
    /// ChSynopsis.
    /// </summary>
    public sealed class ChSynopsis : DB
    {
        /// <summary>
        /// Runs once, when the nested holder's static field is initialised, so these rows load a
        /// single time per app domain.
        /// </summary>
        ChSynopsis() {
            // Arguments follow AddRow's order: ID, then English, French, Italian, Spanish, Polish
            // and Portuguese text.
            AddRow("ch_00", "2010. In an abandonned factory, a group of young adults and a professor fail to continue a fight started years before.", "2010. Dans une usine désaffectée, un groupe de jeunes adultes et un professeur échouent à continuer un combat commencé des années auparavant.", "2010. All'interno di una fabbrica abbandonata, un gruppo di giovani adulti e un professore non riescono più a portare avanti una lotta iniziata anni prima.", "2010. En una fábrica abandonada, un grupo de jóvenes adultos y un profesor fallan al continuar la pelea que empezaron años atrás.", "2010. W opuszczonej fabryce, grupa młodych dorosłych wraz z profesorem ponoszą porażkę w rozpoczętej lata temu walce.", "2010. Numa fábrica abandonada, um grupo de jovens adultos e um professor não conseguem continuar uma luta iniciada anos antes.");
            AddRow("ch_01", "2003. A schooler discovers a supercomputer and its virtual guardian. However, there is an air of déjà vu about these events.", "2003. Un collégien découvre un superordinateur et sa gardienne virtuelle. Cependant, un air de déjà vu s'invite à ces évènements.", "2003. Uno studente scopre un supercomputer la sua guardiana virtuale. Tuttavia, c'è una sensazione di déjà vu che avvolge questi eventi.", "2003. Un estudiante descubre un superordenador y su guardián virtual. Sin embargo, hay una sensación de déjà vu en estos eventos.", "2003. Uczeń odkrywa superkomputer oraz jego wirtualnego strażnika. Wydarzenia te zdają się\u00A0być dziwnie znajome.", "2003. Um estudante descobre um supercomputador e o seu guardião virtual. No entanto, há uma sensação de déjà vu sobre estes eventos.");
            AddRow("ch_02", "Discovering friends he forgot, Jeremy starts to fight Xana, an evil AI who tries to eliminate them.", "Découvrant des amis dont il ne se souvenait pas, Jérémie commence à combattre Xana, une IA qui tente de les éliminer.", "Riscoprendo gli amici che aveva dimenticato, Jeremy inizia a combattere contro Xana, un'IA malvagia che intende far fuori tutti loro.", "Descubriendo a los amigos que olvidó, Jeremy empieza a luchar contra X.A.N.A., una IA malvada que intenta eliminarlos.", "Odkrywając zapomnianych przyjaciół, Jeremy rozpoczyna walkę\u00A0z Xaną, złą SI, która próbuje ich wyeliminować.", "Descobrindo amigos que esqueceu, Jeremy começa a lutar contra Xana, uma IA maléfica que tenta eliminá-los.");
            AddRow("ch_03", "A year after the discovery of the supercomputer, Jeremy is still leading the fight to save Aelita from Xana's grasp.", "Un an après la découverte du Supercalculateur, Jérémie mène toujours le combat pour sauver Aelita de l'emprise de Xana.", "Un anno dopo la scoperta del supercomputer, Jeremy sta ancora combattendo per salvare Aelita dalle grinfie di Xana.", "Un año tras el descubrimiento del superordenador, Jeremy aún encabeza la lucha para salvar a Aelita de las garras de X.A.N.A.", "Po roku od odkrycia superkomputera, Jeremy dalej toczy walkę, aby uratować Aelitę\u00A0ze szponów Xany.", "Um ano após a descoberta do supercomputador, Jeremy continua a liderar a luta para salvar a Aelita das garras de Xana.");
            AddRow("ch_04", "Worried about his sleepwalking, Jeremy tries to find clues in the forest. But the weather and an unwanted guest thwart his plans.", "Préoccupé par son somnambulisme, Jérémie tente de trouver des indices dans la forêt. Mais la météo et une invitée non désirée contrarient ses plans.", "Preoccupato dal suo sonnambulismo, Jeremy cerca di trovare indizi nel bosco. Ma il meteo e un ospite inatteso stravolgono i suoi piani.", "Preocupado por su sonambulismo, Jeremy intenta encontrar pistas en el bosque. Pero el tiempo y un invitado inesperado chafan sus planes.", "Zmartwiony swoim lunatykowaniem, Jeremy próbuje znaleźć\u00A0jakieś\u00A0wskazówki w lesie. Jednak przeszkadzają mu w tym pogoda oraz pewien nieproszony gość.", "Preocupado com o seu sonambulismo, Jeremy tenta encontrar pistas na floresta. Mas o tempo e um convidado indesejado contrariam os seus planos.");
            // Empty strings are stored as given. Nothing in this class falls back to another
            // language when a column is empty.
            AddRow("ch_05", "", "Xana s'acharne contre les Lyokoguerriers, qui se fatiguent du combat contre Xana.", "", "", "", "");
            AddRow("ch_06", "", "Un rêve étrange assaille Jérémie. Et si les choses avaient été différentes ?", "", "", "", "");
            AddRow("ch_07", "", "Certain de réussir la materialisation d'Aelita, Jérémie commet une erreur qui pourrait lui coûter la vie.", "", "", "", "");
            AddRow("ch_08", "", "Obnubilé par sa quête de materialisation. Jérémie est pris au piège de Xana.", "", "", "", "");
            AddRow("ch_09", "", "A l'aide de deux alliés inoppinés, Aelita est enfin materialisée sur terre!\nMais pour combien de temps?...\n", "", "", "", "");
            AddRow("ch_10", "", "Tandis que Aelita s'installe sur Terre, une maison familière refait surface.", "", "", "", "");
            AddRow("ch_11", "", "Jérémie est la cible de Xana, mais l'intrus dans son esprit semble prêt à le protéger.", "", "", "", "");
            AddRow("ch_12", "", "", "", "", "", "");
            AddRow("ch_13", "", "Le casque neuronal est la clef, et les expérimentations vont bon train...", "", "", "", "");
            AddRow("ch_14", "", "Xana abat sa carte la plus impressionante en déclenchant un hiver nucléaire.", "", "", "", "");
            AddRow("ch_15", "", "", "", "", "", "");
            AddRow("ch_16", "", "", "", "", "", "");
            AddRow("ch_17", "", "", "", "", "", "");
            AddRow("ch_18", "", "", "", "", "", "");
            AddRow("ch_19", "", "", "", "", "", "");
            AddRow("ch_20", "", "", "", "", "", "");
            AddRow("ch_21", "", "", "", "", "", "");
            AddRow("ch_22", "", "", "", "", "", "");
            AddRow("ch_23", "", "", "", "", "", "");
            AddRow("ch_24", "", "", "", "", "", "");
            AddRow("ch_25", "", "", "", "", "", "");
            AddRow("ch_26", "", "", "", "", "", "");
            AddRow("ch_27", "", "", "", "", "", "");
            AddRow("ch_28", "", "", "", "", "", "");
            AddRow("ch_29", "", "", "", "", "", "");
            AddRow("ch_30", "", "", "", "", "", "");
            AddRow("ch_31", "", "", "", "", "", "");
            AddRow("ch_32", "", "", "", "", "", "");
            AddRow("ch_33", "", "", "", "", "", "");
            AddRow("ch_34", "", "", "", "", "", "");
            AddRow("ch_35", "", "", "", "", "", "");

            // IDs are matched as whole strings, so the jump from ch_35 to ch_60 leaves no
            // placeholder rows between them.
            AddRow("ch_60", "1975. In Geneva, a team of scientists meet to seal their participation in a secret extra-governmental project. Code name: Carthage.", "1975. A Genève, une équipe de scientifiques se rencontre pour sceller leur participation à un projet extra-gouvernemental secret. Nom de code: Carthage.", "", "", "", "");
            AddRow("ch_61", "1978. Waldo is a brilliant scientist affected to Project Carthage. But the departure of his chief affects his plans.", "1978. Waldo est un brillant scientifique affecté au projet Carthage. Mais le départ de son chef affecte ses plans.", "", "", "", "");
            AddRow("ch_62", "-", "-", "", "", "", "");
            // ch_61 and ch_62 are added a second time here. IndexOf in GetRow finds the first
            // occurrence, so the lookup returns the earlier rows for these IDs, and these later
            // copies only show up when iterating Rows directly.
            AddRow("ch_61", "-", "-", "", "", "", "");
            AddRow("ch_62", "-", "-", "", "", "", "");
            AddRow("ch_63", "-", "-", "", "", "", "");

        }

        /// <summary>
        /// Returns the first Row whose ID equals in_RowString. Matching is ordinal and
        /// case-sensitive; for example "CH_01" does not match "ch_01".
        /// </summary>
        public Row GetRow (string in_RowString)
        {
            Row row = null;
            // An unknown ID, or null (none of the added IDs is null), logs a Unity error and
            // returns null. Callers must handle a null result.
            if(!rowIDs.Contains(in_RowString))
            {
                Debug.LogError("\"" + in_RowString +  "\" is not a member of the " + "\"ChSynopsis\"" + " IDs enumeration.");
                return row;
            }
            // Contains and IndexOf each scan the list, so a lookup costs two linear passes. The
            // index is valid for Rows only while both lists have been changed in step.
            row = Rows[rowIDs.IndexOf(in_RowString)];
            return row;
        }
        
        /// <summary>
        /// Empties both lists together, which keeps the index pairing intact. Because the instance
        /// is shared, every later GetRow logs an error until rows are added again.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();

        }
        
        /// <summary>
        /// Appends to both lists in the same call, so the new row's index in Rows equals its ID's
        /// index in rowIDs. IDs are not checked for duplicates or null.
        /// </summary>
        public void AddRow(string ID,string en,string fr,string it,string es,string pl,string pt)
        {
            // The ID is added before the Row. If the Row constructor throws, rowIDs ends up one
            // entry longer than Rows.
            rowIDs.Add(ID);
            Rows.Add(new Row(ID,en,fr,it,es,pl,pt));

        }

        /// <summary>
        /// Every caller receives the same object, so changes made through ClearRows, AddRow or the
        /// public lists are visible everywhere.
        /// </summary>
        public static ChSynopsis Instance
        {
            get { return NestedDB.instance;}
        }

        /// <summary>
        /// The holder class keeps construction in a static readonly field initialiser. The runtime
        /// runs that initialiser once, and it is thread-safe.
        /// </summary>
        class NestedDB {  internal static readonly ChSynopsis instance = new ChSynopsis();}
        
        /// <summary>
        /// Public and settable from outside. Editing Rows without making the same change to rowIDs
        /// shifts positions and makes GetRow return the wrong rows.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        public List<string> _rowIDs = new List<string>();
        /// <summary>
        /// The setter replaces the ID list without touching Rows. Any list assigned here must list
        /// IDs in the same order as the existing Rows.
        /// </summary>
        public List<string> rowIDs
        {
            get { return _rowIDs; }
            set { _rowIDs = value; }
        }
    }
}
