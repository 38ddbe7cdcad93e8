using System.Collections.Generic;
using System.Linq;

namespace Hyphenation
{
    public static partial class TextNormalizer
    {
        /// <summary>
        /// Splits the words into groups that end at each word the filter accepts and lemmatizes
        /// each group as one text.
        /// </summary>
        internal static List<string> LemmatizeList(List<string> i, bool j, WordFilter k)
        {
            return WordTokenizer.SplitTokenGroups(i, k).Select(l => Lemmatize(string.Join(" ", l), j)).ToList();
        }
    }
}
