using System.Collections.Generic;
using Hyphenation;

namespace Lemmatizer
{
    /// <summary>
    /// The program's entry to the lemmatizer.
    /// </summary>
    public static class Tokenizer
    {
        /// <summary>
        /// By Word, each token is lemmatized on its own; by any other unit, the text is lemmatized
        /// as sentences.
        /// </summary>
        public static List<WordEntry> Tokenize(string text, LanguageId level, ProcessingMode unit)
        {
            if (unit == ProcessingMode.Word)
            {
                return new WordFormResolver().LemmatizeWords(WordTokenizer.Tokenize(text).ToArray());
            }
            return new WordFormResolver().LemmatizeSentence(text, level != LanguageId.Simple);
        }

        /// <summary>
        /// The number of words in the text.
        /// </summary>
        public static string Describe(string text, bool normalize)
        {
            return WordTokenizer.CountWords(text, normalize) + " words";
        }
    }
}
