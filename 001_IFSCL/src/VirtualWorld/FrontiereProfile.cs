/*
 * Tracks a per-character erasure timer and a charge that can cancel it, and drives the transition
 * program's display as both change. Each profile adds itself to a shared static list when
 * constructed. EffacementProgressif walks that list and advances every active erasure by
 * Time.deltaTime, so rates are per second when it runs each frame. StartEffacement arms a profile,
 * and the erasure then ends one of two ways: TerminerEffacement triggers game over once progress
 * reaches 90, or StopperEffacement cancels it once AugmenterCharge fills the charge to 1.
 */
using System.Collections.Generic;
using Beebyte.Obfuscator;
using IFSCL.Programs;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.VirtualWorld{
    public class FrontiereProfile {


        /// <summary>
        /// Shared by EffacementProgressif. Raz resets a profile's fields but does not take it out
        /// of this list.
        /// </summary>
        public static List<FrontiereProfile> liste = new List<FrontiereProfile>();

        public CharacterBase LG;

        [SerializeField]
        public float progressionEffacement;

        [SerializeField]
        private bool effacementActif;

        [SerializeField]
        private float chargeTotale;

        public Territoire territoireEnergie;
        public Territoire sectorOrigin;

        public float GetChargeTotale() {
            return this.chargeTotale;
        }

        public bool IsReadyToSave() {
            // An exact comparison with 1 works because every path that fills the charge clamps it
            // to exactly 1f.
            return this.chargeTotale == 1 && !this.effacementActif;
        }

        public FrontiereProfile(CharacterBase _LG) {
            this.LG = _LG;
            liste.Add(this);
        }

        public bool IsErasing() {
            return this.effacementActif;
        }

        public void SetupLastSector(Territoire _t) {
            this.sectorOrigin = _t;
        }

        public string Save() {
            // Writes "[F]" followed by the progress, the erasing flag, the charge and the energy
            // territory, separated by slashes. sectorOrigin is not written.
            return ("[F]" + this.progressionEffacement) + "/" +
                    TxtFileRecorder.ToString(this.effacementActif)+ "/" +
                    this.chargeTotale + "/" +
                    TxtFileRecorder.ToString(this.territoireEnergie);
        }

        public void Raz() {
            this.progressionEffacement = 0f;
            this.chargeTotale = 0f;
            this.effacementActif = false;
            this.territoireEnergie = null;
            this.sectorOrigin = null;
        }

        [SkipRename]
        public static void EffacementProgressif() {
            foreach (FrontiereProfile profil in FrontiereProfile.liste) {
                if (profil.effacementActif) {
                    // Progress reaches the 90 threshold after 180 s at level 0, 90 s at level 1
                    // and about 63 s at level 2. At any other level, progress does not advance.
                    if (DifficultyManager.GetLevel() == 0) {
                        profil.progressionEffacement += Time.deltaTime / 2f;
                    }
                    else if (DifficultyManager.GetLevel() == 1) {
                        profil.progressionEffacement += Time.deltaTime / 1;
                    }
                    else if (DifficultyManager.GetLevel() == 2) {
                        profil.progressionEffacement += Time.deltaTime / 0.7f;
                    }

                    if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false)) {
                        ProgramsF.GetA_SC<PrgTransition>().MajEffacement(profil.LG);
                    }
                    // TerminerEffacement clears effacementActif, so this branch fires at most once
                    // for each StartEffacement.
                    if (profil.progressionEffacement >= 90f) {
                        profil.TerminerEffacement();
                    }
                }
            }
        }

        public void AugmenterCharge(string origine) {
            // Charging only happens while erasure is active, so once StopperEffacement clears the
            // flag, further calls do nothing.
            if (LyokoGuerrier.GetByCharacter(this.LG).IsFront() && this.effacementActif) {
                if (origine == "aelita") {
                    // With "aelita" as the origin, the charge fills from 0 to 1 in 75 s of calls;
                    // with any other origin it takes 100 s.
                    this.chargeTotale += Time.deltaTime / 75f;
                } else {
                    this.chargeTotale += Time.deltaTime / 100f;
                }
                if (this.chargeTotale >= 1f) {
                    this.chargeTotale = 1f;
                    this.StopperEffacement();
                }
                ProgramsF.GetA_SC<PrgTransition>().UpdateFrontCharge();
            }
        }

        public void StartEffacement(Territoire _t) {
            Debug.Log("commence effacement"+this.LG);
            this.effacementActif = true;
            this.territoireEnergie = _t;
            this.progressionEffacement = 0;
            ProgramsF.GetA_SC<PrgTransition>().UpdateFrontCharge();
        }

        public void TerminerEffacement() {
            Debug.Log("termine effacement"+this.LG);
            this.effacementActif = false;
            LyokoGuerrier.GetByCharacter(this.LG).Frontiere_OrNavskidLost_GameOver(true);
        }

        public void StopperEffacement() {
            // Setting the charge to 1 here lets IsReadyToSave report true even when this is called
            // without the charge having been filled.
            this.chargeTotale = 1;
            ProgramsF.GetA_SC<PrgTransition>().UpdateFrontCharge();
            Debug.Log("annuler effacement"+this.LG);
            ProgramsF.GetA_SC<PrgTransition>().graph.transitionFrontier.carreauxSept.Complete(true);
            this.effacementActif = false;
            // The panel, fill bar, animation and sound are updated only when this character is the
            // one selected in the transition program.
            if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == this.LG) {
                ProgramsF.GetA_SC<PrgTransition>().SetUpperTabType(ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetSelected(), true);
                ProgramsF.GetA_SC<PrgTransition>().graph.transitionFrontier.charge.fillAmount = 1f;
                ProgramsF.GetA_SC<PrgTransition>().graph.transitionFrontier.chargesV.CrossFade("frontiereChargesComplete", 2f);
                ProgramsF.GetA_SC<PrgTransition>().PlayOneShot(BanqueSonore.instance.data.sonFrontiereConfirm);
            }
        }
    }
}
