/*
 * Plays a light-line animation for one sea vehicle, named by the GameObject name minus
 * "lightLine_". SetLw, called directly or through the four SetAutoLw helpers, stores a warrior and
 * that vehicle's name. AnimTransfer then plays the embarking or disembarking clip for that name,
 * chosen by the SC skid-trans program's mode, and clears both.
 */
using UnityEngine;
using System;
using IFSCL;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	namespace Programs
	{
		public class SkTransLightLine : MonoBehaviour
		{
    		public LyokoGuerrier lgRef;
    		public string podRef = "";
    		public Animator animator;
    		
    		/// <summary>
    		/// An object named lightLine_X looks up the vehicle named X.
    		/// </summary>
    		public SeaVehicle GetLinkedVehicle() {return SeaVehicle.GetByName(this.name.Replace("lightLine_",""));}
   			
   			public void SetAutoLw_DBQ() {SetLw(LyokoGuerrierUtils.GetLwReadyForDebarquement(GetLinkedVehicle()), GetLinkedVehicle()); }
   			public void SetAutoLw_TSL() {SetLw(LyokoGuerrierUtils.GetLwReadyForTranslation(GetLinkedVehicle()), GetLinkedVehicle()); }
   			public void SetAutoLw_DTL() {SetLw(LyokoGuerrierUtils.GetLwReadyForDetranslation(GetLinkedVehicle()), GetLinkedVehicle()); }
   			public void SetAutoLw_EBQ() {SetLw(LyokoGuerrierUtils.GetLwReadyForEmbarquement(GetLinkedVehicle()), GetLinkedVehicle()); }
   			
   			 public void SetLw(LyokoGuerrier _LG=null, SeaVehicle _sv=null)
    		{
    			lgRef = _LG;
    			// _sv is dereferenced whenever _LG is set, so a warrior must come with its
    			// vehicle.
    			if (_LG == null) { podRef = "";} else { podRef = _sv.nom; };
    		}

			void Start() {RAZ(); }
			
			void RAZ() {SetLw();}

			public void AnimTransfer()
			{
				if (lgRef!=null)
				{
                    // On these early returns the warrior and pod stay assigned for a later call.
                    if ((ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).skidTransMode == SkidTransMode.embarquement) && !lgRef.GetGuide(true).skidPodProfile.IsOnAnyPod())	{return;}
                    if ((ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).skidTransMode == SkidTransMode.debarquement) && !ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).dbqSelection.Contains(lgRef))	{return;}

                    if (ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).skidTransMode == SkidTransMode.embarquement)   {animator.Play("EmbarquementLine_"+podRef, -1, 0f);}
                    if (ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).skidTransMode == SkidTransMode.debarquement)   {animator.Play("DebarquementLine_"+podRef, -1, 0f);}
                    
            		// In any other mode nothing plays, but both fields are still cleared.
            		podRef = "";
                    lgRef = null;
                };
            }
		}
	}
}
