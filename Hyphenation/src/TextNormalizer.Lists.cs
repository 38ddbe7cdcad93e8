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
        internal static List<string> LemmatizeList(List<string> words, bool withPunctMarks, WordFilter filter)
        {
            return WordTokenizer.SplitTokenGroups(words, filter).Select(group => Lemmatize(string.Join(" ", group), withPunctMarks)).ToList();
        }
    }
}
