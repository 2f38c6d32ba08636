/*
 * Holds one chapter's dialogue lines as a single shared table of rows. Each row is keyed by a
 * string ID and carries texts passed in the order English, French, Italian, Spanish, Polish,
 * Portuguese. The private constructor fills the table through AddRow once, when the nested holder
 * class first creates the instance that Instance returns. Rows and rowIDs are parallel lists:
 * AddRow appends to both, ClearRows empties both, and GetRow finds an ID's position in rowIDs and
 * reads the row at that same position in Rows.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Translations {
    
    public sealed class Ch16 : DB {
    
        /// <summary>
        /// Parallel to rowIDs: the row at index i belongs to the ID at index i, and GetRow depends
        /// on that alignment.
        /// </summary>
        public List<Row> Rows = new List<Row>();
        /// <summary>
        /// Returns the one instance created by NestedDB, so every caller gets the same object and
        /// sees any change made through AddRow or ClearRows.
        /// </summary>
        public static Ch16 Instance{ get{ return NestedDB.instance;}}
        public List<string> _rowIDs = new List<string>();

        public System.Collections.Generic.List<string> rowIDs {
            get {
                return _rowIDs;
            }
            // Replaces only the ID list and leaves Rows as it is, so GetRow gives matching results
            // only if the new list holds the same IDs in the same order as Rows.
            set {
                _rowIDs = value;
            }
        }

        /// <summary>
        /// Looks up a row by ID with two linear scans of rowIDs. For example,
        /// "aboutTraining_jim_002" is the fourth ID added, so IndexOf gives 3 and Rows[3] is
        /// returned. If an ID was added twice, the first match wins.
        /// </summary>
        public Row GetRow(string in_RowString)
                {              Row row = null;
                    if(! rowIDs.Contains(in_RowString))
                    {

                        // An unknown ID is logged through Unity's console and yields null, so
                        // callers must check the result before using it.
                        Debug.LogError("\"" + in_RowString + "\" is not a member of the \"Ch16\" IDs enumeration.");
                        return row;
                    }
                    row = Rows[rowIDs.IndexOf (in_RowString)];

                    return row;
                }

        /// <summary>
        /// Private, so the only instance is the one NestedDB builds; the order of the AddRow calls
        /// here sets each row's index.
        /// </summary>
        private Ch16()
                {
                    // Only English and French are filled; the remaining four language slots get
                    // empty strings.
                    AddRow("aboutTraining_jim_001", "So Belpois. I hope you got to train during these holidays.", 
                        "Alors Belpois. J’espère que tu t’est entraîné pendant les vacances!", "", "", "", "");
                    AddRow("aboutTraining_jeremie_001", "All the time M’Sieur! Lots of elementary physics", 
                        "Tout le temps M’sieur! Beaucoup de physique élémentaire", "", "", "", "");
                    AddRow("aboutTraining_jeremie_002", "Algebra bodybuilding, trigonometric pumps, plank stretching.", 
                        "Musculation de l’algèbre, pompes trigonométriques, étirements de Plank.", "", "", "", "");
                    AddRow("aboutTraining_jim_002", "Uh ... Yes, that's good too.", 
                        "Heu...oui, c’est bien aussi.", "", "", "", "");
                    AddRow("aboutTraining_jim_003", "Ah Suzanne! Are we going back to an evening soon?\nThe Table de la Salle des Profs has still not recovered!", 
                        "Ah Suzanne! On se refait une soirée bientôt?\nLa table de la salle des profs ne s'en est toujours pas remise!", "", "", "", "");
                    AddRow("aboutTraining_suzanne_001", "Jim! Not in front of a student!", 
                        "Jim! Pas devant un élève!", "", "", "", "");
                    AddRow("aboutTraining_suzanne_002", "Jeremiah .. I expect impressive results like last year.", 
                        "Jérémie.. Je m’attends à des résultats impressionants comme l’année dernière.", "", "", "", "");
                    AddRow("aboutTraining_jeremie_003", "Without worries. I have already revealed all my training in detail to Mr. Moralès.", 
                        "Sans soucis m’dame. J’ai déjà dévoilé tout mon entrainement en détail à Monsieur Moralès.", "", "", "", "");
                    AddRow("aboutTraining_suzanne_003", "Ah? And is there something?", 
                        "Ah? Et il y a compris quelque chose?", "", "", "", "");
                    AddRow("aboutTraining_jim_004", "Suzanne! Not in front of a student!", 
                        "Suzanne! Pas devant un élève!", "", "", "", "");
                    AddRow("aboutTraining_suzanne_004", "Ah! Talking about that...", 
                        "Ah! En parlant de ça...", "", "", "", "");
                    AddRow("aboutTraining_suzanne_005", "Mr. Stern. I hope you have put your vacation to put your notes to put your notes.", 
                        "Monsieur Stern. J’espère que vous avez mis à contribution vos vacances pour remonter vos notes.", "", "", "", "");
                    AddRow("betweenJandS_ulrich_001", "Uh ... yes, yes, I did that! But there I especially train ... training!", 
                        "Heu...oui, oui, j’ai fait que ça! Mais là je m'entraine surtout...entrainement!", "", "", "", "");
                    AddRow("betweenJandS_jim_001", "Ah, because you too do the stretching of trigonopetry?", 
                        "Ah, parce que toi aussi tu fait les étirements de trigonopétrie ?", "", "", "", "");
                    AddRow("betweenJandS_ulrich_002", "Bah not eight sir, just football.", 
                        "Bah non heu monsieur, juste du foot.", "", "", "", "");
                    AddRow("betweenJandS_jim_002", "Ah! Ah well! Alright!", 
                        "Ah! Ah bien! Très bien!", "", "", "", "");
                    AddRow("betweenJandS_jim_003", "By the way, always good to continue the training of Penchak Silat with Yumi this year?", 
                        "Au fait, toujours bon pour continuer l’entrainement de Penchak Silat avec Yumi cette année ?", "", "", "", "");
                    AddRow("betweenJandS_ulrich_003", "Ah yeah, with pleasure.", 
                        "Ah ouais, avec plaisir.", "", "", "", "");

                
                }
        
        /// <summary>
        /// This function clears all the items
        /// in the enumeration.
        /// </summary>
        public void ClearRows()
                {
                    // Both lists are cleared together to keep them aligned; afterwards GetRow logs
                    // an error for every ID until rows are added again.
                    rowIDs.Clear();
                    Rows.Clear();
                }

            /// <summary>
            /// Appends without checking for an existing ID, so a repeated ID adds a second row that
            /// GetRow never reaches.
            /// </summary>
            public void AddRow(string ID, string en, string fr, string it, string es, string pl, string pt)
            {
                    rowIDs.Add(ID);
                    Rows.Add(new Row (ID, en, fr, it, es, pl, pt));
            }

        private class NestedDB {
            /// <summary>
            /// Created when NestedDB is first touched, which happens when Instance is first read;
            /// the runtime runs this static initializer once.
            /// </summary>
            internal static readonly Ch16 instance = new Ch16();
        }
    }
    
}
