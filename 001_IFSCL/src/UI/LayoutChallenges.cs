/*
 * Fills a panel of challenge blocks found under a container from the game's challenge list and
 * wires each block to callbacks for the tooltip background, refreshing, change notification and
 * hover text. A shared raycast background is moved beside the panel and shown or hidden around
 * open tooltips, with the panel kept above it.
 */
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class LayoutChallenges : MonoBehaviour
    {
        public ChallengeBloc[] challengeBlocs;
        public Transform array;
        public GameObject tooltipRaycastBG;

        void Start()
        {
            challengeBlocs = array.GetComponentsInChildren<ChallengeBloc>();

            // The static idb is reset to zero before each pass over the blocks, here and in
            // InitAllButtons.
            ChallengeBloc.idb = 0;
            foreach (ChallengeBloc _cb in challengeBlocs)
            {
                _cb.InitFirst(
                    () => { RemoveBG(); }, 
                    () => { AddBG(); }, 
                    () => { SortButtons(); }, 
                    () => { MenuBaseMain.MainInstance.OnChallengeUpdated(); },
                    () =>
                    {
                        MenuBaseMain.MainInstance.
                            descr.SetDescription(_cb.GetDescriptionOnHover(), true, false, null, true, false);
                    },
                    () => { MenuBaseMain.MainInstance.descr.SetDescription(""); }
                );
            }

            tooltipRaycastBG.gameObject.SetActive(false);
            // Passing false with a zero anchored position places the background at its new
            // parent's anchor, as a sibling of this panel.
            tooltipRaycastBG.transform.SetParent(transform.parent,false);
            tooltipRaycastBG.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            tooltipRaycastBG.transform.SetAsLastSibling();
            // Ordering background last, then this panel last, draws the panel above the
            // background.
            this.transform.SetAsLastSibling();
            SortButtons();
        }
        
        public void SortButtons()
        {
            InitAllButtons(); 
        }

        public void InitAllButtons()
        {
            ChallengeBloc.idb = 0;
            foreach (var cb in challengeBlocs)
            {
                // Each block reads its own slot by listID, and a slot holding none is shown as
                // empty.
                var ch = ChallengeOption.listeGame[cb.listID];
                if (ch.challenge != GameObjective.none)
                {
                    cb.SetContent(GameObjectiveREF.GetByEnum(ch.challenge), ch.numValue);
                }
                else
                {
                    cb.SetEmptyAuto();
                }
            }

        }
        
        public void AddBG()
        {
            tooltipRaycastBG.gameObject.SetActive(true);
            tooltipRaycastBG.transform.SetAsLastSibling();
            this.transform.SetAsLastSibling();
        }
        
        public void RemoveBG()
        {
            foreach (var c in challengeBlocs)
            {
                // Every block's tooltip is closed before the background goes.
                c.tooltip.SetActive(false);
            }
            tooltipRaycastBG.gameObject.SetActive(false);
        }
        
    }
}
