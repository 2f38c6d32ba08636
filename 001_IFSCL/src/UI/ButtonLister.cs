/*
 * Fills a fixed pool of on-screen list buttons with data items and tracks which are selected.
 * Populate pairs each button with the item at its index and hides the leftover buttons. Unless
 * empty selection is allowed, it then clicks the first button so the list starts with a selection.
 * The buttons call TrySelect and TryUnSelect back, so the lister can enforce unique selection or
 * keep at least one item selected. The Get methods read the selected buttons and look them up by
 * location or subject.
 */
using System.Linq;

using Beebyte.Obfuscator;

using TMPro;

using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.UI 
{
    public class ButtonLister : MonoBehaviour 
    {
        /// <summary>
        /// When false, Populate auto-clicks the first button and TryUnSelect refuses to drop the
        /// last selected button.
        /// </summary>
        [ReadOnly] public bool emptySelectionAvailable = false;
        [ReadOnly] public bool showNames = false;
        [ReadOnly] public bool showEmptyObjectsOnRuntime = false;
        [ReadOnly] public BtnListerType btnListerType;
        [ReadOnly] public BtnListerObjectType btnListerObjectType;

        /// <summary>
        /// Fixed pool of buttons: its length caps how many items can be shown, and items past that
        /// length are ignored. Populate reads objects[0], so the pool needs at least one entry.
        /// </summary>
        [ReadOnly] public ButtonListerObject[] objects = new ButtonListerObject[0];

        #region SETUP
        [Skip] public void Setup(BtnListerType listerType, BtnListerObjectType listerObjectType ){
            btnListerType       = listerType;
            btnListerObjectType = listerObjectType;
            foreach( var o in objects)
                o.SetupFromLister(this, true);
        }
        #endregion

        #region POPULATE
        /// <summary>
        /// Index i pairs button k with item k. For example, 5 buttons and 3 files set up buttons
        /// 0–2 and hide 3–4. An empty array hides every button, yet objects[0] is still clicked
        /// when empty selection is off.
        /// </summary>
        [Skip] public void Populate(ISequenceFile[] _files, ButtonListerObject.OnSelectedAction callbackSelect, ButtonListerObject.OnDeselectedAction callbackDeselect){
        var i = 0;
            foreach( var o in objects){ 
                if(i < _files.Length){
                    o.SetupFromLister(this, _files[i], callbackSelect, callbackDeselect);                                           //SETUP
                }else{
                    o.Hide();                                                                                                       //IS EMPTY
                }
                i ++;
            }
            if(!emptySelectionAvailable) 
                objects[0].OnClick();
        }
        
        /// <summary>
        /// Each button receives the item wrapped by its inventory instance, not the instance
        /// itself.
        /// </summary>
        [Skip] public void Populate(IFSCL.RealWorld.Inventory.InventoryItemInstance[] _files, ButtonListerObject.OnSelectedAction callbackSelect, ButtonListerObject.OnDeselectedAction callbackDeselect){
            var i = 0;
            foreach( var o in objects){ 
                if(i < _files.Length){
                    o.SetupFromLister(this, _files[i].item, callbackSelect, callbackDeselect);                                      //SETUP
                }else{
                    o.Hide();                                                                                                       //IS EMPTY
                }
                i ++;
            }
            if(!emptySelectionAvailable) 
                objects[0].OnClick();
        }

        [Skip] public void Populate(LocationProperty[] _files, ButtonListerObject.OnSelectedAction callbackSelect, ButtonListerObject.OnDeselectedAction callbackDeselect){
            var i = 0;
            foreach( var o in objects){ 
                if(i < _files.Length){
                    o.SetupFromLister(this, _files[i], callbackSelect, callbackDeselect);                                           //SETUP
                }else{
                    o.Hide();                                                                                                       //IS EMPTY
                }
                i ++;
            }
            if(!emptySelectionAvailable) 
                objects[0].OnClick();
        }

        /// <summary>
        /// Beyond the shared fill logic, the encourage, observe and tactical help buttons get their
        /// lock state from the matching story constant. Other action types keep their current lock.
        /// The first button is triggered through OnClickResult rather than OnClick.
        /// </summary>
        [Skip] public void Populate(SocialActionType[] _files, ButtonListerObject.OnSelectedAction callbackSelect, ButtonListerObject.OnDeselectedAction callbackDeselect){
            var i = 0;
            foreach( var o in objects){ 
                if(i < _files.Length){
                    o.SetupFromLister(this, _files[i], callbackSelect, callbackDeselect);                                           //SETUP
                    switch(_files[i]){
                        case SocialActionType.encourage:
                            o.SetLock(StoryConstantREF.GetByEnum(StoryConstantType.socialEncourageLocked).IsOn());
                            break;
                        case SocialActionType.observe:
                            o.SetLock(StoryConstantREF.GetByEnum(StoryConstantType.socialObserveLocked).IsOn());
                            break;
                        case SocialActionType.tacticalHelp:
                            o.SetLock(StoryConstantREF.GetByEnum(StoryConstantType.socialTacticalHelpLocked).IsOn());
                            break;
                    }
                }else{
                    o.Hide();                                                                                                       //IS EMPTY
                }i ++;
            }
            if(!emptySelectionAvailable) 
                objects[0].OnClickResult();
        }
        /// <summary>
        /// Only buttons that are selected and not empty count, so hidden slots never contribute a
        /// subject.
        /// </summary>
        [Skip] public string[] GetSelectedSubject(){
            return objects.Where( x => x.IsSelected() && !x.isEmpty ).Select( x => x.subjectName ).ToArray();
        }
        [Skip] public LocationProperty[] GetSelectedLocation(){
            return objects.Where( x => x.IsSelected() && !x.isEmpty ).Select( x => x.location).ToArray();
        }
        /// <summary>
        /// Uses the same filter as the selection getters, so hidden slots are not counted.
        /// </summary>
        [Skip] public int GetTotalSelected(){   
            return objects.Where( x => x.IsSelected() && !x.isEmpty ).ToList().Count;
        }
        #endregion

        #region GET
        /// <summary>
        /// With empty selection disallowed, a deselect succeeds only if another button stays
        /// selected. For example, 2 selected gives true and 1 selected gives false.
        /// </summary>
        [Skip] public bool TryUnSelect(ButtonListerObject btn){
            if(emptySelectionAvailable){
                Debug.Log("TryUnSelect true");
                return true;
            }
            UnityEngine.Debug.Log("TryUnSelect " + (GetTotalSelected() > 1));
            return GetTotalSelected() > 1;
        }
        #endregion

        #region BUTTON_CALLS

        #region CALLBACKS
        /// <summary>
        /// In unique mode, every other button is deselected before this one is accepted. The method
        /// returns true in every case, so a selection is never refused.
        /// </summary>
        [Skip] public bool TrySelect(ButtonListerObject btn){
            if(btnListerType == BtnListerType.unique){
                foreach( var o in objects){ 
                    if(o != btn)
                        o.DeselectOnOtherSelected();
                }
            }
            return true;
        }

        #endregion
        #endregion

        /// <summary>
        /// Compares the location's string form and returns null when nothing matches. Hidden slots
        /// are searched too.
        /// </summary>
        [Skip] public ButtonListerObject GetInList_Location(string a)
        {
            return objects.FirstOrDefault(_o => _o.location.ToString() == a);
        }
        /// <summary>
        /// Exact string match on subjectName. Returns null when no button matches, and hidden slots
        /// are included.
        /// </summary>
        [Skip] public ButtonListerObject GetInList_Subject(string a)
        {
            return objects.FirstOrDefault(_o => _o.subjectName == a);
        }
    }
}
