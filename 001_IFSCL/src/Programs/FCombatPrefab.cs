/*
 * Drives the on-screen panel for one numbered combat. Initialisation spawns a combat scene, three
 * battle zones and a camera pivot from shared prefabs, parents them, leaves them inactive, and
 * shows that number's cards camera texture in the panel. The open and close callbacks switch the
 * cards camera and pivot on and off, and hold back the zones' sign until opening finishes. Hover
 * callbacks fill the description and target-name boxes, with lastGuid tying the name box to the
 * card last entered. OnBattleActionClick opens the combo submenu, lets the combat scene target on
 * its own, or starts manual card selection, which OnClickBackFromSelect undoes.
 */
using IFSCL;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class FCombatPrefab : FContentPrefab
    {
        /// <summary>
        /// Receives the render texture of the cards camera matching numero, assigned in
        /// Initialisation.
        /// </summary>
        public RawImage rawImageCartes;

        public CombatScene combatScene;
        /// <summary>
        /// Three zone variants exist per combat; GetBattleZone returns whichever is active, in the
        /// order battleZone, battleZoneSea, battleZoneTranslated.
        /// </summary>
        public BattleZone battleZone;
        public BattleZone battleZoneSea;
        public BattleZone battleZoneTranslated;
        /// <summary>
        /// Shown by UpdateTurnTime only while the current guide belongs to the JEREMIE or HOPPER
        /// camp.
        /// </summary>
        public GameObject turnTimeLeft;
        public Image turnTimeLeft_Fill;
        public BattleActionsDisplay battleActionsDisplay;

        /// <summary>
        /// Index into GameScene.targetTextureBattleCARDSCam and suffix of every spawned object's
        /// name; set once by Initialisation.
        /// </summary>
        public int numero;
        public TextMeshProUGUI currentActionTXT;
        public TextMeshProUGUI nextActionTXT;
        public GameObject descriptionContainer;
        public TextMeshProUGUI descriptionTXT;
        public TextMeshProUGUI targetNameTXT;
        public GameObject targetNameContainer;
        /// <summary>
        /// Overwritten with the clicked action's target type on every non-greyed, non-combo click;
        /// anyEnemy only until then.
        /// </summary>
        public TargetType targetType = TargetType.anyEnemy;
        /// <summary>
        /// Visible only between OnCardSelectionEnabled and OnCardSelectionDisabled; while visible,
        /// OnOpenCall will not reshow the action menu.
        /// </summary>
        public GameObject clickBackFromSelectBtn;

        /// <summary>
        /// -1 means no card is recorded as hovered.
        /// </summary>
        [SerializeField]
        private int lastGuid = -1;

        /// <summary>
        /// Hides the back button and both hover boxes so nothing shows before the first hover or
        /// selection.
        /// </summary>
        private void Awake()
        {
            clickBackFromSelectBtn.SetActive(false);
            descriptionContainer.SetActive(false);
            targetNameContainer.SetActive(false);
        }

        /// <summary>
        /// Must run before the other methods, which all dereference combatScene or the zones;
        /// _numero must be a valid index into GameScene.targetTextureBattleCARDSCam.
        /// </summary>
        public void Initialisation(PrgCombat AC, int _numero)
        {
            GameObject currentCombatScene = Instantiate(GameSceneData.instance.combatScenePrefab);
            GameObject currentBattleZone = Instantiate(GameSceneData.instance.battleZonePrefab);
            GameObject currentBattleZoneSea = Instantiate(GameSceneData.instance.battleZonePrefabSea);
            GameObject currentBattleZoneTranslated = Instantiate(GameSceneData.instance.battleZonePrefabTranslated);

            GameObject currentBattlePivotCam = Instantiate(GameSceneData.instance.PIVOT_CamCombatPrefab);
            // The scene goes under the combat scenes container while zones and pivot go under the
            // abstract world stage.
            currentCombatScene.transform.SetParent(GameScene.combatScenesContainer.transform);
            currentBattleZone.transform.SetParent(AbstractWorldStage.instance.transform);
            currentBattleZoneSea.transform.SetParent(AbstractWorldStage.instance.transform);
            currentBattleZoneTranslated.transform.SetParent(AbstractWorldStage.instance.transform);

            currentBattlePivotCam.transform.SetParent(AbstractWorldStage.instance.transform);
            numero = _numero;
            // With _numero 2 the objects become "combatScene2", "battleZone2", "battleZoneSea2",
            // "battleZoneTranslated2" and "battlePivotCam2".
            currentCombatScene.name = "combatScene" + _numero.ToString();
            currentBattleZone.name = "battleZone" + _numero.ToString();
            currentBattleZoneSea.name = "battleZoneSea" + _numero.ToString(); ;
            currentBattleZoneTranslated.name = "battleZoneTranslated" + _numero.ToString(); ;
            currentBattlePivotCam.name = "battlePivotCam" + _numero.ToString(); ;

            combatScene = currentCombatScene.GetComponent<CombatScene>();

            battleZone = currentBattleZone.GetComponent<BattleZone>();

            battleZoneSea = currentBattleZoneSea.GetComponent<BattleZone>();
            battleZoneTranslated = currentBattleZoneTranslated.GetComponent<BattleZone>();

            // All three zones share the same PrgCombat, so whichever variant is active refers to
            // the same program.
            battleZone.AC = AC;
            battleZoneSea.AC = AC;
            battleZoneTranslated.AC = AC;

            // Everything starts inactive; within this class only OnOpenStarted turns anything back
            // on, and only the cards camera and pivot.
            currentCombatScene.SetActive(false);
            currentBattleZone.SetActive(false);
            currentBattleZoneSea.SetActive(false);
            currentBattleZoneTranslated.SetActive(false);
            currentBattlePivotCam.SetActive(false);

            // The combat scene gets the pivot's PivotCam and the same number used for naming and
            // the texture index.
            combatScene.InitSystem(AC, currentBattlePivotCam.GetComponent<PivotCam>(), numero);

            rawImageCartes.texture = GameScene.targetTextureBattleCARDSCam[numero];

            // The guide may not be set yet, in which case UpdateTurnTime simply hides the timer.
            UpdateDisplay();
        }

        /// <summary>
        /// Signs are hidden for the duration of the opening and restored by OnOpenFinished.
        /// </summary>
        public void OnOpenStarted()
        {
            combatScene.camCards.gameObject.SetActive(true);
            combatScene.camPivotObj.camN.GetComponentInChildren<Volume>(true).enabled = OptimizationManager.GetCurrentQualityLevel() > 1; // found while hidden: the pivot is shown just below
            combatScene.camPivotObj.gameObject.SetActive(true);

            battleZone.showSign = false;
            battleZoneSea.showSign = false;
            battleZoneTranslated.showSign = false;

            UpdateDisplay();
        }
        public void OnOpenFinished()
        {
            battleZone.showSign = true;
            battleZoneSea.showSign = true;
            battleZoneTranslated.showSign = true;
        }

        /// <summary>
        /// Refreshes the timer, then reshows the action menu only when the battle is ongoing, it is
        /// a JEREMIE guide's menu phase, and neither back button is showing, so an open submenu or
        /// target selection is not overwritten.
        /// </summary>
        public void OnOpenCall()
        {
            UpdateTurnTime();


            if (combatScene.battleState == BattleState.ongoing && combatScene.currentBattleGuide.camp == Camp.JEREMIE && !battleActionsDisplay.clickBackBtn.activeSelf && combatScene.menuPhase && !clickBackFromSelectBtn.activeSelf)
            {
                battleActionsDisplay.Display(true);
            }
        }

        /// <summary>
        /// Shows the menu vitesseTransition seconds later; with 0.5 it appears half a second after
        /// the call.
        /// </summary>
        public void CallDelayedMenuDisplay(float vitesseTransition)
        {
            StartCoroutine(OnAllyCard_MovedToCenter(vitesseTransition));
        }

        /// <summary>
        /// Hides the menu at once, with no delay.
        /// </summary>
        public void OnAllyCard_RemovedToCenter()
        {
            battleActionsDisplay.Display(false);
        }

        /// <summary>
        /// Counterpart of OnOpenStarted: turns off the cards camera and pivot once the window has
        /// closed.
        /// </summary>
        public void OnCloseFinished()
        {
            combatScene.camCards.gameObject.SetActive(false);
            combatScene.camPivotObj.gameObject.SetActive(false);
        }

        /// <summary>
        /// Re-evaluates the post-processing volume after a quality change: level 2 or above enables
        /// it, levels 0 and 1 disable it.
        /// </summary>
        public void OnQualityLevelChanged()
        {
            combatScene.camPivotObj.camN.GetComponentInChildren<Volume>(true).enabled = OptimizationManager.GetCurrentQualityLevel() > 1; // found while hidden: a closed window's pivot is hidden
        }

        /// <summary>
        /// Builds the hover text as an optional coloured prefix line followed by the action's
        /// description for the current guide's nom. If the action is none or the scene or guide is
        /// missing, it logs a critical message and shows only the prefix, still opening the box.
        /// The target name box is cleared because only one of the two boxes is shown at a time.
        /// </summary>
        public void OnEnterBattleActionBtn(BattleAction _action, string _prefixNote = "")
        {
            descriptionTXT.text = "";
            // The empty default means no prefix line is added.
            if (_prefixNote != "")
            {
                descriptionTXT.text += "<color=#F37F69>" + _prefixNote + "</color>\n";
            }
            bool updateText = true;
            if (_action == BattleAction.none)
            {
                MSG.AffCriticalInfo("hovered battleAction is None");
                updateText = false;
            }

            // The guide is only checked when the scene exists, so a null scene never reaches
            // currentBattleGuide.
            if (combatScene == null)
            {
                MSG.AffCriticalInfo("combatscene is null");
                updateText = false;
            }
            else if (combatScene.currentBattleGuide == null)
            {
                MSG.AffCriticalInfo("currentBattleGuide is null");
                updateText = false;
            }


            if (updateText)
            {
                descriptionTXT.text += BattleActionREF.GetByEnum(_action).GetDescription(combatScene.currentBattleGuide.nom);
            }

            descriptionContainer.SetActive(true);
            targetNameTXT.text = "";
            targetNameContainer.SetActive(false);
        }

        /// <summary>
        /// Clears and hides only the description; the target name box is left as it is.
        /// </summary>
        public void OnExitBattleActionBtn()
        {
            descriptionTXT.text = "";
            descriptionContainer.SetActive(false);
        }

        /// <summary>
        /// Shows the unit name, and for a known behavior appends a coloured localized label; a
        /// Kamikaze unit gets " - &lt;color=#FF00DF&gt;" followed by the word for
        /// "behaviorKamikaze". The description box is hidden in exchange.
        /// </summary>
        public void OnEnterCard(string _unitName, int guid, UnitBehavior _unitBehavior)
        {
            targetNameTXT.text = _unitName;
            if (_unitBehavior != UnitBehavior.None)
            {
                string colorCode = "";
                switch (_unitBehavior)
                {
                    case UnitBehavior.Cautious:
                        colorCode = "#00FF55";
                        break;
                    case UnitBehavior.Commander:
                        colorCode = "#00DEFF";
                        break;
                    case UnitBehavior.Kamikaze:
                        colorCode = "#FF00DF";
                        break;
                }
                targetNameTXT.text += " - <color=" + colorCode + ">" + MSG.GetBattleWord("behavior" + _unitBehavior.ToString()) + "</color>";
            }

            targetNameContainer.SetActive(true);
            // Remembered so that OnExitCard ignores exits from cards other than the last one
            // entered.
            lastGuid = guid;

            descriptionTXT.text = "";
            descriptionContainer.SetActive(false);
        }

        /// <summary>
        /// When the pointer goes from card A to card B and A's exit arrives after B's enter, the
        /// guids differ and B's name stays shown; only a matching exit clears it and resets
        /// lastGuid to -1.
        /// </summary>
        public void OnExitCard(int guid)
        {
            if (guid == lastGuid)
            {
                targetNameTXT.text = "";
                targetNameContainer.SetActive(false);
                lastGuid = -1;
            }
        }

        /// <summary>
        /// If none of the three zones is active, logs a debug note and falls back to battleZone.
        /// </summary>
        public BattleZone GetBattleZone()
        {
            if (battleZone.gameObject.activeSelf) {
                return battleZone;
            }
            if (battleZoneSea.gameObject.activeSelf) {
                return battleZoneSea;
            }
            if (battleZoneTranslated.gameObject.activeSelf) {
                return battleZoneTranslated;
            }

            MSG.AffDebugInfo("using default battle zone");
            return battleZone;
        }

        /// <summary>
        /// Coroutine started by CallDelayedMenuDisplay; waits the given seconds before showing the
        /// menu.
        /// </summary>
        public IEnumerator OnAllyCard_MovedToCenter(float vitesseTransition)
        {
            yield return new WaitForSeconds(vitesseTransition);
            battleActionsDisplay.Display(true);
        }

        /// <summary>
        /// Leaves target selection, clears all texts, rebuilds the main actions, then shows the
        /// menu again.
        /// </summary>
        public void OnClickBackFromSelect()
        {
            combatScene.Disable_TargetCardSelection(true);
            ClearTxt();
            combatScene.SetupMainActions();

            battleActionsDisplay.Display(true);
        }

        public void OnCardSelectionEnabled()
        {
            clickBackFromSelectBtn.SetActive(true);
        }

        public void OnCardSelectionDisabled()
        {
            clickBackFromSelectBtn.SetActive(false);
        }

        /// <summary>
        /// Greyed buttons are ignored. The combo entry rebuilds the menu in combo mode from the
        /// current guide's combos, resources and allies and returns with the menu still shown. Any
        /// other action hides the menu and either lets the combat scene target on its own when
        /// there is no real choice, or asks the player to pick a card.
        /// </summary>
        public void OnBattleActionClick(BattleAction selectedAction, bool _greyed)
        {
            if (_greyed)
            {
                return;
            }
            combatScene.battleActionSelected = selectedAction;

            if (selectedAction == BattleAction.comboMenu)
            {
                battleActionsDisplay.Setup(true,
                                           combatScene.currentBattleGuide.GetComboList_AsBattleActions(),
                                           combatScene.currentBattleGuide.AP,
                                           combatScene.currentBattleGuide.TORPEDOS,
                                           combatScene.currentBattleGuide.SEA_SHIELD,
                                           combatScene.currentBattleGuide.nom,
                                           combatScene.targetting.GetPotentialAlliesCount_BeforeEngaging(false) >= 1,
                                           combatScene.targetting.GetPotentialAlliesCount_BeforeEngaging(true),
                                           combatScene.currentBattleGuide.TRANSLATION_ENERGYPOINTS,
                                           combatScene.currentBattleGuide.actionsUsedOnce,
                                           combatScene.currentBattleGuide.linkedGuide.GetTotalAlliesInSector(LgTypes.AnyButVehicle),
                                           combatScene.currentBattleGuide.HasDevirtMortelle());
                return;
            }

            battleActionsDisplay.Display(false);

            targetType = BattleActionREF.GetByEnum(selectedAction).targetType;

            // Single-enemy and triple-enemy actions skip manual choice with at most one potential
            // enemy; ally actions do so with at most two potential allies.
            if ((targetType == TargetType.anyEnemy || targetType == TargetType.enemiesX3) && combatScene.targetting.battleG_potentialEnemyTarget.Count <= 1)
            {
                combatScene.TargetFromIA(selectedAction);
            }
            else if ((targetType == TargetType.anyAlly || targetType == TargetType.alliesX3) && combatScene.targetting.battleG_potentialAllyTarget.Count <= 2)
            {
                combatScene.TargetFromIA(selectedAction);
            }
            else if (targetType == TargetType.none || targetType == TargetType.allAllies || targetType == TargetType.allEnemies_IA || targetType == TargetType.allButItself)
            {
                combatScene.TargetFromIA(selectedAction);
            }
            else if (targetType == TargetType.aelitaEnemy || targetType == TargetType.aelitaAllied || targetType == TargetType.skid)
            {
                combatScene.TargetFromIA(selectedAction);
            }
            else if (targetType == TargetType.allButItself && (combatScene.targetting.battleG_potentialEnemyTarget.Count == 1 || combatScene.targetting.battleG_potentialAllyTarget.Count == 2))
            {
                combatScene.TargetFromIA(selectedAction);
            }
            else
            {
                currentActionTXT.text = BattleActionREF.GetByEnum(selectedAction).GetNameTranslation(combatScene.currentBattleGuide.nom);
                nextActionTXT.text = MSG.GetBattleWord("chooseTarget");
                descriptionTXT.text = "";
                descriptionContainer.SetActive(false);
                targetNameTXT.text = "";
                targetNameContainer.SetActive(false);

                combatScene.Enable_TargetCardSelection(selectedAction);
            }
        }

        /// <summary>
        /// Resets both action labels and hides both hover boxes; used when backing out of target
        /// selection.
        /// </summary>
        public void ClearTxt()
        {
            currentActionTXT.text = "";
            nextActionTXT.text = "";
            descriptionTXT.text = "";
            descriptionContainer.SetActive(false);
            targetNameTXT.text = "";
            targetNameContainer.SetActive(false);
        }

        /// <summary>
        /// Currently refreshes only the turn timer.
        /// </summary>
        public void UpdateDisplay()
        {
            UpdateTurnTime();
        }

        /// <summary>
        /// Fills the bar with battleTimer / 100, so 75 gives 0.75; the bar is hidden for other
        /// camps or when the scene or guide is missing.
        /// </summary>
        public void UpdateTurnTime()
        {
            if (combatScene != null && combatScene.currentBattleGuide != null)
            {
                if (combatScene.currentBattleGuide.camp == Camp.JEREMIE || combatScene.currentBattleGuide.camp == Camp.HOPPER)
                {
                    turnTimeLeft.SetActive(true);
                    turnTimeLeft_Fill.fillAmount = combatScene.currentBattleGuide.battleTimer / 100f;
                }
                else
                {
                    turnTimeLeft.SetActive(false);
                }
            }
            else
            {
                turnTimeLeft.SetActive(false);
            }
        }
    }
}
