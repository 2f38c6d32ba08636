/*
 * Holds a fixed table of dialogue lines, each kept as a Row with a string ID and six text columns,
 * and hands out one shared instance of it. The private constructor fills the table through AddRow,
 * which puts the ID in one list and the Row in another at the same position. GetRow finds an ID's
 * position in the ID list and uses it to pick the Row, so both lists must keep the same length and
 * order. The instance is created through a nested holder class, and ClearRows empties both lists
 * together.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Translations
{
    public sealed class Ch14 : DB
    {
        /// <summary>
        /// Kept in step with _rowIDs: Rows[i] is the Row whose ID is _rowIDs[i]. Both lists are
        /// public, so any outside edit must touch both in the same way.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        public List<string> _rowIDs = new List<string>();

        /// <summary>
        /// Private, so the only instance is the one the nested holder creates. The field
        /// initializers above run before this body, so both lists exist when AddRow is first
        /// called.
        /// </summary>
        Ch14()
        {
            // Each call's position in this list becomes its index. This first row gets index 0,
            // and "yourDay_aelita_002" further down gets index 10.
            AddRow("whyCrying_question_jeremie", "Something's wrong?", "Ça ne va pas?", "", "¿Te pasa algo?", "", "");
            AddRow("whyCrying_aelita_001", "When I look at the full moon I feel...", "Quand que je regarde la pleine lune je me sens...", "", "Cuando veo la luna llena me siento...", "", "");
            AddRow("whyCrying_aelita_002", "I don't know... kinda sad. ", "Je ne sais pas... déprimée.", "", "No lo sé... Algo triste.", "", "");
            AddRow("whyCrying_aelita_003", "Why do I feel like that?\nThat doesn't make any sense.", "Pourquoi je me sens comme ça ?\nÇa n'a aucun sens.", "", "¿Por qué me siento así?\nNo tiene sentido.", "", "");
            AddRow("whyCrying_jeremie_001", "Well...\nPeople have irrational fears.", "Oh tu sais...\nLes gens ont des peurs irrationnelles.", "", "Bueno...\nLa gente tiene miedos irracionales.", "", "");
            AddRow("whyCrying_aelita_004", "Like fear of the dark or the void?", "Comme la peur du noir ou du vide?", "", "¿Cómo el miedo a la oscuridad o al vacío?", "", "");
            AddRow("whyCrying_jeremie_002", "Exactly...\nSo why not having irrational sadness?", "C'est ça...\nDonc pourquoi pas avoir une tristesse irrationnelle?", "", "Exactamente...\nEntonces, ¿por qué no tener tristeza irracional?", "", "");
            AddRow("whyCrying_aelita_005", "Maybe... But still, that's weird...\nEmotions are weird.", "Pourquoi pas... Reste que c'est bien étrange...\nLes émotions.", "", "Puede... Pero igualmente, es raro...\nLas emociones son raras.", "", "");
            AddRow("yourDay_question_jeremie", "How was your day?", "Comment était ta journée?", "", "¿Qué tal el día?", "", "");
            AddRow("yourDay_aelita_001", "Hm...Let's see...", "Hm...Laisse moi y réfléchir...", "", "Hm... Déjame pensar...", "", "");
            AddRow("yourDay_aelita_002", "Odd tried to bargain five croissant this morning at Rosa.\nYou should have seen that!", "Odd à essayer de négocier cinq croissant à Rosa.\nT'aurais du voir ça!", "", "Odd le ha intentado regatear cinco croasanes a Rosa en el desayuno.\n¡Tenías que haberlo visto!", "", "");
            AddRow("yourDay_aelita_003", "And Sissi tried to steal my towel this morning.\nBut Claire stopped her. That was nice.", "Et Sissi à essayer de me voler ma serviette de bain.\nMais Claire l'en a empêcher. C'était sympa.", "", "Y esta mañana, Sissi ha intentado robarme la toalla también.\nPero Claire la paró a tiempo. Eso estuvo bien.", "", "");
            AddRow("yourDay_aelita_004", "Nothing out of the ordinary really.", "Rien qui ne sorte vraiment de l'ordinaire.", "", "Nada fuera de lo normal, en realidad.", "", "");
            AddRow("whyBringMe_question_jeremie", "[QUEST]Why did you bring me here exactly ?", "[QUEST]Pourquoi tu m'as fait venir ici?", "", "[QUEST]¿Porqué me has traído aquí, exactamente?", "", "");
            AddRow("whyBringMe_aelita_001", "Don't be impatient, you’ll understand very soon.", "Ne sois pas impatient, tu vas bientôt comprendre.", "", "No seas impaciente, lo entenderás muy pronto.", "", "");
            AddRow("whyBringMe_aelita_002", "Follow me. We need to climb on the roof.", "Suis moi. Il faut qu'on grimpe sur le toit.", "", "Sígueme. Tenemos que subir al tejado.", "", "");
            AddRow("fireworks_aelita_060_tower", "That’s the Eiffel tower over there right ?\nI didn’t noticed it last time!...", "C’est pas la tour Eiffel là-bas ?\nJe ne l’avais pas remarquée la dernière fois!...", "-", "¿No es eso de allí la Torre Eiffel?\n¡La última vez ni la había visto!...", "-", "-");
            AddRow("fireworks_aelita_060_tower2", "The view must be amazing from up there…", "La vue doit être incroyable de là-haut.", "", "La vista debe de ser increíble desde allí arriba...", "", "");
            AddRow("fireworks_jeremie_055_fireworks", "Fireworks ?... Of course! It's July 14th!\nI completely forgot what day it was.", "Des feux d'artifices bien sûr! On est le 14 juillet.\nJ'avais complètement oublié quel jour on était.", "-", "¿Fuegos artificiales?... ¡Claro! ¡Es 14 de julio! Había olvidado por completo que día era.", "-", "-");
            // These three IDs were already added above, at indices 16 to 18. IndexOf in GetRow
            // returns the first match, so the copies at 19 to 21 sit in Rows but are never
            // returned by a lookup.
            AddRow("fireworks_aelita_060_tower", "That’s the Eiffel tower over there right ?\nI didn’t noticed it last time!...", "C’est pas la tour Eiffel là-bas ?\nJe ne l’avais pas remarquée la dernière fois!...", "-", "¿No es eso de allí la Torre Eiffel?\n¡La última vez ni la había visto!...", "-", "-");
            AddRow("fireworks_aelita_060_tower2", "The view must be amazing from up there…", "La vue doit être incroyable de là-haut.", "", "La vista debe de ser increíble desde allí arriba...", "", "");
            AddRow("fireworks_jeremie_055_fireworks", "Fireworks ?... Of course! It's July 14th!\nI completely forgot what day it was.", "Des feux d'artifices bien sûr! On est le 14 juillet.\nJ'avais complètement oublié quel jour on était.", "-", "¿Fuegos artificiales?... ¡Claro! ¡Es 14 de julio! Había olvidado por completo que día era.", "-", "-");
            AddRow("fireworks_jeremie_056_goodold", "Yeah... I leave that one to the tourists.\nI prefer our good old factory...", "Je la laisse aux touristes.\nJe préfère notre bonne vieille usine.", "-", "Si... Pero se la dejo a los turistas.\nYo prefiero nuestra vieja fábrica...", "-", "-");
            AddRow("fireworks_jeremie_056_goodold2", "...I’ve got so many memories here.\nThis place changed my life for ever.", "...J’y ai tellement de souvenirs…\nElle a changé ma vie pour toujours.", "", "...Tengo tantos recuerdos aquí.\nEste lugar me ha cambiado la vida para siempre.", "", "");
            AddRow("fireworks_jeremie_057_imeanwho", "I mean...well not really the factory…\nBut you know more what I found inside, ", "Enfin je veux dire… pas vraiment l’usine…\nMais plutôt ce que j’ai trouvé à l’intérieur, ", "-", "Me refiero... bueno, no exactamente la fábrica...\nSino, ya sabes, más bien lo que encontré dentro,", "-", "-");
            AddRow("fireworks_jeremie_057_imeanwho2", "I mean.. who I - discovered there,\nyou know I mean like...", "je veux dire… qui j’ai trouvé là...devant moi…\ntu vois je veux dire comme…", "", "Quiero decir... a quien descubrí allí,\nya sabes, me refiero a...", "", "");
            AddRow("fireworks_jeremie_057_imeanwho3", "you see, I think that you really -", "enfin, je pense que c’est toi qui a vraiment -", "-", "verás, creo que tú realmente -", "-", "-");
            AddRow("wanderingTeacher_suzanne_001", "Hello, I wish to tell you a story", "Bonjour, je souhaite te raconter une histoire", "", "", "", "");
            AddRow("wanderingTeacher_suzanne_002", "Jim! Answer me.", "Jim! Réponds moi enfin!", "", "", "", "");
            AddRow("wanderingTeacher_jeremie_001", "This is my line", "C'est ma ligne", "", "", "", "");
            AddRow("wanderingTeacher_suzanne_003", "Oh I didn't knew that", "Oh je ne savais pas", "", "", "", "");
            AddRow("nevermind_jeremie_001", "...", "...", "", "", "", "");
        }

        /// <summary>
        /// The setter replaces only the ID list and leaves Rows alone. A new list must match Rows
        /// entry for entry, or GetRow picks the wrong Row or indexes past the end of Rows.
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
        /// The static readonly field is set only once, when this holder class is initialized, at or
        /// before the first read through Instance. The runtime's type initialization makes that
        /// single creation hold even when several threads call at once.
        /// </summary>
        private class NestedDB
        { internal static readonly Ch14 instance = new Ch14(); }

        public static Ch14 Instance { get { return NestedDB.instance; } }

        /// <summary>
        /// The seven strings are handed to Row in the order given. Repeated IDs are not rejected,
        /// so a repeat adds a second entry under the same ID.
        /// </summary>
        public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
        {
            // The ID is appended before the Row, and nothing between the two appends can fail for
            // these lists, so both grow by exactly one on each call.
            rowIDs.Add(ID);
            Rows.Add(new Row(ID, en, fr, it, es, pl, pt));
        }

        /// <summary>
        /// Clears both lists so they stay aligned. Afterwards every lookup misses until rows are
        /// added again.
        /// </summary>
        public void ClearRows()
        {
            rowIDs.Clear();
            Rows.Clear();
        }

        /// <summary>
        /// Returns null, not an exception, for an ID that is not present, so callers have to check
        /// the result.
        /// </summary>
        public Row GetRow(string in_RowString)
        {
            Row theRow = null;
            // The check also covers a null ID, which leaves the quoted name empty in the logged
            // message. Contains and then IndexOf each scan the ID list from the start, so a
            // lookup's cost grows with the table size.
            if (!rowIDs.Contains(in_RowString)) { Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch14\" IDs enumeration."); return theRow; }
            // IndexOf gives the position of the first matching ID. For example,
            // "yourDay_aelita_002" gives 10 and returns Rows[10].
            theRow = Rows[rowIDs.IndexOf(in_RowString)];
            return theRow;
        }
    }
}
