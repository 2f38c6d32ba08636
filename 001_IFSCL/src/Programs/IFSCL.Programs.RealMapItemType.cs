/*
 * Kinds of real-map items, numbered from none = 0 to CRB_cartes = 12.
 */
namespace IFSCL.Programs
{
    public enum RealMapItemType
    {
        none,
        meteor,
        militarySat,
        train,
        autobus,
        pylon,
        fighterAircraft,
        gravityCenter,
        telecom,
        sismicCenter,
        weatherCalculation,
        fansiteData,
        CRB_cartes
    }
}
