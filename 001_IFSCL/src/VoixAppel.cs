/*
 * Defines a fixed set of caller voices as static instances, each of which adds itself to a shared
 * list when constructed and names up to two counterpart voices by string. completeInitialisation
 * turns those names into object links in contreVoix. It also adds links by grade, plus one extra
 * link for hiroki. IsCounterVoice then answers whether one voice is in another's resolved list.
 * Names are resolved in a separate pass because a voice can name one declared after it, so that
 * pass must run after the statics exist and before any IsCounterVoice call.
 */
using Cinemachine;
using System;
using System.Collections.Generic;
using System.Runtime;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class VoixAppel
    {
        // public

        public uint grade;
        public uint id;
        public bool uniqueCostume;

        public string nom = "";
        public string nomSecondaire = "";
        public string contreVoixWaitToAdd = "";
        public string raisonBlocage = "";
        public string contreVoixWaitToAdd2 = "";
        public List<VoixAppel> contreVoix = new List<VoixAppel>();

        /// <summary>
        /// Declared above the voice instances because static initializers run in textual order, and
        /// each constructor adds to this list.
        /// </summary>
        public static List<VoixAppel> liste = new List<VoixAppel>();


        /// <summary>
        /// Arguments in order are grade, unique costume, name, first and second counterpart names,
        /// block-reason key and secondary name.
        /// </summary>
        public static VoixAppel stern = new VoixAppel(0, true, "stern", "delmas", "", "partVacances", "schtern"); 
        public static VoixAppel dellarobbia = new VoixAppel(0, true, "dellarobbia", "delmas", "", "partVacances", "dellarrobbia");
        public static VoixAppel dunbar = new VoixAppel(0, true, "dunbar", "delmas", "", "partVacances", "dinbar");
        public static VoixAppel ishiyama = new VoixAppel(0, false, "ishiyama", "delmas", "", "corveesmaison", "ishiama");
        public static VoixAppel johnny = new VoixAppel(1, true, "johnny", "hiroki", "", "potdecolle", "johny");
        public static VoixAppel hiroki = new VoixAppel(1, false, "hiroki", "johnny", "milly", "chantage", "iroki");
        public static VoixAppel milly = new VoixAppel(1, false, "milly", "tamiya", "", "potdecolle", "mily"); 
        public static VoixAppel tamiya = new VoixAppel(1, false, "tamiya", "milly", "", "potdecolle", "tamia"); 
        public static VoixAppel nicolas = new VoixAppel(1, false, "nicolas", "sissidelmas", "herve", "potdecolle", "nico");
        public static VoixAppel herve = new VoixAppel(1, false, "herve", "sissidelmas", "nicolas", "potdecolle", "herb");
        public static VoixAppel jimmorales = new VoixAppel(2, false, "jimmorales", "hertz", "delmas", "heuredecolle", "jim");
        public static VoixAppel hertz = new VoixAppel(2, false, "hertz", "jimmorales", "delmas", "sortiescolaire", "suzanne");         
        public static VoixAppel sissidelmas = new VoixAppel(1, false, "sissidelmas", "delmas", "", "potdecolle", "sissi");
        public static VoixAppel delmas = new VoixAppel(3, false, "delmas", "sissidelmas", "", "convocation", "jeanpierredelmas");


        /// <summary>
        /// Each voice's list is cleared when its turn comes, so a grade 3 voice must sit after
        /// every grade 2 and grade 0 voice in liste; otherwise a later Clear erases the links it
        /// added. Here delmas is last, so its links survive.
        /// </summary>
        public static void completeInitialisation()
        {
            VoixAppel testPrisonnier;
            VoixAppel testPrisonnier2;


            for (int i = 0; i < liste.Count; i++)
            {
                liste[i].contreVoix.Clear();

                if (liste[i].contreVoixWaitToAdd != "")
                {
                    testPrisonnier = getByName(liste[i].contreVoixWaitToAdd);
                    liste[i].contreVoix.Add(testPrisonnier);
                }
                if (liste[i].contreVoixWaitToAdd2 != "" )
                {
                    testPrisonnier2 = getByName(liste[i].contreVoixWaitToAdd2);
                    liste[i].contreVoix.Add(testPrisonnier2);
                }

                // Grade 3 links are one-way to grade 2 and two-way with grade 0. For delmas,
                // jimmorales and hertz gain delmas, while delmas and stern, dellarobbia, dunbar
                // and ishiyama gain each other. jimmorales already names delmas, so delmas appears
                // twice in its list; IsCounterVoice only needs one match.
                if (liste[i].grade == 3)
                {
                    for (int i2 = 0; i2 < liste.Count; i2++)
                    {
                        if (liste[i2].grade == 2)
                        {
                            liste[i2].contreVoix.Add(liste[i]);
                        }
                    }
                    for (int i2 = 0; i2 < liste.Count; i2++)
                    {
                        if (liste[i2].grade == 0)
                        {
                            liste[i2].contreVoix.Add(liste[i]);
                            liste[i].contreVoix.Add(liste[i2]);
                        }
                    }
                }

                // Gives hiroki a third counterpart beyond its two string slots.
                if (liste[i] == hiroki)
                {
                    liste[i].contreVoix.Add(ishiyama);
                }
            }
        }


        /// <summary>
        /// Only stores the names; resolving them waits for completeInitialisation, since a named
        /// voice may not be constructed yet.
        /// </summary>
        public VoixAppel(uint GRADE = 0, bool UC = false, string NOM = "", string contreVoixNew = "", string contreVoixNew2 = "", string _raisonBlocage = "", string NOM_secondaire = "")
        {
            nom = NOM;
            nomSecondaire = NOM_secondaire;
            uniqueCostume = UC;
            grade = GRADE;
            contreVoixWaitToAdd = contreVoixNew;
            contreVoixWaitToAdd2 = contreVoixNew2;
            raisonBlocage = _raisonBlocage;

            if (!liste.Contains(this)) //Si pas déjà dans la liste, l'ajouter
                liste.Add(this);
        }

        public string GetTranslatedRaisonBlocage()
        {
            // Builds the lookup key by prefix, so "partVacances" becomes
            // "phoneBlock_partVacances".
            return MSG.GetWord("phoneBlock_" + raisonBlocage);
        }
        public string GetTranslatedName()
        {
            return MSG.GetName(nom);
        }



        /// <summary>
        /// A name matches on the primary name, the translated name or the secondary name, and the
        /// first hit in list order wins. Returns null when nothing matches.
        /// </summary>
        private static VoixAppel getByName(string _name)
        {
            for (int i = 0; i < liste.Count; i++)
            {
                if (liste[i].nom == _name || liste[i].GetTranslatedName() == _name || liste[i].nomSecondaire == _name)
                {
                    return liste[i];
                }
            }
            return null;
        }

        /// <summary>
        /// A plain reference search of the resolved list. In the editor, a miss is also logged with
        /// both primary names.
        /// </summary>
        public bool IsCounterVoice(VoixAppel autVoix)
        {
            bool valueToReturn = false;

            for (int i = 0; i < contreVoix.Count; i++)
            {
                if (contreVoix[i] == autVoix)
                {
                    valueToReturn = true;
                    break;
                }
            }

            if (!valueToReturn && Application.isEditor)
            {
                Debug.Log(nom + " n'a pas pour contrevoix " + autVoix.nom);
            }

            return valueToReturn;
        }

        public static void RazALL()
        {

        }
    }
}
