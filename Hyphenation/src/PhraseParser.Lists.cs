using System.Collections.Generic;

namespace Hyphenation {
    public sealed partial class PhraseParser {
        /// <summary>
        /// Parses the text with the verb parser and resolves each word's lemmas.
        /// </summary>
        public List<WordEntry> Parse(string text, bool withPunctMarks) {
            return new WordFormResolver().LemmatizeSentence(text, true, withPunctMarks);
        }

        /// <summary>
        /// One entry per token, split into groups as GetVerbData splits them but without the verb
        /// parse: the group rank is 1-based, the secondary rank is the token's place in its group.
        /// </summary>
        public List<WordEntry> CreateInitialList(string text, bool withPunctMarks) {
            var words = new List<WordEntry>();
            var groups = WordTokenizer.SplitTokenGroups(TextNormalizer.NormalizeText(text, false), withPunctMarks);
            for (int m = 0; m < groups.Count; m++) {
                for (int q = 0; q < groups[m].Count; q++) {
                    words.Add(new WordEntry(groups[m][q], null, m + 1, q, 0));
                }
            }
            return words;
        }

        /// <summary>
        /// Combines the verb data of a group with its neighbours. No rule joins words across
        /// groups, so each group comes back as it is.
        /// </summary>
        List<WordEntry> CombineVerbData(List<WordEntry> cur, List<WordEntry> prev, List<WordEntry> next, List<WordEntry> prevResult) {
            return cur;
        }
    }
}
