/*
 * Each method runs the base command step, picks a random warrior through
 * LyokoGuerrierUtils.GetRandomLW_ToJeremify, applies one of the two Jeremifier variants to it, and
 * writes a fixed text to the Unity log. The methods share no state and need no call order. They
 * differ only in the variant, A or B, and in the text they log. Because base.OnCmd_Exe runs first,
 * whatever the base class does on a command happens before the warrior is picked.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgJeremification
    {
        /// <summary>
        /// Like the others, this calls base.OnCmd_Exe directly and not this class's override, so it
        /// skips the plain Jeremifier call and log line in OnCmd_Exe.
        /// </summary>
        public virtual void CloneExe_NewLine() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log("\n"); }
        /// <summary>
        /// This one uses variant A, where CloneExe_NewLine uses variant B. The warrior returned by
        /// GetRandomLW_ToJeremify is used at once with no null check, so a null result would stop
        /// the method at the variant call, before anything is logged.
        /// </summary>
        public virtual void CloneExe_LeaveElevatorStart() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log(" leaveElevatorStart"); }
        public virtual void CloneExe_NotFoundInSpritesheet() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log(" not found in Spritesheet "); }
        /// <summary>
        /// Only a closing parenthesis is logged, so the log entry carries no context of its own.
        /// The method differs from its siblings only in that text and in its use of variant B.
        /// </summary>
        public virtual void CloneExe_CloseParen() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log(")"); }
        public virtual void CloneExe_GameSceneWaiting() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log("GAME SCENE WAITING FOR LOAD - wait for loadingScene to be active"); }
        public virtual void CloneExe_ReadmeScene() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log("ReadmeScene"); }
        public virtual void CloneExe_Filter() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log("filter"); }
        /// <summary>
        /// The logged text ends in a space and has no value appended after it, so the log line
        /// shows only the fixed words.
        /// </summary>
        public virtual void CloneExe_DisplayConfirm() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log("DISPLAY CONFIRM SET TO "); }
        public virtual void CloneExe_P() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log("P"); }
        /// <summary>
        /// Each method fixes its own variant, and the choice never depends on the warrior or on the
        /// logged text, so changing one method's variant affects no other.
        /// </summary>
        public virtual void CloneExe_TargetSkid() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log(">>>>>>>TargetSkid"); }
        public virtual void CloneExe_StoryModeCarthage() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log("storyModeCarthage"); }
        public virtual void CloneExe_WaitForCircuits() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log("Wait for circuits Update"); }
        public virtual void CloneExe_Skidbladnir() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log("skidbladnir"); }
        public virtual void CloneExe_Virtual() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log("virtual"); }
        public virtual void CloneExe_CombatCancelled() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log("combat annulé, pas de cible disponible du côté des attaqués"); }
        public virtual void CloneExe_StaysInLyoko() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log("stays in Lyoko, because Xana controls him definitely </color>"); }
        public virtual void CloneExe_SkidAligning () { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantB(); Debug.Log("skidAligning"); }
        /// <summary>
        /// As at 47, the fixed text is logged with nothing appended after it.
        /// </summary>
        public virtual void CloneExe_PlPrefix() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().JeremifierVariantA(); Debug.Log(" (PL = "); }
    }
}
