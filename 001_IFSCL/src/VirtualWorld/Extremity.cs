/*
 * Gives one kind of LyokoElement a type and a display name. Each override writes the inherited
 * elementType and nomTraduit fields together, taking the name from a call on MSG with a fixed
 * string. No method here reads those fields back, so calls do not build on each other: whichever
 * override runs last fixes both values. Init pairs ElementTypes.Sea with the string MSG.GetWord
 * returns for "extremeTerritoire".
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Extremity declares no fields of its own. Its whole state is the inherited elementType and
    /// nomTraduit, which every method below except the constructor overwrites.
    /// </summary>
    public class Extremity : LyokoElement
    {
        public override void __BB_OBFUSCATOR_25()
        {
            elementType = ElementTypes.Virtualization;
            nomTraduit = MSG.GetWord("clickToContinue");
        }

        public override void __BB_OBFUSCATOR_20()
        {
            elementType = ElementTypes.Sector;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("erreurCoord");
        }

        public override void __BB_OBFUSCATOR_34()
        {
            elementType = ElementTypes.Sea;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("vehicle LOC has CharacterBase, trying to find its guide but guide isn't VIRTUALIZED");
        }

        /// <summary>
        /// Virtualization is set by several overrides, each with a different name source, so
        /// elementType alone does not show which of them ran last.
        /// </summary>
        public override void __BB_OBFUSCATOR_16()
        {
            elementType = ElementTypes.Virtualization;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("DPI");
        }

        public override void __BB_OBFUSCATOR_32()
        {
            elementType = ElementTypes.Scanners;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("item of UUID ");
        }

        public override void __BB_OBFUSCATOR_28()
        {
            elementType = ElementTypes.VehicleHit;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("");
        }

        public override void __BB_OBFUSCATOR_30()
        {
            elementType = ElementTypes.Virtualization;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("");
        }

        public override void __BB_OBFUSCATOR_26()
        {
            elementType = ElementTypes.RecupererIdentite;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("DropSupersmoked Character InSea");
        }

        public override void __BB_OBFUSCATOR_22()
        {
            elementType = ElementTypes.Sea;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("kolosse");
        }

        public override void __BB_OBFUSCATOR_8()
        {
            elementType = ElementTypes.Credits;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("LoadingScene");
        }

        public override void __BB_OBFUSCATOR_17()
        {
            elementType = ElementTypes.RecupererIdentite;
            nomTraduit = MSG.__BB_OBFUSCATOR_11(" targetAlternatifReached ");
        }

        public override void __BB_OBFUSCATOR_18()
        {
            elementType = ElementTypes.Virtualization;
            nomTraduit = MSG.GetWord("Version");
        }

        public override void __BB_OBFUSCATOR_15()
        {
            elementType = ElementTypes.Forest;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("END SLOW UPDATE CC");
        }

        public override void __BB_OBFUSCATOR_7()
        {
            elementType = ElementTypes.Scanners;
            nomTraduit = MSG.GetWord("EnableGarageSkid ");
        }

        /// <summary>
        /// Sets the Sea type with the name GetWord returns for "extremeTerritoire". If any other
        /// override runs after Init, both values are replaced, so code that needs this pair has to
        /// call Init after the others.
        /// </summary>
        public override void Init()
        {
            elementType = ElementTypes.Sea;
            nomTraduit = MSG.GetWord("extremeTerritoire");
        }

        public override void __BB_OBFUSCATOR_3()
        {
            elementType = ElementTypes.RecupererIdentite;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("Elevator_redTrapOpen");
        }

        public override void __BB_OBFUSCATOR_13()
        {
            elementType = ElementTypes.RecupererIdentite;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("");
        }

        /// <summary>
        /// Leaves both fields untouched, so a freshly built Extremity keeps whatever LyokoElement
        /// gives them until Init or another override runs.
        /// </summary>
        public Extremity()
        {
        }

        public override void __BB_OBFUSCATOR_24()
        {
            elementType = ElementTypes.Forest;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("INTRO VIDEO SCENE WAITING FOR LOAD - wait for loadingScene to be active");
        }

        public override void __BB_OBFUSCATOR_9()
        {
            elementType = ElementTypes.VehicleHit;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("\n");
        }

        public override void __BB_OBFUSCATOR_10()
        {
            elementType = ElementTypes.Sector;
            nomTraduit = MSG.GetWord("");
        }

        public override void __BB_OBFUSCATOR_14()
        {
            // Order decides the result. Calling this method and then Init leaves Sea with the
            // "extremeTerritoire" name, while calling Init first and then this leaves VehicleHit
            // with the name from the "III" lookup.
            elementType = ElementTypes.VehicleHit;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("III");
        }

        public override void __BB_OBFUSCATOR_1()
        {
            elementType = ElementTypes.Credits;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("DAMAGE received");
        }

        public override void __BB_OBFUSCATOR_5()
        {
            elementType = ElementTypes.VehicleHit;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("adesactiver");
        }

        public override void __BB_OBFUSCATOR_4()
        {
            elementType = ElementTypes.Credits;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("herve");
        }

        public override void __BB_OBFUSCATOR_31()
        {
            elementType = ElementTypes.VehicleHit;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("IsInsideElevator: ");
        }

        public override void __BB_OBFUSCATOR_21()
        {
            elementType = ElementTypes.Scanners;
            nomTraduit = MSG.GetWord(" ");
        }

        public override void __BB_OBFUSCATOR_36()
        {
            elementType = ElementTypes.Forest;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("SIGNAL fadeKnock");
        }

        public override void __BB_OBFUSCATOR_2()
        {
            elementType = ElementTypes.Forest;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("/article?op_id=[");
        }

        public override void __BB_OBFUSCATOR_35()
        {
            elementType = ElementTypes.RecupererIdentite;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("CodeGlyphsIcons assets failed to load.");
        }

        public override void __BB_OBFUSCATOR_29()
        {
            elementType = ElementTypes.Forest;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("couldn't catch save story info");
        }

        public override void __BB_OBFUSCATOR_11()
        {
            elementType = ElementTypes.Sector;
            nomTraduit = MSG.GetWord(", ");
        }

        public override void __BB_OBFUSCATOR_6()
        {
            elementType = ElementTypes.RecupererIdentite;
            nomTraduit = MSG.GetWord("obj_cathedral_from_bridgeFactory");
        }

        public override void __BB_OBFUSCATOR_23()
        {
            elementType = ElementTypes.Credits;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("sector");
        }

        public override void __BB_OBFUSCATOR_33()
        {
            elementType = ElementTypes.Credits;
            nomTraduit = MSG.__BB_OBFUSCATOR_11("]");
        }

        public override void __BB_OBFUSCATOR_27()
        {
            elementType = ElementTypes.Scanners;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("StartPower ");
        }

        public override void __BB_OBFUSCATOR_12()
        {
            elementType = ElementTypes.VehicleHit;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("VolumeMaster");
        }

        public override void __BB_OBFUSCATOR_19()
        {
            elementType = ElementTypes.Desert;
            nomTraduit = MSG.__BB_OBFUSCATOR_43("erreurCoord");
        }

        public override void __BB_OBFUSCATOR_0()
        {
            // Sets Sea like Init does, but takes the name from GetWord("alert_"). When both run,
            // the later call decides nomTraduit even though elementType ends up the same.
            elementType = ElementTypes.Sea;
            nomTraduit = MSG.GetWord("alert_");
        }
    }
}
