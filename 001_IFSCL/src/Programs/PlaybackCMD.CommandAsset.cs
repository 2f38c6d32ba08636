/*
 * Finds the PlayableDirectors in the scene that are currently playing and picks the one whose
 * GameObject name equals the second argument. It then casts targetValue to PlaybackActions and
 * applies that action to the director or its root playable, returning an integer status code.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using Object = UnityEngine.Object;

namespace IFSCL.Programs
{
    /// <summary>
    /// Mainly used to debug timeline in game directly
    /// </summary>
    [CreateAssetMenu(fileName = "playbackCMD", menuName = "IFSCL/Programs/playback")]
    public partial class PlaybackCMD : Program
    {
        public override int Run(string[] args = null)
        {
            if (args.Length <= 1 && args.Length > 2) return 90;

            // Only directors whose state is Playing are kept, so paused or stopped ones are never
            // matched.
            var directors = Object.FindObjectsOfType<UnityEngine.Playables.PlayableDirector>();
            var dir = directors
                .Where(x => x.state == UnityEngine.Playables.PlayState.Playing).ToList();

            if (!dir.Any())
                return 404;

            // With one argument the name is null, so the call ends with 339.
            var name = args.Length > 1 ? args[1] : null;
            if (string.IsNullOrWhiteSpace(name))
                return 339; // Playable not specified

            foreach (var t in dir)
            {
                var obj = t.gameObject;
                // The name comparison is exact and case-sensitive.
                if (!string.Equals(obj.name, name)) continue;
                switch ((PlaybackActions) targetValue)
                {
                    case PlaybackActions.play:
                        t.Play();
                        break;
                    case PlaybackActions.stop:
                        t.Stop();
                        break;
                    case PlaybackActions.pause:
                        t.Pause();
                        break;
                    case PlaybackActions.slowforward:
                        // Speed cases change the rate of the graph's root playable; negative
                        // values run time backwards, and 0.25 gives quarter speed.
                        t.playableGraph.GetRootPlayable(0).SetSpeed(0.25d);
                        break;
                    case PlaybackActions.slowbackward:
                        t.playableGraph.GetRootPlayable(0).SetSpeed(-0.25d);
                        break;
                    case PlaybackActions.forwards:
                        t.playableGraph.GetRootPlayable(0).SetSpeed(1d);
                        break;
                    case PlaybackActions.backwards:
                        t.playableGraph.GetRootPlayable(0).SetSpeed(-1d);
                        break;
                    case PlaybackActions.fastforward:
                        t.playableGraph.GetRootPlayable(0).SetSpeed(1.5d);
                        break;
                    case PlaybackActions.fastbackward:
                        t.playableGraph.GetRootPlayable(0).SetSpeed(-1.5d);
                        break;
                    case PlaybackActions.next:
                        // The root playable is paused, then its time moves ahead by one second,
                        // for example from 3.0 to 4.0.
                        var j = t.playableGraph.GetRootPlayable(0);
                        j.Pause();
                        j.SetTime(j.GetTime() + 1);
                        break;
                    case PlaybackActions.resume:
                        t.playableGraph.GetRootPlayable(0).Play();
                        break;
                    case PlaybackActions.real:
                        t.playableGraph.GetRootPlayable(0).SetSpeed(1);
                        break;
                    // Any action value not listed here ends the call with 510.
                    default:
                        return 510;
                }

                // Only the first director with a matching name is changed; any later ones with the
                // same name are left alone.
                return 123;
            }

            // Playing directors exist, but none has the requested name.
            return 404;
        }
    }
}
