// Stand-in for the decoder of the AppSegmentation part's hidden tables (read by Messages and
// Constants; the tables are not shipped). Per DEVELOPERS.md nothing is decoded and no decoder is
// written: every call throws NotSupportedException.
using System;
using System.IO;

namespace App.Segmentation
{
    internal static class ResourceDecoder
    {
        internal static byte[] DecodeWithFallback(int key, Stream stream)
        {
            throw new NotSupportedException("hidden table decoder not shipped");
        }
    }
}
