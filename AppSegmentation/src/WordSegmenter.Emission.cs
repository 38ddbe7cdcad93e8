using System.Collections.Generic;
using System.Linq;

namespace App.Segmentation
{
    public static partial class WordSegmenter
    {
        /// <summary>
        /// Probability of the word given the tag: the word's count under the tag in the nested
        /// table divided by the tag's weight. A word the table lacks is looked up by its first
        /// known candidate lemma; with none, every tag is equally likely (1). A token that already
        /// has a tag emits only that tag.
        /// </summary>
        private static double EmissionProbability(string word, string tag, ConversionOptions options, string tokenTag, List<string> candidates)
        {
            if (!string.IsNullOrEmpty(tokenTag))
            {
                return tokenTag.Equals(tag) ? 1 : 0;
            }
            var counts = LexiconData.GetNestedWeights(options);
            var key = counts.ContainsKey(word) ? word : candidates.FirstOrDefault(counts.ContainsKey);
            if (key == null)
            {
                return 1;
            }
            return counts[key].ContainsKey(tag) ? counts[key][tag] / LexiconData.GetTagWeights(options)[tag] : 0;
        }
    }
}
