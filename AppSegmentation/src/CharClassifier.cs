using System.Collections.Generic;
using System.Linq;

namespace App.Segmentation
{
    /// <summary>
    /// Character classes of a word for the tagger's lookup rules.
    /// </summary>
    internal static class CharClassifier
    {
        /// <summary>
        /// Particle words; no list is shipped, so it is empty.
        /// </summary>
        internal static readonly HashSet<string> Particles = new HashSet<string>();

        internal static bool IsNumeric(string word)
        {
            return word.Length > 0 && word.All(char.IsDigit);
        }

        /// <summary>
        /// A word with a Latin letter, which the tagger files under its English class word.
        /// </summary>
        internal static bool IsForeignScript(string word)
        {
            return word.Any(c => c < 128 && char.IsLetter(c));
        }

        internal static string ExtractLetters(string word)
        {
            return new string(word.Where(char.IsLetter).ToArray());
        }

        /// <summary>
        /// The lemmatizer's punctuation test, the same one its tokens use.
        /// </summary>
        internal static bool IsPunctuation(string word)
        {
            return Hyphenation.TextNormalizer.IsDelimitedToken(word);
        }

        internal static string Normalize(string text)
        {
            return Hyphenation.TextNormalizer.NormalizeText(text);
        }
    }
}
