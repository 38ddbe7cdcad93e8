using System;

namespace App.Segmentation
{
    /// <summary>
    /// Which tables and rules a tagging pass uses: Primary, or the second set.
    /// </summary>
    [Flags]
    public enum ConversionOptions
    {
        Primary = 1
    }
}
