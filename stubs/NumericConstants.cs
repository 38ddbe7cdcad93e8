// Stand-in for the reader of the Hyphenation part's hidden table of numbers (an offset table of
// the product's own that is not shipped). Per DEVELOPERS.md no value is supplied and no decoder
// is written: every call throws NotSupportedException.
using System;

namespace Hyphenation
{
    internal static class NumericConstants
    {
        public static int Get(int offset)
        {
            throw new NotSupportedException("NumericConstants: hidden table not shipped");
        }

        public static void Fill(char[] target, int offset)
        {
            throw new NotSupportedException("NumericConstants: hidden table not shipped");
        }
    }
}
