/*
 * Builds the rich-text block shown when a tower is scanned. It covers the one-based universe ID,
 * the inhibitor state, the colored controlling side, each side's energy rate, and a status line
 * for each activity under way at that tower, plus the passage code. The four Is* predicates scan
 * the static warrior list for a virtualized team member whose guide's accessible tower matches the
 * given universe ID. GetInfo fetches the LYOKO diary-decryption program once, caches it in a
 * static field for IsDecypheringDiary, and Raz_FromRestart clears that field so the next call
 * fetches it again.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;
using System.Linq;

namespace IFSCL.Programs.Helpers
{
    public class TowerScanInfo
    {
        /// <summary>
        /// Opening color tags for the controller line; GetInfo closes each with "&lt;/color&gt;".
        /// The energy lines further down write the same tag values literally, so changing a
        /// constant here does not change them.
        /// </summary>
        private const string xanaRedTextColor = "<color=#FF8493>";
        private const string jeremyGreenTextColor = "<color=#76CB9E>";
        private const string hopperWhiteTextColor = "<color=#DDE3E5>";

        public static bool IsExchangingDNA(int IDUniv_tour_aff)
        {
            // True if at least one warrior is in the team, virtualized, has a guide whose
            // univID_accessibleTower equals the argument, and has its DNA protocol in exchange
            // state. GetInfo passes the tower's zero-based inUniverseID.
            return LyokoGuerrier.listeLG.Any((LG) => { return LG.IsInTeam() && LG.IsVirt() && LG.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && (LG.dnaProtocols.GetState() == DnaModes.exchange); });
        }

        public static bool IsRepairingDNA(int IDUniv_tour_aff)
        {
            // Repairing counts here only when the state is not bugEarthCode; IsRepairingEarthCode
            // takes exactly that case, so a repairing warrior adds one of the two lines, never
            // both.
            return LyokoGuerrier.listeLG.Any((LG) => { return LG.IsInTeam() && LG.IsVirt() && LG.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && (LG.dnaProtocols.isRepairing) && (LG.dnaProtocols.GetState() != DnaModes.bugEarthCode); });
        }

        public static bool IsActionInterface(ActionInterface aa, int IDUniv_tour_aff)
        {
            // Matches on the guide's current action interface rather than on DNA state; GetInfo
            // uses it with retrieveData.
            return LyokoGuerrier.listeLG.Any((LG) => { return LG.IsInTeam() && LG.IsVirt() && LG.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && LG.GetGuide(true).currentActionInterface == aa; });
        }

        public static bool IsRepairingEarthCode(int IDUniv_tour_aff)
        {
            return LyokoGuerrier.listeLG.Any((LG) => { return LG.IsInTeam() && LG.IsVirt() && LG.GetGuide(true).univID_accessibleTower == IDUniv_tour_aff && (LG.dnaProtocols.isRepairing) && LG.dnaProtocols.GetState() == DnaModes.bugEarthCode; });
        }

        /// <summary>
        /// Diary-decryption program for the LYOKO OS. It stays null until the first GetInfo and
        /// again after Raz_FromRestart.
        /// </summary>
        private static PrgJournalDecrypt scJD;

        /// <summary>
        /// Drops the cached program so the first GetInfo after a restart looks it up again.
        /// </summary>
        public static void Raz_FromRestart()
        {

            scJD = null;
        }
        public static bool IsDecypheringDiary(Tour t)
        {
            // Expects scJD to be set already, which GetInfo does before it calls this. True only
            // while this exact tower is the decryption target and the decryption timer is running.
            return (scJD.tourDecryptage != null) && (scJD.tourDecryptage == t) && scJD.T_Decryptage.IsRunning();
        }
        public static string GetInfo(Tour t, bool forMonoscan)
        {
            // During a restart this returns an empty string before any lookup or predicate runs.
            if (RAZ.restarting) return "";

            if (scJD == null) scJD = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.LYOKO);
            // The displayed ID is one-based, so a tower with inUniverseID 0 shows as 1.
            string text = MSG.GetWord("idUniversel") + VarG.twoPoints + (t.inUniverseID + 1) + "\n"
            + MSG.GetWindowTitleName(ProgramConfigName.inhibitors.ToString()) + VarG.twoPoints + MSG.TranslateOnOff(t.inhibitorsActivated) + "\n";

            // Neutral towers get no controller line.
            if (!t.IsActivatedBy(Camp.NEUTRE))
            {
                string campName = Camps.GetByName(t.activation).nomTraduit;
                // Monoscan wraps the name in a highlight mark plus color. The switch below then
                // wraps it in the controller color again. A non-neutral side other than these
                // three gets no controller line.
                if (forMonoscan)
                {
                    switch (t.activation)
                    {
                        case Camp.XANA:
                            campName = "<mark=#F0000040><color=#FF8493>" + campName + "</color></mark>";
                            break;
                        case Camp.JEREMIE:
                            campName = "<mark=#3B935580><color=#76CB9E>" + campName + "</color></mark>";
                            break;
                        case Camp.HOPPER:
                            campName = "<mark=#FFFFFF20><color=#DDE3E5>" + campName + "</color></mark>";
                            break;
                    }
                }
                switch (t.activation)
                {
                    case Camp.XANA:
                        text += "\n" + MSG.GetWord("controle") + VarG.twoPoints + xanaRedTextColor + campName + "</color>"; break;
                    case Camp.JEREMIE:
                        text += "\n" + MSG.GetWord("controle") + VarG.twoPoints + jeremyGreenTextColor + campName + "</color>"; break;
                    case Camp.HOPPER:
                        text += "\n" + MSG.GetWord("controle") + VarG.twoPoints + hopperWhiteTextColor + campName + "</color>"; break;
                }
            }

            // Each side's rate line appears only when its rate is above zero. The neutral rate is
            // printed with a DEBUG prefix and no color tag.
            if (t.energyProfile.GetTauxByName(Camp.XANA) > 0) { text += "\n<color=#FF8493>xana" + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.XANA).ToString() + "</color>"; };
            if (t.energyProfile.GetTauxByName(Camp.JEREMIE) > 0) { text += " \n<color=#76CB9E>" + MSG.GetCharacter("jeremie") + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.JEREMIE).ToString() + "</color>"; };
            if (t.energyProfile.GetTauxByName(Camp.HOPPER) > 0) { text += " \n<color=#DDE3E5>" + MSG.GetCharacter("taldalor") + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.HOPPER).ToString() + "</color>"; };
            if (t.energyProfile.GetTauxByName(Camp.NEUTRE) > 0) { text += " \nDEBUG NEUTRE" + VarG.twoPoints + t.energyProfile.GetTauxByName(Camp.NEUTRE).ToString(); };
            if (IsExchangingDNA(t.inUniverseID)) text += "\n" + MSG.GetWord("dnaBeingExchanged"); //Tour avec un guide qui change de DNA (pour les unlocks de différents modes
            if (IsRepairingEarthCode(t.inUniverseID)) text += "\n" + MSG.GetWord("bugEarthCodeBeingFixed");
            if (IsRepairingDNA(t.inUniverseID)) text += "\n" + MSG.GetWord("dnaBeingRepaired");
            if (IsActionInterface(ActionInterface.retrieveData, t.inUniverseID)) text += "\n" + MSG.GetWord("dataBeingRetrieved");
            // The decryption rate is floored before display, so 42.7 shows as "42%".
            if (IsDecypheringDiary(t)) text += "\n" + MSG.GetWord("decryptage") + VarG.twoPoints + "<color=white>" + ((float)Math.Floor((double)scJD.graph.decryptageTaux)).ToString() + "%</color>"; ;

            // Only towers activated by XANA add the limited-access line.
            if (t.IsActivatedBy(Camp.XANA))
            {
                text += "\n" + MSG.GetWord("limitedAccess") + VarG.twoPoints + MSG.TranslateYesNo(true);
            }
            // Passage code: sector ID, a colon, the per-sector ID padded to two digits, a colon,
            // then "00" at 85% size. For example, sector 3 with ID 7 gives "3:07:00".
            if (t.GetPassage() != null) { text += "\n" + MSG.GetWord("passage") + VarG.twoPoints + t.GetPassage().GetTerritoire().sectorID.ToString() + ":" + string.Format("{0:00}:", t.GetPassage().GetDisplayableID_perSector_INT()) + "<size=85%>00</size>"; }; //Indication pour express 2 et Decrypteur 
            return text;
        }
    }
}
