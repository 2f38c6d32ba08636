/*
 * Builds the lines of a simulation report and hands them to a coroutine. Each builder method fills
 * a List<string> in a fixed order. First come four header entries, with testedTotal spliced into
 * the third. Next is an optional heading followed by one entry per item of sortSuccessfulLines,
 * then the same for sortFailedLines, then a separator, then one of two outcome entries chosen by
 * cyt.lastSimulationSuccessful, and finally a closing entry. The list goes to an
 * IEnumerator-returning method, and the result goes to cyt.StartCoroutine, so the builder returns
 * at once and the lines are consumed later by that routine. The factory methods create a vg, set
 * its cyz to this vf instance and its linesToShow to the list, and return it without starting it.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System.Linq;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {
        private sealed partial class vf
        {
            /// <summary>
            /// Both section gates here use Count &gt; 0, so a single successful or failed line is
            /// enough to produce that heading. With both lists empty the report has seven entries:
            /// four header entries, the separator, the outcome and the closing entry. With two
            /// successes and one failure it has 7 + (1 + 2) + (1 + 1) = 12.
            /// </summary>
            internal void __BB_OBFUSCATOR_73()
            {
                // The third header entry converts testedTotal to text by string concatenation. A
                // testedTotal of 12 becomes the characters 12 between the two fixed parts of that
                // entry.
                List<string> list = new List<string>
                {
                    "programStandaloneSecuredDESCR",
                    "energieTourIdle" + MSG.__BB_OBFUSCATOR_43("params_current").ToUpper() + "destructionUnavailableForceField",
                    MSG.__BB_OBFUSCATOR_11("BBOX") + "it" + this.testedTotal + "_",
                    "procedure"
                };
                // When sortSuccessfulLines is empty, both the heading and its entries are skipped,
                // so the report shows no trace of that section.
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("confirmDevirt of " + MSG.__BB_OBFUSCATOR_43("erreurCoord") + "fpsVCam not found");
                    // Select is lazy, but AddRange enumerates it immediately. The list therefore
                    // holds each projected string in the order of sortSuccessfulLines as it stands
                    // at this moment, and later changes to that collection do not reach the
                    // report.
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_46));
                }
                if (this.sortFailedLines.Count > 0)
                {
                    list.Add("SfxRealworld" + MSG.GetWord(" MoveBig | totalToMoveOnThisSide=") + "incorrectValue");
                    // Failed lines go through a different vd.cxv selector than successful ones, so
                    // the two sections can format their items differently.
                    list.AddRange(sortFailedLines.Select(vd.cxv.__BB_OBFUSCATOR_2));
                }
                // The separator is added on every path, whether or not either section was written.
                // It therefore always sits directly before the outcome entry.
                list.Add("7");
                // The flag is read once while the list is built. If it changes after this method
                // returns, the entry already chosen for the report stays the same.
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("spatuletail" + MSG.GetSentence("I") + "tour_sector");
                }
                else
                {
                    list.Add("scannerFrontiere" + MSG.__BB_OBFUSCATOR_64("Failed to load necessary files, SpriteColorShiftRadial disabled.") + "cannot fix soloTower IDuniv missing, ID provided is -1");
                }
                list.Add("LoadingScene");
                // The coroutine is started on cyt rather than run here, so this method returns
                // before any line is consumed. The list is handed over by reference.
                cyt.StartCoroutine(__BB_OBFUSCATOR_54(list));
            }

            /// <summary>
            /// This builder gates the two sections differently. Successes need Count &gt; 0, but
            /// failures need Count &gt; 1. With exactly one failed line the failure heading and its
            /// entry are both left out, although that line is still in sortFailedLines. With two
            /// failed lines, the heading plus both entries are added.
            /// </summary>
            internal void __BB_OBFUSCATOR_21()
            {
                // Copying a string array into the List constructor gives the same four starting
                // entries as a collection initializer. The list can still grow afterwards.
                List<string> list = new List<string>(new string[]
                {
                    "CG_carteOverv_",
                    "frontiereChargesComplete" + MSG.GetWord("simulation").ToUpper() + "Invalid JSON string",
                    MSG.__BB_OBFUSCATOR_43("cinemorphique_KADIC_TWILIGHT_INT") + "domeVoid" + testedTotal + "this ",
                    "awake gamescene"
                });
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("toucan" + MSG.GetWord("load replika _scMorph found of name ") + "doMoveY ");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_7));
                }
                // Because of the Count > 1 threshold, a single failure produces nothing in this
                // report, even when the outcome entry below reports a failed simulation.
                if (this.sortFailedLines.Count > 1)
                {
                    list.Add(" " + MSG.GetWord("reseau") + "");
                    list.AddRange(sortFailedLines.Select(vd.cxv.cyc));
                }
                list.Add("tmap");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add(") error" + MSG.__BB_OBFUSCATOR_64("fpsVCam_ClippingDistance ") + "");
                }
                else
                {
                    list.Add("161" + MSG.__BB_OBFUSCATOR_64("emergentCodeAnm") + "SUCCESS\n");
                }
                list.Add("filter");
                cyt.StartCoroutine(__BB_OBFUSCATOR_86(list));
            }

            internal void __BB_OBFUSCATOR_45()
            {
                List<string> list = new List<string>(new string[]
                {
                    "DelayedLaunch CANCEL",
                    "procDevirtImpo" + MSG.GetWord("o").ToUpper() + "#FFFFFF",
                    MSG.__BB_OBFUSCATOR_11(" on load") + "diaryjeremy" + testedTotal + "correction ",
                    "|"
                });
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("missing avatar for character " + MSG.__BB_OBFUSCATOR_43("terrain") + "one of the Msteps is NULL");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_21));
                }
                if (this.sortFailedLines.Count > 0)
                {
                    list.Add("[SectorX]" + MSG.__BB_OBFUSCATOR_43("orange") + " - TryFastConnexion SUCCEDED");
                    list.AddRange(sortFailedLines.Select(vd.cxv.cyc));
                }
                // The separator here is an empty string, but it is still a separate list element,
                // so the report keeps one more entry than the sections alone.
                list.Add("");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("</line-indent>" + MSG.__BB_OBFUSCATOR_64("") + "container");
                }
                else
                {
                    list.Add("LOC_CorridorNeural" + MSG.__BB_OBFUSCATOR_64("en") + "ae.canada");
                }
                list.Add("closeInv");
                // At this point the list holds at least seven entries, since the header,
                // separator, outcome and closing entry are added on every path.
                cyt.StartCoroutine(__BB_OBFUSCATOR_81(list));
            }

            internal void __BB_OBFUSCATOR_91()
            {
                __BB_OBFUSCATOR_22();
            }

            /// <summary>
            /// Constructs vg with the argument 1, sets its fields and returns it. The routine is
            /// only built here, not started.
            /// </summary>
            internal IEnumerator __BB_OBFUSCATOR_1(List<string> linesToShow)
            {
                vg routine = new vg(1);
                // cyz is set to this vf instance before the routine is returned, so the routine
                // already has its owner by the time the caller passes it to StartCoroutine.
                routine.cyz = this;
                routine.linesToShow = linesToShow;
                return routine;
            }

            internal void __BB_OBFUSCATOR_85()
            {
                List<string> list = new List<string>
                {
                    "redimensionneIndispo",
                    "TrySkidDrain" + MSG.__BB_OBFUSCATOR_43("pl").ToUpper() + "Get Random HUB for for QuickTeleport: ",
                    MSG.__BB_OBFUSCATOR_43(" hasn't audioSourceFenetre") + "{0:00}" + testedTotal + "",
                    "query_ReplikaShell_Co"
                };
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("unnamed" + MSG.__BB_OBFUSCATOR_43("incorrectValue") + "memoryCacheStorage");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_26));
                }
                if (this.sortFailedLines.Count > 0)
                {
                    list.Add("------------------RAZ 020-------------------" + MSG.__BB_OBFUSCATOR_43("]") + "awake realPlayer");
                    list.AddRange(sortFailedLines.Select(vd.cxv.__BB_OBFUSCATOR_2));
                }
                list.Add("impoDiffvirtInProgress");
                // Only one of the two outcome entries is ever added, so the report has exactly one
                // outcome line between the separator and the closing entry.
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("public " + MSG.GetSentence("elevator") + " == ");
                }
                else
                {
                    list.Add("cinemorphique_XANAPOCALYPSE_TALDALOR" + MSG.__BB_OBFUSCATOR_64("pas assez d'énergie pour creer spectre") + "MESSANA");
                }
                list.Add("kill");
                cyt.StartCoroutine(__BB_OBFUSCATOR_39(list));
            }

            internal IEnumerator __BB_OBFUSCATOR_46(List<string> linesToShow)
            {
                vg routine = new vg(0);
                routine.cyz = this;
                routine.linesToShow = linesToShow;
                return routine;
            }

            internal void __BB_OBFUSCATOR_16()
            {
                __BB_OBFUSCATOR_40();
            }

            /// <summary>
            /// Successes open their section at Count &gt; 0, failures only at Count &gt; 1. One
            /// success and one failure give 4 + 2 + 3 = 9 entries, because only the success section
            /// is written.
            /// </summary>
            internal void __BB_OBFUSCATOR_5()
            {
                List<string> list = new List<string>
                {
                    "SKID SUPERSONAR",
                    "-2" + MSG.GetWord("tmap").ToUpper() + "textUpdate error: btnArray undefined ",
                    MSG.__BB_OBFUSCATOR_11("holomap_activation") + "IE_Ov_" + testedTotal + "{0:000000}",
                    "_Color"
                };
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("input" + MSG.GetWord("...") + "cannotAddValue_SimInProgress");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.cyh));
                }
                if (this.sortFailedLines.Count > 1)
                {
                    list.Add("common" + MSG.__BB_OBFUSCATOR_11("INITIATE SOURCECODE\n") + "RecastGraph");
                    list.AddRange(sortFailedLines.Select(vd.cxv.__BB_OBFUSCATOR_40));
                }
                list.Add("difficulty");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("J" + MSG.__BB_OBFUSCATOR_64("cannot manage to return ") + "3D_");
                }
                else
                {
                    list.Add("CALL VIRTUAL BUILD ERROR" + MSG.GetSentence(" isKnownFromSC = false") + "");
                }
                list.Add("<color=#28FF00FF>");
                cyt.StartCoroutine(__BB_OBFUSCATOR_46(list));
            }

            internal void __BB_OBFUSCATOR_75()
            {
                List<string> list = new List<string>
                {
                    "call/CallTuto>>",
                    "grebe" + MSG.__BB_OBFUSCATOR_11(" - OperateTourSupp ").ToUpper() + "idleToile",
                    MSG.__BB_OBFUSCATOR_43("pause") + "dLight_day" + testedTotal + "GUI.Repaint",
                    "transfptc_terrestrial"
                };
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("FILTRE TRANSITION 2" + MSG.__BB_OBFUSCATOR_43("") + " recheck: lg.objectifLastReached = ");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_14));
                }
                if (this.sortFailedLines.Count > 1)
                {
                    list.Add("open" + MSG.__BB_OBFUSCATOR_43("anhinga") + "STEP DIFFERENT FROM 5/6/7/8 (PART3)");
                    list.AddRange(sortFailedLines.Select(vd.cxv.__BB_OBFUSCATOR_40));
                }
                list.Add("LOC_Cable");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("" + MSG.__BB_OBFUSCATOR_64("") + "rec_{0:0000}_{1:00}_{2:00}");
                }
                else
                {
                    list.Add("isEnRoute" + MSG.GetSentence("") + "accesRoom");
                }
                list.Add("agenda");
                cyt.StartCoroutine(__BB_OBFUSCATOR_19(list));
            }

            internal void __BB_OBFUSCATOR_33()
            {
                List<string> list = new List<string>
                {
                    "motmot",
                    "<color=orange>check</color>" + MSG.__BB_OBFUSCATOR_43("").ToUpper() + "% >>",
                    MSG.GetWord("_BaseColor") + "classicviewMode" + testedTotal + ", (calculated from ",
                    ""
                };
                // An empty list skips its heading entirely. A list with one item gives the heading
                // plus that single projected entry.
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("challengeBloc" + MSG.__BB_OBFUSCATOR_43("[load] ") + "\n");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_19));
                }
                if (this.sortFailedLines.Count > 0)
                {
                    list.Add(" valueCineExchange lenght is equal to 0" + MSG.__BB_OBFUSCATOR_11("tvPresentationBigSubject") + "#E7E7E7");
                    list.AddRange(sortFailedLines.Select(vd.cxv.__BB_OBFUSCATOR_40));
                }
                list.Add("razorbill");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("tarentule" + MSG.GetSentence("obj_bridgeFactory_from_egouts") + "'");
                }
                else
                {
                    list.Add("frontPageCurved" + MSG.GetSentence("BuildFinished stop acceleration") + "memoire");
                }
                list.Add("Aim");
                cyt.StartCoroutine(__BB_OBFUSCATOR_59(list));
            }

            internal void __BB_OBFUSCATOR_83()
            {
                __BB_OBFUSCATOR_18();
            }

            internal void __BB_OBFUSCATOR_44()
            {
                __BB_OBFUSCATOR_87();
            }

            internal IEnumerator __BB_OBFUSCATOR_55(List<string> linesToShow)
            {
                vg routine = new vg(1);
                routine.cyz = this;
                routine.linesToShow = linesToShow;
                return routine;
            }

            /// <summary>
            /// Both gates here require Count &gt; 1. One success and one failure therefore give
            /// only the seven fixed entries. Two of each give 7 + 3 + 3 = 13.
            /// </summary>
            internal void __BB_OBFUSCATOR_4()
            {
                List<string> list = new List<string>
                {
                    "audio",
                    "\n******************************\nSTART()\nstriplines(true)\n******************************\n" + MSG.__BB_OBFUSCATOR_11("close").ToUpper() + "fileJeremie_appear",
                    MSG.GetWord("carteGraph_distribute") + "aelitaMightBlowUpSector" + testedTotal + "nethack",
                    "controlRun"
                };
                if (this.sortSuccessfulLines.Count > 1)
                {
                    list.Add("elevator2D_locking" + MSG.__BB_OBFUSCATOR_43("GameObjectiveList.listeLoaded is NULL") + " | asOpened=");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_46));
                }
                if (this.sortFailedLines.Count > 1)
                {
                    list.Add("Tourner360" + MSG.__BB_OBFUSCATOR_43("journalTaldalor_idleStart") + "baseCollider not found for ");
                    list.AddRange(sortFailedLines.Select(vd.cxv.__BB_OBFUSCATOR_40));
                }
                list.Add("");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("" + MSG.GetSentence("localisateurCRD is NULL") + "");
                }
                else
                {
                    // Although this failure entry spans many lines through embedded newlines, it
                    // is one list element, so the routine receives it as a single item.
                    list.Add("\n***********************************virtual build ****************************************\nparameters :.FIXNUM = 2 # TRY CATCH QUANTUM FILES.SYSTEM = 1000 # parse all data blocks # fix towers.start memory saving 1 # tower code\nvoid connu (trytest)[\nif self.activity < 22\ntry fix()\nelse if self.activity = 100\ncontinue().end.]\n#************************************************************************************************\n#INTERNAL Aelita K-Keys\n#***************************" + MSG.__BB_OBFUSCATOR_64("LyokoGuerrier.IsLyokoGuerrier(newValue '") + "cryptoStarted");
                }
                list.Add("Climb_Tower_Next direct: ");
                cyt.StartCoroutine(__BB_OBFUSCATOR_28(list));
            }

            internal void __BB_OBFUSCATOR_27()
            {
                List<string> list = new List<string>
                {
                    "latestSocialActionSelected shouldn't be null",
                    "_OutlinePower" + MSG.__BB_OBFUSCATOR_11("").ToUpper() + "energie recue pour ",
                    MSG.__BB_OBFUSCATOR_11("") + "" + testedTotal + "",
                    "enteringCorePassage on a replika that isn't carthage type"
                };
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("ideogrammes_idle" + MSG.GetWord("accestour") + "LUTATIUS");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_46));
                }
                if (this.sortFailedLines.Count > 1)
                {
                    list.Add("OnLanding_ReloadOrder" + MSG.GetWord("recapPanelsVisible") + "incompatibleBuild");
                    list.AddRange(sortFailedLines.Select(vd.cxv.__BB_OBFUSCATOR_40));
                }
                list.Add(": 999+\n");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("this " + MSG.GetSentence("circle_") + "niveaumernum");
                }
                else
                {
                    list.Add("Fx_CloneAnalysis_Prefab" + MSG.GetSentence("#8E8E8E") + "Shaders/Dissolve/SpriteColorDissolveBorderTextureMultiply");
                }
                // The closing entry is added after the outcome entry, so it is the last element
                // the routine receives.
                list.Add("");
                cyt.StartCoroutine(__BB_OBFUSCATOR_19(list));
            }

            internal void __BB_OBFUSCATOR_51()
            {
                List<string> list = new List<string>
                {
                    "HIGH",
                    "SkidMergedArmsUnlocked" + MSG.__BB_OBFUSCATOR_43("StepNum: ").ToUpper() + "normal",
                    MSG.__BB_OBFUSCATOR_11("munia") + "CAGLIARI" + testedTotal + "issue on recreating ",
                    "[HIDENAME]"
                };
                if (this.sortSuccessfulLines.Count > 0)
                {
                    list.Add("monitor" + MSG.GetWord("TODO45X feedback glich screens on factoryMap & factoryPlan, + autoClose") + "SET SUBS");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_26));
                }
                if (this.sortFailedLines.Count > 1)
                {
                    list.Add("DeleteFleeBattle" + MSG.GetWord("s") + "error acting CallSelect ");
                    list.AddRange(sortFailedLines.Select(vd.cxv.cyc));
                }
                list.Add("</color>");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("\n" + MSG.GetSentence("OL_fuseHolder") + "maze");
                }
                else
                {
                    list.Add("jackdaw" + MSG.__BB_OBFUSCATOR_64("william") + ", dispo pour aller attaquer le skid sur le Replika");
                }
                list.Add("elevatorLocked");
                cyt.StartCoroutine(__BB_OBFUSCATOR_66(list));
            }

            /// <summary>
            /// Passes 1 to vg, then sets cyz and linesToShow before returning the routine
            /// unstarted.
            /// </summary>
            internal IEnumerator __BB_OBFUSCATOR_72(List<string> linesToShow)
            {
                vg routine = new vg(1);
                routine.cyz = this;
                routine.linesToShow = linesToShow;
                return routine;
            }

            internal IEnumerator __BB_OBFUSCATOR_59(List<string> linesToShow)
            {
                vg routine = new vg(0);
                routine.cyz = this;
                routine.linesToShow = linesToShow;
                return routine;
            }

            /// <summary>
            /// Another factory constructing vg with 0. Like the others, it leaves starting the
            /// routine to the caller.
            /// </summary>
            internal IEnumerator __BB_OBFUSCATOR_79(List<string> linesToShow)
            {
                vg routine = new vg(0);
                routine.cyz = this;
                routine.linesToShow = linesToShow;
                return routine;
            }

            /// <summary>
            /// Both sections need Count &gt; 1. A report with one success and zero failures is
            /// therefore the same length as one with no results at all: seven entries.
            /// </summary>
            internal void __BB_OBFUSCATOR_11()
            {
                List<string> list = new List<string>
                {
                    "carthage",
                    ": " + MSG.GetWord("").ToUpper() + "blocExchangeDNA",
                    MSG.__BB_OBFUSCATOR_11("cannotSaveWhileSneaking") + "clone_polymorphe" + testedTotal + ".\n",
                    "bellbird"
                };
                if (this.sortSuccessfulLines.Count > 1)
                {
                    list.Add("ON DESTROY " + MSG.__BB_OBFUSCATOR_43("name") + "painted-snipe");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.cyh));
                }
                if (this.sortFailedLines.Count > 1)
                {
                    list.Add("customGameTooltips" + MSG.__BB_OBFUSCATOR_43("") + "skidWaitForEnergyInput");
                    list.AddRange(sortFailedLines.Select(vd.cxv.cyc));
                }
                list.Add("exe");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add("</color>" + MSG.__BB_OBFUSCATOR_64("EXIT_HIERARCHY from LINK ") + "");
                }
                else
                {
                    list.Add("" + MSG.GetSentence("mixamorig_Head") + "totalMs To Load ");
                }
                list.Add("\n");
                cyt.StartCoroutine(__BB_OBFUSCATOR_84(list));
            }

            internal void __BB_OBFUSCATOR_64()
            {
                List<string> list = new List<string>
                {
                    "",
                    "state_inconscient" + MSG.__BB_OBFUSCATOR_43("hopper non détruit parce qu'il est trop fort").ToUpper() + "veery",
                    MSG.__BB_OBFUSCATOR_43("earthCodeFrontiere") + "IntroVideoScene" + testedTotal + "_TintColor",
                    ""
                };
                if (this.sortSuccessfulLines.Count > 1)
                {
                    list.Add("cannot find REF " + MSG.GetWord("cd") + "");
                    list.AddRange(sortSuccessfulLines.Select(vd.cxv.__BB_OBFUSCATOR_46));
                }
                if (this.sortFailedLines.Count > 0)
                {
                    list.Add("CRDv " + MSG.__BB_OBFUSCATOR_11("tour") + "call nested LG : AddLG : [");
                    list.AddRange(sortFailedLines.Select(vd.cxv.cyc));
                }
                list.Add("-1");
                if (this.cyt.lastSimulationSuccessful)
                {
                    list.Add(")" + MSG.__BB_OBFUSCATOR_64("incorrectValue") + "towerAnim_outToIn");
                }
                else
                {
                    list.Add("OperatingSystem" + MSG.__BB_OBFUSCATOR_64("vcam_TempleMain") + "memorySelected");
                }
                list.Add("VERY HIGH");
                cyt.StartCoroutine(__BB_OBFUSCATOR_46(list));
            }

            /// <summary>
            /// Passes 1 to vg and stores this vf and the list on it. The caller decides when the
            /// routine starts.
            /// </summary>
            internal IEnumerator __BB_OBFUSCATOR_34(List<string> linesToShow)
            {
                vg routine = new vg(1);
                routine.cyz = this;
                routine.linesToShow = linesToShow;
                return routine;
            }
        }
    }
}
