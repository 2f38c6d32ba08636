/*
 * Shows, positions, colours and hides a single tooltip panel on a UI canvas. Each display overload
 * fills the text and then calls SetupColor, SetupHelp and SetupLayout. The richer overloads also
 * store an optional activeLink object, place the RectTransform, and ask the confiner and
 * TooltipArrowSlide to refresh from that final position. Update then watches this shared state
 * every frame: it hides the panel once activeLink leaves the hierarchy, opens the readme overlay
 * at readmeCatLinked on a left click, and starts HideLoop on a LeftControl press. Every display
 * path returns early when the saved customGameTooltipsEnabled setting is off, except the
 * objective-bar overload called with displayEvenWhenOptionDisabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace IFSCL
{
    public class CommonTooltip : MonoBehaviour
    {
        public TextMeshProUGUI contenuTXT;
        public GameObject holdKeyToHide;
        public Image holdKeyToHideFill;
        /// <summary>
        /// Handle of the latest HideLoop run. Each LeftControl press overwrites it, and Hide stops
        /// whichever run it points to.
        /// </summary>
        public Coroutine hideCC; //Hide on HOLD method couroutine
        public Image arrowDown;
        public Image arrowUp;
        public Image bg;

        public TextMeshProUGUI helpTXT;
        public GameObject helpContainer;
        /// <summary>
        /// Set only through SetupHelp. The default value means no help link, which turns off the
        /// click-to-open behaviour in Update.
        /// </summary>
        ReadmeCat readmeCatLinked = default;
        public ContentSizeFitter pivotFitter;
        public VerticalLayoutGroup pivotLayout;
        public RectTransform pivotRect;
        /// <summary>
        /// When non-null, the tooltip lives only while this object is active in the hierarchy. Null
        /// disables that check.
        /// </summary>
        public GameObject activeLink;
        public ConfineToScreen confiner;

        [ReadOnly]
        public bool calledFromObjectiveBar;


        #region Update Methods
        /// <summary>
        /// Starts with the hold-to-hide indicator hidden and its fill empty, whatever state the
        /// prefab was saved in.
        /// </summary>
        public void Start()
        {
            holdKeyToHide.gameObject.SetActive(false);
            holdKeyToHideFill.fillAmount = 0;
        }

        public void Update()
        {
            // Runs before the canHideForever gate, so a tooltip whose anchor object was disabled
            // disappears even when hold-to-hide is turned off.
            if (
                    activeLink != null
                    &&
                    !activeLink.activeInHierarchy
                )
            {
                Hide(resetTXT: true);
            }

            // Any left click anywhere, not only on the tooltip, opens help while a category is
            // linked.
            if (readmeCatLinked != default
                &&
                Input.GetMouseButtonDown(0)
                )
            {
                // The cmdList category opens with the objectiveBar_toCMD origin, and every other
                // linked category opens with objectiveBar_toHelp. The category is selected only
                // after the overlay switch has been requested.
                if (readmeCatLinked == ReadmeCat.cmdList)
                {
                    ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.objectiveBar_toCMD, false);
                }
                else
                {
                    ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.objectiveBar_toHelp, false);
                }

                ReadmeOverlay.Instance.SelectCategory(readmeCatLinked);
            }

            // Gates only the hold-to-hide start; the link and click checks above have already run.
            if (!canHideForever)
            {
                return;
            }

            // GetKeyDown fires once per press, so each press starts one HideLoop and replaces the
            // stored handle.
            if (Input.GetKeyDown(KeyCode.LeftControl))
            {
                hideCC = StartCoroutine(HideLoop());
            }
        }

        /// <summary>
        /// When false, Update returns before LeftControl is read, so the tooltip cannot be
        /// dismissed by holding the key.
        /// </summary>
        public bool canHideForever = true;
        /// <summary>
        /// When true, offsets are multiplied by the parent canvas localScale before being added.
        /// For example, a scale of 0.5 turns an offset of (0, 60, 0) into (0, 30, 0). When false,
        /// the offset is dropped and the tooltip sits exactly on the target.
        /// </summary>
        public bool addlocal = true;

        #endregion

        #region Methods for PUPITRE
        /// <summary>
        /// Reparents the tooltip under the transform returned by Pupitre.GetByOS for osTarget, then
        /// shows it in blue at _rectPos plus _offset. The offset is added unscaled here, whatever
        /// addlocal holds. A default osTarget logs an error and returns before anything moves.
        /// </summary>
        public void DisplayForPupître(Vector3 _rectPos, Vector3 _offset, string _txtContent = "UNDEFINED TOOLTIP CONTENT", OSTarget osTarget = default, ReadmeCat _helpLink = ReadmeCat.none, bool _isOneLineLayout = false, GameObject _activeLink = null, bool _arrowDown = true)
        {
            if (!SavedSettingsOptions.customGameTooltipsEnabled.ToBool())
            {
                return;
            }

            if (osTarget == default)
            {
                Debug.LogError("pupitre osEvent is NULL for tooltip");
                return;
            }

            Debug.Log("Display Tooltip " + _txtContent);

            // SetParent with true keeps the world position. Forcing localScale to one afterwards
            // makes the tooltip adopt the new parent's scale instead of keeping its previous world
            // size.
            transform.SetParent(Pupitre.GetByOS(osTarget).transform, true);

            gameObject.transform.localScale = Vector3.one;
            gameObject.SetActive(true);
            contenuTXT.text = _txtContent;
            holdKeyToHideFill.fillAmount = 0;
            SetupColor(TooltipColor.blue);
            SetupHelp(_helpLink);
            SetupLayout(_isOneLineLayout, _arrowDown);
            activeLink = _activeLink;
            GetComponent<RectTransform>().position = _rectPos + _offset;

            if (GetComponent<TooltipArrowSlide>())
                GetComponent<TooltipArrowSlide>().DirectUpdate();

            if (confiner != null)
                confiner.DOUpdate();
        }
        #endregion


        #region Methods for OBJECTIVE BAR
        /// <summary>
        /// Used by the objective bar. The tooltip is placed relative to _cc, optionally scaled by
        /// the canvas, and brought to the front of its siblings.
        /// </summary>
        public void Display(RectTransform _cc, Vector3 _offset, string _txtContent, TooltipColor _color = TooltipColor.blue, ReadmeCat _helpLink = ReadmeCat.none, bool _isOneLineLayout = false, GameObject _activeLink = null, bool _arrowDown = true, bool displayEvenWhenOptionDisabled = false, bool _calledFromObjectiveBar = false)
        {
            if (!displayEvenWhenOptionDisabled && !SavedSettingsOptions.customGameTooltipsEnabled.ToBool())
            {
                return;
            }

            calledFromObjectiveBar = _calledFromObjectiveBar;

            Debug.Log("Display Tooltip " + _txtContent + " | " + _arrowDown.ToString() + " | " + _helpLink.ToString());

            gameObject.SetActive(true);

            // A lone "-" is treated as no text, so the panel shows an empty body.
            if (_txtContent == "-")
            {
                _txtContent = "";
            }

            contenuTXT.text = _txtContent;
            holdKeyToHideFill.fillAmount = 0;
            SetupColor(_color);

            // When the display is forced while the option is off, the help link is dropped. No
            // help line then shows, and Update's click handling stays inactive.
            if (displayEvenWhenOptionDisabled && !SavedSettingsOptions.customGameTooltipsEnabled.ToBool())
            {
                _helpLink = ReadmeCat.none;
            }

            SetupHelp(_helpLink);
            SetupLayout(_isOneLineLayout, _arrowDown);
            activeLink = _activeLink;

            if (addlocal)
            {
                var scaleX = GetComponent<RectTransform>().GetParentCanvas().GetComponent<RectTransform>().localScale.x;
                var scaleY = GetComponent<RectTransform>().GetParentCanvas().GetComponent<RectTransform>().localScale.y;
                GetComponent<RectTransform>().position = _cc.position + new Vector3(_offset.x * scaleX, _offset.y * scaleY, _offset.z);
            }
            else
            {
                GetComponent<RectTransform>().position = _cc.position;
            }

            if (confiner != null)
                confiner.DOUpdate();

            if (GetComponent<TooltipArrowSlide>())
                GetComponent<TooltipArrowSlide>().DirectUpdate();

            // Becoming the last sibling draws the tooltip above the other children of the same
            // parent.
            transform.SetAsLastSibling();
        }

        /// <summary>
        /// Reshows the tooltip with its current text, colour, layout and position. Active arrows
        /// have their tweens killed and their colour reset to the background, so an unfinished
        /// DoHighlightArrow flash cannot leave them white.
        /// </summary>
        public void Display()
        {
            if (!SavedSettingsOptions.customGameTooltipsEnabled.ToBool())
            {
                return;
            }


            gameObject.SetActive(true);

            if (arrowDown.gameObject.activeSelf)
            {
                arrowDown.DOKill();
                arrowDown.color = bg.color;
            }

            if (arrowUp.gameObject.activeSelf)
            {
                arrowUp.DOKill();
                arrowUp.color = bg.color;
            }

        }

        /// <summary>
        /// Same as the parameterless Display, but it also replaces the text and help link. Colour,
        /// layout and position keep their previous values.
        /// </summary>
        public void Display(string _txtContent, ReadmeCat _helpLink = ReadmeCat.none)
        {
            if (!SavedSettingsOptions.customGameTooltipsEnabled.ToBool())
            {
                return;
            }


            gameObject.SetActive(true);

            if (arrowDown.gameObject.activeSelf)
            {
                arrowDown.DOKill();
                arrowDown.color = bg.color;
            }

            if (arrowUp.gameObject.activeSelf)
            {
                arrowUp.DOKill();
                arrowUp.color = bg.color;
            }

            contenuTXT.text = _txtContent;
            SetupHelp(_helpLink);
        }
        #endregion


        #region Methods for RADIAL MENU
        /// <summary>
        /// Used by the radial menu. isLocalSpace chooses between writing localPosition and world
        /// position. With addlocal set, the canvas-scaled offset is applied in either space.
        /// </summary>
        public void Display(Vector3 _pos, Vector3 _offset, string _txtContent = "UNDEFINED TOOLTIP CONTENT", bool isLocalSpace = false, TooltipColor color = TooltipColor.blue, ReadmeCat _helpLink = ReadmeCat.none, bool _isOneLineLayout = false, GameObject _activeLink = null, bool _arrowDown = true)
        {
            if (!SavedSettingsOptions.customGameTooltipsEnabled.ToBool())
            {
                return;
            }

            Debug.Log("Display Tooltip " + _txtContent);

            gameObject.SetActive(true);
            contenuTXT.text = _txtContent;
            holdKeyToHideFill.fillAmount = 0;
            SetupColor(color);
            SetupHelp(_helpLink);
            SetupLayout(_isOneLineLayout, _arrowDown);
            activeLink = _activeLink;

            if (addlocal)
            {
                var scaleX = GetComponent<RectTransform>().GetParentCanvas().GetComponent<RectTransform>().localScale.x;
                var scaleY = GetComponent<RectTransform>().GetParentCanvas().GetComponent<RectTransform>().localScale.y;
                if (isLocalSpace)
                    GetComponent<RectTransform>().localPosition = _pos + new Vector3(_offset.x * scaleX, _offset.y * scaleY, _offset.z);
                else
                    GetComponent<RectTransform>().position = _pos + new Vector3(_offset.x * scaleX, _offset.y * scaleY, _offset.z);
            }
            else
            {
                if (isLocalSpace)
                    GetComponent<RectTransform>().localPosition = _pos;
                else
                    GetComponent<RectTransform>().position = _pos;
            }

            if (confiner != null)
                confiner.DOUpdate();

            if (GetComponent<TooltipArrowSlide>())
                GetComponent<TooltipArrowSlide>().DirectUpdate();

            transform.SetAsLastSibling();
        }

        /// <summary>
        /// Moves an already shown tooltip without touching its content. With addlocal false nothing
        /// is moved, and only the confiner refresh runs.
        /// </summary>
        public void UpdatePos(Vector3 _pos, Vector3 _offset, bool isLocalSpace = false)
        {
            if (addlocal)
            {
                var scaleX = GetComponent<RectTransform>().GetParentCanvas().GetComponent<RectTransform>().localScale.x;
                var scaleY = GetComponent<RectTransform>().GetParentCanvas().GetComponent<RectTransform>().localScale.y;
                if (isLocalSpace)
                    GetComponent<RectTransform>().localPosition = _pos + new Vector3(_offset.x * scaleX, _offset.y * scaleY, _offset.z);
                else
                    GetComponent<RectTransform>().position = _pos + new Vector3(_offset.x * scaleX, _offset.y * scaleY, _offset.z);
            }

            if (confiner != null)
                confiner.DOUpdate();
        }
        #endregion



        #region Special Methods

        /// <summary>
        /// Adds 0.05 to the fill on each step and waits at least 0.01 s of unscaled time between
        /// steps, so filling takes about twenty steps and keeps working when timeScale is zero.
        /// Releasing LeftControl before the fill is full resets it to zero instead of hiding.
        /// </summary>
        public IEnumerator HideLoop()
        {
            holdKeyToHideFill.fillAmount = 0f;
            while (Input.GetKey(KeyCode.LeftControl) && holdKeyToHideFill.fillAmount < 1f)
            {
                holdKeyToHideFill.fillAmount += 0.05f;
                yield return new WaitForSecondsRealtime(0.01f);
            }

            if (holdKeyToHideFill.fillAmount >= 1f)
            {
                Hide();
            }
            else
            {
                holdKeyToHideFill.fillAmount = 0f;
            }
        }

        /// <summary>
        /// Returns at once if the panel is already inactive, so a running hideCC is not stopped in
        /// that case. Otherwise the coroutine is stopped before deactivation, and the text is
        /// cleared unless resetTXT is false.
        /// </summary>
        public void Hide(bool resetTXT = true)
        {
            if (!gameObject.activeSelf)
                return;

            if (hideCC != null)
                StopCoroutine(hideCC);

            gameObject.SetActive(false);

            if (resetTXT == true)
                contenuTXT.text = "";
        }

        /// <summary>
        /// Stores the category that Update reads on click. The help container is shown only for a
        /// non-default category. For the default value, helpTXT keeps its old text but stays
        /// hidden.
        /// </summary>
        public void SetupHelp(ReadmeCat _helpLink)
        {
            readmeCatLinked = _helpLink;
            helpContainer.gameObject.SetActive(_helpLink != default);

            if (_helpLink != default)
            {
                // Builds the help line from a translated, 80%-sized "click to open help" prompt
                // followed by VarG.twoPoints. A line break and the translated category name in
                // single quotes come after it.
                helpTXT.text = "<size=80%>" + MSG.GetTooltip("clickToOpenHelp") + VarG.twoPoints + "</size>\n'" + ReadmeCatREF.GetByEnum(_helpLink).GetTranslatedName() + "'";
            }
        }

        /// <summary>
        /// Each colour pairs a dark background with a light text tint. Blue and any unlisted value
        /// fall to the default case.
        /// </summary>
        public void SetupColor(TooltipColor color)
        {
            Color bgColor, txtColor;
            switch (color)
            {
                case TooltipColor.brown:
                    ColorUtility.TryParseHtmlString("#463137", out bgColor);
                    ColorUtility.TryParseHtmlString("#AB9295", out txtColor);
                    break;
                case TooltipColor.red:
                    ColorUtility.TryParseHtmlString("#742726", out bgColor);
                    ColorUtility.TryParseHtmlString("#FFB1B3", out txtColor);
                    break;
                case TooltipColor.cyan:
                    ColorUtility.TryParseHtmlString("#255D74", out bgColor);
                    ColorUtility.TryParseHtmlString("#8ADDE3", out txtColor);
                    break;
                case TooltipColor.olive:
                    ColorUtility.TryParseHtmlString("#3C5932", out bgColor);
                    ColorUtility.TryParseHtmlString("#C2CBA0", out txtColor);
                    break;
                case TooltipColor.green:
                    ColorUtility.TryParseHtmlString("#2D6C39", out bgColor);
                    ColorUtility.TryParseHtmlString("#9DF89B", out txtColor);
                    break;
                case TooltipColor.orange:
                    ColorUtility.TryParseHtmlString("#A15019", out bgColor);
                    ColorUtility.TryParseHtmlString("#D9AA8C", out txtColor);
                    break;
                case TooltipColor.yellow:
                    ColorUtility.TryParseHtmlString("#736A36", out bgColor);
                    ColorUtility.TryParseHtmlString("#ECDEA3", out txtColor);
                    break;
                case TooltipColor.pink:
                    ColorUtility.TryParseHtmlString("#6C3669", out bgColor);
                    ColorUtility.TryParseHtmlString("#FFA5EF", out txtColor);
                    break;
                case TooltipColor.white:
                    ColorUtility.TryParseHtmlString("#878787", out bgColor);
                    ColorUtility.TryParseHtmlString("#FFFFFF", out txtColor);
                    break;
                case TooltipColor.purple:
                    ColorUtility.TryParseHtmlString("#57366C", out bgColor);
                    ColorUtility.TryParseHtmlString("#D4A5FF", out txtColor);
                    break;
                case TooltipColor.blue:
                default:
                    ColorUtility.TryParseHtmlString("#283548", out bgColor);
                    ColorUtility.TryParseHtmlString("#B3CFD9", out txtColor);
                    break;
            }

            contenuTXT.color = txtColor;
            bg.color = bgColor;
            // The arrows take the background colour so they read as part of the panel.
            arrowDown.color = bg.color;
            arrowUp.color = bg.color;
        }

        /// <summary>
        /// _arrowDown shows exactly one of the two arrows and chooses which edge the pivot rect
        /// hangs from.
        /// </summary>
        public void SetupLayout(bool _isOneLineLayout, bool _arrowDown)
        {
            arrowDown.gameObject.SetActive(_arrowDown);
            arrowUp.gameObject.SetActive(!_arrowDown);

            // In one-line mode the width follows the text's preferred size. Otherwise the
            // horizontal fit is unconstrained and sizeDelta is reset to 363.5 by 171, so the width
            // stays fixed.
            if (_isOneLineLayout)
            {
                pivotFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                pivotLayout.childForceExpandWidth = false;
                pivotLayout.childScaleWidth = true;
            }
            else
            {
                pivotFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
                pivotLayout.childForceExpandWidth = true;
                pivotLayout.childScaleWidth = false;
                pivotRect.sizeDelta = new Vector2(363.5f, 171f);
            }

            // With the arrow down, the bottom-centre anchor and pivot place the panel 30 units
            // above the tooltip origin. The arrow-up case mirrors this with the top edge, placing
            // it 30 units below.
            if (_arrowDown)
            {
                pivotRect.anchorMin = new Vector2(0.5f, 0f);
                pivotRect.anchorMax = new Vector2(0.5f, 0f);
                pivotRect.pivot = new Vector2(0.5f, 0f);
                pivotRect.anchoredPosition = new Vector2(0f, 30f);
                return;
            }

            pivotRect.anchorMin = new Vector2(0.5f, 1f);
            pivotRect.anchorMax = new Vector2(0.5f, 1f);
            pivotRect.pivot = new Vector2(0.5f, 1f);
            pivotRect.anchoredPosition = new Vector2(0f, -30f);
        }

        /// <summary>
        /// Flashes each visible arrow to white over 0.5 s, then waits 0.5 s and fades it back to
        /// the background colour over 1 s, about 2 s in all. DOKill first lets repeated calls
        /// restart the flash instead of stacking tweens.
        /// </summary>
        public void DoHighlightArrow()
        {
            if (arrowDown.gameObject.activeSelf)
            {
                arrowDown.DOKill();
                arrowDown.DOColor(Color.white, 0.5f).OnComplete(RestoreArrowDownColor);
            }

            if (arrowUp.gameObject.activeSelf)
            {
                arrowUp.DOKill();
                arrowUp.DOColor(Color.white, 0.5f).OnComplete(() =>
                {
                    arrowUp.DOColor(bg.color, 1f).SetDelay(0.5f);
                });
            }
        }

        /// <summary>
        /// Reads bg.color when the flash completes, so a SetupColor call during the flash still
        /// ends on the new background.
        /// </summary>
        private void RestoreArrowDownColor()
        {
            arrowDown.DOColor(bg.color, 1f).SetDelay(0.5f);
        }
        #endregion
    }
}
