/*
 * Runs a floppy-disk reader window for one OS target. It turns an inserted inventory item or an
 * execute command into a CdContentType, records the matching storage state and passes both to its
 * FLecteurFDPrefab view. SwitchProgram only acts on a booted console, and it also needs the fdprog
 * procedure to be active unless that check is bypassed. Initialisation must run first, because it
 * binds the view and procedure link that the other methods use.
 */
using System;
using UnityEngine;
using TMPro;

namespace IFSCL.Programs
{
  public class PrgLecteurFD : Generic_PrgLecteur
  {
    public FLecteurFDPrefab graph;
    public StorageState storageState;

    public override void SwitchProgram(CdContentType _programCodeType, bool _loadingDelay, bool ignorePROCEDURE)
    {
      Debug.Log("call FD SwitchProgram " + _programCodeType.ToString() + " | _loadingDelay = " + _loadingDelay.ToString() + " | ignorePROCEDURE = " + ignorePROCEDURE.ToString());
      graph.selectedType = _programCodeType;
      // The non-short-circuit | binds tighter than &&, so this reads booted && (activated |
      // ignorePROCEDURE): the bypass skips only the procedure check, never the boot check.
      if (RealWorld.Pupitre.GetByOS(osTarget).GetStatus() == RealWorld.BootStatus.booted && GestionnaireProcedures.fdprog.IsActivated() | ignorePROCEDURE)
      {
        if(_programCodeType == CdContentType.NONE)
        {
          storageState = StorageState.NONE;
          // Unloading prepends an UNLOAD entry, so the newest entry appears above older log text.
          graph.contentTXT.text = FLecteurTemplate.separation + "UNLOAD\n" + graph.contentTXT.text;
        }
        else if(_programCodeType == CdContentType.READY_TO_WRITE)
        {
          storageState = StorageState.EMPTY;
        }
        else
        { storageState = StorageState.WRITTEN; }
        graph.EvaluateActivation(storageState, IsOpen(true));
        graph.OnSwitchProgram(_programCodeType, _loadingDelay);
      }else{
        GestionnaireProcedures.fdprog.Msg_pas_init();
      }
    }

    public override void OnOpenStarted()
    {
      graph.OnOpenStarted();
    }

    public override void Initialisation(FContentPrefab fenetreGameObject)
    {
      base.Initialisation(fenetreGameObject);
      graph = fenetreGameObject.GetComponent<FLecteurFDPrefab>();
      procedureLink = GestionnaireProcedures.fdprog;
    }

    public void OnNewItem(RealWorld.Inventory.InventoryItemInstance _newItem)
    {
      // While saved data is restoring the inventory, no window opens and no program switches.
      if(Save.SaveGameManager.isLoadingSavedGameData)
      { return; }
      if(!IsOpen(false))
      {
        OpenWin(true, false);
      }
      storageState = StorageState.NONE;
      // Each enum name found in the lowercased item name triggers its own SwitchProgram with the
      // bypass, so with several matches the last one in enum order sets the final state.
      foreach(CdContentType _currentType in Enum.GetValues(typeof(CdContentType)))
      {
        if(_newItem.item.nom.ToLower().Contains(_currentType.ToString().ToLower()))
        {
          SwitchProgram(_currentType, true, true);
        }
      }
      // The state is still NONE when no name matched or when only NONE itself matched.
      if(storageState == StorageState.NONE)
      {
        Debug.LogWarning("disquette non reconnue (" + _newItem.item.nom + ")");
      }
    }

    public static bool IsTherePreparingLaunch()
    {
      // Only the SC, LP and PC_J readers are checked.
      if(ProgramsF.GetAByOS<PrgLecteurFD>(OSTarget.SC).graph.cdAction == CdAction.launching)
      {
        return true;
      }
      if(ProgramsF.GetAByOS<PrgLecteurFD>(OSTarget.LP).graph.cdAction == CdAction.launching)
      {
        return true;
      }
      if(ProgramsF.GetAByOS<PrgLecteurFD>(OSTarget.PC_J).graph.cdAction == CdAction.launching)
      {
        return true;
      }
      return false;
    }

    public override RealWorld.Inventory.Lecteur GetLecteur()
    {
      return RealWorld.Pupitre.GetByOS(osTarget).lecteurFd;
    }

    public override void OnCmd_Exe()
    {
      if(ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).IsOpen(false) && ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).configConsole == ConfigConsoleType.fd_mcodeinit)
      {
        ProgramsF.GetAByOS<PrgConsoleCode>(RealWorld.Pupitre.GetCurrentlyUsedOS()).OnCmd_Exe();
      }else{
        SwitchProgram(GetSelectedType(), false, false);
      }
    }

    public override void OnOpenCall()
    {
      GestionnaireProcedures.fdprog.Initialiser(osTarget);
    }

    public PrgLecteurFD(params object[] args) : base(args)
    {
    }

    public override ProgramsF GetPlayingProgram()
    {
      return graph.playingProgram;
    }

    public override void OnCloseStarted(bool direct = false)
    {
      graph.Deactivation(true);
      // If the code console belongs to the fd_mcodeinit flow, it closes, the step counter resets
      // and that procedure stops.
      if(ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).configConsole == ConfigConsoleType.fd_mcodeinit)
      {
        ProgramsF.GetAByOS<PrgConsoleCode>(osTarget).CloseWin(false);
        etape = 0;
        GestionnaireProcedures.fd_mcodeinit.Stopper(true);
      }
    }

    public override void OnCloseFinished()
    {
      GestionnaireProcedures.fdprog.Terminer(true);
      base.OnCloseFinished();
    }

    public SoftwareCode GetPlayingSoftwareCode()
    {
      if(GetLecteur().currentItem != null && GetLecteur().interactiveElement.openCloseStatus == OpenCloseStatus.Closed && graph.cdAction != CdAction.launching && graph.selectedType != CdContentType.NONE)
      {
        return GetLecteur().currentItem.GetSoftwareCode(true);
      }
      return null;
    }

    public override void OnOpenFinished()
    {
      base.OnOpenFinished();
      if(Save.SaveGameManager.isLoadingSavedGameData)
      { return; }
      graph.EvaluateActivation(storageState, true);
    }

    public override CdContentType GetSelectedType()
    {
      return graph.selectedType;
    }

    public override void OnRemoveItem(bool tryCloseWindow = false)
    {
      if(IsOpen(false))
      {
        // The switch to NONE happens only while the window is open, so the view is not updated
        // when hidden.
        SwitchProgram(CdContentType.NONE, false, true);
      }
      if(tryCloseWindow)
      {
        CloseWin(false);
      }
    }
  }
}
