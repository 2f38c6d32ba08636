/*
 * Drives the destination buttons of the Replika factory map. Hovering a button shows an outline
 * and starts a coroutine that redraws the path from the group leader to that destination every
 * 0.05 seconds; leaving the button stops the loop and hides the paths. Clicking a button sets the
 * leader's objective, and SelectBtn_FromGroupLeaderObjective goes the other way, matching the
 * leader's current objective to a button. The hovered destination is kept in a field that the draw
 * loop reads on each pass, so clearing it also ends the loop.
 */
using System.Collections;
using IFSCL.AbstractWorld;
using UnityEngine;

namespace IFSCL.Programs {

public class FactoryDestinationArray : MonoBehaviour {
    public static FactoryDestinationArray[] arrays;
    public GameObject hoverOutline;
    public GameObject selectionOutline;
    public GameObject selectedAdditive;

    public FactoryDestinationBtn[] buttonsList;
    public FactoryDestinationBtn selectedButton;
    public Sprite defaultSprite;
    public int lastLevelDisplayed;

    //set the updates that will draw stuffs
    public static void UpdateAllContents() {
        // Reaches only the array held by the factory map program's graph; the static arrays field
        // is not used here.
        ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.UpdateArrayContent();
    }

    public void UpdateArrayContent(int levelOrigin = -99) {
    }

    public void SelectBtn_FromGroupLeaderObjective() {
        // With no leader or no objective, the selection is cleared rather than left pointing at a
        // stale button.
        if (ReplikaGuide.groupLeader == null || ReplikaGuide.groupLeader.objectif == null) {
            selectedButton = null;
            return;
        }

        // select the corresponding button
        foreach (FactoryDestinationBtn g in buttonsList) {
            if (g.factoryElement != ReplikaGuide.groupLeader.objectif) continue;
            Debug.Log("found button " + g.name + " for replikaGuideObjective " + ReplikaGuide.groupLeader.objectif.name);
            selectedButton = g;
            return;
        }

        // When no button matches, selectedButton keeps whatever value it had before.
        Debug.LogWarning("couldn't find button corresponding to the objective of the leader");
    }


    public void UpdateDestinationDisplay() {
        selectedAdditive.SetActive(false);
        selectionOutline.SetActive(false);
    }

    public void OnBtnHover(GameObject _g) {
        // Buttons still showing the default sprite are treated as empty slots, so they get no
        // outline and no path.
        if (_g.GetComponent<FactoryDestinationBtn>().icon.sprite == defaultSprite) return;

        if (!(GetComponent<CanvasGroup>().interactable)) return;
        hoverOutline.SetActive(true);
        hoverOutline.transform.localPosition = _g.transform.localPosition;
        lastHoveredDestination = _g.GetComponent<FactoryDestinationBtn>().factoryElement;

        // Stopping the previous loop first keeps a single draw loop running when the pointer moves
        // straight from one button to another.
        if (redrawLoopCC != null) StopCoroutine(redrawLoopCC);
        redrawLoopCC = StartCoroutine(DrawLoop());
    }

    public void OnBtnExit() {
        hoverOutline.SetActive(false);
        if (redrawLoopCC != null) StopCoroutine(redrawLoopCC);
        lastHoveredDestination = null;
        ReplikaFactoryMap3D.instance.pathDrawer.HidePaths();
    }

    public void OnBtnClick(FactoryDestinationBtn _btn) {
        // With no group leader, a click does nothing.
        if (ReplikaGuide.groupLeader != null)
            ReplikaGuide.groupLeader.SetObjectif(_btn.factoryElement);
    }

    public void DBG_SelectBtn0() {
        OnBtnClick(buttonsList[0]);
    }

    public void DBG_SelectBtn1() {
        OnBtnClick(buttonsList[1]);
    }

    public Coroutine redrawLoopCC;

    private ReplikaFactoryElement
        lastHoveredDestination; //cache the current destination to refresh paths on mapDrawer changes

    public IEnumerator DrawLoop() {
        // The loop ends by itself once OnBtnExit clears the hovered destination or the leader is
        // gone.
        while (lastHoveredDestination != null && ReplikaGuide.groupLeader != null) {
            // A locked related room door sends the path to that door's entrance instead of to the
            // element itself.
            if (lastHoveredDestination.cached_relatedRoomDoor != null &&
                lastHoveredDestination.cached_relatedRoomDoor.IsLocked()) {
                ReplikaFactoryMap3D.instance.pathDrawer.DrawPath(ReplikaGuide.groupLeader.transform.position,
                    lastHoveredDestination.cached_relatedRoomDoor.entrancePos.transform.position,
                    false, true, ReplikaPathStyle.none);
            }
            else {
                ReplikaFactoryMap3D.instance.pathDrawer.DrawPath(ReplikaGuide.groupLeader.transform.position,
                    lastHoveredDestination.transform.position,
                    false, true, ReplikaPathStyle.none);
            }

            yield return new WaitForSeconds(.05f);
        }
    }
}

}
