/*
 * Abstract base for the discretion, inspiration and vitality meters, each an instance held in VarG
 * and reached through GetManager by enum. Subclasses override Increase, Decrease and
 * SetDirectValue. GainOrLose picks between them by the sign of the change, and
 * GainOrLoseMetersMultiple sums the three deltas over a list of social actions before applying
 * each meter once. UpdateMenuVisuals pushes the current level to both the real-world canvas and
 * the pause menu agenda, then shows a change notification unless the matching story constant locks
 * that meter.
 */
using UnityEngine;

namespace IFSCL.UI {
	public abstract class UiMeterManager {
		/// <summary>
		/// Starts full at maxLevel; notifications express levels as fractions of 8, so a level of 6
		/// is shown as 0.75.
		/// </summary>
		public int currentLevel = maxLevel;
		public const int maxLevel = 8;
		
		public static UiMeterManager GetManager(UiMeterType uiMeterType) {

			switch (uiMeterType) {
				case UiMeterType.Discretion:
					return VarG.discretion;

				case UiMeterType.Inspiration:
					return VarG.inspiration;

				case UiMeterType.Vitality:
					return VarG.vitality;
			}
			// Reached for any enum value other than the three meters.
			return null;
		}
		public virtual void Increase(int a, bool showNotification = true) {
		}

		public virtual void Decrease(int a, bool showNotification = true) {
		}

		/// <summary>
		/// Sets the value of the meter directly from the savegame.
		/// </summary>
		public virtual void SetDirectValue(int a) {
		}
		
		/// <summary>
		/// Sets visibility on both copies of the meter: the one on the real-world canvas and the
		/// one in the pause menu agenda.
		/// </summary>
		public static void UpdateMenuVisibility(UiMeterType meterType, bool visible){
			RealWorldCanvas.instance.uiMeterGroup.GetUiMeterByType(meterType).SetVisibility(visible);
			MenuBasePause.pauseInstance.agendaDisplay.uiMeterGroup.GetUiMeterByType(meterType).SetVisibility(visible);

		}

		protected static void UpdateMenuVisuals(UiMeterManager umm, UiMeterType meterType, bool showNotification,int notifValueChange = 0, int previousLevel = 0)
		{
			RealWorldCanvas.instance.uiMeterGroup.GetUiMeterByType(meterType).UpdateFromManager(umm.currentLevel,maxLevel);
			MenuBasePause.pauseInstance.agendaDisplay.uiMeterGroup.GetUiMeterByType(meterType).UpdateFromManager(umm.currentLevel,maxLevel);

			// The bars above are updated even when notification is off or the meter is locked;
			// only the change popup is suppressed.
			if(showNotification){

				switch(meterType){
					case UiMeterType.Discretion:
						if(StoryConstantREF.GetByEnum(StoryConstantType.playerDiscretionLocked).IsOn()){
							return;	
						}
						break;
					case UiMeterType.Inspiration:
						if(StoryConstantREF.GetByEnum(StoryConstantType.playerInspirationLocked).IsOn()){
							return;
						}
						break;
					case UiMeterType.Vitality:
						if(StoryConstantREF.GetByEnum(StoryConstantType.playerVitalityLocked).IsOn()){
							return;
						}
						break;
				}

				// Levels are sent as ratios, so a currentLevel of 3 and a previousLevel of 5
				// become 0.375 and 0.625.
				RealWorldCanvas.instance.DisplayMeterChange(meterType,notifValueChange,umm.currentLevel/(float)maxLevel,previousLevel/(float)maxLevel);
			}
		}

	

		/// <summary>
		/// A change of zero calls neither method. A negative change passes its magnitude, so -2
		/// calls Decrease(2).
		/// </summary>
		public void GainOrLose(int change, bool showNotif){
			if (change > 0)
				Increase(change, showNotif);
			else if (change < 0)
				Decrease(change * -1, showNotif);
		}


		public static void GainOrLoseMetersMultiple(SocialActionType[] socialActionTypes, bool showNotif){
			int inspi = 0;
			int discretion = 0;
			int vitality = 0;
			
			// Summing first lets opposite effects cancel: actions giving +2 and -3 inspiration
			// result in a single Decrease(1).
			for (int i = 0; i < socialActionTypes.Length; i++) {
				inspi += SocialActionREF.GetByEnum(socialActionTypes[i], false).inspiration;
				discretion += SocialActionREF.GetByEnum(socialActionTypes[i], false).discretion;
				vitality += SocialActionREF.GetByEnum(socialActionTypes[i], false).vitality;
			}
			
			UiMeterManager.GetManager(UiMeterType.Inspiration).GainOrLose(inspi,showNotif);
			UiMeterManager.GetManager(UiMeterType.Discretion).GainOrLose(discretion,showNotif);
			UiMeterManager.GetManager(UiMeterType.Vitality).GainOrLose(vitality,showNotif);
		}

		/// <summary>
		/// Delegates to SetDirectValue, whose behaviour comes from the subclass override.
		/// </summary>
		public void LoadFrom_Savegame(int savedValue){
			SetDirectValue(savedValue);
		}
	}
}
