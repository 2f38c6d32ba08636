/*
 * Drives one challenge slot in a custom-game menu. The slot is either empty, optionally showing a
 * plus icon to add a challenge, or shows a chosen challenge's icon and count, with a tooltip to
 * pick a challenge or remove it. InitFirst must run first: it stores the six callbacks from the
 * owner, takes this slot's listID from the shared static counter and wires the tooltip buttons.
 * After that, clicks go through OnClick, OnClickTooltipBtn or OnRemoveClickTooltipBtn, which
 * change ChallengeOption data at listID and call the owner's callbacks to reorder slots and
 * refresh options.
 */
using System;
using Beebyte.Obfuscator;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = System.Random;

namespace IFSCL.UI
{
    public class ChallengeBloc : MonoBehaviour
    {
        public Image basePic, visual;
        public Button btt;

        public GameObject plusIcon;
        public GameObject numContainer;
        public TextMeshProUGUI numTXT;
        
        public GameObject tooltip;
        public ChallengeBloc_TooltipBtn[] tooltipBtns;
        public Button       tooltipRemoveBtn;
        /// <summary>
        /// Shared by all instances: each InitFirst call uses its current value as the slot's listID
        /// and then increments it, so slots are numbered in the order they are initialized.
        /// </summary>
        public static   int idb;

        public GameObject incompatibilityOutline;
        
        public TextMeshProUGUI debugListIdTXT;
        public GameObject      containerDebugListIdTXT;
        /// <summary>
        /// Assigned only in InitFirst; any handler that invokes one of these before then throws a
        /// NullReferenceException on the null delegate.
        /// </summary>
        private DelegateAction delegateRemove, delegateAdd, delegateSortButtons, delegateUpdateCustomOptions, delegatePointerEnter, delegatePointerExit;
        /// <summary>
        /// Stays -1 until InitFirst assigns it; it is this slot's index into
        /// ChallengeOption.listeGame.
        /// </summary>
        public int             listID = -1;
        public GameObject      tooltipBtnsContainer;

        [SkipRename]
        public string GetDescriptionOnHover()
        {
            // A disabled slot without a plus icon gets no text, a plus slot gets the add text, and
            // a filled slot gets the generic text followed by the objective of listeGame[listID].
            if (!btt.interactable && !plusIcon.activeSelf)
            {
                return "";
            }
            else if (plusIcon.activeSelf)
            {
                return MSG.GetOptionDescr("addAchallengeDESCR");
            }
            else
            {
                return MSG.GetOptionDescr("challengeDESCR") + "\n" + MSG.GetObjective(ChallengeOption.listeGame[listID].challenge.ToString());
            }
        }

        public void OnPointerEnter()
        {
            delegatePointerEnter();
        }
        
        public void OnPointerExit()
        {
            delegatePointerExit();
        }
        
        // on click main button
        public void OnClick()
        {
            // Works as a toggle: clicking while the tooltip is open closes it and re-sorts the
            // slots, otherwise the tooltip opens.
            if (tooltip.activeSelf)
            {
                tooltip.SetActive(false);
                
                // reorder other buttons at start of list in their tooltip
                delegateRemove.Invoke();

                // reorder buttons
                delegateSortButtons.Invoke();
            }
            else
            {
                // reorder other buttons at start of list in their tooltip
                delegateRemove.Invoke();
                
                // open tooltip
                tooltip.SetActive(true);

                // Greys out every challenge that ChallengeOption.IsChallengeInList reports as
                // already chosen, so it cannot be picked a second time.
                foreach (var t in tooltipBtns)
                {
                    if (ChallengeOption.IsChallengeInList(t.gameObjective))
                    {
                        t.btn.interactable = false;
                    }
                    else
                    {
                        t.btn.interactable = true;
                    }
                    
                    t.UpdateSetup();
                }
                
                // The remove action is offered only when the slot holds a challenge, which is when
                // the plus icon is hidden.
                tooltipRemoveBtn.gameObject.SetActive(plusIcon.activeSelf == false);
                tooltipRemoveBtn.GetComponentInChildren<TranslateText>(true).DoUpdate();
                
                // reorder other buttons at end of list in their tooltip
                delegateAdd.Invoke();
            }
        }

        // on click inside tooltip on remove challenge
        public void OnRemoveClickTooltipBtn()
        {
            // The entry at listID is removed before SetEmptyAuto and the sort and update callbacks
            // run, so they all work against the list without this challenge.
            tooltip.SetActive(false);

            // reorder other buttons at start of list in their tooltip
            delegateRemove.Invoke();

            // remove filter in listeGame array
            ChallengeOption.RemoveChallengeOption(listID);

            SetEmptyAuto();

            // reorder buttons
            delegateSortButtons.Invoke();
            delegateUpdateCustomOptions.Invoke();
            // Removal has to notify the presets layout itself, while a pick gets this notification
            // through SetContent.
            MenuBaseMain.MainInstance.layoutCustomGame.layoutCustomPresets.OnCustomGameValueChanged();
        }
        
