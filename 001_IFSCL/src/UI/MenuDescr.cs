/*
 * Drives the menu description panel: SetDescription uses the current menu mode and its flags to
 * show a translated description, the list of an option's values, a notice, or nothing. Showing
 * goes through FadeOutRightElement, which enables the content, fades the current menu's raw image
 * out and fades the background in; hiding goes through FadeInRightElement, which does the reverse.
 * A small group panel with text and a tinted icon is set alongside through SetGroupInfo. Every
 * fade uses SetUpdate(true), so it runs on unscaled time and still plays while the game is paused.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.UI {
    public class MenuDescr : MonoBehaviour {

        public TextMeshProUGUI mainTXT;
        public GameObject content;
        public CanvasGroup background;

        public GameObject readDevPlan;
        public GameObject groupInfo;
        public TextMeshProUGUI groupInfoTXT;
        public UnityEngine.UI.Image groupInfoIcon;

        /// <summary>
        /// Hides the content, the dev plan button and the group panel, so nothing shows until
        /// SetDescription is called.
        /// </summary>
        public void Awake() {
            content.SetActive(false);
            readDevPlan.SetActive(false);
            groupInfo.SetActive(false);
        }

        public void SetRedDevPlanButton(bool onOff) {
            readDevPlan.SetActive(false);
        }

        /// <summary>
        /// The content parameter here is the group text and hides the content field inside this
        /// method.
        /// </summary>
        public void SetGroupInfo(bool onOff, Color groupInfoIconColor, string content = "") {
            groupInfo.SetActive(onOff);
            groupInfoTXT.text = content;
            groupInfoIcon.color = groupInfoIconColor;
        }

        private void FadeOutRightElement() {
            RawImage img = MenuBase.GetCurrent().RAWimg;
            content.SetActive(true);
            if(img) {
                // DOKill(false) stops any running fade without jumping it to its end value, so the
                // new fade starts from the current alpha and two opposite fades never fight.
                img.DOKill(false);
                img.DOFade(0f, 0.5f).SetUpdate(true);
            }
            // The options cogwheel is only touched in the pause menu's options mode, where it is
            // dimmed to 0.2 alpha.
            if(MenuBase.isPauseMenu && MenuBase.currentMenuMode == MenuBaseModes.options) {
                Image man = MenuBasePause.pauseInstance.optionsDisplay.cogwheel;
                if(man) {
                    man.DOKill(false);
                    man.DOFade(0.2f, 0.5f).SetUpdate(true);
                }
            }
            if(background) {
                background.DOKill(false);
                background.DOFade(1f, 1f).SetUpdate(true);
            }
        }

        /// <summary>
        /// Reverse of FadeOutRightElement: the image and the cogwheel return to full alpha over 0.7
        /// s while the background fades to zero.
        /// </summary>
        private void FadeInRightElement() {
            RawImage img = MenuBase.GetCurrent().RAWimg;
            content.SetActive(false);
            if(img) {
                img.DOKill(false);
                img.DOFade(1f, 0.7f).SetUpdate(true);
            }
            if(MenuBase.isPauseMenu && MenuBase.currentMenuMode == MenuBaseModes.options) {
                Image man = MenuBasePause.pauseInstance.optionsDisplay.cogwheel;
                if(man) {
                    man.DOKill(false);
                    man.DOFade(1f, 0.7f).SetUpdate(true);
                }
            }
            if(background) {
                background.DOKill(false);
                background.DOFade(0f, 1f).SetUpdate(true);
            }
        }

        public void SetDescription(string descrToTranslate = "", bool buttonEnabled = true, bool delete = false, LevelableOption optionDetails = null, bool alreadyTranslated = false, bool keepVisibleEvenIfEmptyDescr = false) {
            RawImage img = MenuBase.GetCurrent().RAWimg;


            // In inventory mode the text becomes the title, the items are redrawn for the selected
            // ID and the panel is hidden; nothing after this runs.
            if(MenuBase.currentMenuMode == MenuBaseModes.inventory) {
                MenuBasePause.pauseInstance.inventoryDisplay.SetTitle(descrToTranslate);
                InventoryRendering.instance.UpdateItems(MenuBasePause.pauseInstance.inventoryDisplay.GetSelectedItemID());
                FadeInRightElement();
                return;

            }
            // In pause options the image and cogwheel are restored first, and later branches may
            // fade them out again.
            if(MenuBase.isPauseMenu && MenuBase.currentMenuMode == MenuBaseModes.options) {
                FadeInRightElement();

            }

            // Group info is only built for a non-empty, enabled, non-deleted description outside
            // the overview mode; every other case clears it.
            if(MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_overview && buttonEnabled == true
                && delete == false && descrToTranslate != "") {
                // The key is looked up with "DESCR" removed, and an option that is null or marked
                // future gets no group info.
                GameOptionREF groupEssai = GameOptionREF.GetOptionRef(descrToTranslate.Replace("DESCR", ""), true);
                if(groupEssai != null
                    && groupEssai.future == false) {
                    string writtenValue = "";
                    if(groupEssai.GetGroupIconEnabling() == true) {
                        // Every group except gmapAtk gets a red WIP line above its group text.
                        if(groupEssai.group != GameOptionGroup.gmapAtk) {
                            writtenValue = "<color=red>" + MSG.GetOptionDescr("isWIP") + "</color>" + "\n" + MSG.GetOptionDescr("group" + groupEssai.group.ToString());
                        } else {
                            writtenValue = MSG.GetOptionDescr("group" + groupEssai.group.ToString());
                        }
                    }
                    SetGroupInfo(groupEssai.GetGroupIconEnabling(), groupEssai.GetGroupIconColor(), writtenValue);
                } else {
                    SetGroupInfo(false, Color.clear, "");
                }
            } else {
                SetGroupInfo(false, Color.clear, "");
            }

            // The overview mode hides the content and the background object outright instead of
            // fading them.
            if(MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_overview) {
                content.SetActive(false);
                background.gameObject.SetActive(false);
            } else if(buttonEnabled == true && delete == false) {
                // An empty description hides the panel unless keepVisibleEvenIfEmptyDescr is set,
                // in which case the panel shows with empty text.
                if(descrToTranslate == "" && keepVisibleEvenIfEmptyDescr == false) {
                    FadeInRightElement();
                    return;
                }
                FadeOutRightElement();
                if(alreadyTranslated == true) {
                    // The trailing line-height tags leave a half-height gap before any value list.
                    mainTXT.text = descrToTranslate.UppercaseFirst() + "<line-height=50%>" + "\n" + "<line-height=100%>";
                } else {
                    string toTranslate = MSG.GetOptionDescr(descrToTranslate);
                    mainTXT.text = toTranslate.UppercaseFirst() + "<line-height=50%>" + "\n" + "<line-height=100%>";
                }


                string col = "white";
                // Options of the settings type get no value list.
                if(optionDetails != null && optionDetails.lType != LevelableType.settings) {
                    GameOptionREF associatedRef = GameOptionREF.GetByEnum(MenuBase.GameOptionNameGet(optionDetails.nom));
                    if(optionDetails != null && MenuBase.GameOptionNameGet(optionDetails.nom) != default(GameOptionName)) {
                        for(int index = IntConfigTools.GetVal(associatedRef.max); index >= IntConfigTools.GetVal(associatedRef.min); index += -1) {
                            if(optionDetails.currentValue == index) {
                                if(index == 0) {
                                    col = "#EF9898";
                                } else {
                                    col = "#94ECFF";
                                }
                            } else {
                                col = "#304793";
                            }
                            mainTXT.text += ("\n" + " <color=" + col + ">" + index + VarG.twoPoints + MSG.GetOptionDescr(associatedRef.GetPrevTextByID(index)) + "</color>");
                        }
                    }
                }
            } else if(buttonEnabled == false && delete == false) {
                // A disabled button still shows the panel, with a popup sentence in place of the
                // description.
                FadeOutRightElement();
                mainTXT.text = MSG.GetPopupSentence("indispoVersion");
            } else {
                // Deleted entries hide the panel.
                FadeInRightElement();
            }
        }
    }

}
