/*
 * Fills a row of destination buttons on the factory plan and handles their hover and click.
 * UpdateSelectableTargets puts the group leader on the first button and level terminals on the
 * others, and gives any button without a target a default sprite. A click, or SetSelectedFromCode,
 * moves the 3D plan camera to the target and scrolls the plan to its level. It also moves the
 * selection outline onto that button. Two helpers draw shortened path lines from an element to
 * doors, styled by lock state.
 */
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FactoryTargetArray : MonoBehaviour
    {
        /// <summary>
        /// Static handle assigned in Awake, so it stays null until this component has woken.
        /// </summary>
        public static FactoryTargetArray array;

        public GameObject hoverOutline;
        public GameObject selectionOutline;
        public TextMeshProUGUI infoTXT;
        /// <summary>
        /// Index 0 is reserved for the group leader; every later button is matched to a terminal by
        /// its own terminalID.
        /// </summary>
        public FactoryDestinationBtn[] buttonsList;
        public FactoryDestinationBtn selectedButton;
        public Sprite defaultSprite;

        public Material terminal_allDoorsUnlocked;
        public Material terminal_doorsLocked;
        public Sprite terminalSprite;

        public void Awake()
        {
            array = this;
        }
        public void UpdateSelectableTargets()
        {
            int i = 0;
            foreach (FactoryDestinationBtn btn in buttonsList)
            {

                // Slot 0 never takes a terminal: with no group leader it falls through to the
                // default empty state below.
                if (i == 0)
                {
                    if (ReplikaGuide.groupLeader != null)
                    {
                        btn.factoryElement = ReplikaGuide.groupLeader;
                        btn.icon.sprite = ReplikaGuide.groupLeader.planSprite.sprite;
                        btn.icon.color = ReplikaGuide.groupLeader.planSprite.color;
                        i++;
                        continue;
                    }
                }
                else
                {
                    ReplikaFactoryElement[] terminals = ReplikaFactoryAsset.instance.GetAllTerminalsFromLevel_Plan();
                    // Terminals are indexed by terminalID, not loop position; with 2 terminals, a
                    // button whose terminalID is 2 gets the default state.
                    if (btn.terminalID < terminals.Length)
                    {
                        btn.factoryElement = terminals[btn.terminalID];
                        btn.icon.sprite = terminalSprite;
                        // Material tints the terminal icon by whether its link has unlocked all
                        // floor doors.
                        if (terminals[btn.terminalID].GetComponent<ReplikaFactoryTerminalLink>().hasUnlockedAllFloorDoors)
                        {
                            btn.icon.material = terminal_allDoorsUnlocked;
                        }
                        else
                        {
                            btn.icon.material = terminal_doorsLocked;
                        }

                        i++;
                        continue;
                    }
                }

                // Clearing the material matters because a button that held a terminal earlier
                // would otherwise keep its lock tint.
                btn.icon.material = null;
                btn.factoryElement = null;
                btn.icon.sprite = defaultSprite;
                btn.icon.color = ColorParameterList.instance.replikaDestinationBlue;
                i++;
            }
        }

        public void OnBtnHover(GameObject _g)
        {
            // The default sprite marks an empty slot, so neither empty slots nor a
            // non-interactable canvas show a hover outline.
            if (_g.GetComponent<FactoryDestinationBtn>().icon.sprite == defaultSprite)
            { return; }

            if (GetComponent<CanvasGroup>().interactable == false)
            { return; }

            hoverOutline.SetActive(true);
            hoverOutline.transform.localPosition = _g.transform.localPosition;
        }

        public void OnBtnExit()
        {
            hoverOutline.SetActive(false);
        }

        public void OnBtnClick(FactoryDestinationBtn _btn)
        {
            // Nope
            if (FReplikaFactoryMapPrefab.isUnlockingDoors)
            { return; }

            // 3D dots
            ReplikaFactoryPlan3D.instance.pathDrawer.HidePaths();

            // The sound plays even when the button is empty, so clicking an empty slot still gives
            // feedback.
            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().PlayOneShot(BanqueSonore.instance.data.locateBip);

            // An empty button ends camera follow and clears the last selection;
            // UpdateOutlineDisplay then hides the outline.
            if (_btn.factoryElement == null)
            {
                ReplikaFactoryPlan3D.instance.rtsCam.EndFollow(false);
                ReplikaFactoryPlan3D.instance.lastSelectedElement = null;
            }

            else
            {
                _btn.factoryElement.SelectOnPlan();
                // Scrolls only when the target sits on a different level than the one shown.
                if (ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.currentFactoryLevel != _btn.factoryElement.factoryLevel)
                {
                    ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.ScrollPlan(_btn.factoryElement.factoryLevel, false);
                }
                ReplikaFactoryPlan3D.instance.lastSelectedElement = _btn.factoryElement;
                ReplikaFactoryPlan3D.instance.rtsCam.Follow(_btn.factoryElement.transform, true);
            }

            // Must be set before UpdateOutlineDisplay, which reads it.
            selectedButton = _btn;
            UpdateOutlineDisplay();
        }

        /// <summary>
        /// The first button holding _e is clicked; if none matches, nothing happens.
        /// </summary>
        public void SetSelectedFromCode(ReplikaFactoryElement _e)
        {
            FactoryDestinationBtn[] buttons = buttonsList;
            foreach (FactoryDestinationBtn btn in buttons)
            {
                if (btn.factoryElement == _e)
                {
                    OnBtnClick(btn);
                    return;
                }
            }
        }

        /// <summary>
        /// When hidden, infoTXT keeps its previous text.
        /// </summary>
        public void UpdateOutlineDisplay()
        {
            if (selectedButton == null || selectedButton.factoryElement == null)
            {
                selectionOutline.SetActive(false);
                return;
            }

            selectionOutline.SetActive(true);
            selectionOutline.transform.localPosition = selectedButton.transform.localPosition;
            infoTXT.text = selectedButton.factoryElement.nomTraduit;
        }

        public void DrawAPathFromB(ReplikaFactoryElement _a, ReplikaFactoryElement _b)
        {
            ReplikaFactoryPlan3D.instance.DisplayDarkLayer(true);
            // Each endpoint is pulled 4 units toward the other, so at distance 10 the line is 2
            // long; below 8 the endpoints cross over.
            Vector3 aMove = Vector3.MoveTowards(_a.transform.position, _b.transform.position, 4);
            Vector3 bMove = Vector3.MoveTowards(_b.transform.position, _a.transform.position, 4);

            // && binds tighter than ||, so the locked style is used when either end is a locked
            // red door.
            if (_a.elementType == ElementTypes.DoorRed && _a.IsLocked() || _b.elementType == ElementTypes.DoorRed && _b.IsLocked())
            {
                ReplikaFactoryPlan3D.instance.pathDrawer.DrawPath(aMove, bMove, false, false, ReplikaPathStyle.lockedDoor);
                return;
            }
            ReplikaFactoryPlan3D.instance.pathDrawer.DrawPath(aMove, bMove, false, false, ReplikaPathStyle.unlockedDoor);
        }

        public void DrawDoorsPathsFromTerminal(ReplikaFactoryTerminalLink terminal)
        {
            // A null terminal returns before the dark layer is shown.
            if (terminal == null)
            { return; }

            ReplikaFactoryPlan3D.instance.DisplayDarkLayer(true);

            // Draws one segment per linked door, each styled by that door's own lock state.
            foreach (ReplikaFactoryDoor door in terminal.linkedDoors)
            {
                Vector3 aMove = Vector3.MoveTowards(terminal.transform.position, door.transform.position, 4);
                Vector3 bMove = Vector3.MoveTowards(door.transform.position, terminal.transform.position, 4);
                if (door.IsLocked())
                {
                    ReplikaFactoryPlan3D.instance.pathDrawer.DrawPath(aMove, bMove, false, false, ReplikaPathStyle.lockedDoor);
                    continue;
                }
                ReplikaFactoryPlan3D.instance.pathDrawer.DrawPath(aMove, bMove, false, false, ReplikaPathStyle.unlockedDoor);
            }
        }
    }
}
