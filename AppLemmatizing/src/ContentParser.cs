using System.Linq;
using System.Text;
using App.Segmentation;

namespace App.Lemmatizing
{
    /// <summary>
    /// Tags a text with the part-of-speech tagger and hands MainForm4 the text, its words and
    /// their tags. The program has no named-entity tagger, so every NER entry is empty.
    /// </summary>
    internal sealed class ContentParser
    {
        private string content = "";
        private string[] words = new string[0];
        private string[] posWords = new string[0];
        private string[] nerWords = new string[0];

        public void Parse(string text)
        {
            var tokens = WordSegmenter.Segment(text, SegmentationMode.Plain, ConversionOptions.Primary);
            content = text;
            words = tokens.Select(token => token.Word).ToArray();
            posWords = tokens.Select(token => token.Attributes.Values.FirstOrDefault() ?? "").ToArray();
            nerWords = tokens.Select(token => "").ToArray();
        }

        public void GetResults(ref string content, ref string[] words, ref string[] posWords, ref string[] nerWords)
        {
            content = this.content;
            words = this.words;
            posWords = this.posWords;
            nerWords = this.nerWords;
        }

        /// <summary>
        /// Joins space-separated tokens back into text: a token of punctuation only is attached to
        /// the one before it.
        /// </summary>
        public static string DetokenizeCore(string text)
        {
            var builder = new StringBuilder();
            foreach (string token in text.Split(' '))
            {
                if (builder.Length > 0 && !token.All(char.IsPunctuation))
                {
                    builder.Append(' ');
                }
                builder.Append(token);
            }
            return builder.ToString();
        }
    }
}
