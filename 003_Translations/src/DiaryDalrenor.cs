/*
 * Builds a fixed table of diary and note texts, one row per string key, each row holding six
 * per-language strings given in en, fr, it, es, pl, pt order. The single instance is created by
 * the nested holder class, whose constructor fills two parallel lists through AddRow. GetRow finds
 * a key's position in the ID list and returns the Row at that same position, so both lists must
 * keep the same length and order. ClearRows empties both lists together.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Translations {
    public sealed class DiaryDalrenor: DB {
        /// <summary>
        /// Entry i here belongs to the ID at index i in _rowIDs; adding to or removing from only
        /// one list shifts every later lookup onto the wrong row.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        public List<string> _rowIDs = new List<string>();
        /// <summary>
        /// Private, so the table is only built by NestedDB; rows keep the order they are added
        /// here, which is the order IndexOf searches.
        /// </summary>
        private DiaryDalrenor() {
            AddRow("diaryName","Diary of Dalrenor","Journal de Dalrenor","Diario di Dalrenor","Diario de Dalrenor","Dziennik Dalrenor","Diário de Dalrenor");
            // The escaped quotes keep literal quotation marks around the date in the displayed
            // text.
            AddRow("kdiaryDecember2017_dalrenor_001","\"December 8th, 2017\"","\"8 Décember 2017\"","","\"8 de diciembre de 2017\"","","");
            AddRow("kdiaryDecember2017_dalrenor_002","Met the player after using the scanners.\nPresence of Lyokowarriors in bad shape.\nTalk about LyokoConquerors: Check","Ai rencontré le joueur suite à une utilisation des scanners.\nPrésence de Lyokoguerriers mal en point.\nParler de LyokoConquerors: Check","","Encontré al jugador tras usar los escáneres.\nPresencia de Guerreros de Lyoko en mala forma.\nHablar sobre LyokoConquerors: Hecho","","");
            AddRow("kdiaryDecember2017_dalrenor_003","Need to find more items of the future to show them to the player.","Il faut trouver d'autres objets du futur pour les montrer au joueur.","","Necesito encontrar más elementos del futuro que enseñarle al jugador.","","");
            AddRow("kdiaryDecember2017_dalrenor_004","Note: need to buy more tea.","Note: besoin de racheter du thé.","","Nota: tengo que comprar más té.","","");
            AddRow("kdiaryJune2019_dalrenor_001","\"June 9th, 2019\"","\"9 Juin 2019\"","","\"9 de junio de 2019\"","","");
            AddRow("kdiaryJune2019_dalrenor_002","Had to move one of my shelves of secret chests to the new boiler secret room.\nIt was damn heavy...","Ai effectuer le déménagement de l'une de mes étagères de coffres à secrets dans la chaufferie.\nC'était sacrément lourd...","","He tenido que mover una de mis estanterías de cofres secretos a la nueva sala de calderas secreta.\nPesaba un montón.","","");
            AddRow("kdiaryJune2019_dalrenor_003","Lost the key to the special trunk.\nWell worth the customization...","Dans la précipitation, ai perdu la clef du coffre spécial.\nCa valait bien le coup de le personnaliser...","","He perdido la llave del cofre especial.\nHa valido la pena la personalización...","","");
            AddRow("kdiaryJune2019_dalrenor_004","I should stop drinking so much soda. Not good for the digestion...","Faudrait que j'arrête de boire autant de soda. Pas bon pour la digestion...","","Debería parar de beber tanta soda. No es bueno para la digestión...","","");
            AddRow("kdiaryNovember2020_dalrenor_001","\"November 22nd, 2020\"","\"22 Novembre 2020\"","","\"22 de noviembre de 2020\"","","");
            AddRow("kdiaryNovember2020_dalrenor_002","Spotted a glitch in the plant's boiler room. Established a security perimeter and created a half-copy of the initial model.","Ai repérer un glitch dans la salle de la chaufferie de l'usine. Etablissement d'un périmètre de sécurité et création d'une semie copie du modèle initial.","","He encontrado un glitch en la sala de calderas de la fábrica. He establecido un perímetro de seguridad y creado una semi-copia del modelo inicial.","","");
            AddRow("kdiaryNovember2020_dalrenor_003","Found a prototype of a lever from 2018.\nApparently the creator of the game likes hidden systems.","Ai trouver le prototype d'un levier datant de 2018.\nApparemment le créateur aime bien les systèmes un peu planqués.","","He encontrado un prototipo de una palanca de 2018.\nAparentemente, al creador del juego le gustan los sistemas ocultos.","","");
            AddRow("kdiaryNovember2020_dalrenor_004","Where is the final lever now?","Où se trouve le levier final maintenant ?","","¿Dónde está la palanca final ahora?","","");
            AddRow("kdiaryNovember2020_dalrenor_005","Sidenote: Does not support save system.\nTexture and modeling to be improved...","Note: Ne supporte pas le système de sauvegarde.\nTexture et modélisation à revoir...","","Nota al margen: No soporta sistema de guardado.\nTexturas y modelado por revisar...","","");
            AddRow("kdiaryNovember2020_dalrenor_006","And does collide with the desk 3D mesh...\nIt's primitive...","Et entre en collision avec le modèle 3D du pupitre...\nC'est primitif...","","Y entra en colisión con el modelo 3D del pupitre...\nEs primitivo...","","");
            AddRow("kdiaryNovember2020_dalrenor_007","Anomaly investigation to continue next month.","Poursuite de l'enquête sur les anomalies le mois prochain.","","Investigación de anomalías pendiente para el próximo mes.","","");
            AddRow("kdiaryDecember2022_dalrenor_001","\"December 10th, 2022\"","\"10 Décembre 2022\"","","\"10 de diciembre de 2022\"","","");
            AddRow("kdiaryDecember2022_dalrenor_002","Made good progress on Operation Yellow Sky.\nI've got a lead... But it's risky.","Ai effectué de bons progrès sur l'opération 'Ciel Jaune'.\nJ'ai une piste... Mais c'est risqué.","","He hecho buen progreso en la Operación Cielo Amarillo.\nTengo una pista... Pero es arriesgado.","","");
            AddRow("kdiaryDecember2022_dalrenor_003","I'll try that in the next few days.","Je tenterais ça dans les jours à venir.","","Intentaré eso en los próximos días.","","");
            AddRow("kdiaryDecember2022_noteB_001","Note: Provide an emergency space in case of a fall into the white space.","Note: Prévoir un espace de secours en cas de chute dans l'espace blanc.","","Nota: Proveer un espacio de emergencia en caso de caída al espacio blanco.","","");
            AddRow("noteA","Note: hideaways in places like this are nice.\nTo be repeated.","Note: les planques dans ce genre d'endroits sont agréables.\nA refaire.","","Nota: los escondites de este estilo son bonitos.\nRepetir esto.","","");
            AddRow("findMe","You still haven't destroyed the Replikas ?","Vous n'avez toujours pas détruit les Replikas ?","","¿Aún no has destruído las Replikas?","","");
            AddRow("findMeA","Destroying the replikas is just the beginning.","La destruction des replikas n'est qu'un début.","","Destruir las Replikas es el principio.","","");
            AddRow("findMeB","There must be glitches somewhere...","Il doit bien y avoir des glitchs quelque part...","","Debe haber glitches en alguna parte.","","");
            AddRow("findMeC","Move around!","Deplacez-vous !","","¡Muévete!","","");
        }
        /// <summary>
        /// NestedDB's static field is initialized the first time NestedDB is used, so the table is
        /// built on the first read of Instance rather than when DiaryDalrenor is loaded, and only
        /// once per run.
        /// </summary>
        public static DiaryDalrenor Instance {
            get {
                return NestedDB.instance;
            }
        }
        /// <summary>
        /// Assigning a new list replaces only the IDs and leaves Rows untouched, so the caller must
        /// supply IDs matching the existing rows in count and order.
        /// </summary>
        public List<string> rowIDs {
            get {
                return _rowIDs;
            }
            set {
                _rowIDs = value;
            }
        }
        /// <summary>
        /// Appends the ID and its Row at the end of both lists in the same call, which keeps their
        /// indexes aligned; no check is made for an ID that is already present.
        /// </summary>
        public void AddRow(string ID,string en,string fr,string it,string es,string pl,string pt) {
            rowIDs.Add(ID);
            Rows.Add(new Row(ID,en,fr,it,es,pl,pt));
        }
        /// <summary>
        /// Example: GetRow("noteA") passes the Contains check, IndexOf returns 20 because noteA is
        /// the twenty-first row added, and Rows[20] is returned.
        /// </summary>
        public Row GetRow(string in_RowString) {
            Row TRow =null;
            // Both Contains and IndexOf scan the list from the start, so a lookup costs two linear
            // passes; an unknown or null key logs an error and returns null, which callers must
            // handle.
            if(!rowIDs.Contains(in_RowString)) {
                Debug.LogError("\""+in_RowString+"\" is not a member of the \""+"DiaryDalrenor"+"\" IDs enumeration.");
                return TRow;
            }
            // IndexOf returns the first match, so if an ID were added twice, the earlier row would
            // always be returned.
            TRow =Rows[rowIDs.IndexOf(in_RowString)];
            return TRow;
        }
        /// <summary>
        /// Clears both lists together to keep them aligned; the constructor does not run again, so
        /// afterwards every GetRow call logs an error and returns null until rows are added again.
        /// </summary>
        public void ClearRows() {
            rowIDs.Clear();
            Rows.Clear();
        }
        /// <summary>
        /// Holds the lone instance in a static readonly field, so it is created once and cannot be
        /// reassigned.
        /// </summary>
        private class NestedDB {
            internal static readonly DiaryDalrenor instance =new DiaryDalrenor();
        }
    }
}
