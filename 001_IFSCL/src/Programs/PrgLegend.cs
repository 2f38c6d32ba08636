/*
 * Drives a windowed program that shows a legend of named entries grouped by colour. It shows the
 * shared Legend3D view when opening starts and hides it once closing finishes. Initialisation
 * takes the window's FLegendPrefab and rebuilds seven string groups, each headed by a group key.
 * It then asks the prefab for one bloc per remaining name, so a name listed in several groups,
 * such as "aelita" in four, gets one bloc per group.
 */
using IFSCL.AbstractWorld;
using System.Collections.Generic;
using Translations;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class PrgLegend : ProgramsF
    {




        public int pageActuelle = 1;

        public FLegendPrefab graph;

        public List<LegendBloc> discoveredMC = new List<LegendBloc>();


        /// <summary>
        /// Holds the seven colour lists in the order their blocs are created: green, yellow, red,
        /// orange, purple, blue, white.
        /// </summary>
        public List<List<string>> listeEnsemble = new List<List<string>>();
        public List<string> mcGreen = new List<string>();
        public List<string> mcBlue = new List<string>();
        public List<string> mcRed = new List<string>();
        public List<string> mcYellow = new List<string>();
        public List<string> mcPurple = new List<string>();
        public List<string> mcWhite = new List<string>();
        public List<string> mcOrange = new List<string>();

        public bool init;


        public PrgLegend(params object[] args) : base(args)
        {
        }

        public override void OnOpenStarted()
        {
            Legend3D.instance.Show(true);
        }


        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
        }

        public override void OnCloseFinished()
        {
            Legend3D.instance.Show(false);

            base.OnCloseFinished();
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FLegendPrefab>();
            // Clearing first keeps a repeated initialisation from appending the same names to
            // these lists again.
            listeEnsemble.Clear();
            mcBlue.Clear();
            mcGreen.Clear();
            mcYellow.Clear();
            mcRed.Clear();
            mcOrange.Clear();
            mcPurple.Clear();
            mcWhite.Clear();
            mcBlue.AddMany("blue_1", "overbike", "overwing", "overboard", "skidbladnir", "navskid");
            mcGreen.AddMany("green_1", "odd", "ulrich", "yumi", "william");
            mcYellow.AddMany("yellow_1", "aelita", "clone");
            mcRed.AddMany("red_1", "aelita", "odd", "ulrich", "yumi", "william", "kankrelat", "block", "frolion", "megatank", "tarentule", "manta", "rampant", "meduse", "gardien", "krabe", "rekin", "kongre", "kolosse");
            mcOrange.AddMany("orange_1", "aelita", "odd", "ulrich", "yumi", "william");
            mcPurple.AddMany("purple_1", "aelita", "odd", "ulrich", "yumi", "william");
            mcWhite.AddMany("white_1", "taldalor", "manta_taldalor", "rampant_taldalor");

            listeEnsemble.AddMany(mcGreen, mcYellow, mcRed, mcOrange, mcPurple, mcBlue, mcWhite);

            foreach (var ensemble in listeEnsemble)
            {
                foreach (var name in ensemble)
                {
                    // Skips the group key by comparing values, so red's 19 entries give 18 blocs
                    // keyed "red_1", and the seven groups give 42 blocs in all.
                    if (name != ensemble[0])
                    {
                        graph.CreateLegendBloc(ensemble[0], name);
                    }
                }
            }

            graph.scrollbar.value = 1;
        }
    }
}
