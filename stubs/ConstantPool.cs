// Stand-in for the reader of the Conjugation part's hidden table of numbers (an offset table of
// the product's own that is not shipped). Per DEVELOPERS.md no value is supplied and no decoder
// is written: every call throws NotSupportedException.
using System;

namespace Conjugation
{
    internal static class ConstantPool
    {
        public static int Get(int offset)
        {
            throw new NotSupportedException("ConstantPool: hidden table not shipped");
        }
    }
}
