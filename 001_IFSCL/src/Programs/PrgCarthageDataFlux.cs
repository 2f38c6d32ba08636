/*
 * Runs a progress-bar window on the Carthage interface that fills over time and then applies one
 * of three outcomes, chosen by config. StartConfig sets the colour and base rate and starts
 * T_Intervale. Each time the timer reaches its step, UpdateTimersFast adds to the bar. When the
 * bar is full it stops the timer, reports completion and sends the interface user back from the
 * interface. Losing the interface user or closing the window goes through Interrompre, and
 * OnOpenStarted resets the bar to empty with the wait text shown.
 */
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
  public class PrgCarthageDataFlux : ProgramsF
  {
    public FCarthageDataFluxPrefab graph;
    /// <summary>
    /// Amount added to fillAmount per tick before any multiplier. StartConfig sets it to 0.005, so
    /// a full bar takes 200 ticks at the base rate, 100 when doubled and about 67 when tripled.
    /// </summary>
    public float tauxChargement;

    public DataFluxConfig config;
    /// <summary>
    /// Gates each fill step, and whether it is running also marks a transfer in progress.
    /// </summary>
    public MainTimer T_Intervale = new MainTimer(0.05f);

    public PrgCarthageDataFlux(params object[] args) : base(args) {} 

    public override void UpdateTimersFast()
    {
      if(T_Intervale.IncrementReach() == false) return;
      
      // If the interface user disappears or the timer was stopped, Interrompre abandons the
      // transfer and closes the window.
      if(TerritoireCarthage.carthageInterfaceUser == null || T_Intervale.IsRunning() == false)
      {
        Interrompre();
        return;
      }

      switch(config)
      {
        //if are connected and not plugged, manage special rules
        case DataFluxConfig.retrieveData :
        // The rate doubles when Aelita is virtualized and the interface user is her guide. Each
        // step is also scaled by Time.timeScale.
        if(VarG.aelita.IsVirt() && IFSCL.VirtualWorld.TerritoireCarthage.carthageInterfaceUser == VarG.aelita.GetGuide(true))
        {
          graph.fillBar.fillAmount += tauxChargement *2* Time.timeScale;
        }
        else graph.fillBar.fillAmount += tauxChargement * Time.timeScale;

        // Below full, completion is held back while something erases in front of the supercomputer
        // or any DNA is stolen, but the added fill is kept.
        if(graph.fillBar.fillAmount < 1.0f)
        {
          if(LyokoGuerrierUtils.IsThereInFrontAndErasing(VarG.carthage.superc) || LyokoGuerrierUtils.IsThereWithStolenDna() == true)
            return;
        }
        else if(LyokoGuerrierUtils.IsThereInFrontAndErasing(VarG.carthage.superc) == true)
        {
          // If the bar is full while erasing is still happening in front, the transfer restarts
          // from zero.
          graph.fillBar.fillAmount = 0.0f;
          return;
        }
        graph.fillBar.fillAmount = 1.0f;
        T_Intervale.Stop();
        Aff("terminerInterface", MSGcolor.blue);
        TerritoireCarthage.carthageInterfaceUser.Reculer_interface(false);
        // Every warrior whose DNA state is manquant is repaired, with one message each.
        foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
        {
          if(lg.dnaProtocols.GetState() == DnaModes.manquant)
          {
            lg.dnaProtocols.DnaEC_FinishRepair(true);
            AffMultiple(MSG.GetWord("codesADNvol") + " " + lg.nomTraduit + " " + MSG.GetWord("codesADNrecupere"), MSGcolor.blue);
          }
        }
        break;
        case DataFluxConfig.getDevirtCode :
        if(VarG.aelita.IsVirt() && IFSCL.VirtualWorld.TerritoireCarthage.carthageInterfaceUser == VarG.aelita.GetGuide(true))
        {
          graph.fillBar.fillAmount += tauxChargement *2* Time.timeScale;
        }
        else graph.fillBar.fillAmount += tauxChargement * Time.timeScale;

        if(graph.fillBar.fillAmount < 1.0f)
          return;
        else
        {
          graph.fillBar.fillAmount = 1.0f;
          T_Intervale.Stop();
          Aff("terminerInterface", MSGcolor.blue);
          TerritoireCarthage.carthageInterfaceUser.Reculer_interface(false);
          // Mater codes are granted only once, so a later completion just closes the interface.
          if(VarG.carthage.HasMaterCodes() == false)
          {
            VarG.carthage.ObtainMaterCodes(false);
            ProgramsF.GetA_SC<PrgTransition>().OnGettingMaterCodes();
            AffSentence("materCodesObtained", MSGcolor.blue);
          }
        }
        break;

        case DataFluxConfig.increaseVehicleRegen :
        // Fills at triple rate with no blocking checks.
        graph.fillBar.fillAmount += tauxChargement*3 * Time.timeScale;

        if(graph.fillBar.fillAmount < 1.0f)
          return;
        else
        {
          T_Intervale.Stop();
          Aff("terminerInterface", MSGcolor.blue);
          VarG.overbike.RazCompilationTime(true);
          VarG.overboard.RazCompilationTime(true);
          VarG.overwing.RazCompilationTime(true);
          TerritoireCarthage.carthageInterfaceUser.Reculer_interface(false);
        }
        break;
      }
    }

    public void StartConfig(DataFluxConfig dataFluxType)
    {
      graph.waitText.enabled = false;
      graph.fillBar.enabled = true;
      graph.fillLoop.enabled = true;
      config = dataFluxType;
      switch(config)
      {
        case DataFluxConfig.retrieveData :
        graph.colorFx._HueShift = 0f;
        break;
        case DataFluxConfig.increaseVehicleRegen :
        graph.colorFx._HueShift = 260f;
        break;
        case DataFluxConfig.getDevirtCode :
        graph.colorFx._HueShift = 100f;
        break;
      }
      tauxChargement = 0.005f;
      T_Intervale.Start();
      PushFront(false);
    }

    /// <summary>
    /// fromClose is true when the window is already closing, so only the user is stepped back.
    /// Otherwise an anomaly is raised and the window is closed.
    /// </summary>
    public void Interrompre(bool fromClose = false)
    {
      if(T_Intervale.IsRunning())
      {
        T_Intervale.Stop();
        Aff("interruptionInterface", MSGcolor.red);
      }
      if(fromClose == false)
      {
        CompositeAnomaly("interruptionInterface");
        CloseWin(false);
      }
      else if(TerritoireCarthage.carthageInterfaceUser)
      {
        TerritoireCarthage.carthageInterfaceUser.Reculer_interface(false);
      }
    }

    public override void OnCloseStarted(bool direct = false) {Interrompre(true);}
    public override void Initialisation(FContentPrefab fenetreGameObject)
    {
      base.Initialisation(fenetreGameObject);
      // Caches the prefab component that every other method reads.
      graph = fenetreGameObject.GetComponent<FCarthageDataFluxPrefab>();
      graph.waitText.text = MSG.GetWord("tunnelpasdef") + "...";
    }

    public override void OnOpenStarted()
    {
      graph.waitText.enabled = true;
      graph.fillBar.enabled = false;
      graph.fillLoop.enabled = false;
      tauxChargement = 0.0f;
      graph.fillBar.fillAmount = 0.0f;
      Aff("connexionInterface", MSGcolor.blue);
    }
  }
}
