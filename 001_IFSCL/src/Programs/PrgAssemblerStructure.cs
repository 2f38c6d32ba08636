/*
 * Links a program window to its FAssemblerStructurePrefab component, forwards the open event to
 * it, and closes only when VirtualBuild.NeedLyokoWindow() is false.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using DG.Tweening;

namespace IFSCL.Programs
{
  public class PrgAssemblerStructure : ProgramsF
  {
    public PrgAssemblerStructure(params object[] args) : base(args) { } // ProgramsF.CreateSimple builds each program with Activator.CreateInstance(type, args)
    public FAssemblerStructurePrefab graph;

    public override void OnOpenStarted()
    {
      // Relies on Initialisation having set graph first.
      graph.OnOpenStarted();
    }

    public override bool CanCloseOnFenleren()
    {
      return false;
    }

    public override void Initialisation(FContentPrefab fenetreGameObject)
    {
      base.Initialisation(fenetreGameObject);
      graph = fenetreGameObject.GetComponent<FAssemblerStructurePrefab>();
    }

    public override void CloseWinOnCondition()
    {
      // Shows the grey "fermetureIndispo" message instead of closing.
      if (VirtualBuild.NeedLyokoWindow()) Aff("fermetureIndispo", MSGcolor.grey); else CloseWin(false);
    }
  }
}
