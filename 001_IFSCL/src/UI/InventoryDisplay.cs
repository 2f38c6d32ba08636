/*
 * Runs the pause menu's inventory panel: it opens and closes the bag panel with DOTween animations
 * on unscaled time, numbers the item buttons, keeps the selected item in static fields, fills the
 * description and cartouche, and can zoom the panel into a fullscreen view. Init collects the
 * buttons and hides the object, and Display(true) then gives each button its id and re-initialises
 * it. SelectItem drives UpdateItemSelectedHighlight and SetupCartouche. SetupCartouche sets
 * useRecapButtons, which later decides whether SwitchInventoryToFullScreen(false) shows the
 * fullscreen toggle again. The static selection is shared by every instance, and both Init and
 * Raz_FromRestart reset it to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using DG.Tweening;
using TMPro;

namespace IFSCL.UI
{
    public class InventoryDisplay : PauseDisplay
    {




        public CanvasGroup titleContainer_BG;

        public CanvasGroup overlay_DESCR_BG;
        public TextMeshProUGUI title_TXT;
        public TextMeshProUGUI overallDESCR_TXT;

        public Image circleOver;
        public GameObject arrowNextPage;
        public GameObject arrowPrevPage;
        public GameObject arrowNextPage_FS;
        public GameObject arrowPrevPage_FS;

        public GameObject fullS_On;
        public GameObject fullS_Buttons;

        public GameObject display;


        /// <summary>
        /// Set at the end of SwitchInventoryToFullScreen; OnFKey flips it, and Enter or Escape only
        /// ever turn it off.
        /// </summary>
        public bool isFullscreen;
        public CanvasGroup inventoryFilter;

        public Image circleLine;
        public BookRecap bookRecap;
        public Cartouche cartouche;

        public GameObject cartoucheOutline;

        /// <summary>
        /// Becomes true when the item shown in the cartouche is a recap book; it is reset to false
        /// on every SetupCartouche call, before the new item is checked.
        /// </summary>
        public bool useRecapButtons;


        /// <summary>
        /// Static, so the hovered and selected indices are shared by all instances and survive
        /// closing and reopening the panel.
        /// </summary>
        public static int lastHovered_Item;
        public static int selected_Item;

        public ButtonItem[] listeButtonItems;

        /// <summary>
        /// Resting local position of the panel, captured in Awake before any tween moves it;
        /// leaving fullscreen tweens the panel back here after entering moved it to the local
        /// origin.
        /// </summary>
        public Vector3 inventoryBg_pos = Vector3.zero;
        public ItemTag currentItemTag;

        public Image outlineBag;
        public Image bagPicture;
        public GameObject bagObject;
        public Sprite bagOpened;
        public Sprite bagClosed;

        public Sprite bagOpened_waldo;
        public Sprite bagClosed_waldo;


        public GameObject layoutItems;

        public CartoucheBadge underRevisionBadge;

        /// <summary>
        /// Cleared whenever SelectItem gets an id with no possessed item, while latest (below) is
        /// only replaced by a non-null item, so latest keeps the last cartouche item that
        /// OnEnterCartouche reads.
        /// </summary>
        public InventoryItemInstance latestItemObserved;
        public InventoryItemInstance latest;


        private void Awake()
        {
            fullS_Buttons.SetActive(false);
            fullS_On.SetActive(false);

            latestItemObserved = null;
            if (display)
            {
                inventoryBg_pos = display.transform.localPosition;
            }
            display.SetActive(true);



            cartoucheOutline.SetActive(false);




            // The fullscreen filter starts transparent and inactive; SwitchInventoryToFullScreen
            // activates it, and caz deactivates it once the fade-out ends.
            if (inventoryFilter)
            {
                inventoryFilter.alpha = 0;
                inventoryFilter.gameObject.SetActive(false);
            }
        }

        public override void Display(bool onOff)
        {
            DebugLogList.LogRealCanvas("display Inventory: " + onOff);
            // The intro animation plays only when the layout was inactive, so calling
            // Display(true) while it is already shown does not replay it; closing hides the layout
            // at once while the panel itself scales out.
            if (!layoutItems.activeSelf && onOff == true)
            {
                layoutItems.SetActive(true);

                MenuBase.DoLayoutIntroAnim(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
            }
            else if (!onOff)
            {

                layoutItems.SetActive(false);
            }

            // Killing without completing removes any running scale tween and its callback, so
            // reopening during a close stops the pending cay from deactivating the freshly opened
            // panel.
            display.transform.DOKill(false);
            if (onOff)
            {
                UpdateBagPicture();
                base.gameObject.SetActive(true);

                // SetUpdate(true) runs the tween on unscaled time, so it still animates while the
                // game is paused with timeScale at 0.
                display.transform.DOScale(Vector3.one, 0.4f).SetUpdate(true);
                titleContainer_BG.DOFade(1, 0.3f).SetUpdate(true);


                // Ids follow array order (first button 0, second 1, and so on); SelectItem and
                // UpdateItemSelectedHighlight compare against these ids. Each of the three passes
                // covers every button before the next pass begins.
                int id = 0;
                foreach (ButtonItem button in listeButtonItems)
                {

                    button.enm = BtnLineAction.IdBased;
                    button.id = id;
                    id++;
                }
                foreach (ButtonItem button in listeButtonItems)
                {

                    button.gameObject.SetActive(true);
                }

                foreach (ButtonItem button in listeButtonItems)
                {

                    button.Initialiser(true);
                }


                MenuBasePause.pauseInstance.BackOnBaseDESCR();


                InventoryRendering.instance.OnOpenInventoryMenu_OrQuickInventory();
                underRevisionBadge.TryShowFor(listeButtonItems);
            }
            else
            {

                // Scaling to zero takes 0.2 s, and cay deactivates the GameObject only on
                // completion, so the shrink stays visible.
                display.transform.DOScale(Vector3.zero, 0.2f).SetUpdate(true).OnComplete(cay);
                titleContainer_BG.DOFade(0, 0.1f).SetUpdate(true);
                cartoucheOutline.SetActive(false);

                MenuBasePause.pauseInstance.commonTooltip.Hide(true);
                bookRecap.Hide(false);


            }
        }

        private void cay()
        {
            base.gameObject.SetActive(false);
        }

        /// <summary>
        /// In normal mode Enter does nothing here; it only leaves fullscreen.
        /// </summary>
        public override void OnEnterKey()
        {
            if (isFullscreen) { SwitchInventoryToFullScreen(false); }
        }

        public override void OnEscapeKey()
        {
            if (isFullscreen) { SwitchInventoryToFullScreen(false); }
        }

        public override void OnTabKey()
        {
        }

        // Raccourci F pour toggler l'affichage en fullscreen de l'inventaire
        public void OnFKey()
        {
            SwitchInventoryToFullScreen(!isFullscreen);
        }

        public override void OnClickPrevPage()
        {
            InventoryDisplayBase.OnClickPrevPage();
        }

        public override void OnClickNextPage()
        {
            InventoryDisplayBase.OnClickNextPage();
        }

        public override void OnPointerEnterCircle()
        {
            InventoryDisplayBase.OnPointerEnterCircle();
        }
        public override void OnPointerExitCircle()
        {
            InventoryDisplayBase.OnPointerExitCircle();
        }

        public void Update()
        {
            // circleOver is updated only in inventory menu mode with a rendering instance present,
            // and stays hidden while an opened book is shown; otherwise its enabled state is left
            // as it was.
            if (MenuBase.currentMenuMode == MenuBaseModes.inventory && InventoryRendering.instance)
            {
                circleOver.enabled = InventoryRendering.instance.NotShowingOpenedBook();
            }
        }

        public int GetSelectedItemID()
        {
            return selected_Item;
        }

        /// <summary>
        /// Resets only the static indices, since they outlive any one panel instance.
        /// </summary>
        public static void Raz_FromRestart()
        {

            selected_Item = 0;
            lastHovered_Item = 0;
        }

        public void OnBagClick()
        {
        }

        public void OnExitCartouche()
        {
            cartoucheOutline.SetActive(false);
            MenuBasePause.pauseInstance.commonTooltip.Hide(false);
        }

        /// <summary>
        /// The open look applies only when the current tag is Bag; the character picks the sprite
        /// pair, and a missing RealPlayerParametersV2 falls back to the default pair. A sound plays
        /// on every call, including each Display(true).
        /// </summary>
        public void UpdateBagPicture()
        {
            if (currentItemTag == ItemTag.Bag)
            {
                outlineBag.color = ColorParameterList.instance.unselectedIconColor;
                if (RealPlayerParametersV2.instance)
                {
                    // taldalor and waldo share the alternate bag sprites. Without a
                    // RealPlayerParametersV2 instance the default sprites are used.
                    if (RealPlayerParametersV2.instance.playedUnit.character == CharacterBase.taldalor || RealPlayerParametersV2.instance.playedUnit.character == CharacterBase.waldo)
                    {
                        bagPicture.sprite = bagOpened_waldo;
                    }
                    else
                    { bagPicture.sprite = bagOpened; }
                }
                else
                {
                    bagPicture.sprite = bagOpened;
                }
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.bagpackOpen);
            }
            else
            {
                outlineBag.color = Color.black;
                if (RealPlayerParametersV2.instance)
                {
                    if (RealPlayerParametersV2.instance.playedUnit.character == CharacterBase.taldalor || RealPlayerParametersV2.instance.playedUnit.character == CharacterBase.waldo)
                    {
                        bagPicture.sprite = bagClosed_waldo;
                    }
                    else
                    { bagPicture.sprite = bagClosed; }
                }
                else
                {
                    bagPicture.sprite = bagClosed;
                }
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.bagpackClose);
            }
        }


        /// <summary>
        /// GetComponentsInChildren(true) also collects inactive buttons, so buttons hidden at this
        /// point still get ids in Display. Each button gets its origin and InitFirst in one pass,
        /// and Initialiser only in a later pass.
        /// </summary>
        public void Init()
        {
            listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(true);
            selected_Item = 0;
            lastHovered_Item = 0;
            underRevisionBadge.Hide();


            layoutItems.GetComponent<CanvasGroup>().alpha = 1;


            foreach (ButtonItem item in listeButtonItems)
            {
                item.SetOrigin(MenuOrigin.menuPause);
                item.InitFirst();
                item.recolorImage = false;
            }
            foreach (ButtonItem item in listeButtonItems)
            {

                item.Initialiser(true);
            }


            // The panel starts hidden after Init and appears only through Display(true).
            gameObject.SetActive(false);
        }

        public void DisplayOverlayItemDescr(bool onOff)
        {
            // Killing the running fade first keeps a quick toggle from letting an older fade
            // finish after the newer one.
            overlay_DESCR_BG.DOKill(false);
            if (onOff)
            {
                overlay_DESCR_BG.DOFade(1, 0.2f).SetUpdate(true);
            }
            else
            {
                overlay_DESCR_BG.DOFade(0, 0.1f).SetUpdate(true);
            }
        }

        public void SwitchInventoryToFullScreen(bool onOff)
        {
            inventoryFilter.DOKill(false);
            // With durT at 0.25, the filter, title and circle line fade over half of it (0.125 s),
            // while the scale, the move and the panel image take the full 0.25 s.
            var durT = 0.25f;
            if (onOff)
            {

                fullS_On.SetActive(false);
                fullS_Buttons.SetActive(true);

                inventoryFilter.gameObject.SetActive(true);

                display.transform.DOKill(false);
                layoutItems.GetComponent<CanvasGroup>().DOFade(0, 0.2f).SetUpdate(true);


                // Entering zooms the panel to 2.2 times its size on both axes and centres it at
                // the local origin, while the item layout fades out over 0.2 s.
                display.transform.DOScaleX(2.2f, durT).SetUpdate(true);
                display.transform.DOScaleY(2.2f, durT).SetUpdate(true);
                display.transform.DOLocalMove(Vector3.zero, durT).SetUpdate(true);
                inventoryFilter.DOFade(1, durT / 2f).SetUpdate(true);
                titleContainer_BG.DOFade(0, durT / 2f).SetUpdate(true);

                circleLine.DOFade(0, durT / 2f).SetUpdate(true);
                // A zero duration makes circleOver's alpha snap instead of fade.
                circleOver.DOFade(0, 0).SetUpdate(true);

                display.GetComponent<Image>().DOFade(0, durT).SetUpdate(true);

                MenuBasePause.pauseInstance.title.gameObject.SetActive(false);
                MenuBasePause.pauseInstance.underTitle.gameObject.SetActive(false);
            }
            else
            {

                // An open recap book is reported to the renderer and hidden before the normal
                // layout comes back.
                if (bookRecap.gameObject.activeSelf)
                {
                    InventoryRendering.instance.OnHideRecap();
                    bookRecap.Hide(false);
                }

                // The fullscreen toggle comes back only when the current item is not a recap book,
                // matching SetupCartouche.
                fullS_On.SetActive(!useRecapButtons);
                fullS_Buttons.SetActive(false);

                display.transform.DOKill(false);
                layoutItems.GetComponent<CanvasGroup>().DOFade(1, 0.2f).SetUpdate(true);


                display.transform.DOScale(1, durT).SetUpdate(true);
                display.transform.DOLocalMove(inventoryBg_pos, durT).SetUpdate(true);
                // caz runs only after the filter finishes fading, so the filter stays active until
                // it is fully transparent.
                inventoryFilter.DOFade(0, durT).SetUpdate(true).OnComplete(caz);
                // The title and the circle line wait 0.125 s and then fade in over 0.125 s, so
                // they appear in the second half of the 0.25 s shrink.
                titleContainer_BG.DOFade(1, durT / 2f).SetDelay(durT / 2f).SetUpdate(true);


                circleLine.DOFade(1, durT / 2f).SetDelay(durT / 2f).SetUpdate(true);
                circleOver.DOFade(1, 0).SetUpdate(true);

                display.GetComponent<Image>().DOFade(1, durT).SetUpdate(true);

                MenuBasePause.pauseInstance.title.gameObject.SetActive(true);
                MenuBasePause.pauseInstance.underTitle.gameObject.SetActive(true);
            }
            isFullscreen = onOff;
        }

        private void caz()
        {
            inventoryFilter.gameObject.SetActive(false);
        }


        private void Start()
        {
            bookRecap.Hide(true);
        }

        private void UpdateItemSelectedHighlight()
        {
            foreach (ButtonItem item in listeButtonItems)
            {
                // Only the button whose id equals selected_Item keeps the continuous select state;
                // with selected_Item at -1 none do.
                item.SetContinousSelectState(item.id == selected_Item);
            }
        }

        /// <summary>
        /// selected_Item is stored even when out of range; details show only when 0 &lt;= id &lt;
        /// the possessed count for currentItemTag. Example: with 3 items and id 3, the description
        /// and cartouche are cleared, yet a button with id 3, if one exists, is still highlighted.
        /// </summary>
        public void SelectItem(int id)
        {
            selected_Item = id;
            if (id > -1 && InventoryManager.GetItemPossessedCount(currentItemTag) > id)
            {
                InventoryItemInstance iii = InventoryManager.GetPossessedFromInventoryIndex
                    (id, currentItemTag);
                latestItemObserved = iii;
                MenuBase.GetCurrent().descr.SetDescription
                    (iii.GetTranslatedName(), false, true, null, true, false);
                SetDescr
                    (iii.item.GetDescriptionTraduite());
                SetupCartouche(iii);
            }
            else
            {
                MenuBase.GetCurrent().descr.SetDescription
                    ("", false, true, null, false, false);
                latestItemObserved = null;
                SetDescr(
                    "");
                SetupCartouche(null);
            }
            UpdateItemSelectedHighlight();
            InventoryRendering.instance.OnItemSelected();
        }

        public void SetTitle(string _newText = "")
        {
            title_TXT.text = _newText;
        }

        public void SetDescr(string _newText = "")
        {
            overallDESCR_TXT.text = _newText;
        }
        /// <summary>
        /// The cartouche is hidden and useRecapButtons reset before each setup. A null item leaves
        /// both that way and leaves latest and fullS_On untouched. A missing cartouche returns
        /// before any of this happens.
        /// </summary>
        public void SetupCartouche(InventoryItemInstance _item)
        {
            if (cartouche == null) { return; }
            cartouche.gameObject.SetActive(false);
            useRecapButtons = false;

            if (_item == null)
            {
                return;
            }
            useRecapButtons = _item.item.IsRecapBOOK();


            latest = _item;
            fullS_On.SetActive(!useRecapButtons);
            cartouche.Setup(_item);
        }
        /// <summary>
        /// Later checks overwrite desc: first portability, then the need to study, then the coding
        /// status, which wins when the item can be coded. For example, a codable installer gets the
        /// sentence keyed by its status name plus "DESCR".
        /// </summary>
        public void OnEnterCartouche()
        {
            string desc = "";

            try
            {
                if (latest.item.programPortability == ProgramPortability.installer)
                {
                    desc = MSG.GetSentence("programInstalableDESCR");
                }

                if (latest.item.programPortability == ProgramPortability.standalone)
                {
                    if (latest.GetSoftwareCode(false).securedByMasterCode)
                    {
                        desc = MSG.GetSentence("programStandaloneSecuredDESCR");
                    }
                    else { desc = MSG.GetSentence("programStandaloneDESCR"); }
                }

                if (latest.CanBeStudied() && !latest.isStudied)
                {
                    desc = MSG.GetSentence("needsStudySessionDESCR");
                }

                if (latest.CanBeCoded())
                {
                    SoftwareCode code = latest.GetSoftwareCode(false);
                    CodingStatus status = code.codingStatus;
                    desc = MSG.GetSentence(status.ToString() + "DESCR");
                }

                cartoucheOutline.SetActive(true);
                // The tooltip is anchored at the cartouche container, offset 25 units upward;
                // OnExitCartouche hides it again and removes the outline.
                MenuBasePause.pauseInstance.commonTooltip.Display(

                     cartouche.GetContainer().position, new Vector3(0, 25, 0),
                    desc,

                    false, TooltipColor.blue, ReadmeCat.sentence, false, null,

                    true);
            }
            catch (System.SystemException e)
            {
                MSG.AffCriticalInfo("OnEnterCartouche " + e);
            }

        }
    }



}
