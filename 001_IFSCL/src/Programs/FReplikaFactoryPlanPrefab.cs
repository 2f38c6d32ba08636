/*
 * Drives a floor-by-floor factory plan view. Floor buttons and outside callers go through
 * ScrollPlan, which sets the current level, refreshes the 3D plan and the target array, and tweens
 * the plan scroller to that floor's height. The isScrolling flag is set at the start of each
 * scroll and cleared in Scrolling_END; while it is set, further floor clicks are refused and the
 * map arrows are inactive. The floor label only changes when a scroll ends. Floor numbers index
 * the arrays with an offset of two, so floor -2 uses the first plan container and the first scroll
 * height.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using DG.Tweening;
using TMPro;


namespace IFSCL.Programs
{
    public class FReplikaFactoryPlanPrefab : FContentPrefab
    {
        public PrgReplikaFactoryPlan linkedAction;
        public TextMeshProUGUI floorLevelTXT;
        public int currentFactoryLevel;

        public bool isScrolling;

        public Transform planScroller;

        public float[] scrollingHeights;

        public Animator levelSwapAnimator;
        public FactoryTargetArray targetArray;

        public GameObject[] planContainers;

        public ArrowsMapDisplay arrowsMapDisplay;

        public MousePressDetector mousePressDetector;

        public FactoryPlanElementCounter[] elementsCounters;

        public FactoryPlanElementInfo infoDescriptor;
        public GameObject isUnlockingFeedback;

        /// <summary>
        /// Stores the level before the 3D plan and the target array are refreshed, so both read the
        /// new floor. The 3D plan step is skipped when no instance exists.
        /// </summary>
        private void SetFactoryLevel(int _a)
        {
            currentFactoryLevel = _a;
            logicAction.UpdateName();
            if (ReplikaFactoryPlan3D.instance)
            {
                ReplikaFactoryPlan3D.instance.OnLevelChanged(false);
            }
            targetArray.UpdateSelectableTargets();

        }
        #region Level Scrolling
        /// <summary>
        /// Ignored while doors are unlocking, at the lowest floor, or during a scroll, so a click
        /// cannot start a second tween on top of the first.
        /// </summary>
        public void OnClickBtn_LowerFloor()
        {
            if (FReplikaFactoryMapPrefab.isUnlockingDoors)
            {
                return;
            }
            if (currentFactoryLevel == ReplikaFactoryAsset.instance.minFloor)
            {
                return;                
            }
            if (isScrolling)
            {
                return;
            }
            ScrollPlan(currentFactoryLevel - 1);

        }
        public void OnClickBtn_UpperFloor()
        {
            if (FReplikaFactoryMapPrefab.isUnlockingDoors)
            {
                return;
            }
            if (currentFactoryLevel == ReplikaFactoryAsset.instance.maxFloor)
            {
                return;
            }
            if (isScrolling)
            {
                return;
            }
            ScrollPlan(currentFactoryLevel + 1);

        }
        /// <summary>
        /// With direct set, the animator is parked on its idle state and disabled, and the scroll
        /// finishes at once without moving planScroller. Otherwise the previous floor is
        /// snapshotted before the level changes, and the up or down swap animation is chosen by
        /// comparing destination with the current level.
        /// </summary>
        public void ScrollPlan(int destination, bool direct = false)
        {
            Debug.Log("ScrollPlan " + destination);

            if (direct)
            {
                levelSwapAnimator.Play("ReplikaFactorySwapIdle", 0, 0);
                levelSwapAnimator.enabled = false;
            }
            else
            {
                ReplikaFactoryPlan3D.instance.CapturePrevFloorSnapshot();
                levelSwapAnimator.enabled = true;
                if (destination > currentFactoryLevel)
                {
                    levelSwapAnimator.Play("ReplikaFactorySwapUp", 0, 0);
                }
                else
                {
                    levelSwapAnimator.Play("ReplikaFactorySwapDown", 0, 0);
                }
            }

            SetFactoryLevel(destination);

            // Stops any tween still running on the scroller, so the new move starts from wherever
            // the scroller currently is.
            planScroller.DOKill();

            isScrolling = true;
            if (direct)
            {
                Scrolling_END();
            }
            else
            {
                // Heights are indexed from floor -2, so destination 1 reads scrollingHeights[3].
                planScroller.DOLocalMoveY(scrollingHeights[destination + 2], 0.5f).OnComplete(() => { Scrolling_END(); });
            }
        }
        private void Scrolling_END()
        {
            isScrolling = false;
            floorLevelTXT.text = currentFactoryLevel.ToString();
        }
        /// <summary>
        /// Follows the leader's floor only when the RTS camera is tracking that leader.
        /// </summary>
        public void OnGroupLeaderLevelChanged()
        {
            if (ReplikaGuide.groupLeader != null)
            {
                if (ReplikaFactoryPlan3D.instance.rtsCam._followTarget == ReplikaGuide.groupLeader.transform)
                {
                    ScrollPlan(ReplikaGuide.groupLeader.factoryLevel);
                }
            }
        }
        #endregion
        /// <summary>
        /// Snaps to the stored level without animation, so the plan opens at the correct height.
        /// </summary>
        public void Start()
        {
            levelSwapAnimator.enabled = false;
            infoDescriptor.Display(null);
            isUnlockingFeedback.SetActive(false);
            ScrollPlan(currentFactoryLevel, true);
        }
        /// <summary>
        /// A level of -99 leaves the floor unchanged. Turning the feedback on also clears the info
        /// panel.
        /// </summary>
        public void DisplayIsUnlocking(bool onOff, int level =-99)
        {  
            if (onOff)
            {
                infoDescriptor.Display(null);
            }
            if (level !=-99)
            {
                SetFactoryLevel(level);
            }
            isUnlockingFeedback.SetActive(onOff);
        }

        #region Setting up Levels


        /// <summary>
        /// Each container maps to a floor starting at -2, and containers outside minFloor..maxFloor
        /// are hidden. For example, with minFloor -1 and maxFloor 1, container 0 and containers 4
        /// onward are hidden.
        /// </summary>
        public void SetupPlans()
        {          
            int fl = -2;
            foreach (GameObject lo in planContainers)
            {
                lo.gameObject.SetActive(fl < ReplikaFactoryAsset.instance.minFloor || fl > ReplikaFactoryAsset.instance.maxFloor ? false : true);
                fl++;
            }

            UpdateCounters();
        }

        public void UpdateCounters()
        {
            foreach (FactoryPlanElementCounter a in elementsCounters)
            {
                a.UpdateContent();
            }
        }
        #endregion

        public void Update()
        {
            if (RAZ.restarting)
            {
                return;
            }
            // Arrow interaction is allowed only when no scroll or door unlock is running, the
            // camera's mouse control is enabled, and the mouse is pressed.
            arrowsMapDisplay.DoUpdate(logicAction.GetCam3D().rtsCam, !isScrolling && !FReplikaFactoryMapPrefab.isUnlockingDoors && logicAction.GetCam3D().rtsCamMouse.enabled && mousePressDetector.mousePressed);
        }
    }
}
