/*
 * A menu button component that routes pointer input into menu-wide actions and updates its own
 * look to match a setting's state. Pointer events fire an optional delegate, then go through
 * DoBtnAction, which hands the button and a BtnLineStatus to the interaction overlay or to the
 * current MenuBase. Those handlers typically call ActionB, which changes a LevelableOption and
 * then calls SetContent. SetContent updates the description, the on/off look and visibility, then
 * calls the AfterSetContent hook for subclasses. InitFirst must run before the button is used,
 * because it resolves the image, text and Button references that the rest of the class reads.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using IFSCL.Save;
using TMPro;

namespace IFSCL.UI
{
    public class MenuButton : MonoBehaviour
    {
        public delegate void OnPointerClickDelegate();

        public delegate void OnPointerEnterDelegate();

        public delegate void OnPointerExitDelegate();

        #region field
        public TextMeshProUGUI texte;

        /// <summary>
        /// Parsed from the object's name in InitFirst when enm is IdBased; otherwise -1.
        /// </summary>
        public int id;

        public BtnLineAction enm;

        public Button bt;

        public Image underline;
        public MenuOrigin menuOrigin;

        public bool recolorImage;

        /// <summary>
        /// Set by SetToOff on recolorImage buttons; once true, SetContinousSelectState and
        /// InitFirst no longer recolor baseCouleur.
        /// </summary>
        public bool disabledAsIconMenu;

        /// <summary>
        /// Forced to true by InitFirst for recolorImage buttons, which stops SetContent from
        /// updating the description on hover or click.
        /// </summary>
        [HideInInspector] public bool forceNoDescr;

        public Image baseCouleur;

        public bool isRemoved;
        #endregion


        /// <summary>
        /// Invoked before the matching DoBtnAction routing, so a delegate runs even when the menu
        /// ignores the action.
        /// </summary>
        public OnPointerClickDelegate clickDelegate;
        public OnPointerEnterDelegate enterDelegate;
        public OnPointerExitDelegate exitDelegate;

        public virtual void SetToOn()
        {
            DebugLogList.LogMenuButton("SetToOn= " + gameObject.name + " | recolorImage=" + recolorImage);

            if (bt)
            {
                bt.interactable = true;
            }

            if (gameObject.GetComponent<CanvasGroup>())
            {
                gameObject.GetComponent<CanvasGroup>().alpha = 1f;
            }

            // A white colour marks the selected state set by SetContinousSelectState, so
            // re-enabling leaves a highlighted icon white.
            if (baseCouleur && baseCouleur.color != Color.white && recolorImage)
            {
                baseCouleur.color = MenuBase.baseInstance.unselectedIconColor;
            }
        }

        public virtual void SetToOff(bool _isFuture = false)
        {
            DebugLogList.LogMenuButton("setToOff= " + gameObject.name + " | isFuture= " + _isFuture + " | recolorImage=" + recolorImage);

            // Icon-style buttons stay interactable and are only greyed out; other buttons become
            // non-interactable instead.
            if (recolorImage)
            {
                if (baseCouleur)
                {
                    baseCouleur.color = Color.grey;
                }

                disabledAsIconMenu = true;
            }
            else
            {
                if (bt)
                {
                    bt.interactable = false;
                }
            }

            if (gameObject.GetComponent<CanvasGroup>())
            {
                // Future entries keep full opacity even though they are turned off; present
                // disabled ones fade to 0.6 alpha.
                if (_isFuture)
                {
                    gameObject.GetComponent<CanvasGroup>().alpha = 1f;
                }
                else
                {
                    gameObject.GetComponent<CanvasGroup>().alpha = 0.6f;
                }
            }
        }

        public void SetContinousSelectState(bool onOff)
        {
            if (underline != null)
            {
                // The enabled checks make repeated calls with the same value no-ops, so the grow
                // animation plays only on an off-to-on change.
                if (underline.enabled && !onOff)
                {
                    underline.enabled = false;
                }

                if (!underline.enabled && onOff)
                {
                    underline.transform.localScale = new Vector3(0f, 1f, 1f);
                    underline.enabled = true;
                    // Stops any running underline tween without completing it, then grows the
                    // underline from zero width to full over 0.2 seconds; SetUpdate(true) makes it
                    // run on unscaled time, so it still animates while time is scaled to zero.
                    underline.transform.DOKill(false);
                    underline.transform.DOScaleX(1f, 0.2f).SetUpdate(true);
                }
            }

            if (baseCouleur && recolorImage && !disabledAsIconMenu)
            {
                DebugLogList.LogMenuButton("SetContinousSelectState= " + gameObject.name);
                if (onOff)
                {
                    baseCouleur.color = Color.white;
                }
                else
                {
                    baseCouleur.color = MenuBase.baseInstance.unselectedIconColor;
                }
            }
        }

        public virtual void InitFirst()
        {
            baseCouleur = GetComponent<Image>();

            if (enm == BtnLineAction.IdBased)
            {
                // Uses the last two characters of the name, so the name must be at least two
                // characters long; "btn_07" gives 7, while "item_3" gives "_3", which fails to
                // parse and leaves id at 0.
                int.TryParse(name.Substring(name.Length - 2), out id);
            }
            else
            {
                id = -1;
            }

            if (texte == null)
            {
                texte = GetComponent<TextMeshProUGUI>();
                if (texte == null) //at restore, no textmesh found
                {
                    // Falls back to a child text, including inactive children, when the button
                    // object itself has none.
                    texte = GetComponentInChildren<TextMeshProUGUI>(true);
                }
            }

            RemoveText();

            if (bt == null)
            {
                bt = GetComponentInChildren<Button>();
            }

            if (bt)
            {
                // Marks the Button object with ButtonAsChild. The no-argument OnPointerClick
                // returns early when it finds this marker, so clicks are handled through the
                // PointerEventData overload instead.
                if (!bt.gameObject.GetComponent<ButtonAsChild>())
                {
                    bt.gameObject.AddComponent<ButtonAsChild>();
                }

                bt.interactable = true;
            }

            if (underline)
            {
                underline.gameObject.SetActive(true);
                underline.enabled = false;
            }

            // MenuBase.baseInstance is checked here because InitFirst can run when no base menu
            // exists, unlike SetToOn and SetContinousSelectState, which read it directly.
            if (baseCouleur && recolorImage && !disabledAsIconMenu && MenuBase.baseInstance)
            {
                baseCouleur.color = MenuBase.baseInstance.unselectedIconColor;
            }


            if (recolorImage)
            {
                forceNoDescr = true;
            }
        }

        /// <summary>
        /// Resets the button for reuse: clears its text, re-enables it, hides it unless
        /// isSimpleReset is set, and sends an Init status to the same handler as a real click.
        /// </summary>
        public void Initialiser(bool isSimpleReset = false)
        {
            RemoveText();

            if (bt)
            {
                bt.interactable = true;
            }

            if (!isSimpleReset && gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }

            DoBtnAction(BtnLineStatus.Init);
        }

        public void RemoveText()
        {
            if (texte != null)
            {
                texte.text = "";
                texte.raycastTarget = false;
            }
        }

        public void SetClickDelegate(OnPointerClickDelegate cc)
        {
            clickDelegate = cc;
        }

        public void SetEnterDelegate(OnPointerEnterDelegate cc)
        {
            enterDelegate = cc;
        }

        public void SetExitDelegate(OnPointerExitDelegate cc)
        {
            exitDelegate = cc;
        }

        public void SetOrigin(MenuOrigin _inventoryOrigin)
        {
            menuOrigin = _inventoryOrigin;
        }
        
        /// <summary>
        /// Always passes IdBased as the action kind, whatever this button's enm is.
        /// </summary>
        public MenuBaseModes FromMenuButtonAction(BtnLineStatus blAction, MenuBaseModes currentMenuMode)
        {
            return MenuButtonAction.Call(this, blAction, currentMenuMode, BtnLineAction.IdBased);
        }
        
        public void OnPointerClick(PointerEventData pointerEventData)
        {
            clickDelegate?.Invoke();

            // Both the Left and Middle mouse buttons count as a left click here.
            DoBtnAction(pointerEventData.button);
        }

        public void OnPointerClick()
        {
            clickDelegate?.Invoke();

            //S'il y a un parent bouton, c'est à lui qu'on donne la priorité
            // => d'où l'intérêt du container GameObject
            if (bt && bt.gameObject.GetComponent<ButtonAsChild>())
                return;

            DoBtnAction(BtnLineStatus.LeftClick);
        }
        
        public void OnPointerEnter()
        {
            enterDelegate?.Invoke();

            DoBtnAction(BtnLineStatus.Enter);
        }

        public void OnPointerExit()
        {
            exitDelegate?.Invoke();

            DoBtnAction(BtnLineStatus.Exit);
            // After the exit action, the description falls back to the base text, on the pause
            // menu when that is the active mode.
            if (MenuBase.baseInstance)
            {
                if (MenuBase.isPauseMenu)
                {
                    MenuBasePause.pauseInstance.BackOnBaseDESCR();
                }
                else
                {
                    MenuBase.baseInstance.BackOnBaseDESCR();
                }
            }
        }

        private void UpdateDescription(bool futureOnly, LevelableOption original_Level, bool hasDescription, string replaceDescription, string wordToTranslate)
        {
            // A button without a Button component, or a future-only entry, clears the description.
            // Otherwise the text is set only when hasDescription is true: replaceDescription if it
            // is non-empty, or else the key built from wordToTranslate, so "VOLUME" becomes
            // "VOLUMEDESCR".
            if (bt == null || futureOnly)
            {
                MenuBase.GetCurrent().descr.SetDescription("", !futureOnly, false, original_Level, false, false);
            }
            else if (hasDescription)
            {
                if (replaceDescription != "")
                {
                    MenuBase.GetCurrent().descr.SetDescription(replaceDescription, !futureOnly, false, original_Level, false, false);
                }
                else
                {
                    MenuBase.GetCurrent().descr.SetDescription(wordToTranslate + "DESCR", !futureOnly, false, original_Level, false, false);
                }
            }
        }


        public void SetContent(BtnLineStatus blAction, string wordToTranslate = "", string translatedValue = "",
            bool translateFirstWord = true, bool hasDescription = false, string replaceDescription = "",
            LevelableOption original_Level = null, bool picVariation = false, LevelableOption disableIfDisabled = null, bool futureOnly = false, bool hasGradation = true)
        {
            // Both Shift keys are shown under one label, so "LeftShift" and "RightShift" become
            // "Shift".
            if (translatedValue == "LeftShift" || translatedValue == "RightShift")
            {
                translatedValue = "Shift";
            }



            // Hovering only refreshes the description; it never changes the on/off state or
            // visibility, and it skips the AfterSetContent hook.
            if (blAction == BtnLineStatus.Enter)
            {
                if (forceNoDescr) return;

                UpdateDescription(futureOnly, original_Level, hasDescription, replaceDescription, wordToTranslate);
                return;
            }

            DebugLogList.LogMenuButton("MenuButton/ButtonItem: SetText for " + gameObject.name + " | futureOnly = " + futureOnly);

            if (futureOnly)
            {
                SetToOff(true);
            }
            else
            {
                // A disableIfDisabled option at value 0 greys this button out; a null option
                // leaves the button on.
                if (disableIfDisabled != null && disableIfDisabled.currentValue == 0)
                {
                    SetToOff();
                }
                else
                {
                    SetToOn();
                }
            }


            // Clicks change the description after the On/Off state is applied; forceNoDescr only
            // skips that description update.
            if (blAction == BtnLineStatus.LeftClick || blAction == BtnLineStatus.RightClick)
            {
                if (!forceNoDescr)
                {
                    UpdateDescription(futureOnly, original_Level, hasDescription, replaceDescription, wordToTranslate);
                }
            }


            bool keptByLayout = false;

            // An empty label normally hides the button and ends the call before AfterSetContent.
            // Buttons under a parent named with "overview_" or "layoutButtonsBlocsCustom" are
            // instead forced visible. A ButtonItem skips both branches while the menu is in
            // inventory mode or the interaction overlay is visible, and falls through to the
            // isRemoved check.
            if (wordToTranslate == "")
            {
                if (this.GetType() != typeof(ButtonItem) || MenuBase.currentMenuMode != MenuBaseModes.inventory)
                {
                    if (this.GetType() != typeof(ButtonItem) || !RealWorldCanvas.IsInteractionOverlayVisible())
                    {
                        if (transform.parent.name.Contains("overview_") ||
                            transform.parent.name.Contains("layoutButtonsBlocsCustom"))
                        {
                            if (!gameObject.activeSelf)
                            {
                                DebugLogList.LogMenuButton(name + "SET TRUE | enm=" + enm + " | menuOrigin " + menuOrigin + " | wordToTranslate " + wordToTranslate + " | translatedValue " + translatedValue);
                                gameObject.SetActive(true);
                            }

                            // A layout-kept button skips the isRemoved check below, so it stays
                            // visible even when it is flagged as removed.
                            keptByLayout = true;
                        }
                        else
                        {
                            RemoveText();
                            if (gameObject.activeSelf)
                            {
                                DebugLogList.LogMenuButton(name + "SET FALSE | enm=" + enm + " | menuOrigin " + menuOrigin + " | wordToTranslate " + wordToTranslate + " | translatedValue " + translatedValue);
                                gameObject.SetActive(false);
                            }

                            return;
                        }
                    }
                }
            }


            // For buttons with a label, isRemoved alone decides visibility, and SetActive is
            // called only when the state actually changes.
            if (!keptByLayout)
            {
                if (isRemoved)
                {
                    if (gameObject.activeSelf)
                    {
                        DebugLogList.LogMenuButton(name + "SET FALSE | enm=" + enm + " | menuOrigin " + menuOrigin + " | wordToTranslate " + wordToTranslate + " | translatedValue " + translatedValue);
                        gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!gameObject.activeSelf)
                    {
                        DebugLogList.LogMenuButton(name + "SET TRUE | enm=" + enm + " | menuOrigin " + menuOrigin + " | wordToTranslate " + wordToTranslate + " | translatedValue " + translatedValue);
                        gameObject.SetActive(true);
                    }
                }
            }

            AfterSetContent(blAction, wordToTranslate, translatedValue, translateFirstWord, hasDescription, replaceDescription, original_Level, picVariation, disableIfDisabled, futureOnly, hasGradation);
        }


        /// <summary>
        /// Empty extension point that subclasses override to draw the label and other content. It
        /// is reached only after the state and visibility above are settled.
        /// </summary>
        protected virtual void AfterSetContent(BtnLineStatus blAction, string wordToTranslate = "",
            string translatedValue = "", bool translateFirstWord = true, bool hasDescription = false,
            string replaceDescription = "",
            LevelableOption original_Level = null, bool picVariation = false, LevelableOption disableIfDisabled = null, bool futureOnly = false, bool hasGradation = true)
        {
        }

        public void DoBtnAction(PointerEventData.InputButton _action)
        {
            switch (_action)
            {
                case PointerEventData.InputButton.Left:
                case PointerEventData.InputButton.Middle:
                    DoBtnAction(BtnLineStatus.LeftClick);
                    break;
                case PointerEventData.InputButton.Right:
                    DoBtnAction(BtnLineStatus.RightClick);
                    break;
            }
        }

        public void DoBtnAction(BtnLineStatus _action)
        {
            // Buttons from the interactive panel go only to the interaction overlay and never
            // reach the main menus, even when one is open.
            if (RealWorldCanvas.instance && menuOrigin == MenuOrigin.interactivePanel)
            {
                RealWorldCanvas.instance.interactionOverlay.ItemButtonAction(this, _action);
                return;
            }

            //MENUBASE C'est différent, MENUBASE c'est les menus principaux, celles qui servent de fil rouge
            if (MenuBase.GetCurrent() != null)
            {
                // With no current menu and no overlay match, the action is silently dropped.
                MenuBase.GetCurrent().MenuButtonZwei(this, _action);
            }
        }

        #region nature
        public void ActionB(BtnLineStatus blAction, LevelableOption level, bool doSetText = true,
            bool hasDescr = false, bool feminine = false, bool picVariation = false,
            LevelableOption disableIfDisabled = null, bool futureOnly = false, bool hasGradation = true)
        {
            // A left click raises the level and a right click lowers it. This happens only when
            // there is a level, the entry is not future-only, and the button is either absent or
            // interactable, so a greyed non-icon button cannot change its value.
            if (level != null && !futureOnly)
            {
                if (bt == null || (bt != null && bt.interactable))
                {
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        level.Decrease();
                        // Only settings-type options are saved right away; other levelable types
                        // change in memory only.
                        if (level.lType == LevelableType.settings)
                        {
                            SaveGameManager.SaveSettingsAndProfile(true, false);
                        }
                    }
                    else if (blAction == BtnLineStatus.LeftClick)
                    {
                        level.Increase();
                        if (level.lType == LevelableType.settings)
                        {
                            SaveGameManager.SaveSettingsAndProfile(true, false);
                        }
                    }
                }
            }

            if (doSetText)
            {
                // Content is refreshed only for hover, clicks, or the default status value; Exit
                // and other statuses change nothing. A null level still calls SetContent with an
                // empty label, which usually hides the button.
                if (blAction == BtnLineStatus.Enter || blAction == BtnLineStatus.LeftClick || blAction == BtnLineStatus.RightClick || blAction == default(BtnLineStatus))
                {
                    if (level != null)
                    {
                        SetContent(blAction, level.nom, level.toLevelValue(feminine), true, hasDescr, "",
                            level, picVariation, disableIfDisabled,futureOnly,hasGradation);
                    }
                    else
                    {
                        SetContent(blAction, "", "", true, hasDescr, "", null, picVariation, disableIfDisabled,futureOnly,hasGradation);
                    }
                }
            }
        }
        #endregion

    }
}