        public void OnClickTooltipBtn(ChallengeBloc_TooltipBtn _btn)
        {
            Debug.Log("OnClickTooltipBtn " + _btn.name);

            tooltip.SetActive(false);

            // change the object
            SetContent(GameObjectiveREF.GetByEnum(_btn.gameObjective));

            // reorder other buttons at start of list in their tooltip
            delegateRemove.Invoke();

            // reorder buttons
            delegateSortButtons.Invoke();
            // SetContent has already stored the choice and notified the presets layout, so only
            // the owner's option refresh is left.
            delegateUpdateCustomOptions.Invoke();
        }
        
        public delegate void DelegateAction();

// Actions Managemment
        private void OnClickOnRemoveActionButton()
        {
            OnRemoveClickTooltipBtn();
        }
        
        // Content when no alignment challenge
        public void SetEmpty(bool withPlus)
        {
            incompatibilityOutline.SetActive(false);
            
            basePic.color = ColorParameterList.instance.menuBlocEmptyColor;
            numTXT.text   = "";
            numContainer.SetActive(false);

            visual.gameObject.SetActive(false);
            // When withPlus is true, this is the next addable slot: clickable, with a plus icon.
            // When false, the slot is blank and ignores clicks.
            btt.interactable = withPlus;
            plusIcon.SetActive(withPlus);
        }

        public void SetEmptyAuto()
        {
            // A slot is addable only if it is the first one or the slot before it holds a
            // challenge (not GameObjective.none, the empty slot, as LayoutChallenges tests it);
            // otherwise it stays empty and disabled. The listID == 0 test must come first so
            // listID - 1 is never -1.
            if(listID == 0 || ChallengeOption.listeGame[listID - 1].challenge != GameObjective.none)
            {
                SetEmpty(true);
            }
            else
            {
                SetEmpty(false);
            }
        }
        
        // Set content of the custom option to i index by object
        public void SetContent(GameObjectiveREF gameObjectiveRef, int numValue = 0)
        {
            SetupVisual(gameObjectiveRef);
            // The count defaults to 0, which keeps the count badge hidden.
            SetupNum(numValue);

            plusIcon.SetActive(false);
            btt.interactable = true;

            basePic.color = ColorParameterList.instance.menuBlocBlue;

            // Set Data     
            ChallengeOption.AddNew(gameObjectiveRef, numValue, listID);

            MenuBaseMain.MainInstance.layoutCustomGame.layoutCustomPresets.OnCustomGameValueChanged();
            
            // The outline is shown only when CustomOptionsComparer flags the chosen challenge as
            // incompatible.
            incompatibilityOutline.SetActive(CustomOptionsComparer.IncompatibilityCheck(gameObjectiveRef.obj));
        }

        public void InitFirst(DelegateAction actionRemoveBG, DelegateAction actionAddBG, DelegateAction actionSortButtons, DelegateAction actionUpdateCustomOptions, DelegateAction actionPointerEnter, DelegateAction actionPointerExit)
        {
            delegateRemove = actionRemoveBG;
            delegateAdd    = actionAddBG;
            delegateSortButtons = actionSortButtons;
            delegateUpdateCustomOptions = actionUpdateCustomOptions;
            delegatePointerEnter = actionPointerEnter;
            delegatePointerExit = actionPointerExit;

            // Names the GameObject after its slot index; for example, the slot initialized while
            // idb is 2 becomes challengeBloc2.
            name   = "challengeBloc" + idb;
            
            listID = idb;
            idb++;
            
            tooltipBtns = tooltipBtnsContainer.GetComponentsInChildren<ChallengeBloc_TooltipBtn>();

            foreach (var t in tooltipBtns)
            {
                // Copies the loop variable so that each listener passes its own button to
                // OnClickTooltipBtn.
                var tooltipBtn = t;

                tooltipBtn.btn.onClick.AddListener(() => OnClickTooltipBtn(tooltipBtn));
            }

            tooltipRemoveBtn.onClick.AddListener(OnClickOnRemoveActionButton);

            // Must come after listID is assigned, because SetEmptyAuto indexes listeGame with it.
            SetEmptyAuto();
            
            // The tooltip starts hidden, and OnClick opens it.
            tooltip.gameObject.SetActive(false);
        }
        
        [Skip]
        private void SetupVisual(GameObjectiveREF gameObjectiveRef)
        {
            visual.sprite = SpriteSheet.GetByName(DataLoader.challengesIcon_sp, gameObjectiveRef.obj.ToString(), true);
            visual.gameObject.SetActive(true);
        }

        private void SetupNum(int numValue)
        {
            numTXT.text = numValue.ToString();
            // A count of 0 sets the text to "0" but turns the badge off; a count of 3 shows "3".
            numContainer.SetActive(numValue > 0);
        }

        public void Update()
        {
            // Hides the debug container every frame, while its text is still refreshed with
            // listID.
            containerDebugListIdTXT.SetActive(false);
            debugListIdTXT.text = listID.ToString();
        }

    }
}
