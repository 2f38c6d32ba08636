/*
 * Camera preset keys; fpsZoneDefault is 0, so it is default(FpsCamPresetType).
 */
namespace IFSCL.Database
{
    public enum FpsCamPresetType { fpsZoneDefault, fpsChairLaptop, fpsChairCarthage, fpsScCircuits, fpsHolopanel, fpsFloorPanel, fpsChairLaptopFloor, fpsMasterBox, fpsChairLaptopBench, fpsChairDefault, }
}
