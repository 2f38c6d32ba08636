/*
 * Runs a window program that clears the inhibitors of a tower after a crypto run.
 * SetTowerAndExecute takes a tower activated by JEREMIE and executes this instance.
 * CanReceiveCrypto decides whether the crypto step may start. OnCryptoCompleted leads to
 * UnlockCurrent, which plays the "Unlock" graph sequence. UnlockEnd turns the inhibitors off and
 * closes the window. The static unlockInProgress flag is shared by every instance: it blocks new
 * towers and CloseIfPossible while set.
 */
using IFSCL.VirtualWorld;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class PrgInhibiteurs : ProgramsF
	{
		public PrgInhibiteurs(params object[] args) : base(args)
		{
		}

		public void SetTowerAndExecute(Tour newTower)
		{
			// While an unlock runs, the new tower is refused with a message, but rebootTowerSave
			// is still cleared below.
			if (PrgInhibiteurs.unlockInProgress)
			{
				base.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("unlockProgress"), MSGcolor.blue);
			}
			else
			{
				if (newTower == null)
				{
					return;
				}
				if (newTower.IsActivatedBy(Camp.JEREMIE))
				{
					this.t = newTower;
					// The tower is set on this instance, which is the one executed.
					this.Execution(true, false);
				}
				else
				{
					base.Aff("towerActivationNeeded", MSGcolor.grey);
				}
			}
			// Reached on every path except a null tower, which returns first.
			this.rebootTowerSave = null;
		}

		public override bool CanReceiveCrypto()
		{
			if (this.t == null)
			{
				base.CompositeAnomaly("noTowerSelected");
				return false;
			}
			if (this.t.IsKo())
			{
				base.CompositeAnomaly("tourIndispo");
				return false;
			}
			// Refuses without any message while the crypto smasher on the same target OS is
			// already running.
			if (ProgramsF.GetAByOS<PrgCryptoSmasher>(this.osTarget).T_Crypto.IsRunning())
			{
				return false;
			}
			// An ongoing unlock and inhibitors already off both show the same "already
			// deactivated" message.
			if (PrgInhibiteurs.unlockInProgress || !this.t.inhibitorsActivated)
			{
				base.Aff("inhibDejaDesactives", MSGcolor.grey);
				return false;
			}
			return true;
		}

		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			base.Load_Param_FromSavegame(data);
			if (data == null)
			{
				return;
			}
			// With inhibTower at -1, no tower is looked up and t keeps its current value.
			if (data.inhibTower == -1)
			{
				return;
			}
			this.t = Tour.GetByUnivID(data.inhibTower, null, false);
			if (!this.IsOpen(false))
			{
				return;
			}
			// The second argument to Launch is false while inhibitors are active and true once
			// they are off.
			if (this.t.inhibitorsActivated)
			{
				this.graph.Launch("Init", false);
				return;
			}
			this.graph.Launch("Init", true);
		}

		public void CloseIfPossible()
		{
			if (PrgInhibiteurs.unlockInProgress)
			{
				return;
			}
			CloseWin(false);
		}

		public override void OnCryptoCompleted()
		{
			this.UnlockCurrent();
		}

		public override void OnOpenStarted()
		{
			PrgInhibiteurs.unlockInProgress = false;
			GestionnaireProcedures.inhibiteurs.Initialiser(this.osTarget);
			// Content starts at double size and shrinks to normal over 3 seconds through the
			// DOScale call below.
			this.graph.ensemble.transform.localScale = new Vector3(2f, 2f, 2f);
			this.graph.indexCurrentObj = 0;
			this.graph.indexCurrentObj = 0;
			// With no tower, no sound or graph sequence starts; only the scale animation and
			// procedure message run.
			if (this.t != null)
			{
				if (this.t.inhibitorsActivated)
				{
					PlayOneShot(BanqueSonore.instance.data.inhibitorsStart);
					this.graph.Launch("Init", false);
				}
				else
				{
					PlayOneShot(BanqueSonore.instance.data.inhibitorsStartAlreadyFix);
					this.graph.Launch("UnlockFast", true);
				}
			}
			this.graph.ensemble.transform.DOScale(1f, 3f);
			GestionnaireProcedures.inhibiteurs.Msg_deja_init();
		}

		public override void OnCloseFinished()
		{
			this.t = null;
			base.OnCloseFinished();
		}

		public override void OnCloseStarted(bool direct = false)
		{
			PrgInhibiteurs.unlockInProgress = false;
			GestionnaireProcedures.inhibiteurs.Terminer(true);
		}

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FInhibiteursPrefab>();
			if (!this.init)
			{
				this.init = true;
			}
			PrgInhibiteurs.unlockInProgress = false;
		}

		public override void BeforeClosingOnReboot()
		{
			// OnCloseFinished sets t to null, so the tower is copied here first.
			this.rebootTowerSave = this.t;
		}

		public void UnlockCurrent()
		{
			// When the window is closed, nothing happens and the inhibitors stay active.
			if (!this.IsOpen(false))
			{
				return;
			}
			PlayOneShot(BanqueSonore.instance.data.inhibitorsCorrection);
			PrgInhibiteurs.unlockInProgress = true;
			this.graph.Launch("Unlock", false);
		}

		public void UnlockEnd()
		{
			this.t.DesactiverInhibiteurs();
			PrgInhibiteurs.unlockInProgress = false;
			CloseWin(false);
		}

		public FInhibiteursPrefab graph;

		public static bool unlockInProgress;

		public Tour t;

		public bool init;

		public Tour rebootTowerSave;
	}
}
