/*
 * Drives a CD reader panel through preparing a disc, burning a disc and tracking install or burn
 * progress. LecteurPrepare chooses a cdAction and a playingProgram from the disc's content type,
 * and UpdateAppearance turns cdAction into animator states and icon colours. BurnCd sets the burn
 * timer and starts the CheckCdActionEnds coroutine, which polls once per second until cdAction
 * leaves its starting state and then resets the wait bar. checkCdActionEndsCC is shared by BurnCd
 * and LECTEURhasClickedToStart, so at most one polling coroutine started through it runs at a
 * time. The two timers are created in Awake and must exist before either path runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IFSCL.RealWorld;
using IFSCL.UI;
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL
{

  public partial class FLecteurCDPrefab : FLecteurTemplate
  {
    /// <summary>
    /// Every path after the base check returns false, so a true result can only come from the base
    /// override. Content types with no case below keep only the reset and the content display.
    /// </summary>
    public override bool LecteurPrepare(CdContentType pt)
    {
      if (!base.LecteurPrepare(pt))
      {
        return false;
      }

      // Reset before the type checks so that a case which starts nothing leaves no action and no
      // playing program rather than the previous disc's state.
      cdAction = CdAction.none;
      playingProgram = null;


      AfficherContenu();
      // An installer-type disc is handled before the switch: its own case, if any, is never
      // reached.
      var carte = InventoryManager.GetCd_FromSoftware(pt);
      if (carte != null && carte.programPortability == ProgramPortability.installer)
      {
        // If the target is acceptable, a prefix is added to the content text; otherwise the reader
        // is deactivated without cancelling a launch.
        if (IsTargetAcceptable(pt, osTarget))
        {
          contentTXT.text = separation + "noTowerSelected" + contentTXT.text;
        }
        else
        {
          DesactiverCD(false);
        }
        return false;
      }
      else
      {
        switch (pt)
        {
          case CdContentType.materAelita:
          case CdContentType.materWilliam:
            cdAction = CdAction.installing;
            contentTXT.text = separation + "load" + contentTXT.text;
            LectureType(CdContentType.remoteSc);
            if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(false).upTour && VarG.aelita.controle == 0)
            {//Si William peut dialoguer (Lancé terre après Virt) : Williams commence à parler à Aelita. Si Aelita ne décroche pas
              Tour twu = Tour.TourChercheParUniverselID(VarG.aelita.GetGuide(false).univID_accessibleTower, null, true);
              twu.SendEarthCode();   //Dialogue sans réponse
            }

            // playingProgram is set whether or not the tower dialogue above was sent.
            playingProgram = ProgramsF.GetAByOS<PrgTransition>(GetPrefabOSTarget());
            break;
          case CdContentType.supersonar:
          case CdContentType.supersonarMk2:
            // The supersonar cases install only while the skidbladnir is materialised; otherwise
            // the disc is deactivated with a cancel and an anomaly names the vehicle.
            if (VarG.skidbladnir.IsMater())
            {
              cdAction = CdAction.installing;
              contentTXT.text = separation + "Animal" + contentTXT.text;
              LectureType(pt);


              ProgramsF.GetAByOS<PrgSupersonar>(GetPrefabOSTarget()).Execution(true, true);
              playingProgram = ProgramsF.GetAByOS<PrgSupersonar>(GetPrefabOSTarget());
            }
            else
            {
              DesactiverCD(true);
              PrgAnomaly.Anm(MSG.GetAnomaly(" | ").Replace("TODO 48X : Effect", VarG.skidbladnir.GetTranslatedName()), "tour", OSTarget.virt);
            }
            break;
          case CdContentType.reboot:
            // TryFastLaunch is evaluated first, so it runs even when fenleren is already activated
            // and the reboot is then refused.
            if (ProgramsF.GetA_SC<PrgFenleren>().TryFastLaunch(true, false) && !GestionnaireProcedures.fenleren.IsActivated())
            {
              cdAction = CdAction.installing;
              contentTXT.text = separation + "CarteJeuFond_seaV" + contentTXT.text;
              LectureType(CdContentType.enhancedRttpMk2);


              ProgramsF.GetAByOS<PrgReboot>(OSTarget.earth).Script();
              playingProgram = ProgramsF.GetAByOS<PrgReboot>(OSTarget.earth);
            }
            else
            {
              DesactiverCD(false);
              MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("cannotSaveWhileProgramXOpen") + (VarG.langage == RealWorld.Language.Japanese ? "_" : "") +
                 MSG.GetWord("commandslist") + MSG.GetWindowTitleName("parent = " + MSP.TourAcces), GetPrefabOSTarget(), MSGcolor.blue);
            }
            break;
          case CdContentType.enhancedRttp:
          case CdContentType.enhancedRttpMk2:
            if (!GestionnaireProcedures.fenleren.IsActivated())
            {
              cdAction = CdAction.playing;
              contentTXT.text = separation + "$" + contentTXT.text;
              // The callback starts the coroutine on RWCanvas.instance rather than on this
              // component, so StopCoroutine calls here do not stop the phase succession.
              ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.earth).SetupToExecute(() =>
              {
                RWCanvas.instance.StartCoroutine(Animate(st => GestionnaireProcedures.fenleren.LaunchPhasesSuccession(st)));

              });
              playingProgram = ProgramsF.GetAByOS<PrgMasterCode>(GetPrefabOSTarget());
            }
            else
            {
              DesactiverCD(true);
              MSG.AffMultiple(MSG.GetWord("skid") + VarG.twoPointsIndispo + "WaitLoad: skinnedMeshes" + MSG.GetWord("ruby"), GetPrefabOSTarget(), MSGcolor.blue);
            }
            break;
          case CdContentType.marabounta:
          case CdContentType.antiXana:
          case CdContentType.antiXanaMk2:
          case CdContentType.antiXanaMk13:
            cdAction = CdAction.waitLoadSC;
            contentTXT.text = separation + "CALL PORTRAITS" + contentTXT.text;
            LectureType(pt);
            cdBlocBleu.SetActive(true);
            loadBar.SetActive(true);

            // The agent is selected on the earth instance, while the virt instance is the one
            // executed; playingProgram follows osTarget.
            ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.earth).SelectAgent(pt);
            ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.virt).Execution(true, false);
            playingProgram = ProgramsF.GetAByOS<PrgMultiagent>(osTarget);

            break;
          case CdContentType.NONE:
            // The background sprite is written only when it differs from fond1, so repeated empty
            // reads add the prefix only once.
            if (fondAppli.GetComponent<Image>().sprite != fond1)
            {
              contentTXT.text = separation + "animTerreBleuReverse" + contentTXT.text;
              fondAppli.GetComponent<Image>().sprite = fond1;
            }

            // Only programs flagged closeWhenNoCd that are currently open are closed; the others
            // stay as they are.
            foreach (ProgramsF decheiance in Pupitre.GetByOS(GetPrefabOSTarget()).programs)
            {
              if (decheiance.closeWhenNoCd && decheiance.IsOpen(true))
              {
                decheiance.CloseWin(false);
              }
            }
            SetOpenableStatus(osTarget, false);
            break;
        }
        return false;
      }
    }
    public void BurnCd(CdContentType discType)
    {
      // The target is stored before the NONE check, so a NONE call still overwrites any earlier
      // target, though cdAction is left unchanged.
      burningCdTarget = discType;
      if (burningCdTarget == CdContentType.NONE)
      {
        Debug.LogError("_BaseColor");
        return;
      }
      cdAction = CdAction.burning;
      programmeNomTXT.text = discType.ToString();
      cdActionTXT.text = MSG.GetWord("_trueOrFakeBuildCode2");
      cdActionTXT.color = burnGUIColor;
      infiniteWaitBar.ChangeColor(burnGUIColor);

      MSG.AffMultiple(MSG.GetWord("Open") + VarG.twoPoints + MSG.GetWord(" - TryFastConnexion FAILED"), osTarget, MSGcolor.blue);

      // Restarting the timer is what CheckCdActionEnds watches: the burn loop ends its waiting
      // once time_BurnEnds stops running.
      time_BurnEnds.SetNewTimer(1, AgendaTimeMarkerType.xanaCanReattackBefore, "\n");
      // A previous checker is stopped first so two loops never poll the same cdAction together.
      if (checkCdActionEndsCC != null)
        StopCoroutine(checkCdActionEndsCC);
      checkCdActionEndsCC = StartCoroutine(CheckCdActionEnds(null));
    }

    public override void DesactiverCD(bool andCancelLaunch = true)
    {
      base.DesactiverCD(andCancelLaunch);
      // The child objects are changed only when this object is active itself; an inactive reader
      // keeps their previous state.
      if (gameObject.activeSelf)
      {
        cdBlocBleu.SetActive(true);
        cdOnde.SetActive(false);
        loadBar.SetActive(false);
      }
    }

    public void LECTEURhasClickedToStart(OSTarget _osTarget, bool direct = false)
    {
      // Clicks are ignored unless a launch is in progress; direct suppresses only the message, not
      // the stop.
      if (cdAction == CdAction.launching)
      {
        if (!direct)
        {
          MSG.AffMultiple(MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("hasClickedToStart: "), _osTarget, MSGcolor.grey);
        }
        if (checkCdActionEndsCC != null)
          StopCoroutine(checkCdActionEndsCC);
        StopLecteur(false);
      }

    }
    void ForceColor()
    {
      // Each completed 121-second tween to white starts another, so the colour keeps being forced
      // back to white.
      rawImg.DOColor(Color.white, 121).OnComplete(() => ForceColor());
    }
    void DimRawImage()
    {
      rawImg.DOColor(new Color32(190, 190, 190, 255), .5f);
    }

    void Awake()
    {

      // Both timers must exist before BurnCd or CheckCdActionEnds use them.
      time_InstallEnds = new TimeUnitDateManager();
      time_BurnEnds = new TimeUnitDateManager();
    }

    public override void UpdateAppearance()
    {
      switch (cdAction)
      {
        case CdAction.installing:
          cdActionContainer.SetActive(true);
          cdActionAnimator.Play("coronet");
          icon.color = installCdColor;
          break;
        case CdAction.burning:
          cdActionContainer.SetActive(true);
          cdActionAnimator.Play("_NoiseAmount");
          icon.color = burnCdColor;
          break;

        case CdAction.none:
        case CdAction.playing:
          if (cdActionContainer.activeSelf && cdActionContainer.activeInHierarchy)
          {
            cdActionAnimator.Play("night");
          }
          icon.color = Color.white;
          // Within these cases cdAction is none or playing, so the opacity depends on
          // selectedType: 1602 when a disc type is selected, 822 when it is NONE.
          if (cdAction == CdAction.installing || selectedType != CdContentType.NONE)
          {
            icon.SetTransparency(1602f);
          }
          else
          {
            icon.SetTransparency(822f);
          }

          break;

      }

    }


    IEnumerator CheckCdActionEnds(ProgramsF action)
    {
      Debug.Log("CheckCdActionEnds => End | currentCdAction = " + cdAction.ToString());
      // The branch is chosen once, at start; if cdAction is neither installing nor burning, only
      // the closing reset below runs.
      if (cdAction == CdAction.installing)
      {
        SetInstallingStatus(true);
        UpdateVisual();

        infiniteWaitBar.StartTimerAnm();
        while (cdAction == CdAction.installing)
        {
          // An install completes when the action exists and either its timer has stopped or it is
          // already installed; with a null action, as passed by BurnCd, the loop waits until
          // cdAction is changed elsewhere.
          if (action != null && (!time_InstallEnds.IsRUNNING() || action.installed))
          {
            SetInstallingStatus(false);
            action.Install(true);
          }
          else
          {
            yield return new WaitForSeconds(1);
          }
        }

        // The completion message and the return to none happen only for an action that reports
        // installed.
        if (action != null && action.installed)
        {
          MSG.AffMultiple(MSG.GetWord("install") + VarG.twoPoints + MSG.GetWord("completed"), osTarget, MSGcolor.blue);
          cdAction = CdAction.none;
          UpdateVisual();
        }
      }
      else if (cdAction == CdAction.burning)
      {
        UpdateVisual();
        infiniteWaitBar.StartTimerAnm();
        while (cdAction == CdAction.burning)
        {
          if (!time_BurnEnds.IsRUNNING())
          {
            // A burn whose target is NONE when the timer stops is cancelled and leaves the loop;
            // any other target goes to BurnCd_auto.
            if (burningCdTarget == CdContentType.NONE)
            {
              CancelBurning();
              break;
            }
            else
            {
              BurnCd_auto();
            }
          }
          else
          {
            yield return new WaitForSeconds(1);
          }
        }
      }
      // This reset runs on every exit path, including the cancelled burn and the neither-state
      // case.
      UpdateVisual();
      Debug.Log("CheckCdActionEnds => Ended");
      infiniteWaitBar.EndAll(false);
    }
  }
}
