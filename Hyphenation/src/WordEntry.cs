/*
 * Holds one word together with its category (the PartOfSpeech alias for
 * Conjugation.VerbFormEntry), three integer ranks, notes, syllables, alternate forms and a
 * name-to-value attribute map. The derived properties pass the word text to TextNormalizer,
 * WordTokenizer and the abbreviation list, so their answers follow those helpers' rules. The copy
 * constructor gives the copy its own Alternates list and attribute dictionary, so later edits to
 * either entry's collections do not reach the other.
 */
using PartOfSpeech = Conjugation.VerbFormEntry;

namespace Hyphenation
{
	public sealed class WordEntry
	{
        /// <summary>
        /// Notes, Syllables, Alternates and attributes keep their field initializers here; ranks
        /// the caller omits become -1.
        /// </summary>
        public WordEntry(string word, PartOfSpeech category, int primaryRank = -1, int secondaryRank = -1, int tertiaryRank = -1)
        {
            Word = word;
            Category = category;
            PrimaryRank = primaryRank;
            SecondaryRank = secondaryRank;
            TertiaryRank = tertiaryRank;
        }

        /// <summary>
        /// Every field first gets a default and is then overwritten from other; the list and
        /// dictionary are rebuilt from other's contents, so only their string elements are shared.
        /// other, its Alternates and its Attributes must be non-null, or the copy throws.
        /// </summary>
        public WordEntry(WordEntry other)
        {
            Syllables = string.Empty;
            Notes = string.Empty;
            Alternates = new System.Collections.Generic.List<string>();
            PrimaryRank = NumericConstants.Get(204);
            SecondaryRank = NumericConstants.Get(208);
            TertiaryRank = NumericConstants.Get(212);
            attributes = new System.Collections.Generic.Dictionary<string, string>();
            Word = other.Word;
            Category = other.Category;
            PrimaryRank = other.PrimaryRank;
            SecondaryRank = other.SecondaryRank;
            TertiaryRank = other.TertiaryRank;
            Notes = other.Notes;
            Syllables = other.Syllables;
            Alternates = new System.Collections.Generic.List<string>(other.Alternates);
            attributes = new System.Collections.Generic.Dictionary<string, string>(other.Attributes);
        }

        private string word;

        public string Word
        {
            get
            {
                return word;
            }

            set
            {
                word = value;
            }
        }

        public string Notes = string.Empty;

        public string Syllables = string.Empty;

        /// <summary>
        /// A public field, so callers may replace it; the copy constructor reads it and needs it
        /// non-null.
        /// </summary>
        public System.Collections.Generic.List<string> Alternates = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Backing store for Attributes, which returns this same instance, so callers can edit it
        /// directly and bypass AddAttribute's numbering.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> attributes = new System.Collections.Generic.Dictionary<string, string>();

        public System.Collections.Generic.Dictionary<string, string> Attributes
        {
            get
            {
                return attributes;
            }
        }

        public int PrimaryRank = NumericConstants.Get(192);

        public int SecondaryRank = NumericConstants.Get(196);

        public int TertiaryRank = NumericConstants.Get(200);

        public PartOfSpeech Category;

        /// <summary>
        /// A free name stores value under name itself; otherwise each counter value from the loop
        /// range is appended to name and the first unused key wins. If every numbered key is taken,
        /// the value is dropped without error, and a null name throws from ContainsKey.
        /// </summary>
        public void AddAttribute(string name, string value)
        {
            if (attributes.ContainsKey(name))
            {
                for (int index = NumericConstants.Get(160); index < NumericConstants.Get(168); index += NumericConstants.Get(164))
                {
                    if (!attributes.ContainsKey(name + index))
                    {
                        Attributes.Add(name + index, value);
                        return;
                    }
                }
            }
            else
                attributes.Add(name, value);
        }

        /// <summary>
        /// An existing key returns Dictionary.Remove's result; a missing key returns a fixed
        /// constant instead of a lookup result.
        /// </summary>
        public bool RemoveAttribute(string name)
        {
            if (attributes.ContainsKey(name))
                return attributes.Remove(name);
            return NumericConstants.Get(172) != 0;
        }

        /// <summary>
        /// Counting is left to WordTokenizer.CountWords with a constant flag; a null or empty Word
        /// skips the tokenizer and yields a constant.
        /// </summary>
        public int WordCount
        {
            get
            {
                if (!string.IsNullOrEmpty(Word))
                {
                    return WordTokenizer.CountWords(Word, NumericConstants.Get(176) != 0);
                }

                return NumericConstants.Get(180);
            }
        }

        /// <summary>
        /// Counts UTF-16 code units of Word; a null Word yields a constant instead.
        /// </summary>
        public int Length
        {
            get
            {
                if (Word != null)
                {
                    return Word.Length;
                }

                return NumericConstants.Get(184);
            }
        }

        /// <summary>
        /// Turns the null test into 1 for null and 0 otherwise, then compares that flag with a
        /// constant, so the result depends on that constant.
        /// </summary>
        public bool HasCategory
        {
            get
            {
                return (Category == null ? 1 : 0) == NumericConstants.Get(188);
            }
        }

        /// <summary>
        /// A punctuation token, which JoinTokens attaches to the word before it.
        /// </summary>
        public bool IsPunctuation
        {
            get
            {
                return TextNormalizer.IsDelimitedToken(Word);
            }
        }

        /// <summary>
        /// An exact membership test of the word text in TextNormalizer.Abbreviations.
        /// </summary>
        public bool IsAbbreviation
        {
            get
            {
                return TextNormalizer.Abbreviations.Contains(Word);
            }
        }

        /// <summary>
        /// A "n't" form that the phrase parser resolved to a verb entry; its lemma comes from that
        /// entry.
        /// </summary>
        public bool IsContractedForm
        {
            get
            {
                // Word is dereferenced only after HasCategory holds, so a null Word with a
                // category throws here; EndsWith(string) compares with the current culture.
                return HasCategory && Word.EndsWith("n't");
            }
        }

        /// <summary>
        /// Classification is left entirely to TextNormalizer.IsWord.
        /// </summary>
        public bool IsWord
        {
            get
            {
                return TextNormalizer.IsWord(Word);
            }
        }

        /// <summary>
        /// Returns the raw Word, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Word;
        }
	}
}
