/*
 * Runs a window that shows the state of one linked tower attack. SetAttack attaches the attack and
 * raises a mission alert. OnOpenStarted resets the texts and fills the charge bar from the Lyoko
 * supercomputer threshold. On every fast tick, UpdateTimersFast picks one display in priority
 * order: the last-chance countdown, then the electric sphere countdown, then closing when no
 * usable attack is linked, then the direct-attack panel or the legacy objective texts. Annuler
 * starts the closing animation, and OnCloseFinished clears the link so a later SetAttack can
 * attach again.
 */
using UnityEngine;
using IFSCL.RealWorld;
using DG.Tweening;
using IFSCL.VirtualWorld;
using TMPro;

namespace IFSCL.Programs
{
    //========================================================================
    //                      Program Xana Terrestre (Base Content)
    //========================================================================
    public class PrgXanaTerrestre : ProgramsF
    {
        //╔═════════════════════════════════════════════════════════════════════╗
        //║  Predefined
        //╚═════════════════════════════════════════════════════════════════════╝
        public FXanaTerrestrePrefab graph; // POINTEUR VERS FXanaTerrestrePrefab
        /// <summary>
        /// Set only by SetAttack and cleared in OnCloseFinished. While it is null, UpdateTimersFast
        /// keeps calling Annuler.
        /// </summary>
        public RealWorld.TowerAttack linkedAtk;
        /// <summary>
        /// Stops the end animation and sound from restarting on every tick, since UpdateTimersFast
        /// calls Annuler repeatedly while the window is still open and closing.
        /// </summary>
        bool isCancelling = false;

        public PrgXanaTerrestre(params object[] args) : base(args)
        {
        }

        public void Annuler()
        { // When closing Prg
            // Acts once per opening. The flag stays set until OnCloseFinished or OnOpenStarted
            // resets it.
            if (IsOpen() && !isCancelling)
            {
                isCancelling = true;
                graph.anim.Play("xana_spectreAnmEnd");
                ASF_PlayOneShot(BanqueSonore.instance.data.spectreEnd, 1f);
            }
        }
        //--------------- Abstraction Methods : B=================================
        public override void Initialisation(FContentPrefab fenetreGameObject)
        { // Instantiate opening
            base.Initialisation(fenetreGameObject);
            // Every other override reads graph, so it has to be assigned here before them.
            graph = fenetreGameObject.GetComponent<FXanaTerrestrePrefab>();

            // Custom Callbacks :
            graph.nextAssault_CountdownUnit = CountdownUnit.CreateNew("nextAssault",
                graph.nextAssault_Countdown);
        }
        //--------------------------------------------------------------------
        public override bool CanExecute(bool _withErrorMsg = false)
        { // Can Execute program ?
            // Returns false without passing _withErrorMsg to the base check, so a locked program
            // fails silently.
            if (StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).IsOn()) // This program is locked?
                return false; // Do not trigger default error message

