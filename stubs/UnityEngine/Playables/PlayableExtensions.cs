// Stand-in for Unity's UnityEngine.Playables.PlayableExtensions: the queries and settings of any playable node.
namespace UnityEngine.Playables
{
    public static class PlayableExtensions
    {
        public static PlayableGraph GetGraph<U>(this U playable) where U : struct, IPlayable
        {
            return new PlayableGraph(playable.GetHandle().node?.graph);
        }

        public static int GetInputCount<U>(this U playable) where U : struct, IPlayable
        {
            return playable.GetHandle().node?.inputs.Count ?? 0;
        }

        public static Playable GetInput<U>(this U playable, int inputIndex) where U : struct, IPlayable
        {
            var node = playable.GetHandle().node;
            return node != null && inputIndex >= 0 && inputIndex < node.inputs.Count ? new Playable(new PlayableHandle(node.inputs[inputIndex])) : Playable.Null;
        }

        public static float GetInputWeight<U>(this U playable, int inputIndex) where U : struct, IPlayable
        {
            var node = playable.GetHandle().node;
            return node != null && inputIndex >= 0 && inputIndex < node.weights.Count ? node.weights[inputIndex] : 0f;
        }

        public static double GetSpeed<U>(this U playable) where U : struct, IPlayable => playable.GetHandle().node?.speed ?? 0d;

        public static void SetSpeed<U>(this U playable, double value) where U : struct, IPlayable
        {
            var node = playable.GetHandle().node;
            if (node != null)
            {
                node.speed = value;
            }
        }

        public static double GetTime<U>(this U playable) where U : struct, IPlayable => playable.GetHandle().node?.time ?? 0d;

        public static void SetTime<U>(this U playable, double value) where U : struct, IPlayable
        {
            var node = playable.GetHandle().node;
            if (node != null)
            {
                node.time = value;
            }
        }

        public static void SetDuration<U>(this U playable, double value) where U : struct, IPlayable
        {
            var node = playable.GetHandle().node;
            if (node != null)
            {
                node.duration = value;
            }
        }

        public static void Play<U>(this U playable) where U : struct, IPlayable
        {
            var node = playable.GetHandle().node;
            if (node != null)
            {
                node.state = PlayState.Playing;
            }
        }

        public static void Pause<U>(this U playable) where U : struct, IPlayable
        {
            var node = playable.GetHandle().node;
            if (node != null)
            {
                node.state = PlayState.Paused;
            }
        }

        public static PlayState GetPlayState<U>(this U playable) where U : struct, IPlayable => playable.GetHandle().node?.state ?? PlayState.Paused;
    }
}
