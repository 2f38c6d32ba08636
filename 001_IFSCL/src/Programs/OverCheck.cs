/*
 * Coordinates pointer hover and border dragging between program windows and their map content. It
 * decides when each map program's camera gets LockCamControl, which cursor CursorManager shows,
 * and when a content's raw collider catches input. Start ties an instance either to a Fenetre,
 * which makes it a window border using that window's program and content, or to its own
 * FContentPrefab when that has a rawCollider. Enter and exit handlers find the program by
 * comparing graphContentRef with each program's graph from ProgramsF, then call LockCamControl and
 * SetCursorCarte and toggle the collider. Begin-drag handlers set static per-program drag flags
 * that every instance reads. End-drag handlers reset all of them and reapply each program's camera
 * lock, unless a mouse button is still held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using IFSCL.RealWorld;
using UnityEngine.UI;

namespace IFSCL.Programs{

    /// <summary>
    /// One instance sits either on a Fenetre, where it acts as a window border, or on an
    /// FContentPrefab that owns a rawCollider; Start decides which, and the handlers branch on that
    /// choice through isWindowBorder and isRawCollider. The class implements none of the
    /// EventSystems pointer interfaces, so these public handlers run only when something invokes
    /// them by reference.
    /// </summary>
    public class OverCheck : MonoBehaviour{
        /// <summary>
        /// Set true on enter and false on exit by OnPointerEnter, OnPointerExit and most other
        /// enter/exit handlers. OnPointerExitAltB and OnPointerExitAltF set it true, and
        /// OnPointerEnterAltB sets it false.
        /// </summary>
        public bool isOver;
        /// <summary>
        /// Content panel whose logicAction and rawCollider the handlers drive. It is matched by
        /// reference against each program's graph from ProgramsF to tell which map program this
        /// instance belongs to. A content that is no program's graph falls through every branch
        /// except the FCombatPrefab check and the final collider switch in the exit handlers.
        /// </summary>
        public FContentPrefab graphContentRef;

        /// <summary>
        /// Set in Start and StartAlt only when a Fenetre is present, from its programLink.
        /// Begin-drag handlers compare it by reference with program instances, so a window border
        /// is matched even though its graphContentRef is the Fenetre's content rather than the
        /// program's graph.
        /// </summary>
        public ProgramsF programRef;

        /// <summary>
        /// Static, so a single copy is shared by every OverCheck: a drag started on one window's
        /// border is seen by the enter handlers of all the others. From how they are matched below,
        /// NMap pairs with PrgNetHack, GMap with PrgGMap, VMap with PrgVMap, TMap with
        /// PrgReplikaFactoryMap, AelitaVisual with PrgVisuelUHD, SMap with PrgSeaMap and
        /// SkidControl with PrgSkidControl. cursorCarte holds the last value passed to
        /// SetCursorCarte and is what ProgramsBridge.overCheckCursorCarte returns.
        /// </summary>
        public static bool cursorCarte, dragBorders_NMap, dragBorders_GMap, dragBorders_VMap, dragBorders_TMap, dragBorders_ReplikaFactoryPlan, dragBorders_AelitaVisual, dragBordersOfSMap, dragBordersOfSkidControl;
        /// <summary>
        /// Set true by Start or StartAlt when the FContentPrefab on this object has a rawCollider.
        /// While it is false, every pointer enter and exit handler does nothing beyond updating
        /// isOver.
        /// </summary>
        [SerializeField]bool isRawCollider;
        /// <summary>
        /// True when Start finds a Fenetre on this object; StartAlt sets it false instead.
        /// Begin-drag handlers act only when this or isRawCollider is true.
        /// </summary>
        public bool isWindowBorder;

        /// <summary>
        /// Reacts only when the event's PointerEventData.clickCount equals exactly 2, so the third
        /// click of a quick series (count 3) does nothing. The data must be a PointerEventData:
        /// otherwise the as-cast gives null and reading clickCount throws.
        /// </summary>
        public void OnPointerClickAlt(BaseEventData _data)
        {

         if (((object)_data as PointerEventData).clickCount == 2)  //double
                if (graphContentRef != null && graphContentRef.logicAction != null) //Are we overing a button?
                {
                    // The click is forwarded to the content's logicAction rather than handled by
                    // this component.
                    graphContentRef.logicAction.OnDoubleClick();
                }
        }

        /// <summary>
        /// Same gate as the double-click handlers but fires only when clickCount is exactly 5. It
        /// still forwards to logicAction.OnDoubleClick.
        /// </summary>
        public void OnQuintupleClick(BaseEventData _data)
        {
         if (((object)_data as PointerEventData).clickCount == 5)  //quint
                if (graphContentRef != null && graphContentRef.logicAction != null) //Are we overing a button?
                {
                    graphContentRef.logicAction.OnDoubleClick();
                }
        }

        /// <summary>
        /// Undoes what OnPointerEnter set up for a raw collider. The six camera-driven maps
        /// (PrgVMap, PrgNetHack, PrgGMap, PrgVisuelUHD and both Replika factory programs) get
        /// LockCamControl(true) and the default cursor. The sea map and skid control get no camera
        /// call, only the default cursor. The collider is then switched off, and it comes back only
        /// when an enter handler re-enables it.
        /// </summary>
        public void OnPointerExit()
        {
            isOver = false;
            if (isRawCollider)
            {
                // Each getter's result is dereferenced for .graph, so if any of them returns null
                // this line throws before the collider is disabled.
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    graphContentRef.logicAction.LockCamControl(true);
                    SetCursorCarte(false);
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
                {
                    SetCursorCarte(false);
                }
                // This runs last and unconditionally inside the raw-collider branch, so even a
                // content that matched no program loses its collider on exit.
                graphContentRef.rawCollider.enabled = false;
            }
        }

        /// <summary>
        /// The local cursorCarte shadows the static field, so every comparison in this method is
        /// against true, and the static cursor state is neither read nor changed here. Holding the
        /// right button aborts the end of the drag before any flag is touched.
        /// </summary>
        public void OnEndDragAltA(){bool cursorCarte = true; if (Input.GetMouseButton(1)) { Debug.Log(" "); return; }
            DebugLogList.LogCursor("taldalor"); CursorManager.Check();

            // Each line sets one shared drag flag and then reapplies that program's camera lock.
            // NetHack is skipped while the LP OS is in use, and GMap while the SC OS is in use.
            dragBorders_NMap = false; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(true);
            dragBorders_GMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(false);
            // With the local cursorCarte fixed at true, this passes rawLocator.isActiveAndEnabled
            // straight through: an active locator gives LockCamControl(true), an inactive one
            // false.
            dragBorders_VMap = true; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled == cursorCarte);
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(true);
            dragBorders_TMap = false; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(false);
            // Same pattern for PrgVisuelUHD: comparing actif with true, so actif true gives
            // LockCamControl(true).
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(ProgramsF.GetA_SC<PrgVisuelUHD>().actif == cursorCarte);
            // On a raw-collider instance with no Fenetre, the border highlight is simply skipped.
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(cursorCarte);
        }

        /// <summary>
        /// Matches OnPointerExit except that the sea map and skid control end with
        /// SetCursorCarte(true), so the map cursor stays after the pointer leaves.
        /// </summary>
        public void OnPointerExitAltA()
        {
         isOver = false;
            if (isRawCollider)
            {
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                 graphContentRef.logicAction.LockCamControl(true);
                 SetCursorCarte(false);
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
                {
                    SetCursorCarte(true);
                }
                graphContentRef.rawCollider.enabled = false;
            }
        }

        /// <summary>
        /// Decides, per program, whether to show the map cursor, what to pass to LockCamControl and
        /// whether the raw collider stays on, using the shared drag flags. The local cursorCarte is
        /// always true, so each "== cursorCarte" below just tests a flag for true. The branches are
        /// independent ifs checked in order.
        /// </summary>
        public void OnPointerEnterAltA()
        {
            bool cursorCarte = true;
            isOver = true;
            if (isRawCollider)
            {

                // The nested ifs have no braces. SetCursorCarte runs only when the graph matches
                // and TryDisplayMapCursor, given the VMap drag flag and locateMode, returns true.
                // This branch never touches the collider.
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph)
                    if (ProgramsF.GetA_SC<PrgVMap>().TryDisplayMapCursor(dragBorders_VMap, ProgramsF.GetA_SC<PrgVMap>().locateMode))
                        SetCursorCarte(true);

                // TryDisplayMapCursor is called whenever the graph matches, even while the drag
                // flag is set. Its result decides only the camera and cursor calls.
                if (graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    if (ProgramsF.GetA_SC<PrgReplikaFactoryMap>().TryDisplayMapCursor(dragBorders_TMap, true))
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(false);

                    }

                    // Because cursorCarte is the local true, the collider is on only while
                    // dragBorders_TMap is true, for example after a begin-drag on the
                    // ReplikaFactoryMap border.
                    graphContentRef.rawCollider.enabled = dragBorders_TMap == cursorCarte;
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph)
                {
                    if (ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().TryDisplayMapCursor(dragBorders_ReplikaFactoryPlan, true))
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(true);
                     SetCursorCarte(false);

                    }

                    // Same test for the plan: the collider is enabled exactly when
                    // dragBorders_ReplikaFactoryPlan is true.
                    graphContentRef.rawCollider.enabled = dragBorders_ReplikaFactoryPlan == cursorCarte;
                }
                if (graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph)
                {
                    // NetHack has no TryDisplayMapCursor call; only its drag flag decides. While
                    // the flag is true, neither the camera nor the cursor is touched.
                    if (dragBorders_NMap == false)
                    {
                     //Permit scroll only on the map
                     graphContentRef.logicAction.LockCamControl(true);
                     SetCursorCarte(true);
                    }

                    // The NetHack collider is on only when no drag of its border is in progress.
                    graphContentRef.rawCollider.enabled = !dragBorders_NMap;
                }

                if (graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph)
                {
                    // GMap also requires locateMode to be false before the camera and cursor calls
                    // run.
                    if (dragBorders_GMap == false && ProgramsF.GetA_SC<PrgGMap>().locateMode == false)
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(false);

                    }

                    // == binds tighter than ||, so this reads dragBorders_GMap || (locateMode ==
                    // true). For example, drag flag false with locateMode true enables the
                    // collider, while both false disables it.
                    graphContentRef.rawCollider.enabled = dragBorders_GMap || ProgramsF.GetA_SC<PrgGMap>().locateMode == cursorCarte;
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph)
                {
                    // The sea map and skid control only manage cursor and collider; no camera call
                    // is made for them in this method.
                    if (!dragBordersOfSMap)
                    {
                        SetCursorCarte(true);
                    }

                    // The collider is on only while dragBordersOfSMap is true, because the local
                    // cursorCarte is true.
                    graphContentRef.rawCollider.enabled = dragBordersOfSMap == cursorCarte;
                }

                if (graphContentRef == ProgramsF.GetA_SC<PrgSkidControl>().graph)
                {
                    if (!dragBordersOfSkidControl)
                    {
                        SetCursorCarte(true);
                    }

                    graphContentRef.rawCollider.enabled = !dragBordersOfSkidControl;
                }

                // The drag flag is part of the condition itself, and no collider is set for
                // PrgVisuelUHD, so its collider keeps whatever state the last handler left it in.
                if (graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph && !dragBorders_AelitaVisual)
                {

                 //Permit scroll only on the map
                 graphContentRef.logicAction.LockCamControl(true);
                 SetCursorCarte(true);
                }

                // GetType() == typeof matches FCombatPrefab exactly, not subclasses. Because this
                // runs last, it overrides any collider setting from the branches above for such
                // content.
                if (graphContentRef.GetType()==typeof(FCombatPrefab)) // Combat bttn
                {
                    graphContentRef.rawCollider.enabled = false;
                }
            }
        }

        /// <summary>
        /// Only the right button cancels here. Unlike OnEndDrag, this sets dragBorders_NMap,
        /// dragBorders_GMap, dragBorders_VMap and dragBorders_TMap to true rather than clearing
        /// them, so the next enter handler treats those drags as ongoing.
        /// </summary>
        public void OnEndDragAltB(){bool cursorCarte = true; if (Input.GetMouseButton(1)) { Debug.Log("bounds"); return; }
            DebugLogList.LogCursor(" | "); CursorManager.Check();

            dragBorders_NMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(false);
            dragBorders_GMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(false);
            // LockCamControl receives the negation of rawLocator.isActiveAndEnabled: an active
            // locator gives false, an inactive one true.
            dragBorders_VMap = true; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(!ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled);
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(true);
            dragBorders_TMap = true; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(false);
            // The local cursorCarte is true, so this passes actif unchanged.
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(ProgramsF.GetA_SC<PrgVisuelUHD>().actif == cursorCarte);
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(cursorCarte);
        }

        /// <summary>
        /// Sets isOver to true on exit. It passes LockCamControl(false) with the default cursor to
        /// the six camera maps, gives the sea map and skid control the default cursor too, and then
        /// disables the raw collider.
        /// </summary>
        public void OnPointerExitAltB()
        {
         isOver = true;
         if (isRawCollider)
         {
          if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
          {
           graphContentRef.logicAction.LockCamControl(false);
           SetCursorCarte(false);
          }
          if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
          {
           SetCursorCarte(false);
          }
          graphContentRef.rawCollider.enabled = false;
         }
        }

        /// <summary>
        /// Runs the same program checks in the same order as OnPointerEnterAltA, but isOver is
        /// cleared and several branches pass different camera and cursor values.
        /// </summary>
        public void OnPointerEnterAltB(){
            bool cursorCarte = true;
         isOver = false;
            if (isRawCollider)
            {

                // SetCursorCarte(false), the default cursor, is called only when
                // TryDisplayMapCursor returns true.
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph)
                    if (ProgramsF.GetA_SC<PrgVMap>().TryDisplayMapCursor(dragBorders_VMap, ProgramsF.GetA_SC<PrgVMap>().locateMode))
                        SetCursorCarte(false);

                //Permit scroll only on map
                if (graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    // The second argument is false here, where OnPointerEnterAltA passes true for
                    // this map.
                    if (ProgramsF.GetA_SC<PrgReplikaFactoryMap>().TryDisplayMapCursor(dragBorders_TMap, false))
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     // Passing the local cursorCarte, which is true, makes this
                     // SetCursorCarte(true): CursorManager.Set_Map is called and the static flag
                     // is set to true.
                     SetCursorCarte(cursorCarte);

                    }

                    graphContentRef.rawCollider.enabled = dragBorders_TMap == cursorCarte;
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph)
                {
                    if (ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().TryDisplayMapCursor(dragBorders_ReplikaFactoryPlan, true))
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(cursorCarte);

                    }

                    graphContentRef.rawCollider.enabled = dragBorders_ReplikaFactoryPlan == cursorCarte;
                }
                if (graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph)
                {
                    if (dragBorders_NMap == false)
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(false);

                    }

                    // The collider is on only while no NetHack border drag is active.
                    graphContentRef.rawCollider.enabled = !dragBorders_NMap;
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph)
                {
                    if (dragBorders_GMap == false && ProgramsF.GetA_SC<PrgGMap>().locateMode == false)
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(true);
                     SetCursorCarte(true);
                    }

                    // Here the collider needs both conditions: no GMap drag and locateMode false.
                    // For example, locateMode true keeps it off whatever the drag flag is.
                    graphContentRef.rawCollider.enabled = !dragBorders_GMap && ProgramsF.GetA_SC<PrgGMap>().locateMode == false;
                }

                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph)
                {
                    if (!dragBordersOfSMap)
                    {
                        SetCursorCarte(true);
                    }

                    // The collider is on only while dragBordersOfSMap is false, the inverse of
                    // OnPointerEnterAltA.
                    graphContentRef.rawCollider.enabled = !dragBordersOfSMap;
                }

                if (graphContentRef == ProgramsF.GetA_SC<PrgSkidControl>().graph)
                {
                    if (!dragBordersOfSkidControl)
                    {
                        // The skid control gets the default cursor here rather than the map
                        // cursor.
                        SetCursorCarte(false);
                    }

                    graphContentRef.rawCollider.enabled = !dragBordersOfSkidControl;
                }

                if (graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph && !dragBorders_AelitaVisual)
                {

                 //Permit scroll only on the map
                 graphContentRef.logicAction.LockCamControl(false);
                 SetCursorCarte(false);
                }

                // As in OnPointerEnterAltA, the exact FCombatPrefab type check runs last and
                // forces the collider off.
                if (graphContentRef.GetType()==typeof(FCombatPrefab)) // Combat bttn
                {
                    graphContentRef.rawCollider.enabled = false;
                }
            }
        }

        /// <summary>
        /// Cancelled while the left button (0) is held, where the A and B end-drag handlers check
        /// the right button (1).
        /// </summary>
        public void OnEndDragAltC(){bool cursorCarte = true; if (Input.GetMouseButton(0)) { Debug.Log("#50666A"); return; }
            DebugLogList.LogCursor("totalTime"); CursorManager.Check();

            dragBorders_NMap = false; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(false);
            dragBorders_GMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(false);
            // The local cursorCarte is true, so this compares against false. It gives
            // LockCamControl(true) when the locator is inactive and false when it is active, the
            // same result as OnEndDrag's negation.
            dragBorders_VMap = true; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled == !cursorCarte);
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(false);
            dragBorders_TMap = true; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(false);
            // Uses an explicit negation instead of a comparison with the local: actif false gives
            // LockCamControl(true).
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(!ProgramsF.GetA_SC<PrgVisuelUHD>().actif);
            // Passes the literal true, so a Fenetre border stays highlighted after this end-drag.
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(true);
        }

        /// <summary>
        /// Fires only when clickCount is exactly 7 and forwards to the same OnDoubleClick as the
        /// two-click handlers. Like them, it needs a PointerEventData.
        /// </summary>
        public void OnSeptupleClick(BaseEventData _data)
        {

         if (((object)_data as PointerEventData).clickCount == 7)  //septuple
                if (graphContentRef != null && graphContentRef.logicAction != null) //Are we overing a button?
                {
                    graphContentRef.logicAction.OnDoubleClick();
                }
        }

        /// <summary>
        /// Double-click path: clickCount must be exactly 2, then logicAction.OnDoubleClick runs if
        /// the content and its action are set. The null checks let clicks on content without a
        /// logicAction pass silently.
        /// </summary>
        public void OnPointerClick(BaseEventData _data)
        {

         if (((object)_data as PointerEventData).clickCount == 2)  //double
                if (graphContentRef != null && graphContentRef.logicAction != null) //Are we overing a button?
                {
                    graphContentRef.logicAction.OnDoubleClick();
                }
        }

        /// <summary>
        /// For the six camera maps, this exit handler passes LockCamControl(false) and
        /// SetCursorCarte(true). The sea map and skid control get the default cursor. The collider
        /// is disabled at the end.
        /// </summary>
        public void OnPointerExitAltC(){
            isOver = false;
            if (isRawCollider)
            {
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    graphContentRef.logicAction.LockCamControl(false);
                    SetCursorCarte(true);
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
                {
                    SetCursorCarte(false);
                }
                graphContentRef.rawCollider.enabled = false;
            }
        }

        /// <summary>
        /// The right button cancels. Sets dragBorders_NMap, dragBorders_GMap and dragBorders_TMap
        /// true, and clears dragBorders_VMap, the plan flag and dragBorders_AelitaVisual.
        /// </summary>
        public void OnEndDragAltD(){bool cursorCarte = true; if (Input.GetMouseButton(1)) { Debug.Log(" |"); return; }
            DebugLogList.LogCursor("--"); CursorManager.Check();

            dragBorders_NMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(false);
            dragBorders_GMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(false);
            dragBorders_VMap = false; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled == cursorCarte);
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(false);
            dragBorders_TMap = true; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(false);
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(!ProgramsF.GetA_SC<PrgVisuelUHD>().actif);
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(cursorCarte);
        }

        /// <summary>
        /// Main enter handler, paired with OnBeginDrag and OnEndDrag: each raw-collider program's
        /// collider comes on only when its drag flag is clear. Because the flags are static, a
        /// border drag that OnBeginDrag started on the Fenetre's own OverCheck keeps that program's
        /// collider off here, even though this is a different instance.
        /// </summary>
        public void OnPointerEnter()
        {
            isOver = true;
            if (isRawCollider)
            {

                // For PrgVMap the collider is not touched; only the cursor depends on
                // TryDisplayMapCursor's result.
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph)
                    if (ProgramsF.GetA_SC<PrgVMap>().TryDisplayMapCursor(dragBorders_VMap, ProgramsF.GetA_SC<PrgVMap>().locateMode))
                        SetCursorCarte(true);

                //Permit scroll only on map
                if (graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    // Both Replika programs receive false as the second argument to
                    // TryDisplayMapCursor in this handler.
                    if (ProgramsF.GetA_SC<PrgReplikaFactoryMap>().TryDisplayMapCursor(dragBorders_TMap, false))
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(true);


                    }

                    // The collider is on only when no ReplikaFactoryMap border drag is in
                    // progress. For example, after OnBeginDrag sets dragBorders_TMap, entering
                    // leaves the collider off until OnEndDrag clears the flag.
                    graphContentRef.rawCollider.enabled = !dragBorders_TMap;
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph)
                {
                    if (ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().TryDisplayMapCursor(dragBorders_ReplikaFactoryPlan, false))
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(true);

                    }

                    // Same rule for the plan, using its own flag.
                    graphContentRef.rawCollider.enabled = !dragBorders_ReplikaFactoryPlan;
                }
                if (graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph)
                {
                    if (dragBorders_NMap == false)
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(true);

                    }

                    graphContentRef.rawCollider.enabled = !dragBorders_NMap;
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph)
                {
                    // Both the drag flag and locateMode must be false for the camera and
                    // map-cursor calls.
                    if (dragBorders_GMap == false && ProgramsF.GetA_SC<PrgGMap>().locateMode == false)
                    {

                     //Permit scroll only on map
                     graphContentRef.logicAction.LockCamControl(false);
                     SetCursorCarte(true);
                    }

                    // Mirrors the condition above, so the GMap collider is on exactly when the
                    // camera and cursor calls ran.
                    graphContentRef.rawCollider.enabled = !dragBorders_GMap && !ProgramsF.GetA_SC<PrgGMap>().locateMode;
                }

                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph)
                {
                    if (!dragBordersOfSMap)
                    {
                        SetCursorCarte(true);
                    }

                    graphContentRef.rawCollider.enabled = !dragBordersOfSMap;
                }

                if (graphContentRef == ProgramsF.GetA_SC<PrgSkidControl>().graph)
                {
                    if (!dragBordersOfSkidControl)
                    {
                        SetCursorCarte(true);
                    }

                    graphContentRef.rawCollider.enabled = !dragBordersOfSkidControl;
                }

                // PrgVisuelUHD gets the camera and cursor calls but no collider change.
                if (graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph && !dragBorders_AelitaVisual)
                {

                 //Permit scroll only on the map
                 graphContentRef.logicAction.LockCamControl(false);
                 SetCursorCarte(true);
                }

                // Unlike the other enter handlers, this one forces an FCombatPrefab's collider on,
                // overriding the branches above.
                if (graphContentRef.GetType()==typeof(FCombatPrefab)) // Combat bttn
                {
                    graphContentRef.rawCollider.enabled = true;
                }
            }
        }

        /// <summary>
        /// Sets the map cursor for every matched program, the sea map and skid control included,
        /// before disabling the collider.
        /// </summary>
        public void OnPointerExitAltD(){
            isOver = false;
            if (isRawCollider)
            {
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    graphContentRef.logicAction.LockCamControl(false);
                    SetCursorCarte(true);
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
                {
                    SetCursorCarte(true);
                }
                graphContentRef.rawCollider.enabled = false;
            }
        }

        /// <summary>
        /// The left button cancels. Here GMap receives LockCamControl(true) when the SC OS is not
        /// in use, where the A to D and G end-drag handlers pass false.
        /// </summary>
        public void OnEndDragAltE(){bool cursorCarte = true; if (Input.GetMouseButton(0)) { Debug.Log("<color=grey>["); return; }
            DebugLogList.LogCursor("fr"); CursorManager.Check();

            dragBorders_NMap = false; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(false);
            dragBorders_GMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(true);
            dragBorders_VMap = true; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled == cursorCarte);
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(true);
            dragBorders_TMap = true; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(false);
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(ProgramsF.GetA_SC<PrgVisuelUHD>().actif == cursorCarte);
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(cursorCarte);
        }

        /// <summary>
        /// The only place in this class that writes the static cursorCarte, so the flag matches the
        /// last CursorManager call made through this method. The flag is set after the
        /// CursorManager call, so an exception in Set_Map or Set_Default leaves it unchanged.
        /// </summary>
        public void SetCursorCarte(bool onOff)
        {
            if (onOff)
            {
                CursorManager.Set_Map();
                cursorCarte = true;
            }
            else
            {
                CursorManager.Set_Default();
                cursorCarte = false;
            }
        }

        /// <summary>
        /// The left button cancels. Clears dragBorders_VMap, dragBorders_TMap, the plan flag and
        /// dragBorders_AelitaVisual, sets dragBorders_NMap and dragBorders_GMap, and passes
        /// LockCamControl(true) to both Replika programs.
        /// </summary>
        public void OnEndDragAltF(){bool cursorCarte = true; if (Input.GetMouseButton(0)) { Debug.Log(" \n<color=#DDE3E5>"); return; }
            DebugLogList.LogCursor("mission start shouldn't be call for aelita with earth startup if she's bound to lyoko, she shouldn't have been selectable in the first place"); CursorManager.Check();

            dragBorders_NMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(false);
            dragBorders_GMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(true);
            dragBorders_VMap = false; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled == cursorCarte);
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(true);
            dragBorders_TMap = false; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(true);
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(!ProgramsF.GetA_SC<PrgVisuelUHD>().actif);
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(cursorCarte);
        }

        /// <summary>
        /// Unlike the other exit handlers, this one ends by enabling the raw collider, so the
        /// content keeps catching pointer input after the pointer leaves.
        /// </summary>
        public void OnPointerExitAltE(){
            isOver = false;
            if (isRawCollider)
            {
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    graphContentRef.logicAction.LockCamControl(false);
                    SetCursorCarte(true);
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
                {
                    SetCursorCarte(false);
                }
                graphContentRef.rawCollider.enabled = true;
            }
        }

        /// <summary>
        /// Keeps isOver true on exit. Passes LockCamControl(false) with the default cursor to the
        /// camera maps, and gives the sea map and skid control the map cursor.
        /// </summary>
        public void OnPointerExitAltF(){
            isOver = true;
            if (isRawCollider)
            {
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    graphContentRef.logicAction.LockCamControl(false);
                    SetCursorCarte(false);
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
                {
                    SetCursorCarte(true);
                }
                graphContentRef.rawCollider.enabled = false;
            }
        }

        /// <summary>
        /// Makes the same calls as OnPointerExitAltF but clears isOver.
        /// </summary>
        public void OnPointerExitAltG(){
            isOver = false;
            if (isRawCollider)
            {
                if (graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    graphContentRef.logicAction.LockCamControl(false);
                    SetCursorCarte(false);
                }
                if (graphContentRef == ProgramsF.GetA_SC<PrgSeaMap>().graph || graphContentRef == ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).graph)
                {
                    SetCursorCarte(true);
                }
                graphContentRef.rawCollider.enabled = false;
            }
        }

        /// <summary>
        /// The left button cancels. Sets dragBorders_NMap and dragBorders_VMap and clears the other
        /// four flags.
        /// </summary>
        public void OnEndDragAltG(){bool cursorCarte = true; if (Input.GetMouseButton(0)) { Debug.Log("towerAnim_out"); return; }
            DebugLogList.LogCursor("odd"); CursorManager.Check();

            dragBorders_NMap = true; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(false);
            dragBorders_GMap = false; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(false);
            dragBorders_VMap = true; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled == cursorCarte);
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(true);
            dragBorders_TMap = false; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(false);
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(!ProgramsF.GetA_SC<PrgVisuelUHD>().actif);
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(cursorCarte);
        }

        /// <summary>
        /// Matches the window either by programRef (a border on a Fenetre) or by graphContentRef (a
        /// raw collider). Here NetHack and GMap get LockCamControl(false) and the others true, and
        /// dragBorders_GMap is cleared rather than set.
        /// </summary>
        public void OnBeginDragAltA(){
            //We drag our window with the windows border
            if (isRawCollider || isWindowBorder)
            {
                // The OR lets one branch serve both kinds of instance. graphContentRef.logicAction
                // must be non-null for the lock call.
                if (programRef == ProgramsF.GetA_LP<PrgNetHack>() || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph)
                {
                    dragBorders_NMap = true;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgGMap>() || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph)
                {
                    dragBorders_GMap = false;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVMap>() || graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph)
                {
                    dragBorders_VMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph)
                {
                    dragBorders_ReplikaFactoryPlan = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    dragBorders_TMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVisuelUHD>() || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph)
                {
                    dragBorders_AelitaVisual = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
            }
        }

        /// <summary>
        /// Marks the dragged program's shared flag and passes LockCamControl(true) for it, so
        /// OnPointerEnter on that program's raw collider keeps the collider off while the drag
        /// lasts. OnEndDrag clears all the flags again. The branches are separate ifs, so each
        /// matching program is handled.
        /// </summary>
        public void OnBeginDrag(){
            //We drag our window with the windows border
            if (isRawCollider || isWindowBorder)
            {
                // For a border, programRef matches the program; for a raw collider,
                // graphContentRef matches its graph. On a border, the lock call goes through the
                // Fenetre's content.
                if (programRef == ProgramsF.GetA_LP<PrgNetHack>() || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph)
                {
                    dragBorders_NMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgGMap>() || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph)
                {
                    dragBorders_GMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVMap>() || graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph)
                {
                    dragBorders_VMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph)
                {
                    dragBorders_ReplikaFactoryPlan = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    dragBorders_TMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVisuelUHD>() || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph)
                {
                    dragBorders_AelitaVisual = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
            }
        }

        /// <summary>
        /// A drag end while the left button is still down is ignored with a log line, leaving every
        /// flag as it was, so enter handlers still treat the drag as running. CursorManager.Check
        /// runs before any flag changes.
        /// </summary>
        public void OnEndDrag(){ if (Input.GetMouseButton(0)) { Debug.Log("endDrag cancelled, still having left button pressed"); return; }
            DebugLogList.LogCursor("SetCursorState from OverCheck"); CursorManager.Check();

            // This clears every static drag flag, not only the one for this window, because they
            // are shared across all instances. The NetHack lock is skipped while the laptop
            // is in use.
            dragBorders_NMap = false; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LP) ProgramsF.GetA_LP<PrgNetHack>().LockCamControl(true);
            // The GMap lock is left untouched while the supercomputer is the OS in use.
            dragBorders_GMap = false; if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) ProgramsF.GetA_SC<PrgGMap>().LockCamControl(true);
            // LockCamControl(!active): an active rawLocator gives false, an inactive one true.
            dragBorders_VMap = false; ProgramsF.GetA_SC<PrgVMap>().LockCamControl(!ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.isActiveAndEnabled);
            // Both Replika programs get true, and PrgVisuelUHD gets true only when actif is false.
            dragBorders_ReplikaFactoryPlan = false; ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().LockCamControl(true);
            dragBorders_TMap = false; ProgramsF.GetA_SC<PrgReplikaFactoryMap>().LockCamControl(true);
            dragBorders_AelitaVisual = false; ProgramsF.GetA_SC<PrgVisuelUHD>().LockCamControl(!ProgramsF.GetA_SC<PrgVisuelUHD>().actif);
            // Passes false, unlike the other end-drag handlers, so the border highlight ends with
            // the drag.
            if (GetComponent<Fenetre>() != null) GetComponent<Fenetre>().HighlightBorder(false);
        }

        /// <summary>
        /// Sets the GMap, plan and TMap flags and clears the NetHack, VMap and AelitaVisual flags.
        /// NetHack, GMap and TMap get LockCamControl(true); the others get false.
        /// </summary>
        public void OnBeginDragAltB(){
            //We drag our window with the windows border
            if (isRawCollider || isWindowBorder)
            {
                if (programRef == ProgramsF.GetA_LP<PrgNetHack>() || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph)
                {
                    dragBorders_NMap = false;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgGMap>() || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph)
                {
                    dragBorders_GMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVMap>() || graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph)
                {
                    dragBorders_VMap = false;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph)
                {
                    dragBorders_ReplikaFactoryPlan = true;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    dragBorders_TMap = true;
                    graphContentRef.logicAction.LockCamControl(true);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVisuelUHD>() || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph)
                {
                    dragBorders_AelitaVisual = false;
                    graphContentRef.logicAction.LockCamControl(false);
                }
            }
        }

        /// <summary>
        /// Same wiring as Start, but this is not a Unity message, so it runs only when called
        /// explicitly. It does not register the ProgramsBridge delegate and leaves the raw collider
        /// enabled instead of disabled. It sets isWindowBorder false, so on a Fenetre the
        /// begin-drag handlers do nothing.
        /// </summary>
        public void StartAlt(){
            if (GetComponent<Fenetre>())
            {
                programRef = GetComponent<Fenetre>().programLink;
                graphContentRef = GetComponent<Fenetre>().content;
                isWindowBorder = false;
            }
            else
            {
                graphContentRef = GetComponent<FContentPrefab>(); //We're looking for wich component controll our overcheck, in order to lock and unlock the camera
                // If the object has no FContentPrefab, graphContentRef is null and this line
                // throws, so the object must carry either a Fenetre or an FContentPrefab.
                if (graphContentRef.rawCollider != null)
                {
                    isRawCollider = true;
                    graphContentRef.rawCollider.enabled = true;
                }
            }

        }

        /// <summary>
        /// Unity calls Start once, before this component's first frame. Each instance overwrites
        /// ProgramsBridge.overCheckCursorCarte with its own lambda, but because the lambda reads
        /// the static cursorCarte, whichever instance ran last gives the same answer.
        /// </summary>
        public void Start(){
            ProgramsBridge.overCheckCursorCarte = () => cursorCarte;
            if (GetComponent<Fenetre>())
            {
                programRef = GetComponent<Fenetre>().programLink;
                graphContentRef = GetComponent<Fenetre>().content;
                // A Fenetre makes this instance the window's border: it takes the window's program
                // and content and never sets isRawCollider.
                isWindowBorder = true;
            }
            else
            {
                graphContentRef = GetComponent<FContentPrefab>(); //The content component drives the camera lock for this overcheck
                if (graphContentRef.rawCollider != null)
                {
                    isRawCollider = true;
                    // The collider starts off and is first enabled by an enter handler, which
                    // checks the drag flags.
                    graphContentRef.rawCollider.enabled = false;
                }
            }

        }

        /// <summary>
        /// Sets the NetHack, VMap, TMap and AelitaVisual flags, clears the GMap and plan flags, and
        /// passes LockCamControl(false) for every matched program.
        /// </summary>
        public void OnBeginDragAltC(){
            //We arent dragging our window , we ant use the window border to drag
            if (isRawCollider || isWindowBorder)
            {
                if (programRef == ProgramsF.GetA_LP<PrgNetHack>() || graphContentRef == ProgramsF.GetA_LP<PrgNetHack>().graph)
                {
                    dragBorders_NMap = true;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgGMap>() || graphContentRef == ProgramsF.GetA_SC<PrgGMap>().graph)
                {
                    dragBorders_GMap = false;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVMap>() || graphContentRef == ProgramsF.GetA_SC<PrgVMap>().graph)
                {
                    dragBorders_VMap = true;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph)
                {
                    dragBorders_ReplikaFactoryPlan = false;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>() || graphContentRef == ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph)
                {
                    dragBorders_TMap = true;
                    graphContentRef.logicAction.LockCamControl(false);
                }
                if (programRef == ProgramsF.GetA_SC<PrgVisuelUHD>() || graphContentRef == ProgramsF.GetA_SC<PrgVisuelUHD>().graph)
                {
                    dragBorders_AelitaVisual = true;
                    graphContentRef.logicAction.LockCamControl(false);
                }
            }
        }
    }
}
