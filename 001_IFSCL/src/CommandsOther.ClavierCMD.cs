/*
 * Checks a typed command string against a fixed set of keywords and responds, mostly by posting a
 * canned blue message on the current display through MSG.AffMultiple_OnCurrent. A few keywords
 * also change game state. One sets VarG.cipher and refreshes the television presenter, but only in
 * custom mode. One reveals three LocDisplayable entries once the dalrenor holovis file is
 * unlocked. One asks the Skidbladnir instance for a special move. The returned bool is true when
 * the string was accepted, and false for unrecognised strings or when a conditional keyword's
 * requirement is not met.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;




namespace IFSCL {
    public partial class CommandsOther : MonoBehaviour {

        /// <summary>
        /// Matching is exact and case-sensitive, and no trimming or lowercasing happens here. The
        /// labels are all lowercase and mostly without spaces, so "Paris" or "paris " reaches
        /// default and returns false while "paris" matches. A null cmd matches no case label, goes
        /// to default and also returns false.
        /// </summary>
        public static bool ClavierCMD(string cmd) {
            // The result starts as true, so the plain reply cases need no assignment. Only default
            // and the two conditional cases ("gravityfalls" in non-custom mode and a refused
            // barrel roll) clear it.
            bool b = true;

            switch (cmd) {
                // The six labels from here down have no statements of their own, so they stack
                // onto the "gravityfalls" label and run the same custom-mode block with the same
                // result.
                case "alexhirch":
                case "alexhirsh":
                case "alexirsh":
                case "alexirsch":
                case "alexirch":
                case "alexhirsch":

                case "gravityfalls":
                    // Outside GameMode.Custom the block changes nothing, shows nothing and returns
                    // false, so the keyword looks exactly like an unknown command to the caller.
                    if (VarG.gameMode == GameMode.Custom) {
                        VarG.cipher = true;
                        // Television3D.Instance is used without a null check, so this path
                        // requires the television singleton to exist whenever the command is typed
                        // in custom mode.
                        Television3D.Instance.UpdatePresentateur();
                        MSG.AffMultiple_OnCurrent("you should watch the tv a bit more...", MSGcolor.blue);
                    } else { b = false; }
                    break;

                case "haveyouseenthiscreature?":
                case "haveyouseenthiscreature":
                case "contactme":
                    // Which reply the player gets depends on whether the dalrenor holovis file is
                    // still locked. Both branches count as recognized.
                    if (HolovisFile.GetByEnum(HolovisType.dalrenor).locked) {
                        // While locked, a single diary line keyed "findMe" is shown and nothing
                        // else changes.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("findMe"), MSGcolor.blue);
                    } else {
                        // When unlocked, three diary lines are posted in the order "findMeC",
                        // "findMeB", "findMeA", which is the order they reach the display.
                        // Swapping these calls changes the order the player reads them.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("findMeC"), MSGcolor.blue);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("findMeB"), MSGcolor.blue);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("findMeA"), MSGcolor.blue);
                        // The three reveals run every time the command is entered while the file
                        // is unlocked. Repeating the command calls Show again on entries that may
                        // already be visible.
                        LocDisplayableREF.GetREFByName(LocDisplayable.LyokoBug).Show();
                        LocDisplayableREF.GetREFByName(LocDisplayable.LyokoWarrior).Show();
                        LocDisplayableREF.GetREFByName(LocDisplayable.Divide).Show();
                    }
                    break;

                // From here down to the barrel-roll case, each section only posts fixed text in
                // blue and leaves the result true. A new keyword needs its own label and a break,
                // because C# does not allow control to fall from one non-empty section into the
                // next.
                case "codelyoko":
                    MSG.AffMultiple_OnCurrent("what else?", MSGcolor.blue);
                    break;

                case "ifscl":
                    MSG.AffMultiple_OnCurrent("too meta", MSGcolor.blue);
                    break;

                // The reply "who?" is duplicated as separate literals in the "clara" and "doctor"
                // sections. Editing one literal leaves the others unchanged.
                case "simone":
                    MSG.AffMultiple_OnCurrent("who?", MSGcolor.blue);
                    break;

                case "barbara":
                    MSG.AffMultiple_OnCurrent("still dead apparently", MSGcolor.blue);
                    break;

                case "dontblink":
                // Both spellings, with and without the apostrophe, are listed because the match is
                // exact and nothing strips punctuation before the switch.
                case "don'tblink":
                    MSG.AffMultiple_OnCurrent("don't ever blink, blink and you're dead", MSGcolor.blue);
                    break;

                case "dennoucoil":
                case "dennocoil":
                    MSG.AffMultiple_OnCurrent("me saatchi", MSGcolor.blue);
                    break;

                // All seven labels share one reply. Because switch labels are matched by value,
                // their order has no effect on the result.
                case "thirteendoctor":
                case "treiziemedocteur":
                case "doctor13":
                case "doctor13th":
                case "doctorthirteen":
                case "jodiewhittaker":
                case "jodie":
                    MSG.AffMultiple_OnCurrent("the new original, you might say!", MSGcolor.blue);
                    break;

                // The same "shut up!" text also appears under "twelfth" and "twelve", as an
                // independent copy.
                case "capaldi":
                    MSG.AffMultiple_OnCurrent("shut up!", MSGcolor.blue);
                    break;

                case "missy":
                    MSG.AffMultiple_OnCurrent("come to paradise?", MSGcolor.blue);
                    break;

                case "torchwood":
                    MSG.AffMultiple_OnCurrent("rip ianto", MSGcolor.blue);
                    break;

                case "jackharkness":
                case "harkness":
                    MSG.AffMultiple_OnCurrent("hello handsome!", MSGcolor.blue);
                    break;

                // Reply strings keep their own capitalisation and punctuation. Only the case
                // labels need to be lowercase to match typed input.
                case "sweetheart":
                    MSG.AffMultiple_OnCurrent("It's Gwen, not sweetheart. One syllable, I'm sure you can manage it.", MSGcolor.blue);
                    break;

                case "rassilon":
                    MSG.AffMultiple_OnCurrent("james bond?", MSGcolor.blue);
                    break;

                case "montpellier":
                    MSG.AffMultiple_OnCurrent("everyday's a vacation there", MSGcolor.blue);
                    break;

                case "paris":
                    MSG.AffMultiple_OnCurrent("can't survive more than a weekend there...", MSGcolor.blue);
                    break;

                // Two number spellings map to one reply. Any other variant, such as digits, falls
                // through to default.
                case "twelfth":
                case "twelve":
                    MSG.AffMultiple_OnCurrent("shut up!", MSGcolor.blue);
                    break;

                case "silencewillfall":
                    MSG.AffMultiple_OnCurrent("silence must fall would be a better translation", MSGcolor.blue);
                    break;

                case "rory":
                    MSG.AffMultiple_OnCurrent("the man who dies again and again", MSGcolor.blue);
                    break;

                case "pond":
                    MSG.AffMultiple_OnCurrent("come along!", MSGcolor.blue);
                    break;

                case "brilliant":
                    MSG.AffMultiple_OnCurrent("doctor who: a brilliant game?", MSGcolor.blue);
                    break;

                case "geronimo":
                    MSG.AffMultiple_OnCurrent("come along pond!", MSGcolor.blue);
                    break;

                case "fantastic":
                    MSG.AffMultiple_OnCurrent("allons-y!", MSGcolor.blue);
                    break;

                case "amicool":
                    MSG.AffMultiple_OnCurrent("of course you are...", MSGcolor.blue);
                    break;

                case "exterminate":
                    MSG.AffMultiple_OnCurrent("delete!", MSGcolor.blue);
                    break;

                case "dalek":
                    MSG.AffMultiple_OnCurrent("exterminate!", MSGcolor.blue);
                    break;

                case "hybrid":
                    MSG.AffMultiple_OnCurrent("hell bent!", MSGcolor.blue);
                    break;

                case "timelord":
                    MSG.AffMultiple_OnCurrent("in a pocket universe", MSGcolor.blue);
                    break;

                case "tardis":
                    MSG.AffMultiple_OnCurrent("shut up and bring me to the stars!", MSGcolor.blue);
                    break;

                case "bigbadwolf":
                    MSG.AffMultiple_OnCurrent("rose? is that you?", MSGcolor.blue);
                    break;

                case "kidneys":
                    MSG.AffMultiple_OnCurrent("i don't like the color", MSGcolor.blue);
                    break;

                case "rose":
                    MSG.AffMultiple_OnCurrent("tyler ?", MSGcolor.blue);
                    break;

                case "clara":
                    MSG.AffMultiple_OnCurrent("who?", MSGcolor.blue);
                    break;

                case "oswin":
                    MSG.AffMultiple_OnCurrent("oswald", MSGcolor.blue);
                    break;

                case "doctor":
                    MSG.AffMultiple_OnCurrent("who?", MSGcolor.blue);
                    break;

                case "donna":
                case "donnanoble":
                    MSG.AffMultiple_OnCurrent("donna has been saved", MSGcolor.blue);
                    break;

                case "doctorwho":
                    MSG.AffMultiple_OnCurrent("wuuuiiiiuuuuu", MSGcolor.blue);
                    break;

                case "river":
                case "riversong":
                case "melodypond":
                case "melody":
                    MSG.AffMultiple_OnCurrent("hello sweetie!", MSGcolor.blue);
                    break;

                case "screwdriver":
                    MSG.AffMultiple_OnCurrent("it doesn't work on wood", MSGcolor.blue);
                    break;

                case "raggedyman":
                    MSG.AffMultiple_OnCurrent("goodbye!", MSGcolor.blue);
                    break;

                case "stan":
                    MSG.AffMultiple_OnCurrent("I need all those journals", MSGcolor.blue);
                    break;

                case "dipper":
                    MSG.AffMultiple_OnCurrent("where's mabel?", MSGcolor.blue);
                    break;

                case "mabel":
                    MSG.AffMultiple_OnCurrent("where's dipper?", MSGcolor.blue);
                    break;

                case "charlie":
                    MSG.AffMultiple_OnCurrent("is another genocide worth it?", MSGcolor.blue);
                    break;

                case "april":
                    MSG.AffMultiple_OnCurrent("co-owner of a lonely heart", MSGcolor.blue);
                    break;

                case "tanya":
                    MSG.AffMultiple_OnCurrent("hopefully my mom wasn't there", MSGcolor.blue);
                    break;

                case "missquill":
                case "quill":
                    MSG.AffMultiple_OnCurrent("This is slavery", MSGcolor.blue);
                    break;

                case "class":
                    MSG.AffMultiple_OnCurrent("For tonight we might die", MSGcolor.blue);
                    break;

                case "irene":
                case "ireneadler":
                    MSG.AffMultiple_OnCurrent("I was just playing a game...", MSGcolor.blue);
                    break;

                case "sherlock":
                case "sherlockholmes":
                    MSG.AffMultiple_OnCurrent("The game is on!", MSGcolor.blue);
                    break;

                case "mycroft":
                case "mycroftholmes":
                    MSG.AffMultiple_OnCurrent("We have solid information. An attack is coming.", MSGcolor.blue);
                    break;

                case "mary":
                case "marymorstan":
                    MSG.AffMultiple_OnCurrent("I like him", MSGcolor.blue);
                    break;

                case "johnwatson":
                case "watson":
                    // The reply contains a typographic apostrophe rather than an ASCII one. Saving
                    // the file in a non-Unicode encoding could alter this character in the
                    // displayed message.
                    MSG.AffMultiple_OnCurrent("People want to know you’re human", MSGcolor.blue);
                    break;

                case "jimmoriarty":
                case "moriarty":
                    MSG.AffMultiple_OnCurrent("Sorry. Wrong day to die", MSGcolor.blue);
                    break;

                case "mollyhooper":
                case "hooper":
                    MSG.AffMultiple_OnCurrent("No, not that hopper...", MSGcolor.blue);
                    break;

                case "sherlocked":
                    MSG.AffMultiple_OnCurrent("poor irene..", MSGcolor.blue);
                    break;

                case "leonardnimoy":
                case "nimoy":
                case "spock":
                    MSG.AffMultiple_OnCurrent("rip", MSGcolor.blue);
                    break;

                case "startrek":
                    MSG.AffMultiple_OnCurrent("live long and prosper", MSGcolor.blue);
                    break;

                case "stargate":
                    MSG.AffMultiple_OnCurrent("one more season!", MSGcolor.blue);
                    break;

                // Each of these replies is posted with the same MSGcolor.blue. The colour argument
                // is never varied anywhere in this switch.
                case "starwars":
                    MSG.AffMultiple_OnCurrent("wait till episodes 8 & 9!", MSGcolor.blue);
                    break;

                case "lyokoconquerors":
                case "lyokoconqueror":
                    MSG.AffMultiple_OnCurrent("still in the grave", MSGcolor.blue);
                    break;

                case "sense8":
                    MSG.AffMultiple_OnCurrent("what's up?", MSGcolor.blue);
                    break;

                case "lito":
                    MSG.AffMultiple_OnCurrent("hernando! where are you?", MSGcolor.blue);
                    break;

                case "sun":
                    MSG.AffMultiple_OnCurrent("help me!", MSGcolor.blue);
                    break;

                case "nomi":
                    MSG.AffMultiple_OnCurrent("I want the weeding with amanita!", MSGcolor.blue);
                    break;

                case "wachowski":
                    MSG.AffMultiple_OnCurrent("Good girls! Gimme more!", MSGcolor.blue);
                    break;

                case "bokurano":
                    MSG.AffMultiple_OnCurrent("one more death...", MSGcolor.blue);
                    break;

                case "evangelion":
                    MSG.AffMultiple_OnCurrent("damn shinji! get into this stupid robot now!", MSGcolor.blue);
                    break;

                case "shinji":
                    MSG.AffMultiple_OnCurrent("june 6 2001 - june 6 again? coincidence?", MSGcolor.blue);
                    break;

                case "misato":
                    MSG.AffMultiple_OnCurrent("shinji, move your ass!", MSGcolor.blue);
                    break;

                case "chucknorris":
                    MSG.AffMultiple_OnCurrent("so many things he can do", MSGcolor.blue);
                    break;

                case "homer":
                    MSG.AffMultiple_OnCurrent("duff?", MSGcolor.blue);
                    break;

                case "marge":
                    MSG.AffMultiple_OnCurrent("homer!", MSGcolor.blue);
                    break;

                case "her":
                    MSG.AffMultiple_OnCurrent("such a fascinating movie...", MSGcolor.blue);
                    break;

                // The hyphenated and unhyphenated forms are both listed, since the exact match
                // would otherwise accept only one of them.
                case "truck-kun":
                case "truckkun":
                    MSG.AffMultiple_OnCurrent("Get Isekaied !", MSGcolor.blue);
                    break;

                case "groscaramelmou":
                    // This message contains accented characters, so it depends on the file and
                    // display font handling non-ASCII text.
                    MSG.AffMultiple_OnCurrent("bien tenté Jérémie, mais celle là, je l'ai désactivé...", MSGcolor.blue);
                    break;

                case "casinoroyale":
                    MSG.AffMultiple_OnCurrent("definitely dark", MSGcolor.blue);
                    break;

                case "skyfall":
                    MSG.AffMultiple_OnCurrent("perfection", MSGcolor.blue);
                    break;

                case "notimetodie":
                    MSG.AffMultiple_OnCurrent("you know how it will end", MSGcolor.blue);
                    break;

                // No message is posted for these two labels. The outcome depends only on
                // Skidbladnir.instance.TrySpecialMove(): when it returns false the result is
                // cleared, so a refused move is reported like an unknown command. The instance is
                // dereferenced without a null check, so it must exist when this keyword is typed.
                case "doabarrelroll":
                case "barrelroll":
                    if (!Skidbladnir.instance.TrySpecialMove()) {
                        b = false;
                    }
                    break;

                // Every string not listed above ends here, including the empty string and null.
                // Nothing is displayed and false is returned.
                default:
                    b = false;
                    break;
            }

            // This is the single exit point. Every case reaches it through a break, so the value
            // of b decides acceptance for all paths.
            return b;
        }

    }
}
