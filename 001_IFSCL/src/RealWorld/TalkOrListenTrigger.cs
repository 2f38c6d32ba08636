/*
 * Plays the cutscene set on this interactive trigger through CutsceneManager when Call runs, and
 * tells trigger objects apart by their name. If a cutscene is already playing, it reports the
 * clash and ends the current one instead of starting its own.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

#pragma warning disable 618
namespace IFSCL.RealWorld
{
    public class TalkOrListenTrigger : InteractiveGeneric
    {
        public Cutscenes.CutsceneContainer valueCutscene;
        protected override void Call()
        {
            // Does not queue the new cutscene: after SkipOrEndCurrent returns, another call is
            // needed to play it.
            if (IFSCL.Cutscenes.CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null)
                {
                    MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + Cutscenes.CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play '" + valueCutscene.name + "' (eventCaller=" + name + ")");
                }
                else
                {
                    MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + Cutscenes.CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play 'EMPTY CUTSCENE' (eventCaller=" + name + ")");
                }
                Cutscenes.CutsceneManager.SkipOrEndCurrent(false, false, true);
                return;
            }

            if (valueCutscene != null)
            {
                // Tests the exact type, so only a LightCutsceneContainer itself plays as one; any
                // other container plays the TimelineAsset of its linked director.
                if (valueCutscene.GetType() == typeof(Cutscenes.LightCutsceneContainer))
                {
                    Cutscenes.CutsceneManager.SetAndPlayCutscene((Cutscenes.LightCutsceneContainer) valueCutscene);
                }
                else
                {
                    Cutscenes.CutsceneManager.SetAndPlayCutscene((TimelineAsset) valueCutscene.linkedDirector.playableAsset, DirectorWrapMode.None, true,
                    valueCutscene, true, null);
                }
            }
            else
            {
                MSG.AffCriticalInfo("CutsceneManager cannot SetAndPlay EMPTY CUTSCENE");
            }
        }
        public static bool IsOne(string objectName)
        {
            // Matches case-insensitively anywhere in the name, so "CTalk_Door" and "cListen_Radio"
            // both count.
            return objectName.ToLower().Contains("ctalk_") || objectName.ToLower().Contains("clisten_");
        }
    }
}
