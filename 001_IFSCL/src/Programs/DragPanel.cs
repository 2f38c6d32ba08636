/*
 * Lets a window panel be dragged with the left mouse button and keeps it inside its parent
 * rectangle. OnPointerDown records where the panel and the pointer were at the press, confines the
 * cursor outside the editor and calls f.StartDragging. OnDrag moves the panel by the pointer's
 * offset from that press and then clamps it. Drop and pointer-up clear the border highlight, and
 * drop also frees the cursor. Rotated panels are clamped with editable offsets, and the resize
 * methods swap those offsets between saved and reduced values, so Init must run first to save
 * them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Beebyte.Obfuscator;


// Script placé sur le panel qu'on veut déplacer

namespace IFSCL.Programs{
    [Skip]
    public class DragPanel : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler, IPointerExitHandler, IDropHandler
    {
            
        [SerializeField] private Fenetre f;
        
        
        // --- Coordonnés de clamping
        public int rotateFix_Xmin = 16;
        public int rotateFix_Ymin = -16;

        public int rotateFix_Xmax = -255;
        public int rotateFix_Ymax = -320;

        public int rotateFix_XmaxReduc = -195;
        public int rotateFix_YmaxReduc = -235;

        /// <summary>
        /// Copies of the max offsets taken in Init; before Init they are zero.
        /// </summary>
        private int rotateFix_XmaxSAVE;
        private int rotateFix_YmaxSAVE;
        // ---

        [HideInInspector] private Vector2 originalLocalPointerPosition;
        [HideInInspector] private Vector3 originalPanelLocalPosition;

        public RectTransform panelRectTransform;
        public RectTransform parentRectTransform;

        /// <summary>
        /// Static, so every DragPanel shares this one value.
        /// </summary>
        public static PointerEventData pointerD;

        public bool isRotated;

        CursorLockMode wantedMode;

		/// <summary>
		/// Unrotated bounds keep the panel's rect inside the parent's. For example, a parent min of
		/// (-500,-300) and a panel min of (-100,-50) give a minPosition of (-400,-250).
		/// </summary>
		public void ClampToWindowContainer(){
            
            // Scan-map windows whose carteType is CarteScannType.trans, and firewall windows, are
            // never clamped.
            if(f.programLink is PrgCarteScann && (f.programLink as PrgCarteScann).carteType == CarteScannType.trans){
                return;
            }
            
			if(f.programLink is PrgFirewall){
				return;
			}
			
        	Vector3 _pos = panelRectTransform.localPosition;
			
			Vector3 minPosition = parentRectTransform.rect.min - panelRectTransform.rect.min;
			Vector3 maxPosition = parentRectTransform.rect.max - panelRectTransform.rect.max;
			
            if(isRotated){

                // Rotated bounds add the offsets and half the panel size with width and height
                // swapped. For a parent max of (500,300), a 200x100 panel and the default max
                // offsets, maxPosition is (500-255+50, 300-320+100) = (295,80).
                minPosition = parentRectTransform.rect.min + new Vector2(rotateFix_Xmin, rotateFix_Ymin) + new Vector2(panelRectTransform.rect.height, panelRectTransform.rect.width) / 2;
                maxPosition = parentRectTransform.rect.max + new Vector2(rotateFix_Xmax, rotateFix_Ymax) + new Vector2(panelRectTransform.rect.height, panelRectTransform.rect.width) / 2;

            }
			
			
			_pos.x = Mathf.Clamp(panelRectTransform.localPosition.x, minPosition.x, maxPosition.x);
			_pos.y = Mathf.Clamp(panelRectTransform.localPosition.y, minPosition.y, maxPosition.y);

			
			panelRectTransform.localPosition = _pos;
            
        }

        public void OnPointerDown(PointerEventData data)
        {

            if (data.button == PointerEventData.InputButton.Left)
            {

                f.HighlightBorder(true);

                // Both starting positions are kept so that OnDrag can work from the press point
                // instead of adding up small steps.
                originalPanelLocalPosition = panelRectTransform.localPosition;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position, data.pressEventCamera, out originalLocalPointerPosition);

                // Cursor : setLock to WINDOW if not in editor and priority to higher Editor Bar. 26/02/2023 16h48

                if (!Application.isEditor)
                {

                    // Only set outside the editor, so inside it wantedMode keeps its last value,
                    // which starts as None.
                    wantedMode = CursorLockMode.Confined;

                }


                SetCursorState();

                f.StartDragging();

            }

        }

        /// <summary>
        /// Does nothing when no object took the press, or for buttons other than left.
        /// </summary>
        public void OnDrag(PointerEventData data)
        {
            
            // check if the user start the move on the title

            if (data.pointerPress == null)
            {

                return;

            }

            if (data.button == PointerEventData.InputButton.Left)
            {

                f.HighlightBorder(true);

                if (panelRectTransform == null || parentRectTransform == null) return;
                
                Vector2 localPointerPosition;
                
                // If the screen point can't be mapped, the panel stays where it is but is still
                // clamped.
                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position, data.pressEventCamera, out localPointerPosition))
                {
                    
                    // The Vector2 difference becomes a Vector3 with z set to 0, so depth is kept
                    // from the press position.
                    Vector3 offsetToOriginal = localPointerPosition - originalLocalPointerPosition;
                    
                    panelRectTransform.localPosition = originalPanelLocalPosition + offsetToOriginal;
                
                }
                
                ClampToWindowContainer();

                f.HighlightBorder(true);
            }
        }
        
        public void SetCursorState()
        {

            DebugLogList.LogCursor("SetCursorState from DragPanel");

            Cursor.lockState = wantedMode;
            // Hide cursor when locking
            Cursor.visible = !(CursorLockMode.Locked == wantedMode);
        }

        public void OnDrop(PointerEventData data)
        {

            // Passing on just the button lets callers end a drag without an event object.
            OnDropInputType(data.button);

        }

        public void OnDropInputType(PointerEventData.InputButton _input){
            
            if (pointerD != null)
            {

                pointerD = null;
            }
            
            if (_input == PointerEventData.InputButton.Left)
            {


                wantedMode = CursorLockMode.None;
                SetCursorState();

                f.HighlightBorder(false);
            }

        }
        
        public void OnBeginDrag(PointerEventData data)
        {
            
            pointerD = data;
            Debug.LogError("pointerD set");

        }

        public void OnPointerExit(PointerEventData data)
        {

        }

        public void OnPointerUp(PointerEventData data)
        {
            
            if (data.button == PointerEventData.InputButton.Left)
            {

                f.HighlightBorder(false);

            }
        
        }

        /// <summary>
        /// Saves the current max offsets, which the later resize methods restore.
        /// </summary>
        public void Init(RectTransform _parentRectTransform)
        {

            parentRectTransform = _parentRectTransform;

            rotateFix_XmaxSAVE = rotateFix_Xmax;
            rotateFix_YmaxSAVE = rotateFix_Ymax;

        }

        public void MaximizeRotateClampFix(bool isAlsoReduced = false)
        {

            // A reduced window changes only the X max offset, and Y keeps its current value.
            if (isAlsoReduced)
            {

                rotateFix_Xmax = rotateFix_XmaxReduc;

                return;
            }

            rotateFix_Xmax = rotateFix_XmaxSAVE;

        }


        public void MinimizeRotateClampFix()
        {
    
            if (rotateFix_Xmax != rotateFix_Ymin) { // 2times to avoid mechanic collision

                rotateFix_Xmax = rotateFix_XmaxSAVE;
                rotateFix_Xmax = rotateFix_Ymin;

            }

        }

        /// <summary>
        /// Applies both reduced max offsets, and AgrandissementClampFix puts back the ones saved in
        /// Init.
        /// </summary>
        public void ReductionClampFix()
        {

            rotateFix_Xmax = rotateFix_XmaxReduc;
            rotateFix_Ymax = rotateFix_YmaxReduc;

        }
        public void AgrandissementClampFix()
        {

            rotateFix_Xmax = rotateFix_XmaxSAVE;
            rotateFix_Ymax = rotateFix_YmaxSAVE;

        }
    }

}
