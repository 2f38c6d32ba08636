/*
 * Gives each OS target one 3D CD-reader camera, reachable through static slots, and sets which
 * program visual that camera shows. Awake stores the instance in the slot that matches osTarget
 * before the base camera setup runs. GetByOS reads those slots back and returns null for an empty
 * or unmatched target. SetProgramVisual hides all four visual objects first, then turns on at most
 * one.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
	public class LecteurCd3D : Camera3D_Manager
	{
		/// <summary>
		/// A later instance with the same osTarget replaces the stored one when it wakes.
		/// </summary>
		public static LecteurCd3D PC_3D;
		public static LecteurCd3D SC_3D;
		public static LecteurCd3D LP_3D;
		public OSTarget osTarget;
		public RenderTexture renderTexture;
		public GameObject skid;
		public GameObject dnaStrand;
		public GameObject reboot;
		public GameObject multiagent;
		public void SetProgramVisual(CdContentType _standaloneProgram)
		{
			this.skid.SetActive(false);
			this.dnaStrand.SetActive(false);
			this.reboot.SetActive(false);
			this.multiagent.SetActive(false);
			switch (_standaloneProgram)
			{
			default:
				// The unsigned subtraction matches underlying values 14 and 15 in one comparison.
				// Those values and antiXanaMk13 break out to show multiagent; any other unlisted
				// value returns with every visual hidden.
				if ((uint)(_standaloneProgram - 14) <= 1u || _standaloneProgram == CdContentType.antiXanaMk13)
				{
					break;
				}
				return;
			case CdContentType.supersonar:
			case CdContentType.supersonarMk2:
				this.skid.SetActive(true);
				return;
			case CdContentType.materAelita:
				this.dnaStrand.SetActive(true);
				return;
			case CdContentType.reboot:
				this.reboot.SetActive(true);
				return;
			case CdContentType.NONE:
			case CdContentType.READY_TO_WRITE:
			case CdContentType.enhancedRttp:
			case CdContentType.enhancedRttpMk2:
			case CdContentType.remoteSc:
				return;
			}
			this.multiagent.SetActive(true);
		}
		public static LecteurCd3D GetByOS(OSTarget _os)
		{
			switch (_os)
			{
			case OSTarget.PC_J:
				return LecteurCd3D.PC_3D;
			case OSTarget.SC:
				return LecteurCd3D.SC_3D;
			case OSTarget.LP:
				return LecteurCd3D.LP_3D;
			}
			return null;
		}
		public override void Awake()
		{
			switch (this.osTarget)
			{
			case OSTarget.PC_J:
				LecteurCd3D.PC_3D = this;
				break;
			case OSTarget.SC:
				LecteurCd3D.SC_3D = this;
				break;
			case OSTarget.LP:
				LecteurCd3D.LP_3D = this;
				break;
			}
			base.Awake();
		}
	}
}
