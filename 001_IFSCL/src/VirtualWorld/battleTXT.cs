/*
 * Drives an animated battle text banner. Aff stores the text type and a completion callback,
 * optionally waits, then shows the text and plays the appear animation. endAnimAppear and
 * endAnimDisappear continue the sequence by type. Attack names complete when appearing ends, and
 * critic text disappears without completing. Every other type completes after disappearing. Type
 * and callback live in fields, so each Aff call replaces those of the call before.
 * DisplayAttackName looks up the action's translated name and then calls Aff.
 */
using System.Collections;
using LanvoVo;
using TMPro;
using UnityEngine;
using IFSCL.Database;
using IFSCL.RealWorld;

namespace IFSCL.VirtualWorld {
    public class BattleTXT : MonoBehaviour {
        
        public delegate void AnimCompletingDelegate();

        public event AnimCompletingDelegate OnAnimCompleteEvent;
        
        public BattleTxtType btt;
        public Animator anim;
        public TextMeshProUGUI TXT;
        public TextMeshProUGUI TXT_HL;
        /// <summary>
        /// Handle of the pending delayed display, kept so that a later Aff can cancel it.
        /// </summary>
        public Coroutine delayCC = null;
        
        /// <summary>
        /// Hides the banner and clears both text fields.
        /// </summary>
        public void RAZFull() {
            gameObject.SetActive(false);
            TXT.text = "";
            TXT_HL.text = "";
        }

        /// <summary>
        /// A new call replaces the completion callback and cancels any pending delayed display. The
        /// coroutine runs on RealWorldStage, so it is stopped through RealWorldStage.
        /// </summary>
        public void Aff(BattleTxtType bt, string supplementaryTXT, AnimCompletingDelegate _onAnimCompleteEvent, float delay = 0) {
            OnAnimCompleteEvent = _onAnimCompleteEvent;
            btt = bt;
            // Deactivating first means Display always switches the object on from hidden, even
            // when it was already showing.
            gameObject.SetActive(false);
            if (delayCC != null) {
                RealWorldStage.instance.StopCoroutine(delayCC);
                delayCC = null;
            }
            // A delay of zero or less shows the text at once.
            if (delay > 0) {
               delayCC = RealWorldStage.instance.StartCoroutine(DisplayAfterDelay());
               IEnumerator DisplayAfterDelay(){
                   yield return new WaitForSeconds(delay);
                   Display();
               } 
               
            }
            else {
                Display();
            }

            void Display(){
                gameObject.SetActive(true);
                // Display reads the btt field, not the bt argument. Attack names and critic text
                // show supplementaryTXT as given. Other types show a localized word looked up by
                // the type's name, e.g. "- " + MSG.GetWord("combat") + " -".
                switch (btt) {
                    case BattleTxtType.attackName:
                    case BattleTxtType.critic: TXT.text = supplementaryTXT; break;
                    default: TXT.text = "- " + MSG.GetWord(btt.ToString()) + " -";break;
                }

                TXT_HL.text = TXT.text;

                // While isDoingFENLEREN is set the animation is skipped and completion fires at once,
                // so waiting logic still moves on.
                if (RAZ.isDoingFENLEREN) {
                    OnAnimCompleteEvent?.Invoke();
                    return;
                }

                anim.Play("battleTxtAppear");
            }
        }

        public void endAnimAppear() {
            DebugLogList.LogBattleSystem("endAnimAppearText " + btt + " " + TXT.text +
                                        " /// " + BattleTxtType.attackName);
            // combat disappears at speed 1.2 and other non-attack types at 0.7. endAnimDisappear
            // resets the speed to 1 only on its default branch, so after critic text it stays at
            // 0.7.
            switch (btt) {
                case BattleTxtType.attackName:
                    // Attack names complete here, and no disappear animation is started for them.
                    OnAnimCompleteEvent?.Invoke();
                    break;
                case BattleTxtType.combat:
                    anim.speed = 1.2f;
                    anim.Play("battleTxtDisappear");
                    break;
                default:
                    anim.speed = 0.7f;
                    anim.Play("battleTxtDisappear");
                    break;
            }
        }

        public void endAnimDisappear() {
            switch (btt) {
                // attackName and critic do not fire the completion callback here.
                case BattleTxtType.attackName: break;
                case BattleTxtType.critic: break;
                default: 
                    anim.speed = 1;
                    OnAnimCompleteEvent?.Invoke();
                    break;
            }
        }

        public void DisplayAttackName(BattleAction _typeCbSelection, string _battlerNamer, UnitBehavior _unitBehavior, AnimCompletingDelegate _onAnimCompleteEvent, bool _isTranslated) {
            //affiche le nom de l'action que va faire le monstre
            if (_typeCbSelection == BattleAction.basicAttack) {
                Aff(BattleTxtType.attackName, BattleActionREF.GetByEnum(RefLyokoLife.Get(_battlerNamer).GetFirstDefaultAttack(_unitBehavior, _isTranslated)).GetNameTranslation(_battlerNamer), _onAnimCompleteEvent);
            }
            else {
                Aff(BattleTxtType.attackName, BattleActionREF.GetByEnum(_typeCbSelection).GetNameTranslation(_battlerNamer),_onAnimCompleteEvent);
            }
        }
    }
}
