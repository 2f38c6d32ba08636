// Stand-in for DOTween's value plug-ins (DG.Tweening.Plugins): the sum a relative tween needs, for each value type tweened.
using System;
using UnityEngine;

namespace DG.Tweening.Plugins
{
    public static class PlugValues
    {
        public static T Add<T>(T a, T b)
        {
            object r = (a, b) switch
            {
                (float x, float y) => x + y,
                (int x, int y) => x + y,
                (Vector2 x, Vector2 y) => x + y,
                (Vector3 x, Vector3 y) => x + y,
                (Vector4 x, Vector4 y) => x + y,
                (Color x, Color y) => x + y,
                (Quaternion x, Quaternion y) => x * y,
                (Color2 x, Color2 y) => new Color2(x.ca + y.ca, x.cb + y.cb),
                _ => throw new NotSupportedException("relative tween of " + typeof(T).Name)
            };
            return (T)r;
        }
    }
}
