/*
 * Drives a window where the player picks a surface sector, opens its tunnel for a timed period and
 * closes it again. SelectTunnel maps a territory to one of four tunnel elements and stores it in
 * tunnelTarget. The Exe command then spends energy, marks the tunnel Opening and plays the open
 * animation, whose end callback opens the element and starts the countdown. Every close path runs
 * through CloseTunnel, which refunds energy and clears tunnelTarget: the Stop command, an expired
 * countdown, a new selection, and the window closing.
 */
using IFSCL.VirtualWorld;
using System;
using TMPro;
using UnityEngine;

namespace IFSCL.Programs {
  public class PrgCarthageTunnel : ProgramsF {
    public FCarthageTunnelPrefab graph;
    public CarthageTunnelElement tunnelTarget;
    public CountdownUnit countdownUnit;

    /// <summary>
    /// Runs when the open animation ends; only then does the tunnel element open and the countdown
    /// start, so the timer does not count the animation.
    /// </summary>
    public void OnOpenTunnelAnimFinshed() {
      tunnelTarget.Open(false);
      countdownUnit.Launch();
    }

    public void OpenSelectedTunnel() {
      if (!IsOpen()) return;
      if (tunnelTarget == null) { Aff("tunnelpasdef", MSGcolor.grey); return; }
      // Only a Closed tunnel can be opened; one already Opening or Open is left alone and no
      // energy is asked for.
      if (tunnelTarget.openCloseStatus != OpenCloseStatus.Closed) { return; }

      // Energy is requested before any state change, so a refused request leaves the tunnel
      // Closed.
      if (!AskForEnergyAndSEND(true)) return;
      tunnelTarget.openCloseStatus = OpenCloseStatus.Opening;
      countdownUnit.SetTimer(60, false, true);
      // The label is filled at once from the timer just set, before the countdown itself is
      // launched at the end of the animation.
      graph.countdown.timer_TXT.text = string.Format("{0:00}:{1:00}", graph.countdown.unit.timer.y, graph.countdown.unit.timer.z);

      graph.animator.Play("carthageTunnel_Open", -1, 0f);
    }

    public void CloseTunnel(bool withErrorMessage, bool auto = false) {
      if (!IsOpen() && !auto) return;
      Debug.Log("CLOSE STARTED: " + DateTime.Now.Second.ToString() + "s " + DateTime.Now.Millisecond.ToString() + "ms");
      // The countdown is stopped first, even when there turns out to be no tunnel to close.
      countdownUnit.Stop();

      if (tunnelTarget == null) {
        if (withErrorMessage) { Aff("tunnelpasdef", MSGcolor.grey); }
        return;
      }

      // Only an opening or open tunnel is closed, which keeps energy from being returned twice.
      if (tunnelTarget.openCloseStatus != OpenCloseStatus.Opening && tunnelTarget.openCloseStatus != OpenCloseStatus.Open && tunnelTarget.openCloseStatus != OpenCloseStatus.Opened) { return; }

      tunnelTarget.openCloseStatus = OpenCloseStatus.Closing;
      graph.animator.Play("carthageTunnel_Close", -1, 0f);
      energyProfile.RendreEnergie();

      // The tunnel procedure started in SelectTunnel ends here, and clearing tunnelTarget makes
      // later calls stop at the null check.
      GestionnaireProcedures.tunnel.Terminer();
      tunnelTarget.Close();
      tunnelTarget = null;
    }
    /// <summary>
    /// Closes each of the four tunnels directly, with no energy refund and no countdown.
    /// </summary>
    public void CloseAllTunneOnCreation() {
      VarG.carthageParam.tunnelBanquise.Close();
      VarG.carthageParam.tunnelDesert.Close();
      VarG.carthageParam.tunnelForet.Close();
      VarG.carthageParam.tunnelMontagne.Close();
    }
    public void OnCarthageStartDestruction() {
      OpenAllTunneOnDestruction(); CloseWin(false);
    }

