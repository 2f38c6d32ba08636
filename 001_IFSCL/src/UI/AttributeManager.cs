/*
 * Base for the attribute levels, with GetManager mapping inspiration, discretion and vitality to
 * global instances. Increase, Decrease and SetDirectValue clamp the level, raise the shared static
 * change event and refresh both on-screen meters, optionally with a change notification.
 * SetDirectValue also asks the subclass to record the value. The static GainOrLoseAttributes
 * overloads turn an item or a set of social actions into per-attribute changes. They route those
 * changes through GainOrLose, which picks Increase or Decrease by sign.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using IFSCL.Database;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.UI
{
    public abstract class AttributeManager
    {
        #region GENERAL

        //----------------------------

        static AttributeType[] typesList = new AttributeType[]{AttributeType.Inspiration, AttributeType.Discretion, AttributeType.Vitality};
        
        //DELEG ET EVENEMENTS
        public delegate void AttributeLevelChangeDelegate();
        /// <summary>
        /// Static, so every attribute manager raises the same event and subscribers are not told
        /// which attribute changed; Raz_FromRestart drops all subscribers.
        /// </summary>
        public static event AttributeLevelChangeDelegate LevelChange_Delegate;

        //----------------------------

        public int currentLevel = 8;
        public const int maxLevel = 8;

        #endregion

        /// <summary>
        /// Returns null for any attribute type other than the three handled here.
        /// </summary>
        public static AttributeManager GetManager(AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.Discretion:
                    return VarG.discretion;
                case AttributeType.Inspiration:
                    return VarG.inspiration;
                case AttributeType.Vitality:
                    return VarG.vitality;
            }
            return null;
        }

        public virtual void Increase(int a, bool showNotification = true)
        {
            int oldValue = currentLevel;

            // Clamped only at the top: with level 6 and a = 5 the level becomes 8, while the
            // notification still reports +5.
            currentLevel += a;
            if (currentLevel > maxLevel)
            {
                currentLevel = maxLevel;
            }

            //DELEG ET EVENEMENTS
            //=====================

            //DELEG
            if (LevelChange_Delegate != null)
            {
                LevelChange_Delegate();
            }
            
            //MAJ INTERFACE
            UpdateMenuVisuals(this, GetAttributeType(), showNotification, a, oldValue);
        }
        public virtual void Decrease(int a, bool showNotification = true)
        {
            int oldValue = currentLevel;

            // Clamped at zero: level 2 minus 5 gives 0, while the notification is given -5 and a
            // previous level of 2.
            currentLevel -= a;
            if (currentLevel < 0)
            {
                currentLevel = 0;
            }

            //DELEG ET EVENEMENTS
            //=====================

            //DELEG
            if (LevelChange_Delegate != null)
            {
                LevelChange_Delegate();
            }

            //MAJ INTERFACE
            UpdateMenuVisuals(this, GetAttributeType(), showNotification, -a, oldValue);
        }
        /// <summary>
        /// LoadFrom_Savegame and TimeMachine_SetBackTo go through here. It never shows a
        /// notification and passes a change of 0 to the meters.
        /// </summary>
        public virtual void SetDirectValue(int a)
        {
            int oldValue = currentLevel;

            currentLevel = a;
            if (currentLevel > maxLevel)
            {
                currentLevel = maxLevel;
            }

            //DELEG ET EVENEMENTS
            //=====================

            //DELEG
            if (LevelChange_Delegate != null)
            {
                LevelChange_Delegate();
            }

            //MAJ INTERFACE
            UpdateMenuVisuals(this, GetAttributeType(), false, 0, oldValue);

            //ENREGISTREMENT PC
            //=====================

            MarkStatusTime(a);
        }


        public abstract AttributeType GetAttributeType();

        /// <summary>
        /// Receives the value exactly as passed to SetDirectValue, not the clamped level.
        /// </summary>
        public abstract void MarkStatusTime(int a);

        /// <summary>
        /// Dims or restores the same attribute's meter in both the real-world HUD and the pause
        /// menu agenda, keeping the two in step.
        /// </summary>
        public static void UpdateMenuVisibility(AttributeType _attribute, bool visible)
        {
            RealWorldCanvas.instance.attributeMeterGroup.GetMeterByType(_attribute).SetVisibility(visible);
            MenuBasePause.pauseInstance.agendaDisplay.attributeMeterGroup.GetMeterByType(_attribute).SetVisibility(visible);
        }
        protected static void UpdateMenuVisuals(AttributeManager umm, AttributeType _attribute, bool showNotification, int notifValueChange = 0, int previousLevel = 0)
        {
            Debug.Log("UpdateMenuVisuals " + _attribute.ToString() + " | showNotif=" + showNotification);

            //MAJ METER
            RealWorldCanvas.instance.attributeMeterGroup.GetMeterByType(_attribute).UpdateFromManager(umm.currentLevel, maxLevel);
            MenuBasePause.pauseInstance.agendaDisplay.attributeMeterGroup.GetMeterByType(_attribute).UpdateFromManager(umm.currentLevel, maxLevel);

            //NOTIF
            if (showNotification)
            {
                // A story constant can lock each attribute's notification. The meters above are
                // already updated by this point, so a lock only suppresses the popup.
                if (_attribute == AttributeType.Discretion && StoryConstantREF.GetByEnum(StoryConstantType.attributeDiscretionLocked).IsOn())
                {
                    MSG.AffDebugInfo("discretionNotif change locked by storyConstant");
                    return;
                }
                if (_attribute == AttributeType.Inspiration && StoryConstantREF.GetByEnum(StoryConstantType.attributeInspirationLocked).IsOn())
                {
                    MSG.AffDebugInfo("inspirationNotif change locked by storyConstant");
                    return;
                }
                if (_attribute == AttributeType.Vitality && StoryConstantREF.GetByEnum(StoryConstantType.attributeVitalityLocked).IsOn())
                {
                    MSG.AffDebugInfo("vitalityNotif change locked by storyConstant");
                    return;
                }

                // Levels are passed as fractions of maxLevel, with a float cast to avoid integer
                // division; level 5 down from 7 gives 0.625 and 0.875.
                RealWorldCanvas.instance.DisplayAttributeChange(_attribute, notifValueChange, umm.currentLevel / (float)maxLevel, previousLevel / (float)maxLevel);
            }
        }

        public void GainOrLose(int change, bool showNotif)
        {
            Debug.Log("GainOrLose " + change + " | showNotif: " + showNotif);

            // A change of zero does nothing at all: no event and no meter refresh.
            if (change > 0)
            {
                this.Increase(change, showNotif);
            }
            else if (change < 0)
            {
                // Negative changes are flipped to a positive amount, so -3 becomes Decrease(3).
                this.Decrease(Mathf.RoundToInt(change*-1), showNotif);
            }
        }

        public static void GainOrLoseAttributes(ScriptableItem _item, bool showNotif)
        {
            Debug.Log("GainOrLoseMetersMultiple " + showNotif + " _item: " + _item.nom);

            // Values come from the database entry found by the item's name, not from the passed
            // object itself.
            ScriptableItem itemDB = ScriptableItem.GetByName(_item.nom);

            for (int i = 0; i < typesList.Length; i++)
                GetManager(typesList[i]).GainOrLose(itemDB.GetMedocValue(typesList[i]), showNotif);
        }
        public static void GainOrLoseAttributes(SocialActionType _socialActionType, bool showNotif)
        {
            GainOrLoseAttributes(new SocialActionType[] { _socialActionType }, showNotif);
        }
        public static void GainOrLoseAttributes(IEnumerable<SocialActionType> socialActionTypes, bool showNotif)
        {
            // Sums the effects of all actions first, so each attribute changes once with one
            // notification. For example, +2 and -1 inspiration give a single +1 change. An empty
            // sequence leaves every total at 0, so nothing changes.
            int[] total = new int[3];
            foreach (SocialActionType item in socialActionTypes)
            {
                SocialActionREF itemDB = SocialActionREF.GetByEnum(item);

                total[0] += itemDB.inspiration;
                total[1] += itemDB.discretion;
                total[2] += itemDB.vitality;
            }

            for (int i = 0; i < typesList.Length; i++)
                GetManager(typesList[i]).GainOrLose(total[i], showNotif);

        }

        //GESTION SAUVEGARDE / AUTRE
        public void LoadFrom_Savegame(int savedValue)
        {
            SetDirectValue(savedValue);
        }
        public void TimeMachine_SetBackTo(DateTime _dateTime)
        {
            // The date is not used: any time-machine rewind restores the level to maxLevel.
            SetDirectValue(maxLevel);
        }
        public static void Raz_FromRestart()
        {
            LevelChange_Delegate = null;
        }
    }
}
