namespace Hyphenation
{
    using System.Collections.Generic;

    public sealed partial class WordTokenizer
    {
        internal static List<List<string>> SplitTokenGroups(string text, TextNormalizer.WordFilter filter, bool normalize)
        {
            return SplitTokenGroups(Tokenize(text, null, normalize), filter);
        }

        /// <summary>
        /// A group ends after each token the filter accepts; the last token is the one at the end
        /// of the sentence, and tokens after the last accepted one form a group of their own.
        /// </summary>
        internal static List<List<string>> SplitTokenGroups(List<string> tokens, TextNormalizer.WordFilter filter)
        {
            List<List<string>> groups = new List<List<string>>();
            List<string> group = new List<string>();
            for (int index = 0; index < tokens.Count; index++)
            {
                group.Add(tokens[index]);
                if (filter(tokens[index], index == tokens.Count - 1))
                {
                    groups.Add(group);
                    group = new List<string>();
                }
            }
            if (group.Count > 0)
            {
                groups.Add(group);
            }
            return groups;
        }
    }
}
