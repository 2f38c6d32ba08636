/*
 * Keeps four status containers on this panel in step with four global sea vehicles, passing each
 * vehicle update to the container paired with it.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
  public class SkidPanel_Clamps : SkidPanel
  {
    #region Containers UI

    [Header("Containers")]
    public SkidPanel_NavskidItem navskidP_container;
    public SkidPanel_NavskidItem navskidR_container;
    public SkidPanel_NavskidItem navskidY_container;
    public SkidPanel_NavskidItem navskidS_container;

    #endregion

    #region Methods

    public override void SetupPanel(SkidModule _skidModule)
    {
      // These refreshes run before base.SetupPanel, so each does nothing unless init is already
      // true here.
      this.OnNavskidChange(VarG.navskidP);
      this.OnNavskidChange(VarG.navskidR);
      this.OnNavskidChange(VarG.navskidY);
      this.OnNavskidChange(VarG.navskidS);
      base.SetupPanel(_skidModule);
    }

    public void OnNavskidChange(SeaVehicle navskid)
    {
      if (!init) return;
      // A vehicle matching none of the four globals updates nothing; separate ifs let one shared
      // object update several containers.
      if (navskid == VarG.navskidP) this.navskidP_container.UpdateStatus(navskid);
      if (navskid == VarG.navskidR) this.navskidR_container.UpdateStatus(navskid);
      if (navskid == VarG.navskidY) this.navskidY_container.UpdateStatus(navskid);
      if (navskid == VarG.navskidS) this.navskidS_container.UpdateStatus(navskid);
    }

    #endregion
  }
}
