/*
 * Extends the objective bar with a completion marker: each Display shows or hides it from the
 * instance's completed flag after the base display runs, and Recycle hides it again.
 */
namespace IFSCL.UI
{
    using UnityEngine;
    
    
    public class ChallengeBar : ObjectiveBar
    {
        
        public GameObject completedMarker;
        
        public override void Display(GameObjectiveInstance _i)
        {
            base.Display(_i);
            this.UpdateMark(_i.completed);
        }
        
        public void UpdateMark(bool onOff)
        {
            this.completedMarker.SetActive(onOff);
        }
        
        public override void Recycle()
        {
            base.Recycle();
            this.completedMarker.SetActive(false);
        }
    }
}
