// Stand-in for the reader of the Hyphenation part's hidden table of strings (an offset table of
// the product's own that is not shipped). Per DEVELOPERS.md no value is supplied and no decoder
// is written: every call throws NotSupportedException.
using System;

namespace Hyphenation
{
    internal static class StringConstants
    {
        public static string Get(int offset)
        {
            throw new NotSupportedException("StringConstants: hidden table not shipped");
        }
    }
}
