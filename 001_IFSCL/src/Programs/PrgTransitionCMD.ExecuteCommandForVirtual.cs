/*
 * Handles text commands for the transition program when the virtual OS is the one in use, after
 * the command has been split into a leading token and up to four values. Each call first passes
 * shared gates in a fixed order: the OS check, a fixed list of accepted leading tokens, the upward
 * transfer-bar movement and a story lock. It then enters one branch per family of leading tokens:
 * diff-virt targeting, coordinate targeting, virtualization, scan and health scan,
 * devirtualization, revirtualization, DNA analysis and memory display. Most branches first offer
 * cutValeur0 to OnCmd_MinMax and then refuse while PrgTransition's scan, virt or revirt flags are
 * set. They then use cmdValues.Length to choose between opening the program or switching its tab
 * and acting on a named warrior, territory or number. The cutValeurN strings, cutValeurN_isINT
 * flags and cutValeurXN ints run in parallel, and each read of an int here sits behind its flag.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
  public partial class PrgTransitionCMD
  {
    /// <summary>
    /// cutDebut picks the branch, and cmdValues.Length is compared against a fixed count for each
    /// subcommand. Feedback goes out through MSG, PrgAnomaly, popups and thought bubbles, and the
    /// bool is what each branch hands back to the caller.
    /// </summary>
    public static bool ExecuteCommand(
      string[] cmdValues,
      string cutDebut,
      string cutValeur0,
      string cutValeur1,
      string cutValeur2,
      bool cutValeur0_isINT,
      bool cutValeur1_isINT,
      bool cutValeur2_isINT,
      bool cutValeur3_isINT,
      int cutValeurX0,
      int cutValeurX1,
      int cutValeurX2,
      int cutValeurX3)
    {
      // Nothing is checked or changed unless the virtual OS is the one in use; otherwise the
      // method returns false at once.
      if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Virtual)
        return false;
      // Leading tokens outside this fixed list end the call with true before any lock or state
      // check, so a new subcommand token has to be added here as well as given its own branch
      // below.
      if (cutDebut != "entrerL" && cutDebut != "loading" && cutDebut != "Checking Appear points - none" && cutDebut != "niveaumer" && cutDebut != "Hide" && cutDebut != "xana" && cutDebut != "damagePressure" && cutDebut != "</mspace>" && cutDebut != "GUI.Repaint" && cutDebut != "terreTourneWhiteAnim" && cutDebut != "digitalcostume" && cutDebut != "diaryaelita" && cutDebut != "used" && cutDebut != "neuralHeadset" && cutDebut != "attaqueTrop basse sur la tour" && cutDebut != "tmonoscan" && cutDebut != "_AlbedoColor" && cutDebut != "logo_" && cutDebut != "Elevator_boxTrapOpen")
        return true;
      // While the transfer bar is moving up, every accepted command only gets the transfer
      // procedure's in-progress message.
      if (BarreTransfert.isMovingUp)
      {
        GestionnaireProcedures.transf.Msg_en_cours();
        return true;
      }
      // The story-level transition lock stops all further handling, and the anomaly is shown on
      // the real OS, not the virtual one the command came from.
      if (StoryConstantREF.Get(StoryConstantType.lockTransition).IsTrue())
      {
        PrgAnomaly.ExecuteComposite(AnomalyString.transitionLocked, OSTarget.Real);
        return false;
      }
      // The PrgTransition instance is fetched once here and reused below; some lines still call
      // GetA_SC again through the same lookup.
      PrgTransition action = ProgramsF.GetA_SC<PrgTransition>();
      // Warrior selection and the first diff-virt form. When OnCmd_MinMax returns true, nothing
      // else in this branch runs.
      if (cutDebut == "</color>" || cutDebut == "")
      {
        if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return false;
        if (cmdValues.Length == 0)
        {
          // With no values the program is toggled through ExecuteOrClose.
          ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
        }
        else if (cmdValues.Length == 4)
        {
          // A warrior name only becomes a selection when the program is already open; otherwise
          // GestionnaireProcedures asks for it to be opened first.
          if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
          {
            if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
              ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByName(cutValeur0));
            else
              GestionnaireProcedures.OpenTransitionFirst();
          }
          else if (cutValeur0 == " " && !StoryConstantList.Get(StoryConstantType.lockDiffVirt).IsTrue())
          {
            if (DiffVirtManager.IsLocked())
            {
              // A locked DiffVirtManager rejects every diff-virt subcommand, including the plain
              // toggle.
              MSG.AffSentence("CamRebootAnm", OSTarget.Virtual, MSGcolor.silver);
              return false;
            }
            if (cmdValues.Length == 1)
            {
              DiffVirtManager.OpenOrClose();
              return true;
            }
            // Target forms are tried in a fixed order: two keywords, then an integer index, then a
            // known warrior name. A value that is both numeric and a warrior name is therefore
            // taken as an index.
            if (cmdValues.Length == 3)
            {
              if (cutValeur1 == "tourZoneVirt")
              {
                DiffVirtManager.TargetTower();
                return false;
              }
              if (cutValeur1 == "clone")
              {
                DiffVirtManager.OnCmd_Exe();
                return false;
              }
              if (cutValeur1_isINT)
              {
                DiffVirtManager.SetTargetIndex(cutValeurX1);
                return false;
              }
              // Warriors whose isKnownFromSC is false are rejected even when the name is valid,
              // and they fall through to the usage message.
              if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
              {
                DiffVirtManager.SetTargetLw(LyokoGuerrier.GetByName(cutValeur1));
                return false;
              }
            }
            // This is reached when no target form matched, so it covers unknown keywords and
            // warriors that are not yet known.
            MSG.Aff("fullVersionNumber", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
            return true;
          }
        }
        return true;
      }
      // Second diff-virt form, guarded by its own lockDiffVirtCmd. Here the target comes from
      // cutValeur0, and an empty value clears the target instead of setting one.
      if (cutDebut == "$presetDefault" && !StoryConstantList.Get(StoryConstantType.lockDiffVirtCmd).IsTrue())
      {
        if (cmdValues.Length == 1)
        {
          DiffVirtManager.OpenOrClose();
          return false;
        }
        // The order matches the first form: tower keyword, empty clear, integer index, then known
        // warrior.
        if (cmdValues.Length == 6)
        {
          if (cutValeur0 == "gardien")
          {
            DiffVirtManager.TargetTower();
            return true;
          }
          if (cutValeur0 == "")
          {
            DiffVirtManager.ClearTarget();
            return true;
          }
          if (cutValeur0_isINT)
          {
            DiffVirtManager.SetTargetIndex(cutValeurX0);
            return true;
          }
          if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
          {
            DiffVirtManager.SetTargetLw(LyokoGuerrier.GetByName(cutValeur0));
            return true;
          }
        }
        // Any length other than 1, or a six-token command whose value matched nothing, ends with
        // this usage message.
        MSG.Aff("ReadmeScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.silver);
        return true;
      }
      // Every branch below is blocked while a diff-virt run is in progress; the diff-virt branches
      // above are exempt because they return earlier.
      if (DiffVirtManager.IsInProgress())
      {
        // The refusal is printed on the real OS even though the command came from the virtual one.
        MSG.AffSentence("[X]", OSTarget.Real, MSGcolor.yellow);
        return false;
      }
      // Coordinate targeting branch. Scan and revirt in progress are checked before the value
      // count, so even the bare command is refused then.
      if (cutDebut == "virtualShellConfirm")
      {
        if (PrgTransition.scanInProgress)
        {
          MSG.AffSentence("towerfield", OSTarget.Real, MSGcolor.silver);
          return true;
        }
        if (PrgTransition.revirtInProgress)
        {
          MSG.AffSentence("FadeInMusicGroup", OSTarget.Virtual, MSGcolor.yellow);
          return true;
        }
        // With no values, an open program switches to the monitor tab, and a closed one is opened
        // with the virt tab forced; Execution is only called in the closed case.
        if (cmdValues.Length == 0)
        {
          if (action.IsOpen(false))
          {
            action.SetUpperTabType(action.graph.upperTabManager.GetTab(UpperTabType.monitor, "axs", true), false);
          }
          else
          {
            action.SetForceTransTab_OnOpening(UpperTabType.virt, "scrubbird");
            action.Execution(true, true);
          }
          return true;
        }
        // Every value form below needs the program to be open. This check passes true to IsOpen,
        // while the bare form above passed false.
        if (!action.IsOpen(true))
        {
          GestionnaireProcedures.transition.MsgNotOpen();
          return false;
        }
        // For six tokens, two fixed keywords map straight to stop and execute; other values fall
        // through to the coordinate parsing below.
        if (cmdValues.Length == 6)
        {
          if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            return true;
          switch (cutValeur0)
          {
            case "Monoscan / OnTowerComplete":
              action.OnCmd_Stop();
              return false;
            case "manta":
              action.OnCmd_Exe();
              return false;
          }
        }
        // cutValeur1 names the destination. Tests run in order: a discovered named territory, a
        // keyword needing the skidbladnir materialized and in a connected replika, a known
        // warrior, skidbladnir keywords, then tower and scan keywords.
        if (cutValeur0 == "DESCR" && cutValeur1 != "PRE_LOAD - List CodeGlyphList")
        {
          if (cmdValues.Length == 2)
          {
            // These special destinations use fixed XYZ values, and the final bool differs between
            // the two calls and is passed straight to SetVirtCRD_secteurXYZ.
            if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
            {
              action.SetVirtCRD_secteurXYZ(cutValeur1, 198f, 1613f, 847f, true);
              return false;
            }
            if (cutValeur1 == "creation de monstres par Xana annulée: territoire en destruction" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsInConnectedReplika())
            {
              action.SetVirtCRD_secteurXYZ(cutValeur1, 1734f, 73f, 766f, false);
              return false;
            }
            if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
            {
              // A virtualized warrior who is also the one held in gardienFonction.capturedLw gets
              // an anomaly instead of coordinates.
              if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && ReferenceEquals(VarG.gardienFonction.capturedLw, LyokoGuerrier.GetByName(cutValeur1)))
                PrgAnomaly.ExecuteComposite(MSG.GetWord("endMissionTitle") + "energieCase2AnmReverse" + MSG.GetWord("frogmouth"), "carthage", OSTarget.Real);
              else
                action.SetVirtCRD_lyokoGuerrier(cutValeur1);
            }
            else if (cutValeur1 == " | day = " || cutValeur1 == " d'une valeur de " || cutValeur1 == "EmbarquementCadre_Fill" || cutValeur1 == "_BaseMap")
            {
              // All four keywords need the skidbladnir materialized; otherwise a red error built
              // from translated sentences and its translated name is shown.
              if (!VarG.skidbladnir.IsMater())
              {
                MSG.AffMultiple(MSG.GetSentence("error setting _mainTexture on sharedMaterial ") + "play as one COMPLETE" + MSG.GetSentence(" which doesn't seem loaded, redirecting to buffer").Replace("decrease charactersBeingSpawned (", VarG.skidbladnir.GetTranslatedName()), OSTarget.Real, MSGcolor.red);
                return true;
              }
              if (cutValeur1 == "_Interpolation" || cutValeur1 == "coreDown")
              {
                action.SetVirtCRD_skidbladnir();
                return true;
              }
              // When docked, the accessible tower is looked up from
              // linkedLGuide.univID_accessibleTower and targeted by territory name and per-sector
              // ID; when undocked, a message is printed instead.
              if (cutValeur1 == "implicit" || cutValeur1 == "overbike")
              {
                if (VarG.skidbladnir.IsDockedToTower())
                {
                  Tour tourByUnivId = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                  action.SetVirtCRD_secteurTour(tourByUnivId.GetTerritoire().GetNom(), tourByUnivId.GetDisplayableID_perSector(), true);
                }
                else
                  MSG.Aff(MSG.GetSentence("[SHORTCUT_BACKHELP]") + "" + MSG.GetSentence("red_").Replace("</color>", VarG.skidbladnir.GetTranslatedName()), OSTarget.Virtual, MSGcolor.blue);
                return false;
              }
            }
            else
            {
              // Targets the tower currently shown on the vmap; when GetVmapTower gives none, an
              // orange message replaces the jump.
              if (cutValeur1 == "CameraBrain.instance.latestCamLocation = " && cmdValues.Length == 2)
              {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Virtual)
                {
                  MSG.AffSentence("", action.osTarget, MSGcolor.error);
                }
                else
                {
                  if ((Object) Tour.GetVmapTower() != (Object) null)
                    action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                  else
                    MSG.Aff("sMapHub_RouteFbDisappear", action.osTarget, MSGcolor.orange);
                }
                return true;
              }
              // Each scan shortcut needs its program installed and an exact token count, and its
              // Run helper's bool is returned unchanged.
              if (cutValeur1 == "over" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                return RunSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), "", action);
              if (cutValeur1 == "Behaviors.UpdateInMilliseconds" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                return RunMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "navskidY", action);
              if (cutValeur1 == "navskid" && cmdValues.Length == 0 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                return RunUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "TestScene_RealPlayer", action);
              // Any other cutValeur1 ends here with the usage message.
              MSG.Aff("CardsLayer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.silver);
              return true;
            }
          }
          else if (cutValeur2 != "(" && Territoire.IsTerritoire(cutValeur1, true, true) && cmdValues.Length <= 0)
          {
            if (cmdValues.Length == 1)
            {
              MSG.Aff("scyphozoa is alone against more than one warrior or has at least one ally, so she should act", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
              return true;
            }
            // Territories that CanBeTargetedForVirt rejects are refused before any coordinate is
            // read.
            if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
            {
              MSG.Aff(MSG.GetWord("LoadGameOptions: chargement saves... | fromSave = ") + "" + MSG.GetWord("TryAttack chanceHit: "), OSTarget.Virtual, MSGcolor.blue);
              return true;
            }
            // Tower form: an integer cutValeurX2 from 0 to 115 inclusive lets the text cutValeur2,
            // not the parsed int, go to SetVirtCRD_secteurTour. For example, value 12 passes the
            // range test and "12" is sent.
            if (cmdValues.Length == 1 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 115)
            {
              Debug.Log((object) "OnExchangeGraphStart");
              action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
            }
            else if (cmdValues.Length == 4 & cutValeur2_isINT && cutValeur3_isINT)
            {
              Debug.Log((object) "carthage");
              // XYZ form: X must lie strictly between 4 and 167, Z strictly between -178 and 186,
              // and Y is fixed at 563. For example, X=100, Z=-50 targets (100, 563, -50), while
              // X=4 fails and shows the red message on the real OS.
              if (cutValeurX2 < 167 && cutValeurX2 > 4 && cutValeurX3 > -178 && cutValeurX3 < 186)
                action.SetVirtCRD_secteurXYZ(cutValeur1, (float) cutValeurX2, 563f, (float) cutValeurX3, false);
              else
                MSG.Aff(MSG.GetWord("displayReadmeShallPauseGame") + "hyperscan" + MSG.GetWord(" targetReached "), OSTarget.Real, MSGcolor.red);
            }
            else
            {
              // Anything else in the territory form is rejected with false.
              MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
              return false;
            }
          }
        }
        else if (Territoire.IsTerritoire(cutValeur0, true, true))
          PopupManager.DisplayImpossible(TypePopup.impossibleTerritory, "Try Show MiniPopCard", null, null);
        else
          MSG.Aff("Camera_Shooter", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
        // When cutValeur0 is not DESCR, a territory name gets the impossible-territory popup and
        // anything else gets the usage message; every path that does not return earlier gives
        // true.
        return true;
      }
      // Virtualization branch. Revirt in progress returns false and virt in progress returns true,
      // and both stop the command before the value count is looked at.
      if (cutDebut == "modifvoix" || cutDebut == "cathedrale" || cutDebut == "" || cutDebut == "northamerica")
      {
        if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return true;
        if (PrgTransition.revirtInProgress)
        {
          MSG.AffSentence("hyperscanSetToGlobal", OSTarget.Virtual, MSGcolor.red);
          return false;
        }
        if (PrgTransition.virtInProgress)
        {
          MSG.AffSentence("AudioManager.Update", OSTarget.Real, MSGcolor.blue);
          return true;
        }
        // Bare command: an open program shows the status tab, and a closed one opens with the virt
        // tab forced through Execution(false, false).
        if (cmdValues.Length == 0)
        {
          if (action.IsOpen(false))
          {
            action.SetUpperTabType(action.graph.upperTabManager.GetTab(UpperTabType.status, "aiguillesOff", true), true);
          }
          else
          {
            action.SetForceTransTab_OnOpening(UpperTabType.virt, "dijon");
            action.Execution(false, false);
          }
          return true;
        }
        // Three tokens select a territory, but only from the lyokowarrior tab; any other tab gets
        // the wrong-tab message before the name is checked.
        if (cmdValues.Length == 3)
        {
          if (action.graph.upperTabManager.GetCurrentType() != UpperTabType.lyokowarrior)
          {
            GestionnaireProcedures.MsgWrongTab();
            return true;
          }
          if (Territoire.IsTerritoire(cutValeur0, true, false))
          {
            // The cast makes this Unity's Object equality against VarG.carthage, and that
            // territory is refused until otherData.carthageDiscovered is set.
            if ((Object) Territoire.GetByName(cutValeur0) == (Object) VarG.carthage && !VarG.otherData.carthageDiscovered)
            {
              MSG.Aff("Cannot find MeshRenderer for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
              return true;
            }
            if (action.IsOpen(false))
            {
              // An open program still refuses locked territories; only IsUnlocked ones reach
              // SelectTerritoire.
              if (Territoire.GetByName(cutValeur0).IsUnlocked())
                action.SelectTerritoire(Territoire.GetByName(cutValeur0));
              else
                MSG.Aff(MSG.GetWord("----") + "cezanne" + MSG.GetWord(""), OSTarget.Virtual, MSGcolor.red);
            }
            else
              GestionnaireProcedures.transition.MsgNotOpen();
          }
          else
            MSG.Aff("inventoryItemName", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
          return true;
        }
        // Token counts other than 0 and 3 end here with false.
        MSG.Aff("_Fps", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
        return false;
      }
      // Scan and health-scan branch. Its guards include MinMax, transfer-PTC mode, an active virt
      // procedure, revirt, an active front-revirt procedure and any warrior in devirt; the first
      // one that matches ends the call.
      if (cutDebut == "NOTFOUND" || cutDebut == "RealWorldCanvas.instance is NULL")
      {
        if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return true;
        if (cutDebut == "crdbpc" && VarG.gameMode != GameMode.sandbox)
        {
          PopupManager.DisplayFutureOnlyPopup(TypePopup._OLD2, null, null);
          return false;
        }
        if (VarG.otherData.transferPtcModeVirtual)
        {
          action.CompositeAnomaly(AnomalyString.transferPtc);
          return false;
        }
        if (GestionnaireProcedures.virt.IsActivated())
        {
          GestionnaireProcedures.virt.Msg_en_cours();
          return true;
        }
        if (PrgTransition.revirtInProgress)
        {
          MSG.AffSentence("_EmissionColor", OSTarget.Virtual, MSGcolor.orange);
          return false;
        }
        if (GestionnaireProcedures.frontrevirt.IsActivated())
        {
          GestionnaireProcedures.frontrevirt.Msg_en_cours();
          return true;
        }
        if (LyokoGuerrierUtils.IsThereInDevirt())
        {
          MSG.AffSentence_OnCurrent("pl", MSGcolor.blue);
          return false;
        }
        // One token switches an open program to tabs[0], or opens it with tabs[1] forced, so both
        // entries must exist in upperTabManager.tabs.
        if (cmdValues.Length == 1)
        {
          if (action.IsOpen(false))
          {
            action.SetUpperTabType(action.graph.upperTabManager.tabs[0], false);
          }
          else
          {
            action.graph.SetForceTransTabOpen(action.graph.upperTabManager.tabs[1]);
            action.Execution(false, true);
          }
          return false;
        }
        // With no extra token, cutValeur0 chooses the target: one keyword sends every scanned
        // character to the health scan, and otherwise a known warrior is scanned or health-scanned
        // depending on cutDebut.
        if (cmdValues.Length == 0)
        {
          if (!action.IsOpen(false))
          {
            GestionnaireProcedures.transition.MsgNotOpen();
          }
          else if (cutDebut == "Unknown Error" && cutValeur0 == "foreach")
          {
            // The loop walks VarG.scanliste, maps each CharacterBase back to its LyokoGuerrier,
            // and adds only those whose IsHealthScan is true.
            foreach (CharacterBase vars in VarG.scanliste)
            {
              if (LyokoGuerrier.GetByCharacter(vars).IsHealthScan())
                action.AddToHealthScan(LyokoGuerrier.GetByCharacter(vars), false);
            }
          }
          else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
          {
            if (cutDebut == "")
            {
              // storyLock_scan and storyLock_hscan block the two scan kinds separately and show a
              // thought bubble instead.
              if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
              {
                BubbleThoughtManager.Show(BubbleT.fo, "locphones", "world");
                return true;
              }
              action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, true);
            }
            else if (cutDebut == "[X]")
            {
              if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
              {
                BubbleThoughtManager.Show(BubbleT.aj, "0", "classified");
                return false;
              }
              action.HScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, true);
            }
          }
          else
            MSG.Aff("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
          return true;
        }
        // Other token counts give the red usage message and false.
        MSG.Aff("eremomela", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
        return false;
      }
      // Devirtualization branch. Its guards run in order: MinMax, an active virt procedure,
      // transfer-PTC mode, revirt in progress, then scan in progress.
      if (cutDebut == "ascenseurGarage_ToPrimary")
      {
        if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return true;
        if (GestionnaireProcedures.virt.IsActivated())
        {
          GestionnaireProcedures.virt.Msg_en_cours();
          return false;
        }
        if (VarG.otherData.transferPtcModeVirtual)
        {
          action.CompositeAnomaly(AnomalyString.eliviru);
          return true;
        }
        if (PrgTransition.revirtInProgress)
        {
          MSG.AffSentence("Animal", OSTarget.Real, MSGcolor.error);
          return false;
        }
        if (PrgTransition.scanInProgress)
        {
          MSG.AffSentence(" - ", OSTarget.Virtual, MSGcolor.silver);
          return true;
        }
        // Bare command: an open program moves to the sectors tab, and a closed one opens with the
        // monitor tab forced and Execution(true, true).
        if (cmdValues.Length == 0)
        {
          if (action.IsOpen(true))
          {
            action.SetUpperTabType(action.graph.upperTabManager.GetTab(UpperTabType.sectors, "_Interpolation", false), false);
          }
          else
          {
            action.SetForceTransTab_OnOpening(UpperTabType.monitor, "KAPPA");
            action.Execution(true, true);
          }
          return false;
        }
        if (cmdValues.Length == 4)
        {
          if (action.IsOpen(true))
          {
            // One keyword switches to the sectors tab and devirtualizes everyone through
            // DevirtAll; any other value is read as a warrior name.
            if (cutValeur0 == "emplacement '")
            {
              action.SetUpperTabType(action.graph.upperTabManager.GetTab(UpperTabType.sectors, "on", false), false);
              action.DevirtAll(false);
            }
            else
            {
              LyokoGuerrier byName = LyokoGuerrier.GetByName(cutValeur0);
              // A null result from GetByName, or a warrior that is unknown or not game-available,
              // ends at the yellow message.
              if (byName != null && byName.isKnownFromSC && byName.IsGameAvailable())
              {
                // Checks run in order: already queued for revirt; Aelita with
                // aelitaEarthCodeNeeded_hasNoDNA while the virtual CD reader is not
                // READY_TO_WRITE; a non-zero adnState while IsFront; already queued for devirt.
                // Only a warrior passing all four is put in devirt.
                if (VarG.revirtliste.Contains(byName.character))
                {
                  PrgAnomaly.ExecuteComposite(AnomalyString.lwInRevirt, Pupitre.GetClosestOs());
                  return false;
                }
                if (byName.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Virtual).graph.selectedType != CdContentType.READY_TO_WRITE)
                {
                  PrgAnomaly.ExecuteComposite(AnomalyString.isto, Pupitre.GetClosestOs());
                  // The tutorial readme is offered only while VarG.aelita.IsFront() is true.
                  if (VarG.aelita.IsFront())
                    ReadmeOverlay.TryShowTuto(ReadmeCat.aelitaEarthCode, (string) null);
                }
                else if ((int) byName.dnaProtocols.adnState != 0 && byName.IsFront())
                  PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + byName.nomTraduit + "impoInterfaceUtilisation" + MSG.GetWord("moveToTower"), "", OSTarget.Real);
                else if (!VarG.devirtliste.Contains(byName.character))
                  byName.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
              }
              else
                MSG.Aff(", fallback to Default Values", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
            }
          }
          else
            GestionnaireProcedures.transition.MsgNotOpen();
          // Four-token commands return true whether the devirt started, was refused or the program
          // was closed.
          return true;
        }
        MSG.Aff("methodType", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
        return false;
      }
      // Revirtualization branch. A scan list with more than one entry blocks it, just as a scan in
      // progress does.
      if (cutDebut == " ne devrait pas être détruit avant que tout les LG en soient sortis" || cutDebut == "eraseentries")
      {
        if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return false;
        if (GestionnaireProcedures.virt.IsActivated())
        {
          GestionnaireProcedures.virt.Msg_en_cours();
          return true;
        }
        if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
        {
          MSG.AffSentence("", OSTarget.Real, MSGcolor.magenta);
          return false;
        }
        if (PrgTransition.revirtInProgress)
        {
          MSG.AffSentence("UnityVersion", OSTarget.Virtual, MSGcolor.silver);
          return false;
        }
        // One token: an open program goes to the status tab and StartRevirt runs at once, while a
        // closed program is only opened, with UpperTabType.none as the forced tab.
        if (cmdValues.Length == 1)
        {
          if (action.IsOpen(false))
          {
            action.SetUpperTabType(action.graph.upperTabManager.GetTab(UpperTabType.status, "...", false), false);
            action.StartRevirt();
          }
          else
          {
            action.SetForceTransTab_OnOpening(UpperTabType.none, "cannot find baseCouleur on buttonItem ");
            action.Execution(false, false);
          }
          return false;
        }
        // Seven tokens drive the front-revirt queue, which needs the frontrevirt procedure active
        // and the program open.
        if (cmdValues.Length == 7)
        {
          if (!GestionnaireProcedures.frontrevirt.IsActivated())
          {
            GestionnaireProcedures.frontrevirt.MsgNotActivated();
            return true;
          }
          if (!action.IsOpen(true))
          {
            GestionnaireProcedures.transition.MsgNotOpen();
            return false;
          }
          // The start keyword only launches StartFrontRevirt when VarG.revirtliste is not empty,
          // the cancel keyword calls CancelFrontRevirt, and any other value adds one warrior to
          // the queue.
          if (cutValeur0 == "elevator: change boxTraps mid-air")
          {
            if (VarG.revirtliste.Count > 0)
            {
              action.SetUpperTabType(action.graph.upperTabManager.GetTab(UpperTabType.sectors, " | seaShield = ", false), false);
              action.StartFrontRevirt();
            }
            else
              MSG.Aff("isOnlyJeremieWarriorOnTerritoire appelé alors que le guide n'existe pas!", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
          }
          else if (cutValeur0 == "OnMouseExitRaycast card ")
          {
            action.CancelFrontRevirt();
          }
          else
          {
            // The diffvirt tab is selected before the warrior is checked, so a rejected name still
            // leaves that tab shown.
            action.SetUpperTabType(action.graph.upperTabManager.GetTab(UpperTabType.diffvirt, "crd", false), false);
            LyokoGuerrier byName = LyokoGuerrier.GetByName(cutValeur0);
            if (byName != null && byName.isKnownFromSC && byName.IsGameAvailable())
            {
              if (!byName.IsFront())
              {
                PrgAnomaly.ExecuteComposite(AnomalyString.lwNotFront, Pupitre.GetClosestOs());
                return true;
              }
              if (VarG.devirtliste.Contains(byName.character))
              {
                PrgAnomaly.ExecuteComposite(AnomalyString.lwInDevirt, Pupitre.GetClosestOs());
                return false;
              }
              // A warrior passing the front, devirt and CanRevirt checks is added only once. A
              // duplicate is ignored silently; a new one plays a sound, updates both scan cards
              // and refreshes virtFond.
              if (byName.frontiereProfil.CanRevirt())
              {
                if (!VarG.revirtliste.Contains(byName.character))
                {
                  VarG.revirtliste.Add(byName.character);
                  action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                  PrgCarteScann.Get(CarteScannType.none, 1).AffToScan(LyokoGuerrier.GetByName(byName.character.ToString()));
                  PrgCarteScann.Get(CarteScannType.trans, 1).AffAlreadyScanned();
                  ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.Refresh();
                }
              }
              else
                PrgAnomaly.ExecuteComposite(AnomalyString.done, OSTarget.Virtual);
            }
            else
              MSG.Aff(" objectifLastReached = : ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
          }
          return false;
        }
        MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
        return true;
      }
      // DNA analysis branch. Revirt, virt and scan in progress each stop it, and every path in
      // this branch returns false.
      if (cutDebut == "</color>" || cutDebut == "_RampsTex")
      {
        if (PrgTransition.revirtInProgress)
        {
          MSG.AffSentence("mountain", OSTarget.Real, MSGcolor.red);
          return false;
        }
        if (PrgTransition.virtInProgress)
        {
          MSG.AffSentence("cartescann - AffToScan for LW:", OSTarget.Virtual, MSGcolor.magenta);
          return false;
        }
        if (PrgTransition.scanInProgress)
        {
          MSG.AffSentence(" cannot be completed. Already completed", OSTarget.Real, MSGcolor.orange);
          return false;
        }
        if (cmdValues.Length == 0)
        {
          // Analysis runs only for a known warrior who IsVirt, IsGameAvailable and whose controle
          // is not XanaControlStatus.controlled; otherwise a grey message carrying the translated
          // name, first letter uppercased, is shown.
          if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
          {
            if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.controlled)
              LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
            else
              action.AffMultiple(MSG.GetSentence("XanaInitialisation").Replace("arena", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.grey);
          }
          else
            MSG.Aff("5", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
          return false;
        }
        MSG.Aff("timeline", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
        return false;
      }
      // Memory branch: the same three in-progress checks apply, then eight tokens with a known
      // warrior name open that warrior's memory in the real OS's PrgMemoireLG.
      if (cutDebut == "" || cutDebut == "")
      {
        if (PrgTransition.revirtInProgress)
        {
          MSG.AffSentence(" = ", OSTarget.Virtual, MSGcolor.orange);
          return false;
        }
        if (PrgTransition.virtInProgress)
        {
          MSG.AffSentence("", OSTarget.Virtual, MSGcolor.magenta);
          return false;
        }
        if (PrgTransition.scanInProgress)
        {
          MSG.AffSentence("", OSTarget.Virtual, MSGcolor.orange);
          return false;
        }
        if (cmdValues.Length == 8)
        {
          if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
            ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Real).ShowMemory(LyokoGuerrier.GetByName(cutValeur0), true);
          else
            MSG.Aff("couldn't find next unit", Pupitre.GetCurrentlyUsedOS(), MSGcolor.error);
          return true;
        }
        MSG.Aff("indispoTourX", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
        return false;
      }
      // A leading token that passed the list at the top but matches no branch returns true without
      // doing anything.
      return true;
    }
  }
}
