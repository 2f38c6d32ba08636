// Stand-in for the async helper package's UnityAsync.Awaiters: tasks that complete after an amount of game time, counted in
// the stand-in engine's frames.
using System.Threading.Tasks;
using UnityEngine;

namespace UnityAsync
{
    public static class Awaiters
    {
        public static Task Seconds(float seconds)
        {
            var done = new TaskCompletionSource<bool>();
            float end = Time.time + seconds;
            void Check()
            {
                if (Time.time >= end)
                {
                    done.TrySetResult(true);
                }
                else
                {
                    EngineLoop.OnNextFrame(Check);
                }
            }
            EngineLoop.OnNextFrame(Check);
            return done.Task;
        }
    }
}
