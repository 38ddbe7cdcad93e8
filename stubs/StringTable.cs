// Stand-in for the reader of the Conjugation part's hidden table of strings (an offset table of
// the product's own that is not shipped). Per DEVELOPERS.md no value is supplied and no decoder
// is written: every call throws NotSupportedException.
using System;

namespace Conjugation
{
    internal static class StringTable
    {
        public static string Get(int offset)
        {
            throw new NotSupportedException("StringTable: hidden table not shipped");
        }
    }
}
