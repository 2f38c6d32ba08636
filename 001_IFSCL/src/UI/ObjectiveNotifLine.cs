/*
 * One line of the objective notification list, driven by animator parameters. Status is 0 on wake,
 * 1 for a win and 2 for a fail, alongside an "added" flag.
 */
using IFSCL.RealWorld;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.Database;

namespace IFSCL.UI
{
    public class ObjectiveNotifLine : MonoBehaviour
    {
        public GameObjective gameObjective;
        public TextMeshProUGUI objectiveTXT;
        public Animator animator;
        private void Awake()
        {
            animator.SetInteger("status", 0);
            animator.SetBool("added", false);
        }
        public void DelayedWin()
        {
            animator.SetInteger("status", 1);
        }
        public void DelayedFail()
        {
            animator.SetInteger("status", 2);
        }

        public void DelayedNewlyAdded(GameObjective _objective)
        {
            gameObject.SetActive(true);

            // The flag is set only if the line is active in the hierarchy, which also needs its
            // parents to be active.
            if (gameObject.activeInHierarchy)
                animator.SetBool("added", true);

            gameObjective = _objective;
            objectiveTXT.text = GameObjectiveREF.GetByEnum(gameObjective).GetTranslatedName();
            // An objective that is already completed goes straight to the win status when added.
            if (GameObjectiveInstance.Get_ObjectiveInstance(_objective, -1).completed)
            {
                DelayedWin();
            }
        }
    }
}
