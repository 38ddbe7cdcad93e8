namespace App.Segmentation
{
    internal static class TokenFilter
    {
        /// <summary>
        /// A word in the lemmatizer's abbreviation list, wherever it stands in the sentence.
        /// </summary>
        internal static bool IsAbbreviation(string word, bool isSentenceEnd)
        {
            return Hyphenation.TextNormalizer.Abbreviations.Contains(word);
        }
    }
}