            return base.CanExecute(_withErrorMsg);
        }
        //--------------------------------------------------------------------
        public override void OnOpenStarted()
        {
            // Reset so that a window reopened after a cancel can be cancelled again.
            isCancelling = false;

            graph.tooMuchTXT.text = "";
            // The XANA overlay on the charge bar stays hidden until the legacy-attack branch of
            // UpdateTimersFast turns it on.
            graph.sbchargeXana.enabled = false;

            //SEQUENCE OUVERTURE

            DOTweenModuleUI.DOFade(graph.sbcharge, 1f, 0f);

            graph.legacyAtk_Description_TXT.gameObject.SetActive(true);

            // The true argument keeps the bar's world position while it moves under the bottom
            // bar. InitSbBarre then lays out its rect.
            graph.sbbarre.transform.SetParent(GetBarreBasse().transform, true);
            Fenetre.InitSbBarre(graph.sbbarre.GetComponent<RectTransform>());

            // The threshold is read as a percentage, so a seuilDegats of 40 gives a fill of 0.4.
            graph.sbcharge.fillAmount = VarG.scLyoko.seuilDegats / 100f;

            graph.anim.Play("xana_spectreAnmLoop");
        }
        //--------------------------------------------------------------------
        public override void OnCloseFinished()
        {
            isCancelling = false;
            // Turns off the red coloring so the next opening starts without it.
            graph.coloringToRed.enabled = false;

            // Stop animations, No message
            graph.anim.Play("xana_spectreAnmLoop");
            graph.legacyAtk_Objective_TXT.text = "";
            graph.tooMuchTXT.text = "";

            // With the link cleared, SetAttack accepts any attack next time, including one of the
            // same type as before.
            linkedAtk = null;
            base.OnCloseFinished();
        }
        //--------------------------------------------------------------------
        public override void UpdateTimersFast()
        {
            if (!IsOpen())
                return;

            //=============================================================
            if (linkedAtk != null && linkedAtk.T_lastChance.IsRunning())
            {
                // The last chance has top priority. Returning here also skips Annuler, so the
                // window stays open while that timer runs, even for a recyclable attack.
                graph.UpdateLastChance(linkedAtk.cR_secondes, linkedAtk.cR_milisecondes);
                return;
            }
            // The last-chance panel is hidden on every tick where that timer is not running.
            graph.lastChance_Container.SetActive(false);

            //=============================================================
            if (linkedAtk != null && linkedAtk.typeAttaque == TowerAttackType.ElectricSphere)
            {
                // The remaining time is rounded to whole seconds, so 12.6 s is shown as 13.
                graph.UpdateElectricSphere(RealXanaIA.forceInfiniteWait, Mathf.RoundToInt((float)linkedAtk.GetSpanTime_TillNextReuse().TotalSeconds));
                return;
            }
            else
            {
                // Every attack type other than the electric sphere hides the next-assault panel.
                graph.nextAssault_Container.SetActive(false);
            }
            //=============================================================
            if (linkedAtk == null || linkedAtk.typeAttaque == TowerAttackType.NONE || linkedAtk.recyclable)
            {
                // A missing attack, a NONE type or a recyclable attack all start the closing
                // sequence.
                Annuler();
                return;
            }

            //=============================================================
            if (linkedAtk.IsDirectAttack())
                graph.UpdateDirectAttack(linkedAtk.supercalculateurLink.seuilDegats, linkedAtk.GetNom());
            else
            {
                // Activated only when inactive, so the call is not repeated on each tick.
                if (!graph.legacyAtk_Container.activeSelf)
                    graph.legacyAtk_Container.SetActive(true);

                //=============================================================
                if (linkedAtk.typeAttaque == TowerAttackType.ReplikaTranslateEnemies)
                {
                    graph.legacyAtk_Objective_TXT.text = MSG.GetSentence("damagesReplikaFactory");
                    graph.legacyAtk_Description_TXT.text = "";
                }
                else if (linkedAtk.typeAttaque == TowerAttackType.DestabilizeHealth)
                {
                    graph.legacyAtk_Objective_TXT.text = MSG.GetSentence("damagesIndispoLwState");
                    graph.legacyAtk_Description_TXT.text = "";
                }

                //=============================================================
                else
                {
                    // This message needs the supercomputer's map window to be open with a selected
                    // monitor holding an attack item. The monitor is null-checked before
                    // HasAttackItemSelected is called.
                    if (linkedAtk.IsIndirectAttack()
                        && ProgramsF.GetAByOS<PrgGMap>(OSTarget.SC).IsOpen()
                        && ProgramsF.GetAByOS<PrgGMap>(OSTarget.SC).graph.GetSelectedMonitor() != null
                        && ProgramsF.GetAByOS<PrgGMap>(OSTarget.SC).graph.GetSelectedMonitor().HasAttackItemSelected())
                    {
                        graph.legacyAtk_Objective_TXT.text = MSG.GetSentence("damagesAnalyzedGmap");
                    }
                    else
                        graph.legacyAtk_Objective_TXT.text = MSG.GetSentence("damagesIndispoTV");

                    graph.legacyAtk_Description_TXT.text = "Power Charge : ";
                    graph.tooMuchTXT.text = "";
                    // For these attacks the bar is forced full no matter the threshold, with the
                    // XANA overlay shown over it.
                    graph.sbcharge.fillAmount = 1f;
                    graph.sbchargeXana.enabled = true;
                }
            }
        }
        //╔═════════════════════════════════════════════════════════════════════╗
        //║  Contextual Atk
        //╚═════════════════════════════════════════════════════════════════════╝
        public void SetAttack(RealWorld.TowerAttack _newAtk)
        {
            // A null argument is ignored and the current attack stays linked.
            if(_newAtk != null)
            {
                if (linkedAtk == _newAtk)
                {
                    return;
                }
                // A different instance of the same type as the current attack is also ignored, so
                // the link changes only when the type changes or after closing.
                if (linkedAtk != null && linkedAtk.typeAttaque == _newAtk.typeAttaque)
                {
                    return;
                }

                Debug.Log("SetAttack " + _newAtk.GetNom());

                this.linkedAtk = _newAtk;

                // An attack from a Replika supercomputer raises only the Replika alert. The return
                // skips the standard one.
                if (_newAtk.tourLink.GetSuperc().IsReplika())
                {
                    MissionManager.Call(AtkAlertType.alertTowerReplikaActivated);
                    return;
                }

                MissionManager.Call(AtkAlertType.alertTowerActivated);
            }
        }
    }
}
