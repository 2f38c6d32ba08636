/*
 * Holds one slice of a VPackFile: its code block type, a colour index within the file's palette,
 * an extracted flag, its ffid and a cyphered flag.
 */
namespace IFSCL.Programs.VPack {
    public class DataSlice {
        public CodeBlockType codeblockType;
        public int colorInPalette;
        public bool extracted;
        public int ffid;
        public bool isCyphered;

        /// <summary>
        /// The arguments map in order to codeblockType, extracted, colorInPalette, ffid and
        /// isCyphered, which defaults to true.
        /// </summary>
        public DataSlice(CodeBlockType t, bool ex, int c, int d, bool c2 = true) {
            codeblockType = t;
            extracted = ex;
            colorInPalette = c;
            ffid = d;
            isCyphered = c2;
        }
    }
}
