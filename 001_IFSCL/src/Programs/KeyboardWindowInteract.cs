/*
 * Shows a cover over a window whenever the window loses keyboard focus and hides it while focus is
 * held, with an inner display shown only while the pointer rests on the cover. Pointer enter and
 * exit set the hover flag, which the focus-loss path reads so a cover that reappears under the
 * pointer keeps its inner display. A double click is passed on to content's logicAction. On start
 * and on each focus loss, the cover moves to the last sibling so it draws above the window's other
 * children.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public class KeyboardWindowInteract : MonoBehaviour
    {

        public GameObject innerDisplay;
        public FContentPrefab content;
        public bool isVshell;
        bool hover;


        public void OnGiveKeyboardFocus()
        {
            gameObject.SetActive(false);
            // Clearing hover here makes a later focus loss start with the inner display hidden.
            hover = false;
        }

        public void OnKillKeyboardFocus()
        {
            if (isVshell)
            {
                if (content.GetComponent<FVirtualShellPrefab>() == null)
                {
                    Debug.LogError("couldn't find FVirtualShellPrefab component in parent: " + content.transform.parent.name);
                    return;
                }
                // A virtual shell keeps the cover hidden while its sizes animate or its focus type
                // is SPECIAL_NO_FOCUS.
                if (content.GetComponent<FVirtualShellPrefab>().isAnimatingSizes || content.GetComponent<FVirtualShellPrefab>().actionLink.keyboardFocusType == KFocusType.SPECIAL_NO_FOCUS)
                {
                    gameObject.SetActive(false);
                    hover = false;
                }
                else
                {
                    gameObject.SetActive(true);
                    if (!hover)
                    {
                        innerDisplay.SetActive(false);
                    }
                }
            }
            else
            {
                gameObject.SetActive(true);
                if (!hover)
                {
                    innerDisplay.SetActive(false);
                }
            }

            transform.SetAsLastSibling();
        }

        public void OnPointerEnter(BaseEventData baseEventData)
        {
            innerDisplay.SetActive(true);
            hover = true;
        }
        public void OnPointerExit(BaseEventData baseEventData)
        {
            innerDisplay.SetActive(false);
            hover = false;
        }
        public void OnPointerClick(BaseEventData _data)
        {
            PointerEventData cast = _data as PointerEventData;
            // A count of exactly 2 fires once per double click, so single clicks are ignored.
            if (cast.clickCount == 2)
            {


                content.logicAction.OnDoubleClick();
            }
        }

        public void Init()
        {
            gameObject.SetActive(true);
            innerDisplay.SetActive(false);
        }

        private void Start()
        {
            innerDisplay.SetActive(false);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }
    }
}
