/*
 * Activity set for a soccer match; each override only calls the base ActivitySet behaviour.
 */
namespace IFSCL {
public class SoccerMatchSet : ActivitySet {
    public override void OnCompleteActivity() {
        base.OnCompleteActivity();
    }

    public override void Randomize() {
        base.Randomize();
    }

    public override void SetBefore() {
        base.SetBefore();
    }
}
}
