/*
 * Places one Supercalculateur on the map as a marker and drives its show, hide and destruction
 * animations through the Animator on the same GameObject. A method that takes a Supercalculateur,
 * such as Setup, binds the marker to sc, names the GameObject after the computer's name and
 * cryptocode, moves it to coordinatesRmap and sets its first visibility from discovery, status or
 * build state. The bool-silent overrides act only while the marker is hidden. They may reveal it,
 * and they then report to the PrgSeaMap program found through ProgramsF, passing silent on.
 * Destruction has two halves: OnCoreSectorDestructionStarted plays the in-destruction state, and
 * OnCoreSectorDestructionCompleted either plays the destroying animation or goes straight to
 * OnDestroyingAnimComplete. The two bool fields record the phase, and a setup call must come
 * before any method that reads sc.
 */
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Each instance stands for one Supercalculateur. The override methods answer notifications
    /// declared by SMapElement, and every other method works only on the three fields below, the
    /// GameObject's active flag and the Animator on this GameObject. GetComponent&lt;Animator&gt;()
    /// returns null when no Animator is attached, so every Play call here needs that component.
    /// </summary>
    public class SMapWorld : SMapElement
    {
        /// <summary>
        /// Set by whichever setup method ran last. Every override dereferences it, so calling one
        /// before any setup method throws NullReferenceException. Paths that cast it to
        /// VirtualBuild throw InvalidCastException when it holds another kind of Supercalculateur.
        /// </summary>
        public Supercalculateur sc;
        /// <summary>
        /// Guard for the destroying animation. The destruction steps play their animation only
        /// while this is false. Those that set it to true after playing block a repeat until an
        /// end-state method such as OnDestroyingAnimComplete clears it.
        /// </summary>
        public bool animateDestruction = false;
        /// <summary>
        /// Marks the in-destruction phase. OnCoreSectorDestructionStarted sets it,
        /// OnCoreSectorDestructionCompleted clears it on entry before deciding whether to animate,
        /// and OnDestroyingAnimComplete clears it again when it hides the marker.
        /// </summary>
        public bool animateInDestruction = false;

        public void __BB_OBFUSCATOR_111(Supercalculateur _sc)
        {
            sc = _sc;
            // Built from the computer's GetNom() and cryptocode between two fixed pieces of text.
            // Nothing in this class reads the name back.
            name = "skidbladnir" + sc.GetNom() + "cannot bring LW to skidbladnir, no place left in default skidPos => added to checkAFTER" + sc.cryptocode;
            // localPosition is relative to the parent Transform, so coordinatesRmap is taken in
            // the parent's space, not world space.
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.__BB_OBFUSCATOR_9() || sc.GetStatus() != Status.AVAILABLE);
        }

        public void __BB_OBFUSCATOR_42(Supercalculateur _sc)
        {
            sc = _sc;
            name = "cd_" + sc.GetNom() + "can't load playerData from save" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.__BB_OBFUSCATOR_9() && ((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN);
        }

        public void __BB_OBFUSCATOR_53(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log("\n<color=#A7BCC6>"+this.gameObject.activeSelf+"voice"+immediat);
            // The animated branch needs an active object and immediat false. A hidden marker or an
            // immediat caller takes the else branch, so no animation is started on an object that
            // isn't displayed.
            if (this.gameObject.activeSelf && !immediat)
            {
                // Checked only in the animated branch, so a destroy animation already under way
                // never blocks the immediate path.
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("licenceProvidedByX");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_109();
            }
        }

        public override void __BB_OBFUSCATOR_133(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                // The program is looked up through ProgramsF on every call rather than kept in a
                // field, and silent is forwarded as received.
                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_56(silent);
            }
        }

        public void __BB_OBFUSCATOR_105(Supercalculateur _sc)
        {
            sc = _sc;
            name = "With Notification" + sc.GetNom() + "shs" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.__BB_OBFUSCATOR_9() || sc.GetStatus() > Status.AVAILABLE + 1);
        }

        public void __BB_OBFUSCATOR_57(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("symbole_"+this.gameObject.activeSelf+"OnClassExchangeGraphStop"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("arrete d'harceler");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_74();
            }
        }

        /// <summary>
        /// Reveals on the VirtualBuild state rather than on status: any state other than NOT_KNOWN
        /// shows the marker. Then PrgSeaMap.OnScDiscovered is called with silent.
        /// </summary>
        public override void __BB_OBFUSCATOR_13(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                // The cast is unguarded here, so this override needs sc to be a VirtualBuild and
                // throws InvalidCastException otherwise.
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().OnScDiscovered(silent);
            }
        }

        /// <summary>
        /// Shows the marker and sets both flags without playing anything. The guard is closed and
        /// the in-destruction phase is marked.
        /// </summary>
        public void __BB_OBFUSCATOR_98()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_123(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log("estimatedDifficulty"+this.gameObject.activeSelf+"voicemodifier"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("1");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_85();
            }

        }

        /// <summary>
        /// Same visibility rule as Setup: only a discovered computer whose status isn't AVAILABLE
        /// is shown.
        /// </summary>
        public void __BB_OBFUSCATOR_51(Supercalculateur _sc)
        {
            sc = _sc;
            name = "scanPasses" + sc.GetNom() + "_Interpolation" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.IsDiscovered() && sc.GetStatus() != Status.AVAILABLE);
        }

        /// <summary>
        /// Animation-only step: plays a state and clears animateInDestruction without touching
        /// visibility or animateDestruction.
        /// </summary>
        public void __BB_OBFUSCATOR_134()
        {
            this.GetComponent<Animator>().Play("ideogrammes_idle");
            animateInDestruction = false;
        }

        /// <summary>
        /// Counterpart that plays a state and sets animateInDestruction, the same flag change as
        /// OnCoreSectorDestructionStarted.
        /// </summary>
        public void __BB_OBFUSCATOR_47()
        {
            this.GetComponent<Animator>().Play("desactivTableauBleu");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_8(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("<mark=#3B935580><color=#76CB9E>"+this.gameObject.activeSelf+"PlayerModele"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("accestour");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_127();
            }
        }

        public override void __BB_OBFUSCATOR_110(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_114(silent);
            }
        }

        /// <summary>
        /// End state: hides the GameObject and clears both flags, with the same effect as
        /// OnDestroyingAnimComplete.
        /// </summary>
        public void __BB_OBFUSCATOR_85()
        {
            this.gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_15(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log("InteractiveElement OpenOverridden"+this.gameObject.activeSelf+"["+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("REVEILLER");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_3();
            }
        }

        public void __BB_OBFUSCATOR_122()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = false;
        }

        public override void __BB_OBFUSCATOR_31(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_56(silent);
            }
        }

        public void __BB_OBFUSCATOR_72(Supercalculateur _sc)
        {
            sc = _sc;
            name = "kill" + sc.GetNom() + "taldalor" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            // Example: with a true first test, a state equal to IN_CONSTRUCTION hides the marker,
            // and so does any state with a lower underlying value.
            gameObject.SetActive(sc.__BB_OBFUSCATOR_83() && ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        public void __BB_OBFUSCATOR_23(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log("" + this.gameObject.activeSelf + "returnKey" + immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("doNotStop + playAsOne = true ne sont pas compatibles pour le moment");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_122();
            }
        }

        public override void __BB_OBFUSCATOR_59(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_8(silent);
            }
        }

        /// <summary>
        /// Status-based reveal reporting through OnScDiscovered, the same two steps as
        /// OnDiscovered.
        /// </summary>
        public override void __BB_OBFUSCATOR_92(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().OnScDiscovered(silent);
            }
        }

        /// <summary>
        /// Plays a state and clears animateInDestruction, leaving visibility and the guard alone.
        /// </summary>
        public void __BB_OBFUSCATOR_94()
        {
            this.GetComponent<Animator>().Play("noScannerSelected");
            animateInDestruction = false;
        }

        /// <summary>
        /// Shows the marker with both flags set.
        /// </summary>
        public void __BB_OBFUSCATOR_12()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = true;
        }

        /// <summary>
        /// Plays a state and sets animateInDestruction.
        /// </summary>
        public void __BB_OBFUSCATOR_6()
        {
            this.GetComponent<Animator>().Play("continuum_ost_a_working_time_machine");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_118()
        {
            this.GetComponent<Animator>().Play("obj_scanners");
            animateInDestruction = false;
        }

        /// <summary>
        /// Visible when sc is not discovered, or when its build state is past IN_CONSTRUCTION. The
        /// || short-circuits, so undiscovered computers are shown without the VirtualBuild cast.
        /// Only discovered ones need to be VirtualBuild instances.
        /// </summary>
        public void __BB_OBFUSCATOR_91(Supercalculateur _sc)
        {
            sc = _sc;
            name = "btnSkidLwAppear" + sc.GetNom() + "" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.IsDiscovered() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        public void __BB_OBFUSCATOR_25(Supercalculateur _sc)
        {
            sc = _sc;
            name = "" + sc.GetNom() + "hololighter_activation" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(!sc.__BB_OBFUSCATOR_83() || sc.GetStatus() > Status.AVAILABLE + 1);
        }

        public void __BB_OBFUSCATOR_103()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_82()
        {
            this.GetComponent<Animator>().Play("blocXanaControl");
            animateInDestruction = true;
        }

        /// <summary>
        /// Shows the marker with both flags cleared.
        /// </summary>
        public void __BB_OBFUSCATOR_44()
        {
            gameObject.SetActive(true);
            animateDestruction = false;
            animateInDestruction = false;
        }

        public override void __BB_OBFUSCATOR_39(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_97(silent);
            }
        }

        public void __BB_OBFUSCATOR_135()
        {
            this.GetComponent<Animator>().Play("useTunnel");
            animateInDestruction = false;
        }

        public override void __BB_OBFUSCATOR_58(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_103(silent);
            }
        }

        public void __BB_OBFUSCATOR_5()
        {
            this.GetComponent<Animator>().Play("cyberSaurien2D");
            animateInDestruction = true;
        }

        /// <summary>
        /// Shows the marker, clears the animation guard and marks the in-destruction phase.
        /// </summary>
        public void __BB_OBFUSCATOR_119()
        {
            gameObject.SetActive(true);
            animateDestruction = false;
            animateInDestruction = true;
        }

        public override void __BB_OBFUSCATOR_129(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_18(silent);
            }
        }

        public void __BB_OBFUSCATOR_10()
        {
            this.GetComponent<Animator>().Play("hasn't activatedTower (didn't had time to tryTowerAttack because timeSpeeded up ? OR is sending energy to one)");
            animateInDestruction = false;
            
        }

        public void __BB_OBFUSCATOR_79(Supercalculateur _sc)
        {
            sc = _sc;
            name = "AFTER OnDiaryExitEnd" + sc.GetNom() + "STOP MOVE" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(!sc.__BB_OBFUSCATOR_83() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        public void __BB_OBFUSCATOR_38(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("\nhasDrainSkidAtkOnce = "+this.gameObject.activeSelf+"params_current"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("IsFullScreen");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_127();
            }
        }
        
        public override void __BB_OBFUSCATOR_22(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_103(silent);
            }
        }

        public override void __BB_OBFUSCATOR_61(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_88(silent);
            }
        }

        /// <summary>
        /// Shows the marker with only animateInDestruction set.
        /// </summary>
        public void __BB_OBFUSCATOR_62()
        {
            gameObject.SetActive(true);
            animateDestruction = false;
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_70()
        {
            this.GetComponent<Animator>().Play("scCircuit");
            animateInDestruction = true;
        }

        /// <summary>
        /// Hidden on every path. It reports through OnScDiscovered, so PrgSeaMap hears of the
        /// computer without the marker appearing.
        /// </summary>
        public override void __BB_OBFUSCATOR_80(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().OnScDiscovered(silent);
            }
        }

        /// <summary>
        /// Shows the marker with only animateDestruction set.
        /// </summary>
        public void __BB_OBFUSCATOR_104()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = false;
        }

        public override void __BB_OBFUSCATOR_71(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_56(silent);
            }
        }

        public void __BB_OBFUSCATOR_102()
        {
            this.GetComponent<Animator>().Play("");
            animateInDestruction = true;
        }

        /// <summary>
        /// Shows the marker with the guard set and the phase flag cleared.
        /// </summary>
        public void __BB_OBFUSCATOR_93()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = false;
            
        }

        public void __BB_OBFUSCATOR_17()
        {
            this.GetComponent<Animator>().Play("INCOMPATIBLE WITH SELECTED OS \n");
            animateInDestruction = true;
            
        }

        public void __BB_OBFUSCATOR_113(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("TEMP"+this.gameObject.activeSelf+"nunlet"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_16();
            }
        }

        public void __BB_OBFUSCATOR_28()
        {
            this.GetComponent<Animator>().Play("");
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_108()
        {
            this.gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_116(Supercalculateur _sc)
        {
            sc = _sc;
            name = "" + sc.GetNom() + "GetMaxChars() " + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.IsDiscovered() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        public void __BB_OBFUSCATOR_65(Supercalculateur _sc)
        {
            sc = _sc;
            name = "[X]" + sc.GetNom() + "ProcessZoomStack_Newstep | zoomStack.Count:" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(sc.__BB_OBFUSCATOR_83() && ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        public override void __BB_OBFUSCATOR_19(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_88(silent);
            }
        }

        public void __BB_OBFUSCATOR_88(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log(" = <color=white>"+this.gameObject.activeSelf+"auklet"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("\n");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_120();
            }
        }
        public override void __BB_OBFUSCATOR_37(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_104(silent);
            }
        }
        /// <summary>
        /// Shows the marker with only animateInDestruction set.
        /// </summary>
        public void __BB_OBFUSCATOR_128()
        {
            gameObject.SetActive(true);
            animateDestruction = false;
            animateInDestruction = true;
        }

        /// <summary>
        /// Shown when sc is undiscovered or its status is two or more steps above AVAILABLE.
        /// </summary>
        public void __BB_OBFUSCATOR_132(Supercalculateur _sc)
        {
            sc = _sc;
            name = "" + sc.GetNom() + "GameTime " + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.IsDiscovered() || sc.GetStatus() > Status.AVAILABLE + 1);
        }

        public void __BB_OBFUSCATOR_106()
        {
            this.GetComponent<Animator>().Play("SET acc.graph.secondaryMenu TO NONE");
            animateInDestruction = true;
        }

        /// <summary>
        /// Second half of destruction, paired with OnCoreSectorDestructionStarted, and it always
        /// clears animateInDestruction first. Trace: active, immediat false and guard false plays
        /// sMapWorld_Destroying and sets the guard. The same call again during the animation does
        /// nothing beyond clearing the phase flag. immediat true, or a hidden marker, skips the
        /// animation and calls OnDestroyingAnimComplete at once.
        /// </summary>
        public void OnCoreSectorDestructionCompleted(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("OnCoreSectorDestructionCompleted this.gameObject.activeSelf = " + this.gameObject.activeSelf + " | immediat=" + immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    // Setting the guard right after Play keeps the animation from restarting.
                    // OnDestroyingAnimComplete is what clears it.
                    this.GetComponent<Animator>().Play("sMapWorld_Destroying");
                    animateDestruction = true;
                }
            }
            else
            {
                OnDestroyingAnimComplete();
            }
        }

        /// <summary>
        /// Hides the marker but leaves the animation guard set. If the marker is shown again
        /// without a reset, the animated branch of the guarded steps stays closed.
        /// </summary>
        public void __BB_OBFUSCATOR_35()
        {
            gameObject.SetActive(false);
            animateDestruction = true;
            animateInDestruction = false;
        }

        public override void __BB_OBFUSCATOR_4(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_56(silent);
            }
        }

        /// <summary>
        /// Shown when sc is undiscovered or its status isn't AVAILABLE. Only a discovered AVAILABLE
        /// computer is hidden.
        /// </summary>
        public void __BB_OBFUSCATOR_89(Supercalculateur _sc)
        {
            sc = _sc;
            name = " target " + sc.GetNom() + "CutscenePlayer" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.IsDiscovered() || sc.GetStatus() != Status.AVAILABLE);
        }

        public void __BB_OBFUSCATOR_54(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("NOTFOUND"+this.gameObject.activeSelf+"bc"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("--");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_103();
            }
        }

        public override void __BB_OBFUSCATOR_87(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_104(silent);
            }
        }

        /// <summary>
        /// Same flow as OnCoreSectorDestructionCompleted with a different state: the guard is set
        /// after playing, and OnDestroyingAnimComplete handles the hidden or immediat path.
        /// </summary>
        public void __BB_OBFUSCATOR_100(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("fullscreen"+this.gameObject.activeSelf+"erreurCoord"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("ACCESS");
                    animateDestruction = true;
                }
            }
            else
            {
                OnDestroyingAnimComplete();
            }
        }

        public void __BB_OBFUSCATOR_109()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction =true;
        }

        /// <summary>
        /// Clears animateInDestruction and ends in OnDestroyingAnimComplete when the marker is
        /// hidden or immediat is true.
        /// </summary>
        public void __BB_OBFUSCATOR_27(bool immediat = false)
        {
            animateInDestruction = false;

            Debug.Log("shelduck" + this.gameObject.activeSelf + "journal_taldalor" + immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("replacement ");
                    animateDestruction = false;
                }
            }
            else
            {
                OnDestroyingAnimComplete();
            }
        }

        /// <summary>
        /// Hides the marker with the guard still set and the phase flag cleared.
        /// </summary>
        public void __BB_OBFUSCATOR_115()
        {
            gameObject.SetActive(false);
            animateDestruction = true;
            animateInDestruction = false;
        }

        public override void __BB_OBFUSCATOR_83(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_104(silent);
            }
        }

        /// <summary>
        /// Shown when sc is undiscovered or its build state is anything but NOT_KNOWN. The cast
        /// runs only for discovered computers.
        /// </summary>
        public void __BB_OBFUSCATOR_30(Supercalculateur _sc)
        {
            sc = _sc;
            name = " while offer adds " + sc.GetNom() + "Asset for " + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.IsDiscovered() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN);
        }

        public void __BB_OBFUSCATOR_0()
        {
            this.GetComponent<Animator>().Play("topaz");
            animateInDestruction = false;
        }

        /// <summary>
        /// Binds the marker to a computer and must run before any override, since they all read sc.
        /// The marker is visible only when sc.IsDiscovered() holds and the status isn't AVAILABLE.
        /// An undiscovered computer starts hidden and can appear later through OnDiscovered, and a
        /// discovered AVAILABLE one stays hidden.
        /// </summary>
        public void Setup(Supercalculateur _sc)
        {
            sc = _sc;
            // Example: a computer whose GetNom() returns X and whose cryptocode is C gets the name
            // rk_mapWorld_X_C.
            name = "rk_mapWorld_" + sc.GetNom() + "_" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.IsDiscovered() && sc.GetStatus() != Status.AVAILABLE);
        }

        public void __BB_OBFUSCATOR_34(Supercalculateur _sc)
        {
            sc = _sc;
            name = "diaryfranz" + sc.GetNom() + "odd" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.IsDiscovered() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN);
        }

        public void __BB_OBFUSCATOR_26(bool immediat = false)
        {
            animateInDestruction = false;

            Debug.Log("scoter"+this.gameObject.activeSelf+"cannotAddSteps"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("call/+(Silent)Items>>");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_109();
            }
        }

        public void __BB_OBFUSCATOR_73(Supercalculateur _sc)
        {
            sc = _sc;
            name = "obj_" + sc.GetNom() + "Prefix" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(!sc.__BB_OBFUSCATOR_9() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN);
        }

        public void __BB_OBFUSCATOR_46(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log(">"+this.gameObject.activeSelf+"[X3]"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("codesADNvolSuite");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_74();
            }
        }

        public void __BB_OBFUSCATOR_48(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log("Save.SavedProfileOptions.lastFilename is EMPTY, reverting to default"+this.gameObject.activeSelf+"CAMERA_BRAIN"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play(" | good one being: ");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_109();
            }
        }

        public void __BB_OBFUSCATOR_131()
        {
            this.GetComponent<Animator>().Play("materCodeFrontiere");
            animateInDestruction = false;
        }

        public override void __BB_OBFUSCATOR_68(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_97(silent);
            }
        }

        public override void __BB_OBFUSCATOR_81(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_97(silent);
            }
        }

        public override void __BB_OBFUSCATOR_117(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_114(silent);
            }
        }

        /// <summary>
        /// Shows the marker with both flags cleared, so the next guarded destruction step can
        /// animate.
        /// </summary>
        public void __BB_OBFUSCATOR_14()
        {
            gameObject.SetActive(true);
            animateDestruction = false;
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_69(Supercalculateur _sc)
        {
            sc = _sc;
            name = "stop" + sc.GetNom() + "RTCam_SC" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(sc.__BB_OBFUSCATOR_83() && ((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN);
        }

        public void __BB_OBFUSCATOR_18()
        {
            this.GetComponent<Animator>().Play("Received notification of type {0} at time {1}");
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_130()
        {
            this.GetComponent<Animator>().Play("Monoscan / OnScanComplete TOWER UNIV_ID ");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_126()
        {
            this.GetComponent<Animator>().Play("kestrel");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_29(bool immediat = false)
        {
            animateInDestruction = false;

            Debug.Log("MusicPresetList_DB" + this.gameObject.activeSelf + ")" + immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("BlockType Has been issued ");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_14();
            }
        }

        public override void __BB_OBFUSCATOR_84(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_18(silent);
            }
        }

        public void __BB_OBFUSCATOR_24()
        {
            this.GetComponent<Animator>().Play("gotoOverride");
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_90(Supercalculateur _sc)
        {
            sc = _sc;
            name = "RealGuide " + sc.GetNom() + "MouseLook set to TRUE" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            
            gameObject.SetActive(!sc.__BB_OBFUSCATOR_83() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        /// <summary>
        /// Same visibility rule as Setup.
        /// </summary>
        public void __BB_OBFUSCATOR_67(Supercalculateur _sc)
        {
            sc = _sc;
            name = "drain" + sc.GetNom() + "#C07640" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.IsDiscovered() && sc.GetStatus() != Status.AVAILABLE);
        }

        public override void __BB_OBFUSCATOR_33(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_18(silent);
            }
        }

        /// <summary>
        /// Undiscovered computers show. Discovered ones show only past IN_CONSTRUCTION.
        /// </summary>
        public void __BB_OBFUSCATOR_60(Supercalculateur _sc)
        {
            sc = _sc;
            name = "terrainSurvol" + sc.GetNom() + "megatank" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.IsDiscovered() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        public void __BB_OBFUSCATOR_16()
        {
            this.gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = false;
            
        }

        public void __BB_OBFUSCATOR_56(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log("open"+this.gameObject.activeSelf+")"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("compilationSuccessful");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_108();
            }
        }

        public void __BB_OBFUSCATOR_125(Supercalculateur _sc)
        {
            sc = _sc;
            name = "tarentule" + sc.GetNom() + "ZoomedMode" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.__BB_OBFUSCATOR_9() && ((VirtualBuild)sc).__BB_OBFUSCATOR_5() > VirtualBuild.State.IN_CONSTRUCTION);
        }

        public void __BB_OBFUSCATOR_45()
        {
            this.GetComponent<Animator>().Play(" | is variation = ");
            animateInDestruction = true;
        }

        /// <summary>
        /// Hides the marker but leaves animateInDestruction set, unlike OnDestroyingAnimComplete.
        /// </summary>
        public void __BB_OBFUSCATOR_120()
        {
            gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = true;
        }

        /// <summary>
        /// Acts only while the marker is hidden, so an already visible marker returns without
        /// reporting and a second call has no effect. It shows the marker unless the status is
        /// AVAILABLE, the same rule Setup applies once IsDiscovered() holds. It then calls
        /// PrgSeaMap.OnScDiscovered with silent.
        /// </summary>
        public override void OnDiscovered(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().OnScDiscovered(silent);
            }
        }

        public override void __BB_OBFUSCATOR_121(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_114(silent);
            }
        }

        public void __BB_OBFUSCATOR_124()
        {
            this.GetComponent<Animator>().Play("web");
            animateInDestruction = false;
        }

        /// <summary>
        /// First half of destruction: plays sMapWorld_InDestruction and marks the phase. It neither
        /// changes visibility nor checks animateDestruction, so repeated calls simply replay the
        /// state until OnCoreSectorDestructionCompleted clears the flag.
        /// </summary>
        public void OnCoreSectorDestructionStarted()
        {
            this.GetComponent<Animator>().Play("sMapWorld_InDestruction");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_66(Supercalculateur _sc)
        {
            sc = _sc;
            name = "failedOperation" + sc.GetNom() + "key room should not be flagged as static, it will move in editor but not in build" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            
            gameObject.SetActive(!sc.__BB_OBFUSCATOR_9() || sc.GetStatus() != Status.AVAILABLE);
        }

        /// <summary>
        /// Hidden on every path. It reports through OnScDiscovered and needs sc to be a
        /// VirtualBuild.
        /// </summary>
        public override void __BB_OBFUSCATOR_64(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().OnScDiscovered(silent);
            }
        }

        public void __BB_OBFUSCATOR_99(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("ConfirmAttack not implemented for "+this.gameObject.activeSelf+"tabAnmIdle"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("_trueOrFakeBuildCode");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_43();
            }
        }

        public void __BB_OBFUSCATOR_52(Supercalculateur _sc)
        {
            sc = _sc;
            name = ": <color=#EA6E62>" + sc.GetNom() + "kolosse" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(!sc.__BB_OBFUSCATOR_83() || sc.GetStatus() > Status.AVAILABLE + 1);
        }

        public void __BB_OBFUSCATOR_112()
        {
            this.GetComponent<Animator>().Play("save");
            animateInDestruction = false;
        }

        /// <summary>
        /// Leaves the marker hidden and reports through OnScDiscovered.
        /// </summary>
        public override void __BB_OBFUSCATOR_49(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().OnScDiscovered(silent);
            }
        }

        public void __BB_OBFUSCATOR_95()
        {
            this.GetComponent<Animator>().Play("crd");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_74()
        {
            this.gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = true;
        }

        public override void __BB_OBFUSCATOR_75(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_8(silent);
            }
        }

        /// <summary>
        /// Same visibility rule as Setup.
        /// </summary>
        public void __BB_OBFUSCATOR_97(Supercalculateur _sc)
        {
            sc = _sc;
            name = "skidbladnir" + sc.GetNom() + "action cancelled, combo other warrior cannot be found - not in battle anymore?" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.IsDiscovered() && sc.GetStatus() != Status.AVAILABLE);
        }

        public void __BB_OBFUSCATOR_40()
        {
            this.GetComponent<Animator>().Play("CameraBrain");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_32(Supercalculateur _sc)
        {
            sc = _sc;
            name = "/remoteaccess/sign-in?op_token=[TOKEN]" + sc.GetNom() + " cannot be found" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.__BB_OBFUSCATOR_9() || sc.GetStatus() != Status.AVAILABLE);
        }

        public void __BB_OBFUSCATOR_43()
        {
            gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = false;
            
        }

        public void __BB_OBFUSCATOR_127()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_3()
        {
            gameObject.SetActive(true);
            animateDestruction = false;
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_20(Supercalculateur _sc)
        {
            sc = _sc;
            name = "sps_cryptoNumbers_b" + sc.GetNom() + "TODO45X feedback glich screens on factoryMap & factoryPlan, + autoClose" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(!sc.__BB_OBFUSCATOR_83() || sc.GetStatus() > Status.AVAILABLE + 1);
        }

        public void __BB_OBFUSCATOR_86()
        {
            this.GetComponent<Animator>().Play("fx.transform is null");
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_101(bool immediat = false)
        {
            animateInDestruction = false;

            Debug.Log("FxNoVirtanmEnd"+this.gameObject.activeSelf+"SkidMergedUnlocked"+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("reducImpo");
                    animateDestruction = true;
                }
            }
            else
            {
                __BB_OBFUSCATOR_16();
            }
        }

        public override void __BB_OBFUSCATOR_63(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_97(silent);
            }
        }

        public override void __BB_OBFUSCATOR_55(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_114(silent);
            }
        }

        public void __BB_OBFUSCATOR_76(Supercalculateur _sc)
        {
            sc = _sc;
            name = "scythebill" + sc.GetNom() + "tskidbladnir" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(!sc.__BB_OBFUSCATOR_83() || ((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN);
        }

        public void OnDestroyingAnimComplete()
        {
            this.gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_77()
        {
            this.GetComponent<Animator>().Play(" from ");
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_96(Supercalculateur _sc)
        {
            sc = _sc;
            name = "_" + sc.GetNom() + "Physics.UpdateBodies" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(sc.__BB_OBFUSCATOR_83() && sc.GetStatus() > Status.AVAILABLE + 1);
        }

        public void __BB_OBFUSCATOR_36()
        {
            gameObject.SetActive(true);
            animateDestruction = true;
            animateInDestruction = false;
        }

        /// <summary>
        /// Hides the marker with only animateInDestruction set.
        /// </summary>
        public void __BB_OBFUSCATOR_2()
        {
            gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = true;
        }

        public override void __BB_OBFUSCATOR_78(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != Status.AVAILABLE)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_56(silent);
            }
        }

        public void __BB_OBFUSCATOR_41(bool immediat = false)
        {
            animateInDestruction = true;
            Debug.Log("codebuild"+this.gameObject.activeSelf+""+immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("tourroute");
                    animateDestruction = false;
                }
            }
            else
            {
                __BB_OBFUSCATOR_9();
            }
        }

        public void __BB_OBFUSCATOR_1()
        {
            this.GetComponent<Animator>().Play("recompfloor");
            animateInDestruction = true;
        }

        public void __BB_OBFUSCATOR_21()
        {
            this.GetComponent<Animator>().Play("Generate issues on ");
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_114()
        {
            this.GetComponent<Animator>().Play("</color>\n");
            animateInDestruction = true;
        }

        public override void __BB_OBFUSCATOR_50(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(true);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_8(silent);
            }
        }

        public override void __BB_OBFUSCATOR_11(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN)
                {
                    gameObject.SetActive(false);
                }

                ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_8(silent);
            }
        }

        public void __BB_OBFUSCATOR_107(Supercalculateur _sc)
        {
            sc = _sc;
            name = "laptop" + sc.GetNom() + "pink" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.__BB_OBFUSCATOR_9() && sc.GetStatus() != Status.AVAILABLE);
        }

        public void __BB_OBFUSCATOR_9()
        {
            gameObject.SetActive(true);
            animateDestruction = false;
            animateInDestruction = false;
        }

        public void __BB_OBFUSCATOR_7(Supercalculateur _sc)
        {
            sc = _sc;
            name = "elevatorDoor_AlreadyInUse" + sc.GetNom() + "cEX_" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;

            gameObject.SetActive(sc.__BB_OBFUSCATOR_83() && ((VirtualBuild)sc).__BB_OBFUSCATOR_5() != VirtualBuild.State.NOT_KNOWN);
        }
    }
}
