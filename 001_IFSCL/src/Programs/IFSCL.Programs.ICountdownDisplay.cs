/*
 * Countdown view contract: a settable CountdownUnit plus hooks for timer start, set, update and
 * end.
 */
namespace IFSCL.Programs
{
    public interface ICountdownDisplay
    {
        CountdownUnit unit { get; set;}

        void StartTimerAnm();

        void OnEndAll();
        void OnTimerSet(float totalSec, bool isEND);
        void UpdateText();
        void OnUpdateZ();
    }
}
