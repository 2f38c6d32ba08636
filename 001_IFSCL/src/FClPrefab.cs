/*
 * Declares FClPrefab, which adds nothing to FContentPrefab and only inherits its behavior.
 */
namespace IFSCL
{
    public class FClPrefab : IFSCL.Programs.FContentPrefab
    {

    }
}
