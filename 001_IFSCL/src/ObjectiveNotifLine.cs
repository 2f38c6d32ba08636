/*
 * Shows one objective as an on-screen line with its translated name, and drives its animator
 * through added, won (status 1) and failed (status 2) states.
 */
using UnityEngine;
using IFSCL;
using TMPro;

namespace IFSCL
{
    public class ObjectiveNotifLine : MonoBehaviour
    {
        public GameObjective gameObjective;
        public TextMeshProUGUI objectiveTXT;
        public Animator animator;

        public void DelayedNewlyAdded(GameObjective _objective)
        {
            gameObject.SetActive(true);
            // SetActive(true) leaves the object inactive if a parent is inactive, so the added
            // flag is set only when the line is actually active.
            if (gameObject.activeInHierarchy == true)
            {
                animator.SetBool("added", true);
            }
            gameObjective = _objective;
            objectiveTXT.text = GameObjectiveREF.GetByEnum(gameObjective).GetTranslatedName();
            // An objective that is already completed shows the won state at once.
            if (GameObjectiveInstance.Get_ObjectiveInstance(_objective, -1).completed == true)
            {
                DelayedWin();
            }

        }

        /// <summary>
        /// Starts every line at status 0 with the added flag cleared.
        /// </summary>
        void Awake()
        {
            this.animator.SetInteger("status", 0);
            this.animator.SetBool("added", false);
        }

        public void DelayedWin()
        {
            this.animator.SetInteger("status", 1);
        }

        public void DelayedFail()
        {
            this.animator.SetInteger("status", 2);
        }
    }
}
