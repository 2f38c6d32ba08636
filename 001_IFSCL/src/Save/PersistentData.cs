/*
 * Plain data record with a counter, a flag, and a six-glyph master code with a default sequence.
 */
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.Save
{
    public class PersistentData
    {
        public int shortMovieOdd = 0;
        public bool is1978ContractSigned = false;
        public CodeGlyphType[] masterCode = new CodeGlyphType[] { CodeGlyphType.ceres, CodeGlyphType.ilas, CodeGlyphType.orime, CodeGlyphType.ilas, CodeGlyphType.erebos, CodeGlyphType.namero };
    }
}
