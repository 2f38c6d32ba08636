// The game's ZellerElement values, as the code names them.
namespace IFSCL
{
    public enum ZellerElement
    {
        projects,
        insideProject,
        scStatus,
        legal,
        security,
        organization,
        execution,
        mainframe,
        scDoor,
        launch,
        simulations,
        circuits,
        nuclearBattery,
        cameras,
        budgets,
        teamReport,
        contracts,
        labDoor,
    }
}
