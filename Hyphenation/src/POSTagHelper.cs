namespace Hyphenation
{
    /// <summary>
    /// Tags that WordFormResolver joins into lemma candidates. The candidates are split on '_'
    /// again, so every joining tag is that separator; E is the "e" a stripped stem may take back,
    /// and VbzOut the "s" added after a substituted form.
    /// </summary>
    internal static class POSTagHelper
    {
        internal const string Of = "_";
        internal const string OfPOSTag = "_";
        internal const string VbzPOSTag = "_";
        internal const string E = "e";
        internal const string VbzOut = "s";
    }
}
