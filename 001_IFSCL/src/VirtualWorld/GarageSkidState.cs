/*
 * Keeps the in-game state of the garage skid virtual build and drives its 3D model's Animator from
 * status, docking and destruction events. OnCarthageInit must run first, because it is the only
 * place the animator is assigned and every event handler uses it. Initialisation picks random
 * bipolar coordinates, sets up the energy profile and publishes the build code and coordinates as
 * display strings. The submitted values follow a reset, save and restore cycle, and restoring
 * replays each saved value through the PrgVirtualBuilder program.
 */
using IFSCL;
using IFSCL.Programs;
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
namespace IFSCL.VirtualWorld
{
    public class GarageSkidState : VirtualBuild
    {
        [Header("virtualBuild parameters")]
        public Vector2Int bipolarCoordinates = new Vector2Int(-1, -1);
        /// <summary>
        /// Stays -1 until Initialisation sets it to the maintenance cost of the energy profile.
        /// </summary>
        public int energyAllocation = -1;
        [Header("submitted values")]
        public string submittedBuildCode = "-1";
        public int submittedEnergy = -1;
        public Vector2Int submittedBipolarCoordinates = new Vector2Int(-1, -1);
        public EnergieNeeder energyProfile;
        private Animator garageSkidAnimator;
        private string save_submittedBuildCode;
        private int save_submittedEnergy;
        private Vector2Int save_submittedBipolarCoordinates;
        public void OnCarthageInit (GameObject _garageSkid3d)
        {
            // Both animator flags start off, so the model is idle, and the object stays hidden
            // until something reactivates it.
            this.garageSkidAnimator = _garageSkid3d.GetComponent<Animator>();
            this.garageSkidAnimator.SetBool("engage", false);
            this.garageSkidAnimator.SetBool("beingDestroyed", false);
            _garageSkid3d.SetActive(false);
        }

        public void OnNewStatus ()
        {
            // The check reads the shared VarG.garageSkid instance, not this object, and "engage"
            // is always cleared whatever the new status is.
            this.garageSkidAnimator.SetBool("beingDestroyed", VarG.garageSkid.GetStatus () == VirtualBuildStatus.inDestruction);
            this.garageSkidAnimator.SetBool("engage", false);
        }

        public void OnCarthageStartDestruction ()
        {
            if (GetStatus() == VirtualBuildStatus.created || GetStatus() == VirtualBuildStatus.inCreation)
            {
                VarG.carthageParam.EnableGarageSkid(false, false);
            }
        }

        public void OnDockingStatusChange ()
        {
            // The model engages only while the Skidbladnir is materialized and docked and the
            // garage is created or being destroyed. When docked with any other garage status, the
            // animator is left as it was.
            if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsDocked())
            {
                if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created || VarG.garageSkid.GetStatus() == VirtualBuildStatus.inDestruction)
                {
                    this.garageSkidAnimator.SetBool("engage", true);
                    this.garageSkidAnimator.SetBool("beingDestroyed", VarG.garageSkid.GetStatus() == VirtualBuildStatus.inDestruction);
                }
            }
            else
            {
                this.garageSkidAnimator.SetBool("engage", false);
            }
        }

        public void OnSkidbladnirDemater()
        {
            this.garageSkidAnimator.SetBool("engage", false);
        }

        public void OnCreationEnded ()
        {
            Debug.Log("gs OnCreationEnded");
            this.garageSkidAnimator.SetTrigger("build");
            this.SetStatus(VirtualBuildStatus.created);
        }

        public void OnDestruction()
        {
            VarG.skidbladnir.OnGarageSkidDestruction();
            this.garageSkidAnimator.SetTrigger("unbuild");
            // Hands the profile's energy back through its RendreEnergie call once the unbuild
            // animation has been triggered.
            this.energyProfile.RendreEnergie (true, true);
        }
        public bool AskAndSendEnergy()
        {
            // Only the maintenance cost is checked and sent. On false, no energy moves.
            if (Camps.jeremie.energyProvider.HasEnoughEnergy (this.energyProfile.typeDepense.maintien))
            {
                Camps.jeremie.energyProvider.SendTo (this.energyProfile, this.energyProfile.typeDepense.maintien, false, false);
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Initialisation(string _nom, Vector2Int _bipolarCrd)
        {
            SetNom(_nom);
            // Unity's integer Random.Range excludes its upper bound, so x falls in 601–798 and y
            // in 800–998. Both are always three digits.
            this.bipolarCoordinates = new Vector2Int (UnityEngine.Random.Range (601, 799), UnityEngine.Random.Range (800, 999));
            this.energyProfile = new EnergieNeeder (DepensesEnergetiques.garageSkid, 0, GetNom());
            this.energyAllocation = this.energyProfile.typeDepense.maintien;
            this.GenerateBuildInfo (_nom, VirtualBuildWindow.structureAssembler, 1, true);
            Debug.Log ("this.buildCode: " + this.buildCode);
            // Splits the code into two three-character lines, so buildCode must be at least six
            // characters long. For example, "23g71s" becomes "23g" and "71s".
            StringValue.GetAndSet("garageSkid_buildCode", this.buildCode.Substring(0, 3) + "\n" + this.buildCode.Substring(3, 3));
            StringValue.GetAndSet("garageSkid_bpcCoordinates", this.bipolarCoordinates.x.ToString() + ".\n" + this.bipolarCoordinates.y.ToString());
        }

        public override string GenerateBuildCode(string baseLetter1, string baseLetter2)
        {
            // The ranges give a in 10–54 and b in 56–98, so the code is always six characters,
            // such as 23 + "g" + 71 + "s" = "23g71s". The letter arguments are overwritten, so the
            // letters are always g and s.
            int a = UnityEngine.Random.Range(10, 55);
            int b = UnityEngine.Random.Range(56, 99);
            baseLetter1 = "G";
            baseLetter2 = "S";
            return a.ToString() + baseLetter1.ToLower() + b.ToString() + baseLetter2.ToLower();
        }

        public override void ResetSubmits()
        {
            base.ResetSubmits();
            this.submittedBuildCode = "-1";
            this.submittedBipolarCoordinates = new Vector2Int(-1, -1);
            this.submittedEnergy = -1;
        }

        public override void SaveSubmits()
        {
            base.SaveSubmits();
            this.save_submittedBuildCode = this.submittedBuildCode;
            this.save_submittedBipolarCoordinates = this.submittedBipolarCoordinates;
            this.save_submittedEnergy = this.submittedEnergy;
        }

        public override void RestoreSubmits()
        {
            // Returns early unless savedSubmitOnce is set, so the submissions are never filled
            // from unsaved defaults.
            if (!savedSubmitOnce)
            {
                return;
            }
            base.RestoreSubmits();
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.buildCode, this.save_submittedBuildCode, "");
            // The saved coordinates are passed as two strings, x and then y, by indexing the
            // Vector2Int.
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.bipolarCrd, this.save_submittedBipolarCoordinates[0].ToString(), this.save_submittedBipolarCoordinates[1].ToString());
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(GetTranslatedName(), VirtualBuildValue.energy, this.save_submittedEnergy.ToString(), "");
        }
    }


}
