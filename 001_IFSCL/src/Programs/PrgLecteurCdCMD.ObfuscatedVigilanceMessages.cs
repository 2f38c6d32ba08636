/*
 * Six static handlers each test one command, already split into its values (cmdValues), its
 * leading text (cutDebut) and its first two values, against the CD reader program, and return a
 * bool to the caller. Each runs the same chain of steps: a cutDebut gate, an interactive-element
 * block check on the Pupitre's CD reader, a lookup of the PrgLecteurCD for the currently used OS,
 * and a MinMax hook. After those come an open/close step for one value count, a check that
 * GestionnaireProcedures.cdprog is activated, a switch on cutValeur0 for a second count, and for a
 * third count a nested check of both values, the target OS, the macrocode editor's software and
 * the CD graph state. The methods differ only in the literals, value counts, target OS pairs,
 * message calls and the bool each exit returns, so callers must read each method's results
 * separately.
 */
using IFSCL.RealWorld;
namespace IFSCL.Programs
{
    public partial class PrgLecteurCdCMD
    {
        /// <summary>
        /// Here cutDebut must match one of two literals. Opening or closing needs one value, the
        /// cutValeur0 switch needs eight, and the two-value check needs zero. The target OS must be
        /// reaper or mufflet.
        /// </summary>
        public static bool __BB_OBFUSCATOR_22(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // A cutDebut that matches neither literal ends this method with true, where most
            // siblings return false on the same mismatch.
            if ((cutDebut != "" && cutDebut != "NEW selectedObject: "))
                return true;

            // The UUID comes from GetCurrentlyUsed() and the element from InstancePicture(). When
            // the override reports a block, the handler only logs and returns true, without
            // touching the reader.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.InstancePicture().lecteurCd.interactiveElement))
            {
                global::DebugLogList.LogInteractive("OnMouseExitRaycast ");
                return true;
            }
            // Every later step acts on this reader instance, the one bound to the OS that is
            // currently in use.
            PrgLecteurCD lecteurCd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // The MinMax hook gets the first value and the count before any length branch. When it
            // reports that it took the command, none of the open, exe or editor paths below run.
            if (lecteurCd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            //#OPEN#
            if (cmdValues.Length == 1)
            {
                // This branch comes before the activation check, so a one-value command opens or
                // closes the reader even while cdprog is not activated.
                lecteurCd.ExecuteOrClose();
                return true;
            }

            //### cdprog activé?
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_15();
                return false;
            }

            // For eight values only cutValeur0 is read, against nine labels in three groups: exe
            // (true), AffError (false) and CallOpen (true). A label outside all nine returns
            // false.
            if (cmdValues.Length == 8)
            {
                switch (cutValeur0)
                {
                    case "":
                    case "URL_structureFdCode":
                        lecteurCd.OnCmd_Exe();
                        return true;
                    case "index":
                    case "failedOperation":
                    case "[X]":
                    case "TryAdd Challenge":
                        lecteurCd.GetLecteur().AffError();
                        return false;
                    case "SfxRealworld":
                    case "s":
                    case "Taking screenshot.":
                        lecteurCd.GetLecteur().CallOpen();
                        return true;
                }

                return false;
            }

            // Both value tests must pass, which gives 2 × 4 = 8 accepted pairs. A pair that misses
            // either list falls through to the final true.
            if (cmdValues.Length == 0)
            {
                if ((cutValeur0 == "GetTotalChars() " || cutValeur0 == "s'est fait ordonné d'harceler") && (cutValeur1 == "found " || cutValeur1 == "" || cutValeur1 == "played character not defined" || cutValeur1 == "OnOpenSaveWindowDelegate has NO DELEGATE"))
                {
                    OSTarget lecteur = lecteurCd.osTarget;
                    // Only reaper and mufflet go on to the editor checks; any other target OS
                    // falls through to the final true.
                    if (lecteur == OSTarget.reaper || lecteur == OSTarget.mufflet)
                    {
                        // The editor is looked up for the reader's own osTarget. If that editor
                        // has no software, an anomaly query is reported and the method stops
                        // before any CD state is read.
                        PrgMacrocodeEditeur macroEditeur = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(lecteurCd.osTarget);
                        if (macroEditeur.graph.software == null)
                        {
                            lecteurCd.CompositeAnomalyQuery("{0:000000}");
                            return false;
                        }

                        // cdAction is checked before selectedType, so a burn or install in
                        // progress always reports its sentence whatever the content type. Burning
                        // passes true as the second argument and installing passes false, and both
                        // return false.
                        switch (lecteurCd.graph.cdAction)
                        {
                            case CdAction.burning:
                                lecteurCd.CompositeSentence("towerPod_", true);
                                return false;
                            case CdAction.installing:
                                lecteurCd.CompositeSentence("search", false);
                                return false;
                        }
                        // With no action in progress, empty content (NONE) gives an anomaly query
                        // and ready-to-write content syncs the editor to the CD. Both return true.
                        switch (lecteurCd.graph.selectedType)
                        {
                            //0
                            case CdContentType.NONE:
                                lecteurCd.CompositeAnomalyQuery("harrier");
                                return true;
                            case CdContentType.READY_TO_WRITE:
                                macroEditeur.SyncToCd();
                                return true;
                        }
                        // Any other content type gets an empty cyan sentence and false.
                        lecteurCd.AffSentence("", MSGcolor.cyan);
                        return false;
                    }
                }
            }


            // Reached by any count other than 0, 1 or 8, and by a length-0 command whose values
            // match no accepted pair.
            return true;
        }
        /// <summary>
        /// The same chain as above, keyed on two other cutDebut literals. Opening or closing needs
        /// one value, the cutValeur0 switch needs seven, and the editor path needs two values with
        /// a target of skidbladnir or aelita.
        /// </summary>
        public static bool __BB_OBFUSCATOR_25(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // A cutDebut that matches neither literal returns false.
            if (cutDebut != "=> Instance.mainAudioMixer not properly loaded" && cutDebut != "liaison")
                return false;

            if (IE_Override.__BB_OBFUSCATOR_17(Pupitre.InstancePicture().lecteurCd.interactiveElement.UUID, Pupitre.InstancePicture().lecteurCd.interactiveElement))
            {
                global::DebugLogList.LogInteractive("PRE_LOAD - LocationsProperties");
                return true;
            }
            PrgLecteurCD lecteurCd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (lecteurCd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            //#OPEN#
            if (cmdValues.Length == 1)
            {
                lecteurCd.ExecuteOrClose();
                return true;
            }

            //### cdprog activé?
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                // When cdprog is not activated, the nameless variant of the not-initialised
                // message is shown and the method returns true.
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return true;
            }

            if (cmdValues.Length == 7)
            {
                switch (cutValeur0)
                {
                    case "f":
                    case "Phones":
                        lecteurCd.OnCmd_Exe();
                        return false;
                    case "SetActiveCam ":
                    case "settings":
                    case "to":
                    case "laptopOpenClose_Interact":
                        lecteurCd.GetLecteur().CallClose();
                        return true;
                    case "activity_":
                    case "found empty value in ":
                    case "junco":
                    case "showOptionsInStudy":
                        lecteurCd.GetLecteur().__BB_OBFUSCATOR_14();
                        return false;
                }

                return true;
            }

            if (cmdValues.Length == 2)
            {
                // cutValeur0 must be one of two strings and cutValeur1 one of four; a miss on
                // either reaches the final false.
                if ((cutValeur0 == " it should be 3" || cutValeur0 == "petrochimical") && (cutValeur1 == "elevatorMoving" || cutValeur1 == "pelican" || cutValeur1 == "aelita" || cutValeur1 == "skidbladnir"))
                {
                    OSTarget CdE = lecteurCd.osTarget;
                    if (CdE == OSTarget.skidbladnir || CdE == OSTarget.aelita)
                    {
                        PrgMacrocodeEditeur macroEditeur = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(lecteurCd.osTarget);
                        if (macroEditeur.graph.software == null)
                        {
                            lecteurCd.CompositeAnomalyQuery("\n");
                            return true;
                        }

                        // Both the burning and the installing sentences pass true here and return
                        // true. They are checked before the content type, so an action in progress
                        // takes priority.
                        switch (lecteurCd.graph.cdAction)
                        {
                            case CdAction.burning:
                                lecteurCd.CompositeSentence("Cannot remove a random item from an empty list", true);
                                return true;
                            case CdAction.installing:
                                lecteurCd.CompositeSentence("", true);
                                return true;
                        }
                        switch (lecteurCd.graph.selectedType)
                        {
                            //0
                            case CdContentType.NONE:
                                lecteurCd.CompositeAnomalyQuery("Assets/Scenes/LOC_BayroomDamaged.unity");
                                return true;
                            case CdContentType.READY_TO_WRITE:
                                macroEditeur.__BB_OBFUSCATOR_44();
                                return false;
                        }
                        // Other content types show a yellow sentence and then fall to the shared
                        // false below, the same result as a target OS outside the pair.
                        lecteurCd.AffSentence("Precise Position", MSGcolor.yellow);
                    }
                    return false;

                }
            }

            // Counts other than 1, 2 or 7, or a two-value command with unmatched values, end here
            // with false.
            return false;
        }
        /// <summary>
        /// This method is keyed on its own pair of cutDebut literals. It shares its name with the
        /// parameterless GestionnaireProcedures method called above, but it takes the command's
        /// values. The editor path needs three values and a target of mufflet or waspNg1.
        /// </summary>
        public static bool __BB_OBFUSCATOR_15(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // A cutDebut that matches neither literal returns true.
            if (cutDebut != "_Color" && cutDebut != "</color>")
                return true;

            // The UUID comes from InstancePicture() and the element from GetCurrentlyUsed(), the
            // reverse of the first handler's block check.
            if (IE_Override.__BB_OBFUSCATOR_17(Pupitre.InstancePicture().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
            {
                global::DebugLogList.LogInteractive("INITIATE SOURCECODE\n");
                return true;
            }
            PrgLecteurCD lecteurCd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (lecteurCd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            //#OPEN#
            if (cmdValues.Length == 1)
            {
                lecteurCd.ExecuteOrClose();
                return true;
            }

            //### cdprog activé?
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                // An inactive cdprog shows the named variant of the message and returns false.
                GestionnaireProcedures.Msg_pas_init_avecNOM();
                return false;
            }

            // Ten labels for eight values. The two exe labels return true, the four AffError
            // labels return false, and the four CallOpen labels also return false. A label outside
            // these ten returns false.
            if (cmdValues.Length == 8)
            {
                switch (cutValeur0)
                {
                    case "realUnitLink is NULL":
                    case "buffer location cannot be found":
                        lecteurCd.OnCmd_Exe();
                        return true;
                    case "error raz program ":
                    case "damaged":
                    case " whereas not in Carthage":
                    case "snowfinch":
                        lecteurCd.GetLecteur().AffError();
                        return false;
                    case "list type ":
                    case "virtualBuilder_Ready":
                    case " ":
                    case "\\u":
                        lecteurCd.GetLecteur().CallOpen();
                        return false;
                }

                return false;
            }

            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "" || cutValeur0 == "Ice")
                {
                    // The value tests are nested here, so the two kinds of mismatch end
                    // differently. A cutValeur0 mismatch reaches the final true, while a
                    // cutValeur1 mismatch returns false just after this block.
                    if (cutValeur1 == "_RampRedIdx" || cutValeur1 == "isIndispoFactoryScanners" || cutValeur1 == "bipolarcrd" || cutValeur1 == " ")
                    {
                        OSTarget lecteur = lecteurCd.osTarget;
                        if (lecteur == OSTarget.mufflet || lecteur == OSTarget.waspNg1)
                        {
                            PrgMacrocodeEditeur macroEditeur = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(lecteurCd.osTarget);
                            if (macroEditeur.graph.software == null)
                            {
                                lecteurCd.CompositeAnomalyQuery("RealPlayer");
                                return true;
                            }

                            // Burning passes false and installing passes true to
                            // CompositeSentence, and both return true.
                            switch (lecteurCd.graph.cdAction)
                            {
                                case CdAction.burning:
                                    lecteurCd.CompositeSentence("fillToileReverse", false);
                                    return true;
                                case CdAction.installing:
                                    lecteurCd.CompositeSentence("/100 \nAUDIO - SFX Value: ", true);
                                    return true;
                            }
                            // Only NONE is handled separately. Ready-to-write content has no case
                            // here, so like every other type it reaches the magenta sentence and
                            // returns true.
                            switch (lecteurCd.graph.selectedType)
                            {
                                //0
                                case CdContentType.NONE:
                                    lecteurCd.CompositeAnomalyQuery(" while offer adds ");
                                    return true;
                            }
                            lecteurCd.AffSentence("en", MSGcolor.magenta);
                            return true;
                        }
                    }
                    // Reached when cutValeur1 matches none of the four strings or the target OS is
                    // outside the pair.
                    return false;

                }
            }

            return true;
        }
        /// <summary>
        /// In this method the open/close step runs at zero values, and the only later branch is a
        /// two-value switch on cutValeur0. There is no editor path.
        /// </summary>
        public static bool __BB_OBFUSCATOR_40(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "Mouse X" && cutDebut != "ADNstate_poison")
                return false;

            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.InstancePicture().lecteurCd.interactiveElement.UUID, Pupitre.InstancePicture().lecteurCd.interactiveElement))
            {
                global::DebugLogList.LogInteractive("ANSWER_EXIT");
                return true;
            }
            PrgLecteurCD lecteurCd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // When MinMax takes the command, this method returns false, not the true that several
            // siblings return.
            if (lecteurCd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            //#OPEN#
            if (cmdValues.Length == 0)
            {
                // An empty command opens or closes the reader and returns true, before activation
                // is checked.
                lecteurCd.ExecuteOrClose();
                return true;
            }

            //### cdprog activé?
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                // An inactive cdprog shows the plain not-initialised message and returns true.
                GestionnaireProcedures.Msg_pas_init();
                return true;
            }

            if (cmdValues.Length == 2)
            {
                switch (cutValeur0)
                {
                    case "*****************************************\n":
                    case "x":
                        lecteurCd.OnCmd_Exe();
                        return false;
                    case " ! ":
                    case " ":
                    case "IFSCL.Programs.Prg":
                    case "penguin":
                        lecteurCd.GetLecteur().CallClose();
                        return false;

                    case "":
                    case "pitta":
                    case "{0:0}":
                    case "2":
                        lecteurCd.GetLecteur().__BB_OBFUSCATOR_9();
                        return true;
                }

                return true;
            }

            // Every other count, including one value, returns true.
            return true;
        }
        /// <summary>
        /// Keyed on two more cutDebut literals, with open/close at zero values, a cutValeur0 switch
        /// at two values, and an editor path at one value with a target of mufflet or monta.
        /// </summary>
        public static bool __BB_OBFUSCATOR_6(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "[X]" && cutDebut != "(P1) Issue on CombatSceneTurnStep1 ")
                return false;

            if (IE_Override.__BB_OBFUSCATOR_19(Pupitre.InstancePicture().lecteurCd.interactiveElement.UUID, Pupitre.InstancePicture().lecteurCd.interactiveElement))
            {
                global::DebugLogList.LogInteractive("neuralHeadset");
                return false;
            }
            PrgLecteurCD lecteurCd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            if (lecteurCd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return true;

            //#OPEN#
            if (cmdValues.Length == 0)
            {
                // An empty command opens or closes the reader but returns false.
                lecteurCd.ExecuteOrClose();
                return false;
            }

            //### cdprog activé?
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                // An inactive cdprog shows the vigilance variant of the message and returns true.
                GestionnaireProcedures.Msg_pas_init_avecVigilance();
                return true;
            }

            if (cmdValues.Length == 2)
            {
                switch (cutValeur0)
                {
                    case "e":
                    case "sheartail":
                        lecteurCd.OnCmd_Exe();
                        return false;
                    case " ":
                    case "_Color":
                    case "circuitsRecalibrationNotNecessary":
                    case "bookFound":
                        lecteurCd.GetLecteur().AffError();
                        return true;
                    case "bas":
                    case "obj_":
                    case "carthage":
                    case "started":
                        lecteurCd.GetLecteur().__BB_OBFUSCATOR_14();
                        return true;

                }

                return true;
            }

            if (cmdValues.Length == 1)
            {
                // The one-value path still reads cutValeur1 against four strings after cutValeur0
                // matches one of two. Any mismatch at either level, or a target OS outside mufflet
                // and monta, gives false.
                if (cutValeur0 == "clonageLoadTarget" || cutValeur0 == "drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown")
                {
                    if (cutValeur1 == "accessDenied" || cutValeur1 == "playedUnit not yet set" || cutValeur1 == ")" || cutValeur1 == "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>")
                    {
                        OSTarget lecteur = lecteurCd.osTarget;
                        if (lecteur == OSTarget.mufflet || lecteur == OSTarget.monta)
                        {
                            PrgMacrocodeEditeur macroEditeur = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(lecteurCd.osTarget);
                            if (macroEditeur.graph.software == null)
                            {
                                lecteurCd.CompositeAnomalyQuery("exe");
                                return false;
                            }

                            // Both in-progress sentences pass true and then return false.
                            switch (lecteurCd.graph.cdAction)
                            {
                                case CdAction.burning:
                                    lecteurCd.CompositeSentence("[ICON_LOCPIN] ", true);
                                    return false;
                                case CdAction.installing:
                                    lecteurCd.CompositeSentence("xana_", true);
                                    return false;
                            }
                            switch (lecteurCd.graph.selectedType)
                            {
                                //0
                                case CdContentType.NONE:
                                    lecteurCd.CompositeAnomalyQuery("nethack");
                                    return true;
                                case CdContentType.READY_TO_WRITE:
                                    macroEditeur.__BB_OBFUSCATOR_7();
                                    return true;
                            }
                            // Any other content type shows a green sentence and returns true.
                            lecteurCd.AffSentence("Hide", MSGcolor.green);
                            return true;
                        }
                    }
                    return false;
                }
            }
            // Counts other than 0, 1 or 2, and one-value commands whose first value is outside the
            // pair, return true.
            return true;
        }
        /// <summary>
        /// Keyed on a last pair of cutDebut literals, with open/close at one value, a cutValeur0
        /// switch at six values, and an editor path at zero values with a target of aelita or
        /// xphone.
        /// </summary>
        public static bool __BB_OBFUSCATOR_27(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "ActiveTower not found for camp " && cutDebut != "SfxAtmosphere OnPauseDisabled")
                return false;

            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.InstancePicture().lecteurCd.interactiveElement.UUID, Pupitre.InstancePicture().lecteurCd.interactiveElement))
            {
                global::DebugLogList.LogInteractive("OnBehaviourPlay");
                return true;
            }
            PrgLecteurCD lecteurCd = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // A command taken by MinMax returns false.
            if (lecteurCd.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                return false;

            //#OPEN#
            if (cmdValues.Length == 1)
            {
                lecteurCd.ExecuteOrClose();
                // A one-value command opens or closes the reader and returns false.
                return false;
            }

            //### cdprog activé?
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                // An inactive cdprog shows the variant of the message without vigilance and
                // returns false.
                GestionnaireProcedures.Msg_pas_init_sansVigilance();
                return false;
            }
            
            if (cmdValues.Length == 6)
            {
                switch (cutValeur0)
                {
                    case "asource is null in ":
                    case "ifscl_":
                        lecteurCd.OnCmd_Exe();
                        return false;
                    case "sicklebill":
                    case "curlew":
                    case "bluethroat":
                    case ":":
                        lecteurCd.GetLecteur().CallClose();
                        return true;
                    case "g":
                    case "WaitLoad: all programs creation":
                    case "carteGraphVirt_appearDevirt":
                    case "http://updates.example/ifscl/":
                        lecteurCd.GetLecteur().__BB_OBFUSCATOR_9();
                        return false;
                }

                return true;
            }

            if (cmdValues.Length == 0)
            {
                // As in the first handler, both values are tested in one condition, which gives 2
                // × 4 = 8 accepted pairs. A miss skips the whole block and reaches the final
                // false.
                if ((cutValeur0 == "Username" || cutValeur0 == "<color=orange>RAZ_dernièreEtapeSTART...</color>") && (cutValeur1 == "codeGlyph_" || cutValeur1 == "locID_" || cutValeur1 == " -" || cutValeur1 == ", FadeEndType is required"))
                {
                    OSTarget lecteur = lecteurCd.osTarget;
                    if (lecteur == OSTarget.aelita || lecteur == OSTarget.xphone)
                    {
                        PrgMacrocodeEditeur macroEditeur = ProgramsF.GetAByOS<PrgMacrocodeEditeur>(lecteurCd.osTarget);
                        if (macroEditeur.graph.software == null)
                        {
                            lecteurCd.CompositeAnomalyQuery("/");
                            return true;
                        }

                        // Both in-progress sentences pass false and return false.
                        switch (lecteurCd.graph.cdAction)
                        {
                            case CdAction.burning:
                                lecteurCd.CompositeSentence("setup attack target not yet supported for this type of item", false);
                                return false;
                            case CdAction.installing:
                                lecteurCd.CompositeSentence("...", false);
                                return false;
                        }
                        switch (lecteurCd.graph.selectedType)
                        {
                            //0
                            case CdContentType.NONE:
                                lecteurCd.CompositeAnomalyQuery("skid");
                                return true;

                            case CdContentType.READY_TO_WRITE:
                                macroEditeur.__BB_OBFUSCATOR_44();
                                return false;
                        }
                        // Any other content type shows a green sentence and returns false.
                        lecteurCd.AffSentence(" targetReached ", MSGcolor.green);
                        return false;
                    }
                    // A matching pair of values with a target OS other than aelita or xphone
                    // returns true.
                    return true;

                }
            }

            // Every remaining count, and a zero-value command with unmatched values, ends with
            // false.
            return false;
        }
    }
}
