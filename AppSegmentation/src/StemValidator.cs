namespace App.Segmentation
{
    internal static class StemValidator
    {
        /// <summary>
        /// A stem is valid when the lemmatizer's lexicon knows it.
        /// </summary>
        internal static bool IsValidStem(string stem)
        {
            return Hyphenation.TextNormalizer.Lexicon.Contains(stem);
        }
    }
}
