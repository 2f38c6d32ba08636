/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace IFSCL
{
    public class SoundChannel
    {
        public SoundChannel()
        {
            
        }
    }
}
