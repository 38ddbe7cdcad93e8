using System.Collections.Generic;

namespace Hyphenation
{
    public sealed partial class WordFormResolver
    {
        /// <summary>
        /// The lemmas the word lists give for the key, after the key itself when it was found
        /// neither alone nor joined with the next word.
        /// </summary>
        private static IEnumerable<string> GetWordLemmas(string key, bool isKnown)
        {
            var lemmas = new List<string>();
            if (isKnown)
            {
                lemmas.Add(key);
            }
            lemmas.AddRange(WordLists.GetVariants(key));
            return lemmas;
        }
    }
}
