/*
 * Drives a window program that shows an animated prefab and coordinates it with PrgFenleren.
 * Initialisation and many numbered copies of it run the base setup and then fetch the
 * FEmergentCodePrefab from the window object into graph, which every animation method uses
 * afterwards. The other methods follow three repeated patterns. Some play a named state on
 * graph.anm. Some bring PrgFenleren forward only while it is open. The rest play the sonXanaCode
 * sound before finishing the base open sequence. Opening calls OnOpenCall, OnOpenStarted and
 * OnOpenFinished on the base type's hooks.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class PrgEmergentCode : ProgramsF
	{
		/// <summary>
		/// Assigned only by Initialisation and its copies, so it stays null until one of them has
		/// run, and any animation method called earlier fails on this.graph.anm.
		/// </summary>
		public FEmergentCodePrefab graph;

		public virtual void __BB_OBFUSCATOR_44()
		{
			this.graph.anm.Play("TooMuchMonstersInBattle or Not enough FreeBattleGuides");
		}

		/// <summary>
		/// Starting to open plays the emergentCodeAnm state, which relies on graph having been set
		/// during initialisation.
		/// </summary>
		public override void OnOpenStarted()
		{
			this.graph.anm.Play("emergentCodeAnm");
		}

		public virtual void __BB_OBFUSCATOR_14()
		{
			this.graph.anm.Play("keyboardInput_Left");
		}

		/// <summary>
		/// Identical to Initialisation. It runs the base setup first and then reads the prefab
		/// component from the same object.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_50(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_38()
		{
			this.graph.anm.Play("noinit");
		}

		public virtual void __BB_OBFUSCATOR_39()
		{
			this.graph.anm.Play("static");
		}

		public virtual void __BB_OBFUSCATOR_22(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_37()
		{
			this.graph.anm.Play("7");
		}

		public virtual void __BB_OBFUSCATOR_35(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_40()
		{
			// Brings PrgFenleren to the front only when it is already open; a closed PrgFenleren is left
			// alone.
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}

		public virtual void __BB_OBFUSCATOR_10()
		{
			this.graph.anm.Play(" ");
		}

		public virtual void __BB_OBFUSCATOR_25()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}

		public virtual void __BB_OBFUSCATOR_29()
		{
			this.graph.anm.Play("_fromOrigin ");
		}

		/// <summary>
		/// The base setup runs before the component lookup. GetComponent returns null when the
		/// object has no FEmergentCodePrefab, and graph then stays unusable.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_15()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}

		public virtual void __BB_OBFUSCATOR_49()
		{
			// The sound is started before the base open-finished step runs.
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_36()
		{
			// Unlike the variants that pass false, this one passes true to both IsOpen and
			// PushFront.
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(true);
			}
		}

		public virtual void __BB_OBFUSCATOR_11()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_30()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_13()
		{
			this.graph.anm.Play("OnEndScan");
		}

		public virtual void __BB_OBFUSCATOR_26()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_27()
		{
			this.graph.anm.Play("apostlebird");
		}

		public virtual void __BB_OBFUSCATOR_24(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_2(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_18()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}

		public virtual void __BB_OBFUSCATOR_1()
		{
			this.graph.anm.Play(")");
		}

		public virtual void __BB_OBFUSCATOR_32()
		{
			this.graph.anm.Play("idleToile");
		}

		public virtual void __BB_OBFUSCATOR_9()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_51()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(true);
			}
		}

		public virtual void __BB_OBFUSCATOR_21(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		/// <summary>
		/// This variant tests IsOpen with false but calls PushFront with true, mixing the two
		/// argument forms used elsewhere in the class.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_31()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(true);
			}
		}

		public virtual void __BB_OBFUSCATOR_0(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_23(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_5()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(true);
			}
		}

		public virtual void __BB_OBFUSCATOR_12(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_34(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		public virtual void __BB_OBFUSCATOR_48()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_19()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_8(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			this.graph = fenetreGameObject.GetComponent<FEmergentCodePrefab>();
		}

		/// <summary>
		/// Finishing the open sequence plays the sonXanaCode sound, then defers to the base
		/// implementation.
		/// </summary>
		public override void OnOpenFinished()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_47()
		{
			this.graph.anm.Play("softwareBlock = none");
		}

		public virtual void __BB_OBFUSCATOR_41()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_43()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}

		public virtual void __BB_OBFUSCATOR_7()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(true);
			}
		}

		public virtual void __BB_OBFUSCATOR_28()
		{
			this.graph.anm.Play(" ");
		}

		public virtual void __BB_OBFUSCATOR_33()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_20()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_4()
		{
			base.PlayOneShot(BanqueSonore.instance.data.sonXanaCode);
			base.OnOpenFinished();
		}

		public virtual void __BB_OBFUSCATOR_16()
		{
			this.graph.anm.Play("_Interpolation");
		}

		/// <summary>
		/// Passes every constructor argument through to ProgramsF unchanged and adds no state of
		/// its own.
		/// </summary>
		public PrgEmergentCode(params object[] args) : base(args)
		{
		}

		public virtual void __BB_OBFUSCATOR_3()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}

		public virtual void __BB_OBFUSCATOR_46()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(true);
			}
		}

		/// <summary>
		/// Like the variant above, this one checks with false and pushes with true.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_45()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(true);
			}
		}

		public virtual void __BB_OBFUSCATOR_17()
		{
			this.graph.anm.Play("");
		}

		public virtual void __BB_OBFUSCATOR_42()
		{
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}

		public virtual void __BB_OBFUSCATOR_6()
		{
			this.graph.anm.Play("Shaders/Dissolve/SpriteColorDissolveBorderColorScreen");
		}

		/// <summary>
		/// Opening this window brings an open PrgFenleren forward at the same time.
		/// </summary>
		public override void OnOpenCall()
		{
			// PrgFenleren is looked up twice, once to test whether it is open and once to push it,
			// so both calls must resolve to the same instance.
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				ProgramsF.GetA_SC<PrgFenleren>().PushFront(false);
			}
		}
	}
}
