/*
 * Removable panels: none = 0, then labA, labB and labC = 3.
 */
namespace IFSCL.RealWorld
{
    public enum RemovablePanelType { none, labA, labB, labC }
}
