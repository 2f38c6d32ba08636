/*
 * Runs the factory map panel: it fills a fixed row of portraits from VarG.translatedList and
 * drives the destination array, the danger bar, the battle button and the 3D map camera.
 * OnOpenStarted fills the panel and starts ReDrawLoop, which redraws the group leader's path every
 * 0.075 s while logicAction reports open. OnCloseFinished stops that loop and any pending
 * continent coroutine. Each Update dims the destination array and, while any blocking card or door
 * unlocking is active, locks camera pan and zoom. ScrollPlan switches floors with an up or down
 * swap animation, and UnlockDoors walks a terminal's linked doors one by one until each is
 * unlocked.
 */
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    // handles the map of the list of users, their location, ...
    public class FReplikaFactoryMapPrefab : FContentPrefab
    {
        /// <summary>
        /// Fixed slots that UpdatePortraits fills in order; a slot whose character is
        /// CharacterBase.none counts as empty.
        /// </summary>
        public ReplikaFactoryMapPortrait[] portraits;

        public CallToActionManager callToAction;

        public FactoryDestinationArray destinationArray;

        public DangerContentBar dangerContentBar;

        public Image selectionPortrait;

        public PopCardManager popCardManager;

        /// <summary>
        /// True while Update has switched off camera pan and zoom, so the switch happens once on
        /// entering and once on leaving the blocked state, not every frame.
        /// </summary>
        public bool hasDisableInteraction;

        public MiniPopCard miniPopCard;

        public ArrowsMapDisplay arrowsMapDisplay;

        /// <summary>
        /// While true, Update gives arrowsMapDisplay no interaction.
        /// </summary>
        public bool isScrolling;

        public Animator levelSwapAnimator;

        public MousePressDetector mousePressDetector;

        public RectTransform portraitsLayout;

        /// <summary>
        /// Set by DoZoomIn and cleared by UnsetupEarthMap; it selects the zoomed-in or idle
        /// animator state on open and in SetupEarthMap.
        /// </summary>
        public bool loadedForLatestReplika;

        /// <summary>
        /// Static, so every instance shares it; while true, Update keeps camera pan and zoom
        /// locked.
        /// </summary>
        public static bool isUnlockingDoors = false;

        /// <summary>
        /// Handle of the pending DelaySetContinent; SetupEarthMap checks it for null before
        /// starting another.
        /// </summary>
        public Coroutine setContinentCC;

        /// <summary>
        /// Continent the pending DelaySetContinent will apply, reset to Continent.none once it is
        /// applied.
        /// </summary>
        private Continent continentBeingSet;

        /// <summary>
        /// Floor currently shown; ScrollPlan compares the requested floor with it to skip repeats
        /// and to pick the animation direction.
        /// </summary>
        public int currentFactoryLevel;

        /// <summary>
        /// Cleared at the start of every UpdatePortraits.
        /// </summary>
        public List<CharacterBase> translatedLG_saved = new List<CharacterBase>();

        public GameObject battleInfo;

        public Coroutine redrawLoopCC;

        public void RAZ_ByRestart()
        {
            isUnlockingDoors = false;
        }

        /// <summary>
        /// battleInfo is shown, and the call to action is shrunk to zero scale, as soon as any
        /// JEREMIE-camp guide is in battle; with none in battle the call to action returns to full
        /// scale.
        /// </summary>
        public void UpdateBattleButton()
        {
            battleInfo.gameObject.SetActive(false);
            foreach (ReplikaGuide g in ReplikaGuide.liste)
            {
                if (g.camp == Camp.JEREMIE && g.lg.battleProfile.inBattle)
                {
                    battleInfo.gameObject.SetActive(true);
                    callToAction.gameObject.transform.localScale = Vector3.zero;
                    return;
                }
            }
            callToAction.gameObject.transform.localScale = Vector3.one;
        }

        public void OnClickMiniPopCard()
        {
            popCardManager.HideCurrent();
        }

        /// <summary>
        /// Only the first combat program whose translated battle zone is active is handled: it is
        /// opened if closed, otherwise pushed to the front.
        /// </summary>
        public void OnClickBattleInfo()
        {
            foreach (PrgCombat pc in PrgCombat.liste)
            {
                if (pc.graph.battleZoneTranslated.gameObject.activeSelf)
                {
                    if (!pc.IsOpen())
                    {
                        pc.Execution(false, false);
                    }
                    else
                    {
                        pc.PushFront(false);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Forwards the value straight to the danger level algorithm.
        /// </summary>
        public void DBG_OperateDefcon(int a)
        {
            DangerLevelAlgorithm_TMap.instance.OperateDefcon(a);
        }

        public void OnTEPchanged()
        {
            UpdatePortraitsPoints();
        }

        /// <summary>
        /// The swap animator stays disabled until ScrollPlan needs an animated floor change.
        /// </summary>
        public void Start()
        {
            levelSwapAnimator.enabled = false;

            callToAction.Hide();

            popCardManager.Init();

            dangerContentBar.Init("replikaFactoryDanger");
        }

        /// <summary>
        /// The view follows the leader's new floor only while the camera is following the leader,
        /// so a user looking at another spot is not moved.
        /// </summary>
        public void OnGroupLeaderLevelChanged()
        {
            if (ReplikaGuide.groupLeader != null && ReplikaFactoryMap3D.instance.rtsCam._followTarget == ReplikaGuide.groupLeader.transform)
            {
                ScrollPlan(ReplikaGuide.groupLeader.factoryLevel);
            }
        }

        public void OnLwExitProximityFromElement(ReplikaFactoryElement _e)
        {
            callToAction.Hide(_e);
        }

        /// <summary>
        /// The bar is marked inactive when the tower generator is down; its fill comes from the
        /// defcon lerp.
        /// </summary>
        public void UpdateDangerContent()
        {
            dangerContentBar.UpdateDisplay(!VarG.replikaParam.isTowerGeneratorKo, (float)DangerLevelAlgorithm_TMap.instance.GetDefconLerp());
        }

        /// <summary>
        /// Does nothing while the panel is closed. The selection frame is reparented onto the
        /// leader's portrait, resized to match it and moved last so it draws on top; every other
        /// portrait is unselected. With no leader the frame is hidden and the portraits' selected
        /// states are left as they are.
        /// </summary>
        public void UpdateLeaderOutline()
        {
            if (!logicAction.IsOpen(false))
            {
                return;
            }

            if (ReplikaGuide.groupLeader != null)
            {
                foreach (ReplikaFactoryMapPortrait v in portraits)
                {
                    if (v.character == ReplikaGuide.groupLeader.lw.character)
                    {
                        selectionPortrait.transform.SetParent(v.transform);
                        selectionPortrait.GetComponent<RectTransform>().localPosition = Vector3.zero;
                        selectionPortrait.GetComponent<RectTransform>().sizeDelta = v.GetComponent<RectTransform>().sizeDelta;
                        selectionPortrait.transform.localScale = Vector3.one;
                        selectionPortrait.gameObject.SetActive(true);
                        selectionPortrait.transform.SetAsLastSibling();
                        Debug.Log("UpdateLeaderOutline");
                        v.SetSelectedState(true);
                    }
                    else
                    {
                        v.SetSelectedState(false);
                    }
                }
            }
            else
            {
                selectionPortrait.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// First slot still holding CharacterBase.none, or null when every slot is taken.
        /// </summary>
        public ReplikaFactoryMapPortrait GetEmptyPortrait()
        {
            foreach (ReplikaFactoryMapPortrait p in portraits)
            {
                if (p.character == CharacterBase.none)
                {
                    return p;
                }
            }
            return null;
        }


        public void UpdatePortraitsPoints()
        {
            foreach (ReplikaFactoryMapPortrait p in portraits)
            {
                p.UpdatePointsDisplay(false);
            }
        }

        /// <summary>
        /// Clearing the handle lets the next SetupEarthMap start a fresh delayed continent set.
        /// </summary>
        public void OnCloseFinished()
        {
            if (setContinentCC != null)
            {
                StopCoroutine(setContinentCC);
            }
            setContinentCC = null;

            isUnlockingDoors = false;
            if (redrawLoopCC != null)
            {
                StopCoroutine(redrawLoopCC);
            }
        }

        /// <summary>
        /// The destination array is built for the leader's floor, or for floor 0 when there is no
        /// leader.
        /// </summary>
        public void OnOpenStarted()
        {
            if (ReplikaGuide.groupLeader != null)
            {
                destinationArray.UpdateArrayContent(ReplikaGuide.groupLeader.factoryLevel);
            }
            else
            {
                destinationArray.UpdateArrayContent(0);
            }

            UpdatePortraits();

            // The loop also ends by itself once logicAction reports closed.
            redrawLoopCC = StartCoroutine(ReDrawLoop());

            // A panel already zoomed in jumps to the end of the zoom-in clip (normalized time 1)
            // instead of replaying it.
            if (loadedForLatestReplika)
            {
                GetComponent<Animator>().Play("TranslationMapZoomIn", 0, 1f);
            }
            else
            {
                GetComponent<Animator>().Play("TranslationMapIdle", 0, 0f);
            }

            UpdateDangerContent();
            UpdateBattleButton();
        }

        /// <summary>
        /// Runs only when zoomed in: it returns to idle, clears the globe's continent and restarts
        /// its rotation from the start.
        /// </summary>
        public void UnsetupEarthMap()
        {
            if (loadedForLatestReplika)
            {
                GetComponent<Animator>().Play("TranslationMapIdle");
                loadedForLatestReplika = false;
                ReplikaEarthMap.Instance.earthAnimator3D.SetOnContinent(Continent.none);
                ReplikaEarthMap.Instance.earthAnimator3D.animator.Play("Hyperscan3D_Rot", 0, 0f);
            }
        }

        /// <summary>
        /// When not zoomed in, a new delayed continent set starts only if none is pending or the
        /// pending one targets a different continent than GetSuperc() now reports, so repeated
        /// calls do not restart the two-second wait.
        /// </summary>
        public void SetupEarthMap()
        {
            if (loadedForLatestReplika)
            {
                GetComponent<Animator>().Play("TranslationMapZoomIn", 0, 1);
            }
            else
            {
                GetComponent<Animator>().Play("TranslationMapIdle", 0, 0);
                ReplikaEarthMap.Instance.earthAnimator3D.animator.Play("Hyperscan3D_Rot", 0, 0);

                if (setContinentCC == null || continentBeingSet != VarG.replikaParam.GetSuperc().continent)
                {
                    continentBeingSet = VarG.replikaParam.GetSuperc().continent;
                    setContinentCC = StartCoroutine(DelaySetContinent(continentBeingSet));
                }
            }
        }

        /// <summary>
        /// After 2 s the continent and its latitude and longitude are applied only if the panel is
        /// still open; otherwise nothing is applied and the handle keeps its value.
        /// </summary>
        public IEnumerator DelaySetContinent(Continent c)
        {
            yield return new WaitForSeconds(2f);
            if (logicAction.IsOpen())
            {
                ReplikaEarthMap.Instance.earthAnimator3D.SetOnContinent(c);
                ReplikaEarthMap.Instance.earthAnimator3D.SetLatitudeLongitude(VarG.replikaParam.GetSuperc().GetLatitudeLongitude());
                continentBeingSet = Continent.none;
                setContinentCC = null;
            }
        }

        /// <summary>
        /// Only the first call plays the zoom-in from its start and opens the plan program; later
        /// calls just keep the flag set.
        /// </summary>
        public void DoZoomIn()
        {
            if (!loadedForLatestReplika)
            {
                GetComponent<Animator>().Play("TranslationMapZoomIn", -1, 0f);
                ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().Execution(false, false);
            }
            loadedForLatestReplika = true;
        }

        public void Update()
        {
            // During a restart nothing in the panel or camera is touched.
            if (RAZ.restarting)
            {
                return;
            }

            // The destination array is dimmed while a pop card is open or the leader is in battle.
            if (popCardManager.current != null || (ReplikaGuide.groupLeader != null && ReplikaGuide.groupLeader.lg.battleProfile.inBattle))
            {
                DisplayDestinationArray(false);
            }
            else
            {
                DisplayDestinationArray(true);
            }

            // Arrows get interaction only when not scrolling, not blocked, the RTS mouse control
            // is enabled and the mouse is pressed.
            arrowsMapDisplay.DoUpdate(logicAction.GetCam3D().rtsCam, !isScrolling && !hasDisableInteraction && logicAction.GetCam3D().rtsCamMouse.enabled && mousePressDetector.mousePressed);

            // A call to action blocks only when it shows more than interact or move; any open pop
            // card, mini pop card or door unlocking also blocks.
            if ((callToAction.gameObject.activeSelf && !callToAction.IsDisplayingInteractOrMoveOnly()) || popCardManager.gameObject.activeSelf || miniPopCard.gameObject.activeSelf || isUnlockingDoors)
            {
                if (!hasDisableInteraction)
                {
                    logicAction.GetCam3D().rtsCamMouse.AllowPan = false;
                    logicAction.GetCam3D().rtsCamMouse.AllowZoom = false;

                    // The camera is aimed at the call to action's element first, or else at the
                    // open pop card's element.
                    if (callToAction.linkedElement != null)
                    {
                        logicAction.GetCam3D().rtsCam.Follow(callToAction.linkedElement.gameObject);
                    }
                    else if (popCardManager.current != null && popCardManager.current.linkedElement != null)
                    {
                        logicAction.GetCam3D().rtsCam.Follow(popCardManager.current.linkedElement.gameObject);
                    }
                    hasDisableInteraction = true;
                }

                arrowsMapDisplay.Display(false);
            }
            else
            {
                // Pan and zoom come back only on the first frame after blocking ends.
                if (hasDisableInteraction)
                {
                    logicAction.GetCam3D().rtsCamMouse.AllowPan = true;
                    logicAction.GetCam3D().rtsCamMouse.AllowZoom = true;
                    hasDisableInteraction = false;
                }

                arrowsMapDisplay.Display(true);
            }

            // The danger bar refreshes only after scene init and while the panel is open.
            if (!GameScene.initEnd || !logicAction.IsOpen())
            {
                return;
            }

            UpdateDangerContent();
        }

        /// <summary>
        /// Off means half alpha and not interactable, not hidden.
        /// </summary>
        public void DisplayDestinationArray(bool onOff)
        {
            if (onOff)
            {
                destinationArray.GetComponent<CanvasGroup>().alpha = 1f;
                destinationArray.GetComponent<CanvasGroup>().interactable = true;
            }
            else
            {
                destinationArray.GetComponent<CanvasGroup>().alpha = 0.5f;
                destinationArray.GetComponent<CanvasGroup>().interactable = false;
            }
        }

        /// <summary>
        /// Picks one path per tick: first the hovered override point, when it is non-zero; then, if
        /// the leader has an objective and its RVO controller is not locked, the objective itself,
        /// or the entrance of its related door when that door is locked; else all paths are hidden.
        /// At 0.075 s this is about 13 redraws a second.
        /// </summary>
        public IEnumerator ReDrawLoop()
        {
            while (logicAction.IsOpen())
            {
                if (ReplikaGuide.groupLeader != null && ReplikaFactoryElement.drawPathOverrideHovered_inRmap != Vector3.zero)
                {
                    ReplikaFactoryMap3D.instance.pathDrawer.DrawPath(ReplikaGuide.groupLeader.transform.position, ReplikaFactoryElement.drawPathOverrideHovered_inRmap, false, true, ReplikaPathStyle.none);
                }
                else if (ReplikaGuide.groupLeader != null && ReplikaGuide.groupLeader.objectif != null && !ReplikaGuide.groupLeader.rvoController.locked)
                {
                    if (ReplikaGuide.groupLeader.objectif.cached_relatedRoomDoor != null && ReplikaGuide.groupLeader.objectif.cached_relatedRoomDoor.IsLocked())
                    {
                        ReplikaFactoryMap3D.instance.pathDrawer.DrawPath(ReplikaGuide.groupLeader.transform.position, ReplikaGuide.groupLeader.objectif.cached_relatedRoomDoor.entrancePos.transform.position, false, true, ReplikaPathStyle.none);
                    }
                    else
                    {
                        ReplikaFactoryMap3D.instance.pathDrawer.DrawPath(ReplikaGuide.groupLeader.transform.position, ReplikaGuide.groupLeader.objectif.transform.position, false, true, ReplikaPathStyle.none);
                    }
                }
                else
                {
                    ReplikaFactoryMap3D.instance.pathDrawer.HidePaths();
                }

                yield return new WaitForSeconds(0.075f);
            }
        }

        /// <summary>
        /// Slot i gets the i-th translated character and any extra slots get CharacterBase.none;
        /// with 5 slots and 3 characters, slots 0–2 are filled and 3–4 emptied. Characters past the
        /// slot count are not shown. The leader outline is refreshed afterwards.
        /// </summary>
        public void UpdatePortraits()
        {
            if (!logicAction.IsOpen())
            {
                return;
            }
            Debug.Log("FTranslation UpdatePortraits");

            translatedLG_saved.Clear();
            int i = 0;
            foreach (ReplikaFactoryMapPortrait p in portraits)
            {
                if (i < VarG.translatedList.Count)
                {
                    if (!VarG.translatedList.Contains(VarG.translatedList[i]))
                    {
                        translatedLG_saved.Add(VarG.translatedList[i]);
                    }

                    p.SetPortrait(VarG.translatedList[i]);
                }
                else
                {
                    p.SetPortrait(CharacterBase.none);
                }
                i++;
            }
            UpdateLeaderOutline();
        }

        /// <summary>
        /// Empty slots are skipped, so asking for CharacterBase.none gives null and never an empty
        /// slot.
        /// </summary>
        public ReplikaFactoryMapPortrait GetPortrait(CharacterBase _chara)
        {
            foreach (ReplikaFactoryMapPortrait p in portraits)
            {
                if (p.character != CharacterBase.none && p.character == _chara)
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// A request for the floor already shown returns at once with no animation. With direct,
        /// the swap animator is reset to idle and disabled.
        /// </summary>
        public void ScrollPlan(int destination, bool direct = false)
        {
            if (currentFactoryLevel == destination)
            {
                return;
            }

            Debug.Log("ScrollPlan " + destination);

            if (direct)
            {
                levelSwapAnimator.Play("ReplikaFactorySwapIdle", 0, 0f);
                levelSwapAnimator.enabled = false;
            }
            else
            {
                // The snapshot is taken before SetFactoryLevel changes the floor, so it still
                // shows the floor being left.
                ReplikaFactoryMap3D.instance.CapturePrevFloorSnapshot();
                levelSwapAnimator.enabled = true;
                // A higher target plays the upward swap: going from floor 1 to floor 3 plays
                // ReplikaFactorySwapUp, and going from 3 to 1 plays SwapDown.
                if (destination > currentFactoryLevel)
                {
                    levelSwapAnimator.Play("ReplikaFactorySwapUp", 0, 0f);
                }
                else
                {
                    levelSwapAnimator.Play("ReplikaFactorySwapDown", 0, 0f);
                }
            }

            SetFactoryLevel(destination);
        }

        /// <summary>
        /// Renames the window through logicAction and notifies the 3D map when one exists.
        /// </summary>
        private void SetFactoryLevel(int _a)
        {
            currentFactoryLevel = _a;
            logicAction.UpdateName();
            if (ReplikaFactoryMap3D.instance)
            {
                ReplikaFactoryMap3D.instance.OnLevelChanged();
            }

        }

        /// <summary>
        /// The loop stops early if the terminal becomes null, this object goes inactive, or the
        /// terminal reports all floor doors unlocked.
        /// </summary>
        public IEnumerator UnlockingDoorsLoop(Action _delegateOnComplete, ReplikaFactoryTerminalLink terminal)
        {
            miniPopCard.Show();
            yield return new WaitForSeconds(0.5f);

            for (int i = 0; terminal != null && i < terminal.linkedDoors.Count && gameObject.activeSelf && !terminal.hasUnlockedAllFloorDoors; i++)
            {
                ReplikaFactoryDoor next = terminal.linkedDoors[i];
                Debug.Log("OnLoop, checking door " + next.transform.parent.name + "/" + next.gameObject.name);
                if (next == null)
                {
                    Debug.LogError("found 0 doors in remaining doors - hasUnlockedAllFloorDoors should have been enabled");
                }

                // The mini pop card item shows whether this door is still locked, and the camera
                // follows the door at distance 50.
                miniPopCard.CallItemIn(next.IsLocked());
                ReplikaFactoryPlan3D.instance.rtsCam.Distance = 50f;
                ReplikaFactoryPlan3D.instance.rtsCam.Follow(next.transform);

                isUnlockingDoors = true;

                ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.DisplayIsUnlocking(true, -99);
                yield return new WaitForSeconds(0.4f);

                // For a locked door a pop card is called, resolution is launched after 1 s, and
                // the loop then polls every fixed update until the door reports unlocked.
                if (next.IsLocked())
                {
                    popCardManager.Call(next, false);
                    yield return new WaitForSeconds(1f);

                    Debug.Log("LaunchResolve of door " + next.transform.parent.name + "/" + next.gameObject.name);
                    popCardManager.LaunchResolve(false);

                    // wait is unlocked
                    while (next.IsLocked())
                    {
                        yield return new WaitForFixedUpdate();
                    }

                    yield return new WaitForSeconds(0.2f);
                }

                // The current item is moved out only when another door will follow; the last door
                // just gets a short pause.
                if (terminal != null && i + 1 < terminal.linkedDoors.Count && gameObject.activeSelf && !terminal.hasUnlockedAllFloorDoors)
                {
                    miniPopCard.CallItemOut();
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    yield return new WaitForSeconds(0.2f);
                }
            }

            // The camera goes back to the terminal at distance 70, and the callback runs while
            // isUnlockingDoors is still true.
            if (terminal != null)
            {
                ReplikaFactoryPlan3D.instance.rtsCam.Follow(terminal.gameObject.transform);
            }
            ReplikaFactoryPlan3D.instance.rtsCam.Distance = 70f;

            _delegateOnComplete?.Invoke();

            isUnlockingDoors = false;

            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.DisplayIsUnlocking(false, -99);
        }

        /// <summary>
        /// Element selected on the plan when UnlockDoors started.
        /// </summary>
        public ReplikaFactoryElement wasSelectedBeforeUnlocking;

        /// <summary>
        /// Handle of the running UnlockingDoorsLoop, so a new UnlockDoors call can stop it first.
        /// </summary>
        private Coroutine unlockingDoorsLoopCC;

        /// <summary>
        /// Open cards are hidden and any earlier loop is stopped so only one runs. The terminal is
        /// dereferenced here to read its floor, so unlike the loop it must not be null.
        /// </summary>
        public void UnlockDoors(Action _delegateOnComplete, ReplikaFactoryTerminalLink terminal)
        {
            popCardManager.HideCurrent();
            callToAction.Hide();

            MSG.AffDebugInfo("Manage closing the window (or cancelling) while all the doors are opening");

            if (unlockingDoorsLoopCC != null)
            {
                StopCoroutine(unlockingDoorsLoopCC);
            }

            isUnlockingDoors = true;
            wasSelectedBeforeUnlocking = ReplikaFactoryPlan3D.instance.lastSelectedElement;
            ReplikaFactoryPlan3D.instance.rkFeedback.OnUnlockingDoorsStarted();
            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.DisplayIsUnlocking(true, terminal.GetComponent<ReplikaFactoryElement>().factoryLevel);

            unlockingDoorsLoopCC = StartCoroutine(UnlockingDoorsLoop(_delegateOnComplete, terminal));
        }

        /// <summary>
        /// Teleports the group leader straight to its objective, if there is a leader.
        /// </summary>
        public void DBG_CompleteLeaderMove()
        {
            if (ReplikaGuide.groupLeader != null)
            {
                ReplikaGuide.groupLeader.TeleportToElement(ReplikaGuide.groupLeader.objectif);
            }
        }
    }
}
