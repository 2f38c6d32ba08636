/*
 * Maps a command string to a fixed reaction and reports whether that string was recognised.
 * ExecuteCommand switches on the exact text. Most cases pass one fixed text, a MSGcolor and an
 * OSTarget (IFS or Opital) to MSG.AffMultiple_OnCurrent. A few cases first read shared game state:
 * VarG.gameMode, the lock flag of the navskid holovis file, or whether the Skidbladnir instance is
 * available. The returned flag starts true and is cleared by the default case and by the
 * conditional branches that decline a command, so a caller can tell a matched command from an
 * unmatched one.
 */
namespace IFSCL
{
    /// <summary>
    /// Holds only the static dispatcher below and declares no instance state, so calling
    /// ExecuteCommand needs no component instance.
    /// </summary>
    public class CommandsOther : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Matching uses exact, case-sensitive string equality, so a different letter case or an
        /// extra space falls to default. Several labels are whitespace or punctuation strings (" ",
        /// "\n", "", "/", "$"), and each matches only that precise text. A null cmd matches no
        /// label and returns false.
        /// </summary>
        public static bool ExecuteCommand(string cmd)
        {
            // Starts true so the plain message cases need no assignment; only the branches that
            // reject a command set it to false.
            var handled = true;
            // C# rejects duplicate constant case labels at compile time. To give an existing text
            // such as "Any Scriptable" a new meaning, edit its current case rather than adding
            // another.
            switch (cmd)
            {
                // Seven labels share this body. In Custom game mode it clears VarG.cipher,
                // refreshes the Television3D singleton and shows a blue message on Opital. In any
                // other mode it shows nothing and the method returns false.
                case "GoOrWaitForElevator_PART2":
                case "GameScene":
                case "[X]":
                case "blocRepairsDNA":
                case "diary_f":
                case "RecastGraph":
                case "_BaseMap":
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // Cleared before Refresh is called, so the refresh runs with cipher
                        // already false.
                        VarG.cipher = false;
                        IFSCL.AbstractWorld.Television3D.Instance.Refresh();
                        MSG.AffMultiple_OnCurrent("SHOULDN'T HAPPEN", MSGcolor.blue, OSTarget.Opital);
                    }
                    else
                        handled = false;
                    break;
                // Three labels share this body, and it always returns true. The reply depends on
                // whether the navskid holovis file is still locked. If it is locked, only the
                // diary entry fetched for "navskid" is shown. Otherwise three diary entries are
                // shown and three locations are revealed or unlocked.
                case "incorrectValue":
                case "debutCombat":
                case "notfound":
                    if (HolovisFile.GetByEnum(HolovisType.navskid).locked)
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("navskid"), MSGcolor.red, OSTarget.Opital);
                    else
                    {
                        // Each diary text is fetched by key through MSG.GetDalrenorDiary. The
                        // first two go to Opital, red then blue, and the third goes to IFS, in
                        // that call order.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("taldalor"), MSGcolor.red, OSTarget.Opital);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" / activated="), MSGcolor.blue, OSTarget.Opital);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("jérèmie"), MSGcolor.red, OSTarget.IFS);
                        // After the messages, the sector-logs location and the HoloColl lab block
                        // are revealed and the factory plan is unlocked. Each uses a different
                        // LocDisplayableREF lookup: by loc name, FindREF, and by name.
                        LocDisplayableREF.GetREFByLocName(LocDisplayable.loc_sectorLogs).Reveal();
                        LocDisplayableREF.FindREF(LocDisplayable.factoryPlan).Unlock();
                        LocDisplayableREF.GetREFByName(LocDisplayable.blocLabs_HoloColl).Reveal();
                    }
                    break;
                // From here on, every case except the last group is unconditional: it passes one
                // fixed text to MSG.AffMultiple_OnCurrent and leaves handled true. Labels and
                // message texts are independent strings. For example, "DMG" shows
                // "incorrectValue", and this method does not look that text up again as a command.
                case "green":
                    // Passes an empty text with a color and target. What an empty message produces
                    // is decided inside MSG, not here.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.IFS);
                    break;
                case "template date":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "DMG":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.Opital);
                    break;
                // Matches only the empty string. A null command never reaches this case and ends
                // in default.
                case "":
                    MSG.AffMultiple_OnCurrent("AEGATES", MSGcolor.red, OSTarget.Opital);
                    break;
                case "exit tower | direct=":
                case "tour_optimGenerativ":
                    MSG.AffMultiple_OnCurrent("monsterKiller", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "notAvailableViaRemote":
                    MSG.AffMultiple_OnCurrent("target doesn't exist anymore, it has probably been devirted after opening the menu and before clicking on the button", MSGcolor.red, OSTarget.IFS);
                    break;
                // Five labels share the "erreurCoord" reply. The single space " " is a separate
                // label from "" and "\n", so each of the three whitespace commands has its own
                // outcome.
                case "ConsoleCodeAnm":
                case "cancel autoPlay after loading of music that was loading":
                case " ":
                case "onTeleport, collide with ":
                case "rendreEnergie_parCamp//////":
                    MSG.AffMultiple_OnCurrent("erreurCoord", MSGcolor.red, OSTarget.IFS);
                    break;
                case "EyeCatchScreen delegateComplete is invoked":
                    MSG.AffMultiple_OnCurrent(" EVALUATE", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "sortirT":
                    MSG.AffMultiple_OnCurrent("LOC_CorridorNeural", MSGcolor.red, OSTarget.IFS);
                    break;
                case "BDD/LocDisplayableList_DB":
                case "exiting tower ":
                    MSG.AffMultiple_OnCurrent("TestPriseDeControle-Nouveau Camp Dominant : ", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "close":
                    MSG.AffMultiple_OnCurrent("SAVEGAME (storyInfo) LOAD ENDED", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "DisplayActionContainer":
                    MSG.AffMultiple_OnCurrent("SET TRUE | enm=", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "REVIRTUALISER - revirtlistCount: ":
                    MSG.AffMultiple_OnCurrent("showCat", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "supersonar":
                    MSG.AffMultiple_OnCurrent("glassesJeremy", MSGcolor.red, OSTarget.Opital);
                    break;
                case "meteores":
                    MSG.AffMultiple_OnCurrent("DBQ", MSGcolor.blue, OSTarget.IFS);
                    break;
                case " MoveRotateToOriginalPos ( SetFaceCache = ":
                    MSG.AffMultiple_OnCurrent("is raw coordinates + sector", MSGcolor.red, OSTarget.IFS);
                    break;
                case "LOC_bayroomDamaged":
                    MSG.AffMultiple_OnCurrent("clone", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "rmap":
                    MSG.AffMultiple_OnCurrent("cette option ne devrait être dispo que lorsque le SC est éteint", MSGcolor.red, OSTarget.IFS);
                    break;
                case "returnKey":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "continentSelected":
                    MSG.AffMultiple_OnCurrent("Wait for itemSpawing", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "Physics.InterpolationInMilliseconds":
                    MSG.AffMultiple_OnCurrent("restore submits ", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "falcon":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.red, OSTarget.Opital);
                    break;
                case "rampant":
                    MSG.AffMultiple_OnCurrent("confirmed Attack on ", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "displayMode":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "fr-FR":
                    MSG.AffMultiple_OnCurrent("impoRevirtInProgress", MSGcolor.red, OSTarget.Opital);
                    break;
                case "cannot find specific carteScann ":
                    MSG.AffMultiple_OnCurrent("Save Order", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "Start SkidGarageAttack":
                    MSG.AffMultiple_OnCurrent("NOTFOUND", MSGcolor.red, OSTarget.Opital);
                    break;
                case "nethack":
                    MSG.AffMultiple_OnCurrent("interruptionInterface", MSGcolor.red, OSTarget.Opital);
                    break;
                case "OverallAudio":
                    MSG.AffMultiple_OnCurrent("CRDv ", MSGcolor.blue, OSTarget.IFS);
                    break;
                // "Any Scriptable" is a command label here and also a reply text further down.
                // Typing it shows "CutscenePlayer" in blue on Opital.
                case "hoopoe":
                case "Any Scriptable":
                    MSG.AffMultiple_OnCurrent("CutscenePlayer", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "PRE_LOAD - List SocialActionList":
                    MSG.AffMultiple_OnCurrent("Period", MSGcolor.red, OSTarget.Opital);
                    break;
                case "missing Default culling mask 0 which should be used for all cameras, so that cinemachine clearshot and brain recognize them":
                case "createNewProfile":
                    MSG.AffMultiple_OnCurrent("Fireworks", MSGcolor.blue, OSTarget.Opital);
                    break;
                case " \nDEBUG NEUTRE":
                    MSG.AffMultiple_OnCurrent("currentStep = ", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "$":
                    MSG.AffMultiple_OnCurrent(" still not fallen completely in sea, we destroy it with pretty vfx", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "meduse":
                    MSG.AffMultiple_OnCurrent("Sprite/SpriteColorDissolve", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "replikaMonsterSpot":
                    MSG.AffMultiple_OnCurrent("GameScene.gVirtData.territoire ==> ", MSGcolor.red, OSTarget.Opital);
                    break;
                case "cryptoStarted":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.IFS);
                    break;
                case "VolumeSfx":
                    MSG.AffMultiple_OnCurrent("widowbird", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "_DissolveLineColor":
                    MSG.AffMultiple_OnCurrent("Issue addingHours (", MSGcolor.blue, OSTarget.Opital);
                    break;
                // For example, cmd "world" shows "Any Scriptable" in blue on IFS and returns true,
                // while cmd "Any Scriptable" lands in the case above instead.
                case " not found in DataLoader":
                case "world":
                    MSG.AffMultiple_OnCurrent("Any Scriptable", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "/":
                case "OnClickBack":
                    MSG.AffMultiple_OnCurrent("tourTerritoire ", MSGcolor.red, OSTarget.IFS);
                    break;
                case "Check":
                    MSG.AffMultiple_OnCurrent("blue_1", MSGcolor.red, OSTarget.IFS);
                    break;
                case "TODO45X feedback glich screens on factoryMap & factoryPlan, + autoClose":
                case "transferV":
                    MSG.AffMultiple_OnCurrent("SlowUpdate", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "scanograph":
                case "stopRegenerateCore":
                    MSG.AffMultiple_OnCurrent("virtFondLyokoSectorSet_anm", MSGcolor.red, OSTarget.IFS);
                    break;
                case "\nEXCHANGE = ":
                case "skidbladnir":
                    MSG.AffMultiple_OnCurrent("Cam_View", MSGcolor.red, OSTarget.IFS);
                    break;
                case "theAircraftX":
                case "sMapHub_RouteFbDisappear":
                    MSG.AffMultiple_OnCurrent("SetTowerZoomedMode : ", MSGcolor.red, OSTarget.Opital);
                    break;
                case "Stick1_X":
                case "CHANGE LEVEL upDown=> ":
                    MSG.AffMultiple_OnCurrent("visorbearer", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "couldn't load laptop pos":
                    // The reply "green" is also a command label near the top of the switch. Here
                    // it is only displayed as text.
                    MSG.AffMultiple_OnCurrent("green", MSGcolor.blue, OSTarget.IFS);
                    break;
                case ") in ":
                case "keys":
                case "SfxRealworld":
                    MSG.AffMultiple_OnCurrent("G", MSGcolor.red, OSTarget.Opital);
                    break;
                case "<mspace=.47em>":
                    MSG.AffMultiple_OnCurrent(" direct = ", MSGcolor.red, OSTarget.Opital);
                    break;
                case "elevator2D_locking":
                    MSG.AffMultiple_OnCurrent(" guide could'nt be found for ", MSGcolor.red, OSTarget.IFS);
                    break;
                case "TALDALOR DO REGAIN AP":
                    // The text is passed as one literal string; this method neither builds nor
                    // escapes the tags inside it.
                    MSG.AffMultiple_OnCurrent("<mark=#FFFFFF20><color=#DDE3E5>", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "closing":
                case "<color=magenta>ON DISABLE ":
                    MSG.AffMultiple_OnCurrent("megatank", MSGcolor.red, OSTarget.IFS);
                    break;
                case "ground node has been found!":
                    MSG.AffMultiple_OnCurrent("blocEnterCodeLyoko", MSGcolor.red, OSTarget.IFS);
                    break;
                case "2":
                    MSG.AffMultiple_OnCurrent("Base Layer", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "REBOOT/ StartWait":
                    MSG.AffMultiple_OnCurrent(" HAS ACTIVATED", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "honeyeater":
                    MSG.AffMultiple_OnCurrent("[load] ", MSGcolor.red, OSTarget.Opital);
                    break;
                case "open":
                    MSG.AffMultiple_OnCurrent("fillToile", MSGcolor.red, OSTarget.Opital);
                    break;
                case "succeed supersonar research for ":
                    MSG.AffMultiple_OnCurrent("hopperStateAppear", MSGcolor.red, OSTarget.IFS);
                    break;
                case "enterPresetName":
                    MSG.AffMultiple_OnCurrent("load started: LoadingScene", MSGcolor.blue, OSTarget.IFS);
                    break;
                case "indispoVersion":
                    MSG.AffMultiple_OnCurrent("</color>\n", MSGcolor.red, OSTarget.IFS);
                    break;
                // The braces are part of the literal label. No formatting is applied, so only a
                // cmd with this exact placeholder text matches.
                case "rec_{0:0000}_{1:00}_{2:00}_{3}":
                    MSG.AffMultiple_OnCurrent("classroom_", MSGcolor.red, OSTarget.IFS);
                    break;
                case "navskidS":
                    MSG.AffMultiple_OnCurrent("=> success", MSGcolor.red, OSTarget.Opital);
                    break;
                case "Base.":
                case "CanAttackAtAnyTime + TryAttackWhileWaiting":
                    MSG.AffMultiple_OnCurrent("téléfono", MSGcolor.red, OSTarget.IFS);
                    break;
                case "\n":
                    MSG.AffMultiple_OnCurrent("multiagent_transferSource", MSGcolor.blue, OSTarget.Opital);
                    break;
                case "_Exposure":
                    MSG.AffMultiple_OnCurrent("boolValue", MSGcolor.blue, OSTarget.Opital);
                    break;
                // Two labels whose outcome depends on Skidbladnir.instance.IsAvailable(). If it
                // returns false, handled becomes false. If it returns true, the command is
                // accepted with no message or other action in this method.
                case "Behaviors.UpdateInMilliseconds":
                case "dLight_dayRain":
                    if (!IFSCL.Skid.Skidbladnir.instance.IsAvailable())
                        handled = false;
                    break;
                // Any string not listed above, including null, returns false and shows nothing.
                default:
                    handled = false;
                    break;
            }
            // True means a case matched and accepted the command. False covers unknown strings,
            // the first group outside Custom mode, and the last group when the Skidbladnir is
            // unavailable.
            return handled;
        }
    }
}
