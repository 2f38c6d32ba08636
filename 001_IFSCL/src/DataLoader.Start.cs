/*
 * Start runs InitSprites for "tlsSidePortrait" and awaits its completion.
 */
namespace IFSCL
{
    public partial class DataLoader
    {
        private async void Start()
        {
            await InitSprites("tlsSidePortrait");
        }
    }
}
