/*
 * Splits normalized text into words, frequency counts and segments using two regular-expression
 * patterns built once in the static constructor from TextNormalizer's character sets. The word
 * methods (CountWords, Tokenize, CountFrequencies) match WordPattern, and SegmentWords matches
 * SegmentPattern. When separators are supplied, ReadCharRun collects the allowed characters that
 * lie between one match and the next. Every public entry point optionally runs
 * TextNormalizer.NormalizeText first, and returns an empty result for null or empty text once that
 * step is done.
 */
namespace Hyphenation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;

    public sealed partial class WordTokenizer
    {
        /// <summary>
        /// Regex sources built in the static constructor and never changed afterwards, so every
        /// call shares the same patterns.
        /// </summary>
        private static readonly string WordPattern;
        private static readonly string SegmentPattern;
        /// <summary>
        /// Built from TextNormalizer's special and delimiter characters; JoinTokenGroups and the
        /// vowel-based merge in SegmentWords rely on VowelChars as well.
        /// </summary>
        internal static readonly string ConsonantChars;
        internal static readonly string VowelChars;

        /// <summary>
        /// The assignment order matters here: specials keeps the full special-character string
        /// before ConsonantChars is shortened, and the letters string is cut from the
        /// already-extended ConsonantChars.
        /// </summary>
        static WordTokenizer()
        {
            VowelChars = TextNormalizer.AllowedChars.Aggregate("", (current, c) => current + c);
            string specials = ConsonantChars = TextNormalizer.SpecialChars.Aggregate("", (current, c) => current + c);
            // Drops a fixed slice of the special characters before the delimiters are appended, so
            // ConsonantChars ends up as a trimmed special set plus every delimiter character.
            string shortened = ConsonantChars.Remove(NumericConstants.Get(2360), NumericConstants.Get(2364));
            ConsonantChars = TextNormalizer.DelimiterChars.Aggregate(shortened, (current, c) => current + c);
            // The letter class is the allowed characters followed by a second cut of
            // ConsonantChars, which now includes the delimiters, with the delimiters appended
            // again.
            string letters = VowelChars + TextNormalizer.DelimiterChars.Aggregate(ConsonantChars.Remove(NumericConstants.Get(2368), NumericConstants.Get(2372)), (current, c) => current + c);
            // WordPattern interleaves fixed pattern fragments with the specials string and the
            // letters string.
            string[] parts = new string[NumericConstants.Get(2376)];
            parts[NumericConstants.Get(2380)] = StringConstants.Get(1776);
            parts[NumericConstants.Get(2384)] = specials;
            parts[NumericConstants.Get(2388)] = StringConstants.Get(1793);
            parts[NumericConstants.Get(2392)] = specials;
            parts[NumericConstants.Get(2396)] = StringConstants.Get(1816);
            parts[NumericConstants.Get(2400)] = letters;
            parts[NumericConstants.Get(2404)] = StringConstants.Get(1887);
            parts[NumericConstants.Get(2408)] = specials;
            parts[NumericConstants.Get(2412)] = StringConstants.Get(1920);
            WordPattern = string.Concat(parts);
            // SegmentPattern places the trim characters, written with the invariant culture,
            // between two fixed fragments.
            SegmentPattern = StringConstants.Get(1957) + TextNormalizer.TrimCharacters.Aggregate("", (current, c) => current + c.ToString(CultureInfo.InvariantCulture)) + StringConstants.Get(1962);
        }

        /// <summary>
        /// Counts matches directly, with no separator handling; with normalize false a null text
        /// reaches Regex.Matches, which throws ArgumentNullException.
        /// </summary>
        public static int CountWords(string text, bool normalize = true)
        {
            return Regex.Matches(normalize ? TextNormalizer.NormalizeText(text, NumericConstants.Get(2048) != 0) : text, WordPattern, (RegexOptions)NumericConstants.Get(2052)).Count;
        }

        /// <summary>
        /// Returns matches in text order, optionally interleaved with separator runs; normalizing
        /// happens before the empty check, so a text that normalizes to empty yields an empty list.
        /// </summary>
        public static List<string> Tokenize(string text, HashSet<char> separators = null, bool normalize = true)
        {
            List<string> tokens = new List<string>();
            if (normalize)
            {
                text = TextNormalizer.NormalizeText(text, NumericConstants.Get(2056) != 0);
            }
            if (string.IsNullOrEmpty(text))
            {
                return tokens;
            }
            Regex regex = new Regex(WordPattern, (RegexOptions)NumericConstants.Get(2060));
            MatchCollection matches = regex.Matches(text);
            // position marks where the next separator run begins; it moves only when a match is
            // added.
            int position = NumericConstants.Get(2064);
            foreach (Match match in matches)
            {
                if (separators != null)
                {
                    // Reads separator characters starting at position; a run that merely repeats
                    // the match text is not added as its own token.
                    string run = ReadCharRun(text, position, separators, match.Value);
                    if (!string.IsNullOrEmpty(run))
                    {
                        if (!run.Equals(match.Value))
                        {
                            tokens.Add(run);
                        }
                    }
                }
                // Only matches that TextNormalizer.IsWord rejects are added and advance position;
                // the others leave position in place, so a later run is read from the earlier
                // point.
                if (!TextNormalizer.IsWord(match.Value))
                {
                    tokens.Add(match.Value);
                    position = match.Index + match.Value.Length;
                }
            }
            // Picks up separator characters left after the last match that position reached.
            if (separators != null)
            {
                string tail = ReadCharRun(text, position, separators, null);
                if (!string.IsNullOrEmpty(tail))
                {
                    tokens.Add(tail);
                }
            }
            return tokens;
        }

        /// <summary>
        /// Counts occurrences of every match and, if separators are given, of each separator run
        /// between matches, using exact ordinal string keys.
        /// </summary>
        public static Dictionary<string, int> CountFrequencies(string text, HashSet<char> separators = null, bool normalize = true, SortOrder order = SortOrder.None)
        {
            Dictionary<string, int> frequencies = new Dictionary<string, int>();
            if (normalize)
            {
                text = TextNormalizer.NormalizeText(text, NumericConstants.Get(2068) != 0);
            }
            if (string.IsNullOrEmpty(text))
            {
                return frequencies;
            }
            Regex regex = new Regex(WordPattern, (RegexOptions)NumericConstants.Get(2072));
            MatchCollection matches = regex.Matches(text);
            // Unlike Tokenize, position advances after every match here, so each run is read from
            // the end of the previous match.
            int position = NumericConstants.Get(2076);
            foreach (Match match in matches)
            {
                string word = match.Value;
                if (separators != null)
                {
                    string run = ReadCharRun(text, position, separators, word);
                    if (!string.IsNullOrEmpty(run))
                    {
                        if (!run.Equals(word))
                        {
                            if (frequencies.ContainsKey(run))
                            {
                                frequencies[run] = frequencies[run] + NumericConstants.Get(2080);
                            }
                            else
                            {
                                frequencies.Add(run, NumericConstants.Get(2084));
                            }
                        }
                    }
                }
                // Both counting branches use the match text as the key, so repeated words share
                // one entry.
                if (frequencies.ContainsKey(word))
                {
                    frequencies[word] = frequencies[word] + NumericConstants.Get(2088);
                }
                else
                {
                    frequencies.Add(match.Value, NumericConstants.Get(2092));
                }
                position = match.Index + match.Value.Length;
            }
            if (separators != null)
            {
                string tail = ReadCharRun(text, position, separators, null);
                if (!string.IsNullOrEmpty(tail))
                {
                    if (frequencies.ContainsKey(tail))
                    {
                        frequencies[tail] = frequencies[tail] + NumericConstants.Get(2096);
                    }
                    else
                    {
                        frequencies.Add(tail, NumericConstants.Get(2100));
                    }
                }
            }
            // For a sorted result a new dictionary is built from the pairs ordered by count;
            // OrderBy is stable, so keys with equal counts stay in first-seen order.
            if (order == SortOrder.None)
            {
                return frequencies;
            }
            if (order == SortOrder.Descending)
            {
                return frequencies.OrderByDescending(pair => pair.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
            }
            return frequencies.OrderBy(pair => pair.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Splits text into segments with SegmentPattern and attaches the trim characters found
        /// between segments to the segment before them, so no trim characters are dropped from the
        /// output.
        /// </summary>
        public static List<string> SegmentWords(string text, bool normalize = true)
        {
            List<string> segments = new List<string>();
            // TextNormalizer.TrimCharacters serves as the allowed set for ReadCharRun, so runs
            // contain only those characters.
            HashSet<char> trimChars = new HashSet<char>(TextNormalizer.TrimCharacters);
            if (normalize)
            {
                text = TextNormalizer.NormalizeText(text, NumericConstants.Get(2108) != 0);
            }
            if (string.IsNullOrEmpty(text))
            {
                return segments;
            }
            Regex regex = new Regex(SegmentPattern, (RegexOptions)NumericConstants.Get(2112));
            MatchCollection matches = regex.Matches(text);
            int position = NumericConstants.Get(2116);
            string run;
            foreach (Match match in matches)
            {
                string segment = match.Value;
                // The run lies between the end of the previous segment (or the start) and this
                // match; the current segment text is passed so that trailing repeats of its
                // character are cut.
                run = ReadCharRun(text, position, trimChars, segment);
                if (!string.IsNullOrEmpty(run))
                {
                    // With no earlier segment, a leading run becomes a segment of its own.
                    if (segments.Count == 0)
                    {
                        segments.Add(run);
                    }
                    else
                    {
                        string last = segments[segments.Count - NumericConstants.Get(2120)];
                        bool merged = false;
                        // For one specific run value, a previous segment matching a pattern built
                        // around VowelChars is joined with the run and the current segment into
                        // one segment, which replaces the previous one.
                        if (run.Equals(StringConstants.Get(1687)))
                        {
                            string[] parts = new string[NumericConstants.Get(2124)];
                            parts[NumericConstants.Get(2128)] = StringConstants.Get(1690);
                            parts[NumericConstants.Get(2132)] = VowelChars;
                            parts[NumericConstants.Get(2136)] = StringConstants.Get(1697);
                            parts[NumericConstants.Get(2140)] = VowelChars;
                            parts[NumericConstants.Get(2144)] = StringConstants.Get(1752);
                            if (Regex.IsMatch(last, string.Concat(parts)))
                            {
                                segment = string.Concat(last, run, segment);
                                segments.RemoveAt(segments.Count - NumericConstants.Get(2148));
                                merged = true;
                            }
                        }
                        // Otherwise the run is appended to the previous segment.
                        if (!merged)
                        {
                            segments[segments.Count - NumericConstants.Get(2152)] = string.Concat(last, run);
                        }
                    }
                }
                // A segment that becomes empty after TrimSpecialChars is not added; position moves
                // past it and any trim-character run that follows it, so that run is not attached
                // to anything.
                if (TextNormalizer.TrimSpecialChars(segment).Length == 0)
                {
                    run = ReadCharRun(text, match.Index + segment.Length, trimChars, segment);
                    position = match.Index + segment.Length + (string.IsNullOrEmpty(run) ? NumericConstants.Get(2156) : run.Length);
                }
                else
                {
                    segments.Add(segment);
                    position = match.Index + match.Value.Length;
                }
            }
            // Trailing trim characters go onto the last segment, or become the only segment if no
            // match produced one.
            run = ReadCharRun(text, position, trimChars, null);
            if (!string.IsNullOrEmpty(run))
            {
                if (segments.Count == 0)
                {
                    segments.Add(run);
                }
                else
                {
                    segments[segments.Count - NumericConstants.Get(2160)] = string.Concat(segments[segments.Count - NumericConstants.Get(2164)], run);
                }
            }
            return segments;
        }

        /// <summary>
        /// Collects consecutive characters from index that are in allowed, stopping at the first
        /// one that is not; an index at or past the end gives an empty string.
        /// </summary>
        private static string ReadCharRun(string text, int index, HashSet<char> allowed, string previous)
        {
            string result = string.Empty;
            string pending = "";
            while (index < text.Length)
            {
                // One fixed character is never tested against allowed. It is held in pending as a
                // fixed replacement string and kept only when a later allowed character follows,
                // so such characters at the end of the run are dropped.
                if (text[index] != NumericConstants.Get(2168))
                {
                    if (!allowed.Contains(text[index]))
                    {
                        break;
                    }
                    result = result + pending + text[index].ToString(CultureInfo.CurrentCulture);
                    pending = "";
                }
                else
                {
                    pending += StringConstants.Get(1681);
                }
                index += NumericConstants.Get(2172);
            }
            // After the scan, leading copies of one fixed character are trimmed.
            char[] leading = new char[NumericConstants.Get(2176)];
            leading[NumericConstants.Get(2180)] = (char)NumericConstants.Get(2184);
            result = result.TrimStart(leading);
            // While the result is longer than a fixed length, its last character is removed as
            // long as it equals the character of previous at a fixed index.
            if (!string.IsNullOrEmpty(previous))
            {
                while (result.Length > NumericConstants.Get(2196) && result[result.Length - NumericConstants.Get(2200)].Equals(previous[NumericConstants.Get(2204)]))
                {
                    result = result.Remove(result.Length - NumericConstants.Get(2188), NumericConstants.Get(2192));
                }
            }
            return result;
        }

        /// <summary>
        /// Uses PhraseParser.IsInflectedVerb as the word filter; unlike the other entry points,
        /// this one does not normalize unless asked.
        /// </summary>
        public static List<List<string>> SplitTokenGroups(string text, bool normalize = false)
        {
            return SplitTokenGroups(text, new TextNormalizer.WordFilter(PhraseParser.IsInflectedVerb), normalize);
        }

        public static List<string> JoinTokenGroups(string text, bool normalize = false)
        {
            List<List<string>> groups = SplitTokenGroups(text, new TextNormalizer.WordFilter(PhraseParser.IsInflectedVerb), normalize);
            // Each group's tokens are joined with the same fixed string that ReadCharRun uses for
            // its pending character; an empty group would make Aggregate throw
            // InvalidOperationException.
            return groups.Select(group => group.Aggregate((left, right) => left + StringConstants.Get(1681) + right)).ToList();
        }
    }
}
