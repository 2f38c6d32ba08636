/*
 * Assigns a guide its type from its name and selects the pathfinding graph its seeker may use in a
 * territory.
 */
using Pathfinding;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuideUtils
    {
        /// <summary>
        /// The first matching test wins. Only the exact name "clone" gives Clone, and any unmatched
        /// name becomes Monstre.
        /// </summary>
        public static void SetLgTypeByName(LyokoGuide _lg, string nom)
        {
            if (LyokoGuerrier.IsLyokoGuerrier(nom))
                _lg.lgType = LgTypes.LyokoGuerrier;
            else if (SeaVehicle.IsSeaV(nom))
                _lg.lgType = LgTypes.Seav;
            else if (OverVehicle.IsOverV(nom))
                _lg.lgType = LgTypes.Overv;
            else if (OverVehicle.IsOverV(nom))
                _lg.lgType = LgTypes.Overv;
            else if (nom == "clone")
                _lg.lgType = LgTypes.Clone;
            else
                _lg.lgType = LgTypes.Monstre;
        }
        /// <summary>
        /// Builds the graph name from the sector: "RecastGraph" plus the sector, plus "Survol" for
        /// a guide that can originally fly or is flying. A flying guide in the forest gets
        /// "RecastGraphForestSurvol".
        /// </summary>
        public static void UpdateUsableRecast(LyokoGuide _lg, Territoire territoire, Seeker seeker)
        {
            // Stays empty when the territory is none of the five sectors; the network and Replika
            // branches below handle that case.
            string recastName = "";

            if (territoire == VarG.montagne)
                recastName = "Mountain";
            else if (territoire == VarG.desert)
                recastName = "Desert";
            else if (territoire == VarG.foret)
                recastName = "Forest";
            else if (territoire == VarG.banquise)
                recastName = "Ice";
            else if (territoire == VarG.carthage)
                recastName = "Carthage";

            if (recastName != "")
            {
                if (_lg.canOriginallyFly || _lg.isFlying)
                    seeker.graphMask = GraphMask.FromGraphName("RecastGraph" + recastName + "Survol");
                else
                    seeker.graphMask = GraphMask.FromGraphName("RecastGraph" + recastName);
            }
            else
            {
                if (territoire == VarG.reseau)
                    seeker.graphMask = GraphMask.FromGraphName("RecastGraphReseau");
                else
                {
                    // A missing Replika graph makes FromGraphName throw, so the mask falls back to
                    // every graph; other unknown territories also get every graph, plus a critical
                    // message.
                    if (territoire == VarG.replika)
                    {
                        Debug.Log("try set graph : RecastGraphReplika");
                        try { seeker.graphMask = GraphMask.FromGraphName("RecastGraphReplika"); }
                        catch { Debug.Log("(not always an issue: couldn't find recastGraphReplika update for lyokoguide " + _lg.nomTraduit + " most likely because skidbladnir isn't there anymore"); seeker.graphMask = GraphMask.everything; }
                    }
                    else { MSG.AffCriticalInfo("couldn't apply seeker graphMask"); seeker.graphMask = GraphMask.everything; }
                }
            }
        }
    }
}
