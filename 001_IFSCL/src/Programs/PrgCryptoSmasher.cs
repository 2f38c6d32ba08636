/*
 * Runs a cryptography program window that, once pointed at another open program, draws energy and
 * reveals a five-digit code one digit at a time, then hands the result to that program. Configurer
 * checks the target and the energy, then calls Calculer, which picks the code and starts T_Crypto.
 * UpdateTimersFast advances the reveal on each timer increment and ends in CompleterCalcul, or in
 * AnnulerCalcul if the target closes. The target, the code and the reveal counters are static, so
 * they are state these methods share rather than per-window state. Boosting raises energy upkeep
 * and window height, and a completed run starts a reload countdown that blocks the next run.
 */
using IFSCL.AbstractWorld;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class PrgCryptoSmasher : ProgramsF
    {
        /// <summary>
        /// Target program of the run in progress. It is set only by Configurer and cleared to null
        /// on completion or cancellation; the methods that run between those points dereference it
        /// without a null check.
        /// </summary>
        public static ProgramsF configActionF;
        public FCryptoSmasherPrefab graph;

        /// <summary>
        /// Drives the reveal: each increment reported by IncrementReach is one step of
        /// UpdateTimersFast.
        /// </summary>
        public MainTimer T_Crypto = new MainTimer(.09f);

        /// <summary>
        /// Position of the next digit to reveal, from 0 to 5. Digits below it are fixed, and the
        /// rest keep flickering.
        /// </summary>
        private static int numeroChiffreEnCalcul;

        /// <summary>
        /// Steps counted since Calculer. It is compared against extraTimeNeeded to decide when the
        /// next digit is revealed.
        /// </summary>
        private static int index;

        public static CodeStudyProgression study = new CodeStudyProgression(StudyConfigName.crypto);
        /// <summary>
        /// Always compared as a five-character, zero-padded string; for example, 42 is stored as
        /// "00042".
        /// </summary>
        public static string currentCode = "00000";

        /// <summary>
        /// Steps before the first digit appears. Calculer sets it to 30 for the sea sensors target
        /// and to 10 otherwise.
        /// </summary>
        private int extraTimeNeeded = 10;
        public PrgCryptoSmasher(params object[] args) : base(args)
        {
        }

        public void CompleterCalcul()
        {
            // A target that demands boosted power rejects an unboosted run only here, at the end.
            // This turns the finish into a cancellation with the insufficient-power anomaly.
            if (!graph.boosted && configActionF.RequireBoostedCrypto())
            {
                AnnulerCalcul(false, true);
                return;
            }

            Debug.Log("endCalcul");
            Crypto3D.instance.animator.Play("cryptoIdle", -1, 0f);
            graph.StopTxt();
            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoConfirmCompleted);
            configActionF.OnCryptoCompleted();
            energyProfile.RendreEnergie(true, true);
            T_Crypto.Stop();
            GestionnaireProcedures.cryptosmasher.Terminer(true);
            configActionF = null;
            // Until the 180-second reload countdown ends, Configurer reports a reload anomaly
            // instead of starting a new run.
            graph.SetCountdownReady(180f);
            graph.countdownUnit.Launch();
            graph.autoCloseGauge.Display();
        }

        public void AnnulerCalcul(bool _fromCmd, bool _fromBoostNeeded = false)
        {
            // Cancellations requested by a command skip the error animation and the anomaly; the
            // rest of the teardown is the same.
            if (!_fromCmd)
            {
                graph.errorAnim.SetActive(true);
                if (_fromBoostNeeded)
                    CompositeAnomaly(AnomalyString.cryptoInsufficientCalculationPower);
                else
                    CompositeAnomaly(AnomalyString.cryptoLinkLost);
            }

            Debug.Log("cancelcrypto");
            Crypto3D.instance.animator.Play("cryptoIdle", -1, 0f);
            graph.StopTxt();
            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoConfirmCancelled);
            configActionF.OnCryptoCancelled();
            energyProfile.RendreEnergie(true, true);
            T_Crypto.Stop();
            GestionnaireProcedures.cryptosmasher.Stopper(true);
            // Every digit is set back to the blank s0 sprite, so the next run starts from an empty
            // display.
            foreach (Image img in graph.listeChiffres)
                img.sprite = SpriteSheet.GetByName(DataLoader.cryptoNumber_sp, "sps_cryptoNumbers_s0");
            graph.UpdateColor();
            configActionF = null;
        }

        public override void OnCloseFinished()
        {
            energyProfile.RendreEnergie(true, true);
            T_Crypto.Stop();
            GestionnaireProcedures.cryptosmasher.Stopper(true);
            foreach (Image img in graph.listeChiffres)
                img.sprite = SpriteSheet.GetByName(DataLoader.cryptoNumber_sp, "sps_cryptoNumbers_s0");
            Crypto3D.instance.animator.Play("cryptoIdle");
            graph.StopTxt();
            // T_Crypto is stopped just above, so PoweringDown's running check passes and a boosted
            // window is unboosted while closing.
            PoweringDown();
            Crypto3D.instance.Hide(false);
            base.OnCloseFinished();
        }

        public void Boost()
        {
            // Boosting is only possible while idle and open. The upkeep change below applies to
            // the shared cryptoSmasher spending profile.
            if (graph.boosted) return;
            if (T_Crypto.IsRunning()) return;
            if (!IsOpen(true)) return;
            AffSentence("increaseCalculationPower", MSGcolor.blue);
            graph.OnBoost();
            DepensesEnergetiques.cryptoSmasher.maintien =
                DepensesEnergetiques.cryptoSmasherBoost;
            Crypto3D.instance.OnBoost();

            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoConfirm);

            PushFront(false);
            // Boosted mode uses a window 257 high; unboosted mode uses 195.
            ScaleUpWindow();
        }

        public void PoweringDown()
        {
            if (!graph.boosted) return;
            if (T_Crypto.IsRunning()) return;

            AffSentence("decreaseCalculationPower", MSGcolor.blue);
            graph.OnUnboost();
            DepensesEnergetiques.cryptoSmasher.maintien =
                DepensesEnergetiques.cryptoSmasherBase;
            Crypto3D.instance.OnUnboost();

            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoConfirm);

            PushFront(false);
            // PoweringDown is also called from OnCloseFinished, so the window is resized only if
            // it is still open.
            if (IsOpen(true)) ScaleDownWindow();
        }

        public void Configurer(ProgramsF actionF)
        {
            // The checks run in this order: this window open, no run in progress, target open,
            // target willing, reload countdown finished, energy granted. Only after all of them
            // pass is the target stored and the run started.
            if (!IsOpen(false))
            {
                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                return;
            }

            if (T_Crypto.IsRunning()) return;
            if (!actionF.IsOpen(true))
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return;
            } //si l'utilisateur n'est pas connecté a ce webapp

            if (!actionF.CanReceiveCrypto()) return;
            if (graph.countdownUnit.IsRunning())
                CompositeAnomaly(AnomalyString.cryptoReload);
            else if (AskForEnergyAndSEND(true))
            {
                configActionF = actionF;
                PushFront(false);
                Calculer();
            }
        }

        public void Calculer()
        {
            foreach (Image img in graph.listeChiffres)
                img.sprite = SpriteSheet.GetByName(DataLoader.cryptoNumber_sp, "sps_cryptoNumbers_s0");
            graph.UpdateColor();
            GestionnaireProcedures.cryptosmasher.Initialiser(osTarget);
            index = 0;
            numeroChiffreEnCalcul = 0;
            graph.PlayTxt();
            if (graph.boosted)
                Crypto3D.instance.animator.Play("cryptoBoostAnm", -1, 0f);
            else
                Crypto3D.instance.animator.Play("cryptoAnm", -1, 0f);

            // Example: with 10, digits appear at steps 10, 20, 30, 40 and 50; with 30, they appear
            // at steps 30 through 70.
            extraTimeNeeded = configActionF == ProgramsF.GetAByOS<PrgSeaSensors>(OSTarget.SC) ? 30 : 10;

            configActionF.OnCryptoStart();
            if (configActionF == ProgramsF.GetAByOS<PrgSeaSensors>(OSTarget.SC))
            {
                if (ProgramsF.GetAByOS<PrgSeaSensors>(OSTarget.SC).selectedSc == null)
                    Debug.LogError("seleectedSc is NULL in digitalSeaSensors");
                // The sea sensors target supplies the code from its selected item. Any other
                // target gets a random number. Both are formatted to five digits, so leading zeros
                // are kept.
                currentCode = string.Format("{0:00000}", ProgramsF.GetAByOS<PrgSeaSensors>(OSTarget.SC).selectedSc
                    .accesClefNumerique);
            }
            else
            {
                // Random.Range with floats can return its upper bound, so the floored value runs
                // from 0 to 99999.
                currentCode = string.Format("{0:00000}", Mathf.FloorToInt(Random.Range(0f, 99999f)));
            }

            T_Crypto.Start();
        }

        public void ScaleUpWindow()
        {
            ChangerTailleOriginelle(420f, 257f, false, false);
        }

        public void ScaleDownWindow()
        {
            ChangerTailleOriginelle(420f, 195f, false, false);
        }

        public override void OnOpenStarted()
        {
            // The 3D scene is loaded on the first opening; later openings reuse the existing
            // instance.
            if (Crypto3D.instance == null)
                Camera3D_Manager.LoadInScene("Crypto3D");

            Crypto3D.instance.Show(true);
            graph.errorAnim.SetActive(false);
            graph.PlayTxt();
            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoInit);
            foreach (Image img in graph.listeChiffres)
                img.sprite = SpriteSheet.GetByName(DataLoader.cryptoNumber_sp, "sps_cryptoNumbers_s0");
            graph.UpdateColor();
            graph.OnOpenStarted();
        }

        public override void OnOpenCall()
        {
            ChangerTailleOriginelle(420f, 195f, true, true);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // graph must be assigned here before any other method runs, since all of them use it.
            graph = fenetreGameObject.GetComponent<FCryptoSmasherPrefab>();
            energyProfile = new EnergieNeeder(DepensesEnergetiques.cryptoSmasher, 0,
                MSG.GetWindowTitleName("cryptosmasher"));
            graph.Init();
        }

        public void TryValidateDirect(string code)
        {
            // Without an active procedure only a message is shown; the code is not compared.
            if (!GestionnaireProcedures.cryptosmasher.IsActivated())
            {
                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                return;
            }

            // The comparison is exact string equality, so "42" does not match "00042".
            if (code == currentCode)
            {
                CompleterCalcul();
                return;
            }

            CompositeAnomaly(MSG.GetWord("incorrectValue"), MSG.GetWord("invalidateCodeCrypto"));
        }

        public override void UpdateTimersFast()
        {
            // Nothing happens while the window is closed; each timer increment performs one step.
            if (IsOpen(false) && T_Crypto.IncrementReach())
            {
                // Closing the target mid-run cancels the run with the link-lost anomaly.
                if (!configActionF.IsOpen(true))
                {
                    AnnulerCalcul(false);
                    return;
                }

                int randomChar;

                // randoms

                for (int i = 0; i < graph.listeChiffres.Count; i++)
                    if (i >= numeroChiffreEnCalcul)
                    {
                        // Every digit not yet revealed is redrawn with a random s sprite on each
                        // step.
                        randomChar = Random.Range(0, 10);
                        graph.listeChiffres[i].sprite = null;
                        graph.listeChiffres[i].sprite =
                            SpriteSheet.GetByName(DataLoader.cryptoNumber_sp, "sps_cryptoNumbers_s" + randomChar);
                    }

                //randoms_secondaires
                for (int i = 0; i < graph.listeChiffres.Count; i++)
                {
                    // A second draw gives each unrevealed digit about a one-in-ten chance of
                    // showing the b0 sprite instead, since only a draw of 0 passes.
                    randomChar = Random.Range(0, 10);
                    if (i >= numeroChiffreEnCalcul && randomChar == 0)
                    {
                        graph.listeChiffres[i].sprite = null;
                        graph.listeChiffres[i].sprite =
                            SpriteSheet.GetByName(DataLoader.cryptoNumber_sp, "sps_cryptoNumbers_b" + randomChar);
                    }
                }

                // The reveal threshold grows by 10 per digit. With extraTimeNeeded at 10, digit 2
                // is revealed once index reaches 30.
                if (index >= extraTimeNeeded + numeroChiffreEnCalcul * 10)
                {
                    // The revealed digit uses the o sprite for the matching character of
                    // currentCode, tinted with the boosted or unboosted colour.
                    graph.listeChiffres[numeroChiffreEnCalcul].sprite = null;
                    graph.listeChiffres[numeroChiffreEnCalcul].sprite =
                        SpriteSheet.GetByName(DataLoader.cryptoNumber_sp,
                            "sps_cryptoNumbers_o" + currentCode.Substring(numeroChiffreEnCalcul, 1));
                    if (graph.boosted)
                        graph.listeChiffres[numeroChiffreEnCalcul].color = graph.boostNumberColor;
                    else
                        graph.listeChiffres[numeroChiffreEnCalcul].color = graph.unboostNumberColor;
                    numeroChiffreEnCalcul++;
                    // The fifth digit gets no confirm sound, since CompleterCalcul plays the
                    // completion sound right after.
                    if (numeroChiffreEnCalcul != 5)
                        if (graph.boosted)
                            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoConfirmBoosted);
                        else
                            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoConfirm);
                }
                else if (graph.boosted)
                    ASF_PlayOneShot(BanqueSonore.instance.data.cryptoBipBoosted);
                else
                    ASF_PlayOneShot(BanqueSonore.instance.data.cryptoBip);

                // Completion returns before index++, so the counter stays at the last threshold.
                if (numeroChiffreEnCalcul == 5)
                {
                    CompleterCalcul();
                    return;
                }
                index++;
            }
        }

        public override void OnClockTimeSkip()
        {
            // Skipping clock time cancels any reload countdown, so a new run is possible
            // immediately.
            if (graph.countdownUnit != null && graph.countdownUnit.IsRunning()) graph.countdownUnit.Stop();
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            base.Load_Param_FromSavegame(data);
            // A saved countdown with seconds left resumes from that value; zero or missing data
            // leaves the program ready.
            if (data != null && data.cryptoCountdownSeconds > 0)
            {
                graph.SetCountdownReady(data.cryptoCountdownSeconds);
                graph.countdownUnit.Launch();
            }
        }
    }
}
