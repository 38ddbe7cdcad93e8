/*
 * Loads several word resources once, in the static constructor, and answers lookups against them:
 * dictionary membership and variants, known words, substitutions, prefixes, suffixes and a
 * numbered word table. After the constructor finishes, the collections are only read here, though
 * GetVariants hands out the stored variant lists themselves. Substitutions are loaded raw and then
 * extended with normalized keys, so either form of a word can match. Any exception in the
 * constructor surfaces as a TypeInitializationException on the first use of the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Hyphenation
{
    public static class WordLists
    {
        /// <summary>
        /// Order matters: dictionaryWords is derived from the loaded dictionary, and
        /// AddNormalizedSubstitutions runs last because it reads the finished substitutions table.
        /// </summary>
        static WordLists()
        {
            dictionary = TextResources.LoadDictionaryResource(StringConstants.Get(1));
            dictionaryWords = new System.Collections.Generic.HashSet<string>(dictionary.Keys);
            knownWords = new System.Collections.Generic.HashSet<string>(TextResources.ReadResourceLines(StringConstants.Get(30)));
            substitutions = new System.Collections.Hashtable();
            // Each line is split on one separator character and two pieces become key and value; a
            // line with too few pieces throws IndexOutOfRangeException, and a repeated key throws
            // from Hashtable.Add.
            foreach (string line in TextResources.ReadResourceLines(StringConstants.Get(63)))
            {
                string[] parts;
                parts = line.Split(new char[] { (char)NumericConstants.Get(92) });
                substitutions.Add(parts[NumericConstants.Get(96)], parts[NumericConstants.Get(100)]);
            }

            prefixes = new System.Collections.Generic.HashSet<string>();
            suffixes = new System.Collections.Generic.HashSet<string>();
            // One affix resource feeds both sets: after splitting and trimming special characters,
            // a line gives a prefix and a suffix from fixed positions, each only when the line has
            // enough pieces and that piece is longer than a minimum length.
            foreach (string line in TextResources.ReadResourceLines(StringConstants.Get(84)))
            {
                string[] parts;
                parts = TextNormalizer.TrimSpecialChars(line.Split(new char[] { (char)NumericConstants.Get(112) }));
                if (parts.Length > NumericConstants.Get(116))
                {
                    if (!prefixes.Contains(parts[NumericConstants.Get(120)]))
                    {
                        if (parts[NumericConstants.Get(124)].Length > NumericConstants.Get(128))
                        {
                            prefixes.Add(parts[NumericConstants.Get(132)]);
                        }
                    }
                }
                if (parts.Length > NumericConstants.Get(136))
                {
                    if (!suffixes.Contains(parts[NumericConstants.Get(140)]))
                    {
                        if (parts[NumericConstants.Get(144)].Length > NumericConstants.Get(148))
                        {
                            suffixes.Add(parts[NumericConstants.Get(152)]);
                        }
                    }
                }
            }

            // The lambda captures this counter and advances it as ToDictionary enumerates, so the
            // line at zero-based position k gets key start + k × step, following resource order;
            // ToDictionary throws on a repeated key.
            int nextNumber = NumericConstants.Get(156);
            WordsByNumber = TextResources.ReadResourceLines(StringConstants.Get(109)).Select(line => { int number = nextNumber; nextNumber += NumericConstants.Get(4692); return new { item = line, number = number }; }).ToDictionary(i => i.number, i => i.item);
            AddNormalizedSubstitutions();
        }

        /// <summary>
        /// Iterates a snapshot because adding to a Hashtable while enumerating it throws
        /// InvalidOperationException. Each raw entry's key and value are both normalized and stored
        /// under the normalized key, so normalized text finds a normalized replacement.
        /// </summary>
        private static void AddNormalizedSubstitutions()
        {
            Hashtable snapshot = new Hashtable(substitutions);
            foreach (DictionaryEntry entry in snapshot)
            {
                string normalized = TextNormalizer.NormalizeText(entry.Key.ToString(), NumericConstants.Get(0) != 0);
                // A normalized form that is already a key, as a raw key or from another raw key
                // that normalizes to the same text, keeps the entry it has.
                if (!normalized.Equals(entry.Key) && !substitutions.ContainsKey(normalized))
                {
                    substitutions.Add(normalized, TextNormalizer.NormalizeText(entry.Value.ToString(), NumericConstants.Get(4) != 0));
                }

            }
        }

        /// <summary>
        /// Exact key lookup that returns the stored value as text, or null when there is no entry;
        /// a null word throws from ContainsKey.
        /// </summary>
        internal static string GetSubstitution(string word)
        {
            if (substitutions.ContainsKey(word))
                return substitutions[word].ToString();

            return null;
        }

        /// <summary>
        /// Tries the word as given, then its normalized form, so callers may pass raw or normalized
        /// text.
        /// </summary>
        internal static bool IsKnownWord(string word)
        {
            if (knownWords.Contains(word))
                return NumericConstants.Get(12) != 0;

            return knownWords.Contains(TextNormalizer.NormalizeText(word, NumericConstants.Get(8) != 0));
        }

        /// <summary>
        /// A fixed set of characters is stripped from both ends first, and text that becomes empty
        /// returns a constant. Dictionary words and substitution keys return another constant;
        /// anything else counts only if it is a known suffix. A null word throws on Trim.
        /// </summary>
        public static bool IsIgnorableWord(string word)
        {
            word = word.Trim(new char[] { (char)NumericConstants.Get(24), (char)NumericConstants.Get(32), (char)NumericConstants.Get(40), (char)NumericConstants.Get(48), (char)NumericConstants.Get(56) });
            if (!string.IsNullOrEmpty(word))
            {
                if (dictionaryWords.Contains(word) || substitutions.ContainsKey(word))
                    return NumericConstants.Get(60) != 0;

                return suffixes.Contains(word);
            }

            return NumericConstants.Get(64) != 0;
        }

        /// <summary>
        /// Returns the dictionary's own list, not a copy, so a caller's changes show up in later
        /// calls; unknown words get a new empty list each time.
        /// </summary>
        internal static System.Collections.Generic.List<string> GetVariants(string word)
        {
            if (!dictionaryWords.Contains(word))
                return new System.Collections.Generic.List<string>();

            return dictionary[word];
        }

        /// <summary>
        /// Suffixes are checked first, then prefixes; the constant fallback is reached only when
        /// prefixes is null and the suffix test did not already return.
        /// </summary>
        public static bool MatchesAffix(string word)
        {
            if (suffixes != null && suffixes.Contains(word))
                return NumericConstants.Get(72) != 0;

            if (prefixes != null)
                return prefixes.Contains(word);

            return NumericConstants.Get(68) != 0;
        }

        public static bool IsPrefix(string word)
        {
            // A constant is returned only when the prefix set is null.
            if (prefixes != null)
                return prefixes.Contains(word);

            return NumericConstants.Get(76) != 0;
        }

        public static bool IsSuffix(string word)
        {
            // A constant is returned only when the suffix set is null.
            if (suffixes != null)
                return suffixes.Contains(word);

            return NumericConstants.Get(80) != 0;
        }

        private static readonly System.Collections.Generic.HashSet<string> knownWords;

        /// <summary>
        /// A non-generic table mapping raw and normalized words to their replacements; values are
        /// read back through ToString.
        /// </summary>
        private static readonly System.Collections.Hashtable substitutions;

        /// <summary>
        /// Holds the dictionary's keys as they were at load time, used for fast membership tests.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> dictionaryWords;

        private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> dictionary;

        private static readonly System.Collections.Generic.HashSet<string> prefixes;

        private static readonly System.Collections.Generic.HashSet<string> suffixes;

        internal static readonly System.Collections.Generic.Dictionary<int, string> WordsByNumber;
    }
}
