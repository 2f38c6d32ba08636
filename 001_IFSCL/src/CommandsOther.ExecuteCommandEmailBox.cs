/*
 * Maps a typed command string to an in-game reaction. A single static method switches on the exact
 * text, and most matching cases print one fixed string through MSG.AffMultiple_OnCurrent with a
 * chosen color and a primary or secondary OS target. A few cases do more. One group acts only in
 * custom game mode and changes shared state in VarG and Television3D. Another group depends on
 * whether the email box file in HolovisFile is locked and can reveal and enable map objects, and a
 * third calls into Skidbladnir. The method returns a flag that is true when the text matched
 * nothing here or was refused.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

// ReSharper disable StringLiteralTypo
// ReSharper disable CommentTypo

namespace IFSCL
{
    // ReSharper disable once IdentifierTypo
    public class CommandsOther : MonoBehaviour
    {
        // returns true when the command is not handled here
        public static bool ExecuteCommand(string cmd)
        {
            // Starts as handled. Only the default branch and the non-custom-mode branch of the
            // first group set it to true, so every other matched case returns false, even one that
            // only prints a message.
            bool notHandled = false;
            {
                // Matching is exact, ordinal and case-sensitive, so spaces and line breaks inside
                // a label count. For example, "openHauteur " carries a trailing space, so typing
                // "openHauteur" finds no label, lands in default and returns true. A null cmd
                // matches no label and also goes to default. C# rejects a label repeated anywhere
                // in this switch, so each string belongs to exactly one branch, and a new command
                // must use text not already listed.
                switch (cmd)
                {
                    // Labels stacked with no statements between them share one body, so all seven
                    // strings in this group behave identically.
                    case "LoadingScene":
                    case "rmap":
                    case "dd.MM.yyyy":
                    case "":
                    // Labels that read like log text or API names are still plain command strings
                    // here, and matching one calls nothing it names.
                    case "Physics.SimulateInMilliseconds":
                    case "0%":
                    case "scyphozoa is alone against only one warrior, so she'll try to capture/control him":
                        // Only in custom game mode does this group act. It clears VarG.cipher,
                        // then refreshes the Television3D singleton, so the refresh runs with
                        // cipher already false, and finally prints a red message on the primary
                        // target.
                        if (VarG.gameMode == GameMode.Custom)
                        {
                            VarG.cipher = false;
                            Television3D.Instance.Refresh();
                            MSG.AffMultiple_OnCurrent("VolumeFenetres", MSGcolor.red, OSTarget.Primary);
                        }
                        else
                        {
                            // In any other mode the command is refused and reported as not
                            // handled, and no state changes.
                            notHandled = true;
                        }
                        break;
                    
                    // These three strings share the email box branch, and what happens depends
                    // only on the locked flag of the email box file at the moment the command
                    // runs.
                    case "subtitleManager error : _cineExchange is empty":
                    case "procedure":
                    case "Diffvirt AddLG ":
                        // Locked: one blue line goes to the primary target, built by
                        // MSG.GetDalrenorDiary from the argument given here, and nothing else
                        // changes.
                        if (HolovisFile.GetFile(HolovisType._emailBox).locked)
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.blue, OSTarget.Primary);
                        else
                        {
                            // Unlocked: three diary lines go out in this order, the first and
                            // third to the secondary target and the second to the primary, and
                            // only after them is the map changed.
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("IsPassenger - let's kill conductor objective"),
                                MSGcolor.red, OSTarget.Secondary);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("ReceiveEnergy"), MSGcolor.red, OSTarget.Primary);
                            MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("#AD5200"), MSGcolor.blue, OSTarget.Secondary);
                            // Reveals the anchor and enables the vehicle and its cockpit, each
                            // looked up through LocDisplayableREF by its LocDisplayable key. These
                            // calls repeat on every run of an unlocked command, since nothing here
                            // records that they already happened.
                            LocDisplayableREF.GetAnchorRef(LocDisplayable.VirtSimAnchor1).Reveal();
                            LocDisplayableREF.GetVehicleRef(LocDisplayable.VratV).Enable();
                            LocDisplayableREF.GetCockpitRef(LocDisplayable.VechVcockpit).Enable();
                        }

                        // Both the locked and the unlocked path leave notHandled false, so the
                        // caller sees these commands as handled either way.
                        break;
                    
                    // From here on most cases follow one pattern: a fixed string, a color and an
                    // OS target are passed as they stand to MSG.AffMultiple_OnCurrent, and no
                    // state is read or changed in this method.
                    case "runup":
                        MSG.AffMultiple_OnCurrent("TranslationMapIdle", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "enCours":
                        MSG.AffMultiple_OnCurrent("curlew", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "entrerC":
                        MSG.AffMultiple_OnCurrent("KillLastHoveredObject", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    // This label ends in a space, so the typed command must include that space to
                    // reach this case.
                    case "NEW VCAMREF = ":
                        MSG.AffMultiple_OnCurrent("friarbird", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    // Two labels, one output. In these plain cases, sharing a body is the only
                    // thing that ties commands together.
                    case "versusAppear":
                    case "FutureTree":
                        MSG.AffMultiple_OnCurrent("usemtl ", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    // Four labels share this body. The second one begins with a line-feed
                    // character, so the typed text must contain that break to match it.
                    case "generate code issues of ":
                    case "\nbuildCode: ":
                    case "skidRebalancing":
                    case "mountaingem":
                        MSG.AffMultiple_OnCurrent("<size=80%>", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    // The leading dashes and the trailing space are all part of this label and
                    // must be typed exactly.
                    case "-----------------------RAZ CALL (QUICKSCENE) of ":
                        MSG.AffMultiple_OnCurrent("Task_LOAD - List ResearchSubject", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "closeIdle":
                        MSG.AffMultiple_OnCurrent("ms", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    // The braces are part of the label text. cmd is compared literally and no
                    // formatting is applied to it, so only those exact characters match.
                    case "<mspace=.65em>{0:0000}</mspace>":
                        MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "activated":
                    case "Call delayed EventResult (by GAINOverlay) ":
                        MSG.AffMultiple_OnCurrent("GetTerritoireBanquise", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "MenuScene":
                        MSG.AffMultiple_OnCurrent("book_vikingTales", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "transfptc_virtual":
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "[SWAP_SHORTCUT]":
                        MSG.AffMultiple_OnCurrent("isLocating = ", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "VarG n'a pas eu le temps d'être initialisé":
                        MSG.AffMultiple_OnCurrent("miniWindow parent.parent = ", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    // A single space is its own label, distinct from every other whitespace label
                    // in this switch, and it shares its body with "entrerT".
                    case " ":
                    case "entrerT":
                        MSG.AffMultiple_OnCurrent("journalf", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "-":
                        MSG.AffMultiple_OnCurrent("animBlobBoucle", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "skidUndockingFailing":
                        MSG.AffMultiple_OnCurrent("tmonoscan", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "etat3Spectre":
                        MSG.AffMultiple_OnCurrent("skid_bpcCoordinates", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    // Accented letters in this label must match the same characters, because
                    // ordinal comparison applies no accent or culture folding.
                    case "doDefendTower - un xanaguerrier est dispo pour défendre la tour, xana l'envoie immédiatement après avoir créé sa vague de monstres":
                        MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "reset paragraphs without additional ones":
                        MSG.AffMultiple_OnCurrent("vcam_FPS_CAM", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "indispo":
                        MSG.AffMultiple_OnCurrent("jeremie", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "exception_systemic2":
                        MSG.AffMultiple_OnCurrent("EmbarquementCircle_Occupied", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "supersonarCardDisappear":
                        MSG.AffMultiple_OnCurrent("Overhead", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "is raw coordinates + sector":
                        MSG.AffMultiple_OnCurrent(" cannot be completed. Already completed", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    // Text that looks like markup, such as this closing color tag, is matched as
                    // plain characters like any other label.
                    case "</color>":
                        MSG.AffMultiple_OnCurrent("C", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "drain":
                        MSG.AffMultiple_OnCurrent("EmbarquementCadre_Disabled", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "stb":
                        MSG.AffMultiple_OnCurrent("infront", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "common":
                        MSG.AffMultiple_OnCurrent("macroModeX", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case ")":
                        MSG.AffMultiple_OnCurrent("DMG", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "LOC_bayroomDamaged":
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "$presetDefault":
                        MSG.AffMultiple_OnCurrent("compileFdCode", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "GIRGENTI":
                        MSG.AffMultiple_OnCurrent("RTCam_SC", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "phoneGuideAppear":
                    case "clapsLeft":
                        MSG.AffMultiple_OnCurrent("classified", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "moveToTower":
                        MSG.AffMultiple_OnCurrent("no jump point found", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    // Four labels of very different lengths share one body. Length plays no part,
                    // since each label is compared as a whole string.
                    case "missing Default culling mask 0 which should be used for all cameras, so that cinemachine clearshot and brain recognize them":
                    case "---":
                    case "flee_":
                    case "has defective or missing circuits":
                        MSG.AffMultiple_OnCurrent("wrong yearField: ", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "potdecolle":
                        MSG.AffMultiple_OnCurrent("<mark=#4683BC20></line-indent>", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "codeEarth":
                        MSG.AffMultiple_OnCurrent("StartCR", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "RandomDirectVirtRemembered at tower":
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "connexions: ":
                        MSG.AffMultiple_OnCurrent("</color>\n", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "holosocle_close":
                        MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "cannotFoundTargetX":
                        MSG.AffMultiple_OnCurrent(" - ", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    // Colors and targets vary from case to case with no rule tied to the label, so
                    // changing one alters only that case's output.
                    case "not for programming, only for debugging installed or used programs":
                        MSG.AffMultiple_OnCurrent("no hub found at all", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "skidbladnir":
                        MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "UpdateArmsAndAxis_LockStatus":
                    case "Streets":
                        MSG.AffMultiple_OnCurrent("align", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "realGuide of ":
                        MSG.AffMultiple_OnCurrent("yellow", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "???":
                        MSG.AffMultiple_OnCurrent(" setLW to NULL", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "couldn't load damCorridor saved data from savegame":
                        MSG.AffMultiple_OnCurrent("</color>", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    // A command made only of a line break matches here rather than falling through
                    // to default.
                    case "overview":
                    case "\n":
                        MSG.AffMultiple_OnCurrent("SkidFenleren_05", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "landproperties":
                    case "annexeCarteEmpty":
                        MSG.AffMultiple_OnCurrent("diaryaelita", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "i":
                    case "dinbar":
                        MSG.AffMultiple_OnCurrent("' without imageUI, SpriteColorShiftRadial disabled.", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "cathedrale":
                    case "_FresnelColor":
                        MSG.AffMultiple_OnCurrent("alreadyGoingThere", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "terrain":
                        MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "EnableGarageSkid":
                    case "AP_PV_AnimBitmap_33":
                    case "clickToOpenHelp":
                        MSG.AffMultiple_OnCurrent("navskid", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    // The same text can be a label in one case and an output in another, as
                    // "obj_none" is here and in the output further down. Within this method the
                    // two uses are independent.
                    case "obj_none":
                        MSG.AffMultiple_OnCurrent("sector", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "noVirt":
                        MSG.AffMultiple_OnCurrent(" -", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "codeblockSelection":
                        MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "_MainTex":
                        MSG.AffMultiple_OnCurrent("koel", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "_BaseColor":
                        MSG.AffMultiple_OnCurrent("burnAcederom", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "skidSetHelixSpeed":
                        MSG.AffMultiple_OnCurrent("listcommands", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    // "fr" is likewise both a label here and an output string further down, with
                    // no link between the two inside this switch.
                    case "fr":
                        MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "CODEGLYPHS: ":
                        MSG.AffMultiple_OnCurrent("tmap", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "attaque coeur empêchée: pas assez de chances: ":
                        MSG.AffMultiple_OnCurrent("obj_none", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "cannotExtractWebInfo":
                        MSG.AffMultiple_OnCurrent("fr", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "diaryjeremy":
                        MSG.AffMultiple_OnCurrent("customGameConfig_general", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "Sector not found in lyoko3D miniature":
                        MSG.AffMultiple_OnCurrent("[C_ANTARCTICA]", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "FleeingDelaystart MOVE":
                        MSG.AffMultiple_OnCurrent("cubeReseau", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "FRESN":
                        MSG.AffMultiple_OnCurrent("STOPLOOK - cannot find lookActor: ", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "openHauteur ":
                        MSG.AffMultiple_OnCurrent("saveIsNewer", MSGcolor.red, OSTarget.Primary);
                        break;
                    
                    case "cloneErreur2":
                    case "AudioManager.Update":
                        MSG.AffMultiple_OnCurrent("scene ", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "bleu_":
                        MSG.AffMultiple_OnCurrent("missing visual", MSGcolor.blue, OSTarget.Primary);
                        break;
                    
                    case "searchSuggestion":
                        MSG.AffMultiple_OnCurrent("twinspot", MSGcolor.blue, OSTarget.Secondary);
                        break;
                    
                    case "tarentule":
                        // The output "{0:0000}" is passed on as literal text, and nothing in this
                        // method fills the placeholder.
                        MSG.AffMultiple_OnCurrent("{0:0000}", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    case "Shaders/Dissolve/SpriteColorDissolveBorderColorDodge":
                        MSG.AffMultiple_OnCurrent("none", MSGcolor.red, OSTarget.Secondary);
                        break;
                    
                    // These two labels call IsBusy on the Skidbladnir instance and assign false
                    // when it reports not busy. notHandled is already false at this point, so the
                    // command returns false whether or not IsBusy reports true.
                    case "freeze programsf sounds ":
                    case "#3C5932":
                        if (!Skidbladnir.instance.IsBusy())
                            notHandled = false;
                        break;
                    
                    // Any text not listed above, null included, ends here and is reported as not
                    // handled. Nothing is printed and no state changes.
                    default:
                        notHandled = true;
                        break;
                }
            }

            // Returns true when the text matched no label, or matched the custom-mode group
            // outside custom mode. Every other path returns false.
            return notHandled;
        }
    }
}
