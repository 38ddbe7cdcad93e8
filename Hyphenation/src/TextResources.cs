/*
 * Provides shared static text utilities for word lists and resource data. GroupByTag splits a word
 * list into runs, and JoinTokens renders words back to text with optional tag suffixes and lemma
 * choices. AttachEdgeSeparators copies boundary marks from one string to another, using the set
 * built by the static constructor. The loader methods read embedded resources or disk files and
 * split them into lines. ParseDictionary turns "key;value;value" lines into a merged key-to-values
 * map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Hyphenation {
    public sealed class TextResources {
        /// <summary>
        /// Set by EnsureInitialized before any loading starts, so a later call returns at once even
        /// if the first call threw partway.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Filled once in the static constructor and only read afterwards; AttachEdgeSeparators
        /// depends on it.
        /// </summary>
        private static HashSet<char> edgeSeparators;
        private static int progress;

        public static int Progress
        {
            get { return progress;}

            // Only code in this assembly can set the value, while any caller can read it.
            internal set
            {
                progress = value;
            }
        }

        /// <summary>
        /// Splits the list into runs of consecutive words that have the same primary rank.
        /// </summary>
        public static List<List<WordEntry>> GroupByTag(List<WordEntry> words)
        {
            // Only neighbouring words are compared, so ranks 1,1,2,1 give three groups
            // [[a,b],[c],[d]], not two.
            List<List<WordEntry>> groups = new List<List<WordEntry>>();
            List<WordEntry> current = new List<WordEntry>();
            foreach (WordEntry word in words)
            {
                if (current.Count != 0 && word.PrimaryRank != current[current.Count - 1].PrimaryRank)
                {
                    // A copy is stored because current is cleared and reused for the next run.
                    groups.Add(new List<WordEntry>(current));
                    current.Clear();
                }
                current.Add(word);
            }

            // Flushes the last run, which the loop never closes; an empty input gives an empty
            // list.
            if (current.Count > 0)
            {
                groups.Add(new List<WordEntry>(current));
            }

            return groups;
        }

        public static string JoinTokens(List<WordEntry> words, bool attachPunctuation = true, Lemmatizer.LevelOfLemmatizer level = Lemmatizer.LevelOfLemmatizer.None, params string[] tagNames)
        {
            if (words == null || words.Count == 0)
            {
                return string.Empty;
            }

            // Reserves about 100 characters per word to limit buffer growth; this is only a size
            // hint.
            StringBuilder builder = new StringBuilder(words.Count*100);
            foreach (WordEntry word in words)
            {
                string suffix = string.Empty;
                if (tagNames != null && tagNames.Length > 0)
                {
                    if (tagNames.Contains("Verb"))
                    {
                        if (word.HasCategory)
                        {
                            // Added only when the caller lists "Verb" in tagNames and the word has
                            // a category.
                            suffix += " (verb)";
                        }
                    }

                    foreach (var tag in word.Attributes)
                    {
                        if (tagNames.Contains(tag.Key))
                        {
                            // Every attribute whose key is requested adds its own suffix, so a
                            // value of "NN" becomes " (NN pos)" and any other value V becomes "
                            // (V)".
                            suffix += (tag.Value.Equals("NN")
                                         ? " (" + tag.Value + " pos)"
                                         : " (" + tag.Value + ")");
                        }
                    }
                }

                string text = word.Word;
                if (!string.IsNullOrEmpty(suffix))
                {
                    // The suffix goes in front of the first bracket, so "book(s)" with " (NN pos)"
                    // becomes "book (NN pos)(s)". A bracket at index 0, or no bracket, makes it
                    // append to the end.
                    int bracketIndex = text.IndexOfAny(new[] { '(', ')' });
                    text = bracketIndex > 0
                               ? text.Substring(0, bracketIndex) + suffix + text.Remove(0, bracketIndex)
                               : text + suffix;
                }

                if (word.IsPunctuation)
                {
                    if (attachPunctuation)
                    {
                        // Removes the space left after the previous word, which glues the
                        // punctuation to it. When attachPunctuation is false, punctuation is
                        // dropped from the output entirely.
                        if (builder.Length > 0)
                        {
                            if (builder[builder.Length - 1] == ' ')
                            {
                                builder.Remove(builder.Length - 1, 1);
                            }
                        }

                        // No separator is added after text that already ends in a zero-width
                        // non-joiner or a space, so such joins are kept as they are.
                        builder.Append(text + (word.Word.EndsWith("\u200C") || word.Word.EndsWith(" ") ? "" : " "));
                    }
                }
                else if (word.Alternates.Count == 0 || level == Lemmatizer.LevelOfLemmatizer.NoLemma)
                {
                    builder.Append(text + (text.EndsWith("\u200C") || text.EndsWith(" ") ? "" : " "));
                }
                else if (word.Alternates.Count == 1 || (word.Alternates.Count > 1 && level == Lemmatizer.LevelOfLemmatizer.FirstLemma))
                {
                    // A single alternate is used whatever the level is (except NoLemma, handled
                    // above). These branches print the alternate plus suffix, not the
                    // bracket-adjusted word text.
                    builder.Append(word.Alternates[0] + suffix + " ");
                }
                else if (word.Alternates.Count > 1 && level == Lemmatizer.LevelOfLemmatizer.LastLemma)
                {
                    builder.Append(word.Alternates[word.Alternates.Count - 1] + suffix + " ");
                }
                else if (word.Alternates.Count > 1 && level == Lemmatizer.LevelOfLemmatizer.None)
                {
                    // With level None and several alternates, all are listed, e.g. ["x","y"]
                    // renders as "[x، y]" followed by the suffix.
                    builder.Append("[");
                    foreach (string alternate in word.Alternates)
                    {
                        builder.Append(alternate + "، ");
                    }

                    // Drops the final Arabic comma and space added by the loop before closing the
                    // bracket.
                    builder.Remove(builder.Length - 2, 2).Append("]" + suffix + " ");
                }
            }

            return builder.ToString();
        }


        public static string AttachEdgeSeparators(string source, string target)
        {
            int edgeIndex = -1;
            // Scans forward while characters are separators, leaving edgeIndex at the last one in
            // the leading run, or -1 if there is none.
            for (int index = 0; index < source.Length; index++)
            {
                if (!edgeSeparators.Contains(source[index]))
                {
                    break;
                }

                edgeIndex = index;
            }

            if (edgeIndex >= 0)
            {
                target = source.Substring(0, edgeIndex + 1) + target;
            }

            edgeIndex = -1;
            for (int index = source.Length - 1; index >= 0; index--)
            {
                if (!edgeSeparators.Contains(source[index]))
                {
                    break;
                }

                edgeIndex = index;
            }

            if (edgeIndex >= 0)
            {
                target = target + source.Substring(edgeIndex);
            }

            return target;
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static TextResources()
        {
            // The set holds zero-width non-joiner, right-to-left mark, left-to-right mark and
            // apostrophe.
            HashSet<char> separators = new HashSet<char>();
            separators.Add('\u200C');
            separators.Add('\u200F');
            separators.Add('\u200E');
            separators.Add('\'');
            edgeSeparators = separators;
        }

        public static void EnsureInitialized()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;

            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"Lemmatizer.Resource.Extra.Lemma.txt");
            if (stream != null)
            using (StreamReader reader = new StreamReader(stream))
            {
                // Line breaks become zero-width non-joiners, so the split below cuts at real line
                // ends and also at any zero-width non-joiner or joiner already inside a line;
                // empty pieces are dropped.
                string content = reader.ReadToEnd().Replace("\r", "").Replace("\n", "\u200C");

                new LineReader(content.Split(new[] { '\u200C', '\u200D' }, StringSplitOptions.RemoveEmptyEntries));
            }

            string normalized = TextNormalizer.NormalizeText(@"Lemmatizer.Resource.NonVerb.Initial.List.txt", true);
            bool isName;
            string name = NameNormalizer.NormalizeName(@"Lemmatizer.Resource.NonVerb.Initial.List.txt", null, out isName, true);
            bool matches = WordLists.MatchesAffix("");
        }

        /// <summary>
        /// Gets all lines of a text data file in the Resource folder.
        /// </summary>
        /// <param name="fileName">Dat file's name.</param>
        public static IEnumerable<string> ReadResourceLines(string fileName)
        {
            // The name is resolved under the fixed "Lemmatizer.Resource." prefix, so callers pass
            // only the part after it.
            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Lemmatizer.Resource." + fileName);
            if (stream != null)
            using (StreamReader reader = new StreamReader(stream))
            {
                // The whole content is normalized in one call before splitting. Newlines are
                // turned into zero-width non-joiners first, so that character also acts as a line
                // break.
                string content = TextNormalizer.NormalizeText(reader.ReadToEnd().Replace("\r", "").Replace("\n", "\u200C"), true);
                return content.Split("\u200C".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            }

            // A missing resource gives an empty sequence, not null, unlike ReadFilePairs and the
            // dictionary loaders.
            return new List<string>();
        }

        /// <summary>
        /// Gets all lines of all text data files in a subfolder of the Resource folder.
        /// </summary>
        /// <param name="folderName">Name of the subfolder.</param>
        public static IEnumerable<string> ReadResourceLinesByPrefix(string folderName)
        {
            List<string> lines = new List<string>();
            foreach (string resourceName in System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                // Only ".dat" resources directly named under the given folder prefix are read, in
                // the order the assembly lists them.
                if (resourceName.StartsWith("Lemmatizer.Resource." + folderName + ".") && resourceName.EndsWith(".dat"))
                {
                    // Removes the 20-character "Lemmatizer.Resource." prefix because
                    // ReadResourceLines adds it back.
                    lines.AddRange(ReadResourceLines(resourceName.Remove(0, 20)));
                }
            }

            return lines;
        }

        /// <summary>
        /// Gets all normalized, non-empty lines of a text data file.
        /// </summary>
        /// <param name="path">File name.</param>
        public static IEnumerable<string> ReadFilePairs(string path)
        {
            // A missing file gives null rather than an empty sequence, so callers must check for
            // it.
            if (!System.IO.File.Exists(path))
            {
                return null;
            }

            // The file is read as soon as this line runs, but each line is normalized only when
            // the result is enumerated; lines that normalize to empty are skipped.
            return (from line in System.IO.File.ReadAllLines(path) select new {Line = line, Normalized = TextNormalizer.NormalizeText(line, true)} into item where !string.IsNullOrEmpty(item.Normalized) select item.Normalized);
        }


        /// <summary>
        /// Gets all words of a text data file in a hierarcy order. First item is Key and reserst are its values.
        /// </summary>
        /// <param name="path">File name.</param>
        public static Dictionary<string, List<string>> LoadDictionaryFile(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                return null;
            }

            // Lines are passed on raw, without the text normalization that LoadDictionaryResource
            // applies.
            return ParseDictionary(System.IO.File.ReadAllLines(path));
        }

        /// <summary>
        /// Gets all words of a text data file in the Resource folder in a hierarcy order.
        /// </summary>
        /// <param name="fileName">Dat file's name.</param>
        public static Dictionary<string, List<string>> LoadDictionaryResource(string fileName)
        {
            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Lemmatizer.Resource." + fileName);
            if (stream != null)
            using (StreamReader reader = new StreamReader(stream))
            {
                // Same line splitting as ReadResourceLines, followed by parsing into a dictionary;
                // a missing resource gives null.
                string content = TextNormalizer.NormalizeText(reader.ReadToEnd().Replace("\r", "").Replace("\n", "\u200C"), true);
                return ParseDictionary(content.Split("\u200C".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
            }

            return null;
        }

        /// <summary>
        /// Gets all words of a text data file in a hierarcy order.
        /// </summary>
        /// <param name="lines">File content</param>
        /// <remarks>
        /// In hierarchy order, first item is Key and reserst are its values.
        /// Items don't need be sequential. Extra spaces and semicolumn cause no problem.
        /// Some special characters can be used instead of replicating a word.
        /// Some special characters can be replaced by default chars and others are ignored. See code.
        /// </remarks>
        public static Dictionary<string, List<string>> ParseDictionary(IEnumerable<string> lines)
        {
            Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>();
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                // The whole line is trimmed before splitting, so the key is parts[0] as it stands
                // while each value is trimmed again on its own.
                string[] parts = TextNormalizer.TrimSpecialChars(line).Split(';');
                string key = parts[0];
                List<string> values = new List<string>();

                for (int index = 0; index < parts.Length; index++)
                {
                    if (string.IsNullOrEmpty(parts[index]))
                    {
                        continue;
                    }


                    // Empty parts and parts equal to the key are skipped, so "a;b;a;c" gives key
                    // "a" with values ["b","c"].
                    if (!parts[index].Equals(key))
                    {
                        values.Add(TextNormalizer.TrimSpecialChars(parts[index]));
                    }
                }


                if (key.Contains("*"))
                {
                    foreach (string token in TextNormalizer.PunctuationTokens)
                    {
                        string replacement = token;
                        if (replacement == "")
                        {
                            // The empty replacement is used only when the character just before
                            // the first '*' is in FilledCharacters; otherwise that expansion is
                            // skipped.
                            if (!TextNormalizer.FilledCharacters.Contains(key[key.IndexOf('*') - 1]))
                            {
                                continue;
                            }
                        }


                        // Each token makes its own key, and the same token replaces every '*' in
                        // that key and in its values.
                        string expandedKey = key.Replace("*", replacement);
                        if (dictionary.ContainsKey(expandedKey))
                        {
                            // Union merges the new values into an existing key's list without
                            // adding duplicates, so keys repeated across lines build up one list.
                            dictionary[expandedKey] = dictionary[expandedKey].Union(values.Select(value => value.Replace("*", replacement))).ToList();
                        }
                        else
                        {
                            dictionary.Add(expandedKey, values.Select(value => value.Replace("*", replacement)).ToList());
                        }
                    }
                }
                else if (dictionary.ContainsKey(key))
                {
                    dictionary[key] = dictionary[key].Union(values).ToList();
                }
                else
                {
                    dictionary.Add(key, values);
                }
            }

            return dictionary;
        }
    }
}
