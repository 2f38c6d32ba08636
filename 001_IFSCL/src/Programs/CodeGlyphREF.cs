// One code glyph of the glyph list (CodeGlyphList): its kind, its number and its sprite.
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs
{
    [Serializable]
    public class CodeGlyphREF
    {
        public CodeGlyphType obj;
        public int id;
        public Sprite sprite;

        public static CodeGlyphREF GetByEnum(CodeGlyphType _obj, bool canBeNull = false)
        {
            return CodeGlyphList.GetREF(_obj, canBeNull);
        }

        public static CodeGlyphREF GetByID(int _id, bool canBeNull = false)
        {
            return CodeGlyphList.GetREF(_id, canBeNull);
        }

        /// <summary>Calls back: the glyph list itself is read from GameSceneData's pool, so GamePreInit loads it
        /// (CodeGlyphList.PRE_LOAD) once GameSceneData is loaded.</summary>
        public static Task Task_LOAD(UnityAction callback)
        {
            callback?.Invoke();
            return Task.CompletedTask;
        }
    }
}