    public void OpenAllTunneOnDestruction() {
      VarG.carthageParam.tunnelBanquise.Open(true);
      VarG.carthageParam.tunnelDesert.Open(true);
      VarG.carthageParam.tunnelForet.Open(true);
      VarG.carthageParam.tunnelMontagne.Open(true);

    }

    public override void OnOpenStarted() {
      // A normalized time of 1 jumps to the last frame of the close animation, so the window opens
      // showing a closed tunnel.
      graph.animator.Play("carthageTunnel_Close", -1, 1f);
      graph.raz();
    }
    public override void UpdateTimersFast() {      
    }
    public override void OnCloseStarted(bool direct = false) {
      CloseTunnel(false, true);
    }
    public override void OnCloseFinished() {
      Debug.Log("CLOSE FINISHED");
      // A target can still be set here when CloseTunnel returned early, for example a sector
      // selected but never opened; auto skips the IsOpen check.
      if (tunnelTarget != null) {
        CloseTunnel(false, true);
      }
      base.OnCloseFinished();
    }
    public void OnCloseAnimFinished() {
    }
    #region APPselect

    public void SelectTunnel(IFSCL.VirtualWorld.Territoire a) {
      if (!IsOpen()) return;
      if (VarG.scLyoko.IsShellConnected()) {
        // Any tunnel currently opening or open is closed and refunded before the new sector is
        // targeted.
        CloseTunnel(false, true);

        if (a.tType == TerritoireType.surface) {

          GestionnaireProcedures.tunnel.Initialiser(osTarget);

          // Only these four sectors map to a tunnel element.
          if(a == VarG.desert){
                        tunnelTarget = VarG.carthageParam.tunnelDesert;
                    }else if (a == VarG.montagne){
                        tunnelTarget = VarG.carthageParam.tunnelMontagne;
                    }else if (a == VarG.banquise){
                        tunnelTarget = VarG.carthageParam.tunnelBanquise;
                    }else if(a == VarG.foret){
                        tunnelTarget = VarG.carthageParam.tunnelForet;
                    }
          graph.sectorNameTXT.text = a.GetTranslatedName().ToUpper();
          graph.animator.Play("carthageTunnel_Select", -1, 0f);

          AffMultiple(MSG.GetWord("tunneldef") + " " + a.GetTranslatedName(), MSGcolor.blue);

          PlayOneShot(BanqueSonore.instance.data.tunnelSelect);
        }
        else {          
          AffMultiple(MSG.GetWord("territoire") + " " + MSG.GetWord("indispo"), MSGcolor.grey);
        }
      } else {
        CompositeDetailled(MSG.GetAnomaly("shellNotConnected"), this, true);
      }
    }

    #endregion

    public override void OnCmd_Exe() {
      OpenSelectedTunnel();
    }

    public override void OnCmd_Stop() {
      CloseTunnel(true, false);
    }

    #region CONSTRUCTEUR

    public PrgCarthageTunnel(params object[] args) : base(args) {
    }

    public override void Execution(bool _withErrorMessage = true, bool _direct = false) {
      if (etat == OpenCloseStatus.Closed) {
        if (VarG.scLyoko.IsShellConnected()) {
          OpenWin(_withErrorMessage, _direct);
        } else {
          CompositeDetailled(MSG.GetAnomaly("shellNotConnected"), this, true);
        }
      } else {
        AffDejaOuvert(MSGcolor.blue);
      }
    }

    #endregion



    public override void Initialisation(FContentPrefab fenetreGameObject) {
      graph = fenetreGameObject.GetComponent<FCarthageTunnelPrefab>();
      base.Initialisation(fenetreGameObject);

      // When the countdown expires, the tunnel closes through the same path as a manual stop,
      // without an error message.
      countdownUnit = CountdownUnit.CreateNew("tunnel", graph.countdown, (() => {
        CloseTunnel(false, true);
      }));
      graph.countdown.Setup(this);
      energyProfile = new EnergieNeeder(DepensesEnergetiques.activationTunnelLyoko, 0, MSG.GetWord("tunnelSector"));
    }
  }
}
