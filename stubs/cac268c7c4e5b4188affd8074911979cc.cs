// Stand-in for the obfuscated decoder of part 002's hidden tables (read by Messages and
// Constants; the tables are not shipped). Per DEVELOPERS.md nothing is decoded and no decoder is
// written: every call throws NotSupportedException.
using System;
using System.IO;

namespace App.Segmentation
{
    internal static class cac268c7c4e5b4188affd8074911979cc
    {
        internal static byte[] cc0feade976cdeffc61feb66e45ec8222(int key, Stream stream)
        {
            throw new NotSupportedException("hidden table decoder not shipped");
        }
    }
}
