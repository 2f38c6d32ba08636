/*
 * Skid module panel showing the status of the four navskids, each bound to its own container.
 * SetupPanel refreshes all four before running the base setup. OnNavskidChange routes a vehicle to
 * its container by comparing references with the four global navskids in VarG.
 */
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs.SkidContent
{

	//Nouveau contenu pour le Skidmodule
	public class SkidPanel_Clamps : SkidPanel
	{
		public SkidPanel_NavskidItem navskidP_container;
		public SkidPanel_NavskidItem navskidR_container;
		public SkidPanel_NavskidItem navskidY_container;
		public SkidPanel_NavskidItem navskidS_container;
		/// <summary>
		/// Keeps the module in skRef as well as handing it to the base constructor.
		/// </summary>
		public SkidPanel_Clamps(SkModule skModule) : base(skModule)
		{
			skRef = skModule;
		}
		public override void SetupPanel(SkidModule _skidModule, UnityAction _onPanelEnabled_Prg, UnityAction _onPanelDisabled_Prg, UnityAction _onPanelRepairStarted_Prg, UnityAction _onPanelDamaged_Prg, UnityAction _onPanelRepairCompleted_Prg)
		{
			// These calls run before base.SetupPanel, and each returns at once while init is
			// false.
			OnNavskidChange(VarG.navskidP);
			OnNavskidChange(VarG.navskidR);
			OnNavskidChange(VarG.navskidY);
			OnNavskidChange(VarG.navskidS);
			base.SetupPanel(_skidModule, _onPanelEnabled_Prg, _onPanelDisabled_Prg, _onPanelRepairStarted_Prg, _onPanelDamaged_Prg, _onPanelRepairCompleted_Prg);
		}

		public void OnNavskidChange(SeaVehicle navskid)
		{
			// Updates are ignored until the panel is initialized.
			if (!init) return;

			// The checks are separate ifs. A vehicle that matches none of the four globals updates
			// nothing.
			if (navskid == VarG.navskidP)
			{
				navskidP_container.UpdateStatus(navskid);
			}
			if (navskid == VarG.navskidR)
			{
				navskidR_container.UpdateStatus(navskid);
			}
			if (navskid == VarG.navskidY)
			{
				navskidY_container.UpdateStatus(navskid);
			}
			if (navskid == VarG.navskidS)
			{
				navskidS_container.UpdateStatus(navskid);
			}



		}
	}
}
