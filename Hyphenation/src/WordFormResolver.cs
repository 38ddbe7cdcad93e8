/*
 * Finds candidate base forms for the words of a text. Parsed word entries are walked in order. A
 * word may be merged with the word after it, then handed to a candidate generator that strips
 * suffixes and prefixes read from embedded resources, and each result is cached per word for the
 * rest of the pass. The static constructor fills the two affix sets before any instance work, so
 * every lookup depends on those resources. Candidates are built by joining pieces with
 * POSTagHelper tag strings. When no affix split applies, the word is cut into two pieces accepted
 * by WordLists, and balanced cuts are ranked first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hyphenation
{
    public sealed partial class WordFormResolver
    {
        /// <summary>
        /// Suffix set: the distinct first tab-separated columns of the "VerbInflector" resource
        /// lines. FindSuffixMatches and the reverse-productivity stripping read from it, and an
        /// empty set makes that stripping return nothing.
        /// </summary>
        private static readonly HashSet<string> normalPossibleVowelEndings;
        /// <summary>
        /// Prefix set: the distinct lines of the "AdditionalVowelEndings" resources.
        /// GenerateCandidates passes it to GetUnknownPrefixes and FindPrefixMatches reads it.
        /// </summary>
        private static readonly HashSet<string> onlyVowelPossibleEndings;
        private static readonly string possibleEndingsRegexpPattern;
        /// <summary>
        /// Joiners tried in this order when gluing a word to its follower. The empty entry glues
        /// the two words directly. Lemmatize also takes the first characters of the first two
        /// entries as trim characters, so their order matters there too.
        /// </summary>
        private readonly string[] normalRootPossibleStartings =
        {
            "not",
            "off",
            ""
        };

        static WordFormResolver()
        {
            // For normalized terms "a" and "b", temp becomes "|a|b" and the pattern becomes
            // ^[a-z]+(a|b)+$, meaning letters followed by one or more of the terms.
            var temp = TextNormalizer.NormalizedTerms.Aggregate("", (current, s) => current + ("|" + s));
            possibleEndingsRegexpPattern = @"^[a-z]" + (@"+(" + temp.TrimStart('|') + @")+$");
            // Both sets are filled here, once per process, before any instance method can run.
            normalPossibleVowelEndings = new HashSet<string>(GetBaseCorpus());
            onlyVowelPossibleEndings = new HashSet<string>(GetOriginalCorpus());
        }

        /// <summary>
        /// Returns the text between the first and second underscore, or from the first underscore
        /// to the end if there is no second one. "x_y_z" gives "y", and "x_y" gives "y". With no
        /// underscore at all, startIndex is 0 and the whole string comes back.
        /// </summary>
        public static string ExtractSegment(string posTag)
        {
            var startIndex = posTag.IndexOf('_') + 1;
            var endIndex = posTag.IndexOf('_', startIndex);
            return posTag.Substring(startIndex, endIndex == -1 ? posTag.Length - startIndex : endIndex - startIndex);
        }

        /// <summary>
        /// Returns the word entries with their resolved forms.
        /// </summary>
        public List<WordEntry> ResolveLemmas(
            List<WordEntry> words,
            bool deleteDoubleConsonantInSuffix = false,
            ParseMode mode = ParseMode.Standard,
            bool isSentenceContext = false)
        {
            // Null or empty input yields a new empty list, not the caller's list.
            if (words == null || words.Count == 0)
            {
                return new List<WordEntry>();
            }

            // Cache of candidate lists keyed by the resolved form. A later occurrence of the same
            // word reuses the very same list instance, so changing Alternates on one entry changes
            // it on every entry sharing that word.
            var knownWords = new Dictionary<string, List<string>>();
            var i = 0;
            while (i < words.Count)
            {
                // Percentage of entries already visited, rounded down. With 3 words the values
                // reported are 0, 33 and 66; 100 is never reported inside the loop.
                TextResources.Progress = (int)Math.Floor((decimal)(i * 100) / words.Count);

                var currentWord = words[i].Word;
                if (words[i].IsContractedForm)
                {
                    // Contracted forms get their verb's lemma as an alternate. When
                    // deleteDoubleConsonantInSuffix is set, POSTagHelper.Of is appended to it.
                    words[i].Alternates.Add(words[i].Category.Verb.GetLemma() + (deleteDoubleConsonantInSuffix ? POSTagHelper.Of : string.Empty));
                }

                // Contracted forms are resolved further only when the lexicon lists them; all
                // other words always are.
                if (!words[i].IsContractedForm || TextNormalizer.Lexicon.Contains(currentWord))
                {
                    if (knownWords.ContainsKey(currentWord))
                    {
                        words[i].Alternates = knownWords[currentWord];
                    }
                    else
                    {
                        // The follower is needed because Lemmatize may glue it onto the current
                        // word. The last word gets an empty follower.
                        var nextWord = i < words.Count - 1 ? words[i + 1].Word : string.Empty;
                        var derivativeForm = Lemmatize(currentWord, nextWord, mode);
                        if (!derivativeForm.Key.Equals(currentWord))
                        {
                            words[i].Word = derivativeForm.Key;
                            // The merged form consumed the following word, so that entry is
                            // dropped here and the loop moves on to the word after it; the last
                            // word has none to drop.
                            if (i < words.Count - 1)
                            {
                                words.RemoveAt(i + 1);
                            }
                        }

                        // if known list of lexeme is empty, lemmatize directly without recurrence
                        if (isSentenceContext)
                        {
                            // Only in sentence context, and only when lemmatizing found nothing
                            // besides the key itself, is the name normalizer asked. Its result
                            // replaces the candidates only when it reports the word as known, but
                            // the entry's Word stays unchanged.
                            if (derivativeForm.Value.Count == 0 || (derivativeForm.Value.Count == 1 && derivativeForm.Value[0].Equals(derivativeForm.Key)))
                            {
                                string notKnownBaseForm;
                                bool isKnownWord;
                                notKnownBaseForm = NameNormalizer.NormalizeName(currentWord, null, out isKnownWord, false);

                                if (isKnownWord)
                                {
                                    derivativeForm = new KeyValuePair<string, List<string>>(notKnownBaseForm, new List<string> {notKnownBaseForm});
                                }
                            }
                        }

                        // A copy is made, so that trimming candidates below does not alter the
                        // list Lemmatize returned.
                        var derivativeFormValueDuplicate = new List<string>(derivativeForm.Value);

                        // Unless deleteDoubleConsonantInSuffix is set, each candidate other than
                        // the key itself is cut down to its segment between the first two
                        // underscores, using ExtractSegment.
                        if (!deleteDoubleConsonantInSuffix)
                        {
                            for (var j = 0; j < derivativeFormValueDuplicate.Count; j++)
                            {
                                if (!derivativeFormValueDuplicate[j].Equals(derivativeForm.Key))
                                {
                                    derivativeFormValueDuplicate[j] = ExtractSegment(derivativeFormValueDuplicate[j]);
                                }
                            }
                        }

                        // The first result for a form wins. A repeat of the same key within the
                        // pass is answered from the cache at the top of the branch instead.
                        if (!knownWords.ContainsKey(derivativeForm.Key))
                        {
                            knownWords.Add(derivativeForm.Key, derivativeFormValueDuplicate);
                        }

                        words[i].Alternates = derivativeFormValueDuplicate;
                    }
                }

                ++i;
            }

            return words;
        }

        /// <summary>
        /// Returns word form lemmatizers' string result.
        /// </summary>
        public String LemmatizeText(String sentence, Lemmatizer.LevelOfLemmatizer level, bool useTokenParser = false,
            bool withPunctMarks = false, bool deleteDuplicates = true, bool deleteDoubleConsonantInSuffix = false, ParseMode mode = ParseMode.Standard)
        {
            // The token parser or the plain initial-list builder splits the sentence into entries.
            // Resolution always runs in sentence context, so the name-normalizer fallback applies.
            var raw = useTokenParser
                ? new PhraseParser().ParseTokens(sentence, withPunctMarks)
                : new PhraseParser().CreateInitialList(sentence, withPunctMarks);
            raw = ResolveLemmas(raw, deleteDoubleConsonantInSuffix, mode, true);
            // The resolved entries are joined back to one string. The level and the duplicate flag
            // are passed through unchanged.
            return TextResources.JoinTokens(raw, deleteDuplicates, level, new string[0]);
        }

        public List<WordEntry> LemmatizeSentence(string text, bool useTokenParser = false,
            bool withPunctMarks = false, bool deleteDoubleConsonantInSuffix = false, ParseMode mode = ParseMode.Standard)
        {
            var result = useTokenParser
                ? new PhraseParser().ParseTokens(text, withPunctMarks)
                : new PhraseParser().CreateInitialList(text, withPunctMarks);
            return ResolveLemmas(result, deleteDoubleConsonantInSuffix, mode, true);
        }

        public List<WordEntry> LemmatizeWords(string[] words, bool withPunctMarks = false,
            bool deleteDoubleConsonantInSuffix = false, ParseMode mode = ParseMode.Standard)
        {
            var result = new PhraseParser().ParseWordSequence(words, withPunctMarks);
            // Pre-split words skip sentence parsing but still resolve in sentence context.
            return ResolveLemmas(result, deleteDoubleConsonantInSuffix, mode, true);
        }

        #region helpers

        private KeyValuePair<string, List<string>> Lemmatize(string key, string next,
            ParseMode mode = ParseMode.Standard)
        {
            // The trim characters are the first letters of "not" and "off", so 'n' and 'o'.
            var trimChars = new[] { normalRootPossibleStartings[0][0], normalRootPossibleStartings[1][0] };
            // Tokens that need no lemmatizing return unchanged with an empty candidate list: empty
            // keys, whole words, delimited tokens, and apostrophe forms whose rest, trimmed of 'n'
            // and 'o', is a known prefix.
            if (string.IsNullOrEmpty(key)
                || TextNormalizer.IsWord(key)
                || TextNormalizer.IsDelimitedToken(key)
                || (key.Length > 2 && key.StartsWith("'") && WordLists.IsPrefix(key.Remove(0, "'".Length).Trim(trimChars)))
                || (key.StartsWith("'s") && WordLists.IsPrefix(key.Remove(0, "'s".Length).Trim(trimChars))))
            {
                return new KeyValuePair<string, List<string>>(key, new List<string>());
            }

            var lexeme = string.Empty;
            // A key that WordLists does not accept may be glued to its follower. For key "a" and
            // next "b", the tries are "anotb", "aoffb" and "ab", and the first accepted one
            // becomes the new key.
            if (!WordLists.IsIgnorableWord(key))
            {
                foreach (var part in normalRootPossibleStartings)
                {
                    if (WordLists.IsIgnorableWord(key + part + next))
                    {
                        lexeme = key + part + next;
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(lexeme))
                    key = lexeme;
            }
            else
                lexeme = key;

            // The flag is true only when the key was not accepted and no glued form matched.
            // GenerateCandidates then also offers the key itself as a candidate. Standard mode
            // uses that generator, and every other mode uses GetWordLemmas.
            var isKnown = String.IsNullOrEmpty(lexeme);
            return new KeyValuePair<string, List<string>>(key,
                                                           mode == ParseMode.Standard
                                                                ? GenerateCandidates(key, isKnown).ToList()
                                                                : GetWordLemmas(key, isKnown).ToList());
        }

        /// <summary>
        /// Builds candidate strings for one word. A listed substitution short-circuits everything
        /// else. Otherwise the word's own suffix variants are gathered, each root is tried with
        /// every prefix from the prefix set, the results are ranked by length, and a glued split is
        /// the fallback. The returned list is never empty.
        /// </summary>
        internal static IEnumerable<string> GenerateCandidates(string word, bool isUnknown)
        {
            // A word that WordLists maps to a substitute yields only that substitute with VbzOut
            // appended.
            var substitution = AddSigmaToVerbWithSOrXEndings(word);
            if (!substitution.Equals(word))
            {
                return new List<string> { substitution };
            }

            var results = new List<string>();
            if (isUnknown)
            {
                results.Add(word);
            }
            results.AddRange(GetOneWordVariantsForReverseProductivity(word));

            // Roots are the text before the first underscore of each collected candidate. With no
            // candidates, the word itself is the single root.
            var roots = results
                .Select(x => new { w = x, index = x.IndexOf('_') })
                .Select(x => x.index <= -1 ? x.w : x.w.Substring(0, x.index))
                .ToList();
            if (roots.Count == 0)
                roots.Add(word);

            foreach (var root in roots)
            {
                // These are prefixes that are strictly shorter than the root and not already
                // listed among its variants, longest first.
                var prefixes = GetUnknownPrefixes(root, onlyVowelPossibleEndings);
                if (prefixes == null)
                    continue;

                foreach (var prefix in prefixes)
                {
                    if (string.IsNullOrEmpty(prefix))
                        continue;
                    if (WordLists.GetVariants(root).Contains(prefix + POSTagHelper.VbzPOSTag))
                        continue;

                    // The stem is what remains after the prefix, trimmed of special characters. An
                    // accepted word or prefix is kept as is. Otherwise the stem's verb lemma is
                    // used, if PhraseParser knows one.
                    var stem = TextNormalizer.TrimSpecialChars(root.Remove(0, prefix.Length));
                    var stems = new List<string>();
                    if (WordLists.IsIgnorableWord(stem) || WordLists.IsPrefix(stem))
                    {
                        stems.Add(stem);
                    }
                    else
                    {
                        var verbInfo = PhraseParser.LookupVerbInfo(stem);
                        if (verbInfo != null)
                        {
                            stems.Add(verbInfo.Verb.GetLemma());
                        }
                    }

                    stems.AddRange(GetOneWordVariantsForReverseProductivity(stem));

                    // Each stem yields the prefix, VbzPOSTag, and the stem's text before its first
                    // underscore. A stem is skipped when its variants already contain the prefix,
                    // or the prefix with VbzPOSTag, or when that form with OfPOSTag is already in
                    // the results. The check reads results as it grows, so earlier additions are
                    // seen.
                    results.AddRange(stems
                        .Select(s => new { root = s, t = prefix + s.Split('_')[0] })
                        .Select(x => new { pair = x, exceptions = WordLists.GetVariants(x.root) })
                        .Where(x => !results.Contains(prefix + POSTagHelper.OfPOSTag + x.pair.t)
                                    && !x.exceptions.Contains(prefix + POSTagHelper.VbzPOSTag)
                                    && !x.exceptions.Contains(prefix))
                        .Select(x => prefix + POSTagHelper.VbzPOSTag + x.pair.t));
                }
            }

            // Ordered by the length of the text before the first underscore, longest first. Ties
            // keep their insertion order because the sort is stable, and Distinct keeps the first
            // of any repeats.
            results = results
                .Select(x => new { w = x, part0 = x.Split('_')[0] })
                .Select(x => new { pair = x, index = x.part0.IndexOf('_') })
                .Select(x => new { entry = x, mainPart = x.index <= -1 ? x.pair.part0 : x.pair.part0.Remove(0, x.index + 1) })
                .OrderByDescending(x => x.mainPart.Length)
                .Select(x => x.entry.pair.w)
                .Distinct()
                .ToList();

            // The glued split is tried only when nothing else was found. If that is also empty,
            // the word alone is returned.
            if (results.Count == 0)
                results.AddRange(ProduceSubTokensGlue(word));
            if (results.Count == 0)
                results.Add(word);

            return results;
        }

        /// <summary>
        /// Strips known suffixes repeatedly. Each accepted remainder is queued as a new form and
        /// stripped again in turn, so "stem+suffix1+suffix2" can yield both one-step and two-step
        /// splits. The result lists only splits whose leading piece WordLists accepts, longest
        /// leading piece first, with pieces contained in earlier ones removed.
        /// </summary>
        private static List<string> GetOneWordVariantsForReverseProductivity(string word)
        {
            var exceptions = new List<string>();
            if (normalPossibleVowelEndings == null || normalPossibleVowelEndings.Count == 0)
            {
                return new List<string>();
            }

            // forms is a work queue that grows while it is walked. usedStems stops a remainder
            // from being queued twice, which also ends the loop.
            var forms = new List<string> { word };
            var usedStems = new HashSet<string>();
            var l = 0;
            while (l < forms.Count)
            {
                var stemPart = forms[l].Split('_')[0];
                // Only forms whose leading piece starts the original word are stripped further.
                if (word.StartsWith(stemPart))
                {
                    // All proper suffixes, shortest first. If some of them leave an accepted word
                    // or prefix, only those are kept.
                    var suffixes = FindSuffixMatches(stemPart).ToList();
                    var knownSuffixes = suffixes
                        .Select(s => new { suffix = s, pureWord = TextNormalizer.TrimSpecialChars(stemPart.Substring(0, stemPart.Length - s.Length)) })
                        .Where(x => WordLists.IsIgnorableWord(x.pureWord) || WordLists.IsPrefix(x.pureWord))
                        .Select(x => x.suffix)
                        .ToList();
                    if (knownSuffixes.Count > 0)
                    {
                        suffixes = knownSuffixes;
                    }

                    foreach (var suffix in suffixes)
                    {
                        var pureWord = TextNormalizer.TrimSpecialChars(stemPart.Substring(0, stemPart.Length - suffix.Length));
                        var parts = forms[l].Split('_');
                        var joined = string.Empty;
                        // The form's pieces are joined one at a time. If any partial join lists
                        // the remainder as a variant, that remainder is excluded from the final
                        // output, though it may still be queued.
                        foreach (var part in parts)
                        {
                            joined += part;
                            if (WordLists.GetVariants(joined).Contains(pureWord))
                            {
                                exceptions.Add(pureWord);
                                break;
                            }
                        }

                        // For skipped suffixes on a form without underscores, an "E" ending is
                        // restored when that gives an accepted word.
                        if (TextNormalizer.SkippedTokens.Contains(suffix))
                        {
                            if (forms[l].IndexOf('_') < 0)
                            {
                                if (WordLists.IsIgnorableWord(pureWord + POSTagHelper.E))
                                {
                                    pureWord += POSTagHelper.E;
                                }
                            }
                        }

                        if (WordLists.IsIgnorableWord(pureWord) || WordLists.IsPrefix(pureWord) || FindSuffixMatches(pureWord).Any())
                        {
                            // The new form is the remainder, OfPOSTag, the stripped suffix, and
                            // whatever followed the stem in the current form. This keeps earlier
                            // suffixes in their order.
                            var tail = POSTagHelper.OfPOSTag + suffix + forms[l].Substring(stemPart.Length, forms[l].Length - stemPart.Length);
                            if (!usedStems.Contains(pureWord))
                            {
                                forms.Add(pureWord + tail);
                                usedStems.Add(pureWord);
                            }
                        }
                    }
                }

                l++;
            }

            // The original word is dropped, so that only proper splits remain.
            forms.RemoveAt(0);

            // Each split becomes its leading piece (after any substitution), then OfPOSTag, then
            // the other pieces concatenated without separators. For pieces "ab", "c" and "d" with
            // no substitution, the text is "ab", OfPOSTag, "cd". The Remove call takes the
            // unsubstituted leading piece back out after the aggregate.
            var variants = forms
                .Select(x => x.Split('_'))
                .Select(x => new { ss = x, main = x[0] })
                .Select(x => new { keyPair = x, main2 = AddSigmaToVerbWithSOrXEndings(x.main) })
                .Where(x => (WordLists.IsIgnorableWord(x.keyPair.main) || WordLists.IsPrefix(x.keyPair.main))
                            && !exceptions.Contains(x.keyPair.main))
                .OrderByDescending(x => x.keyPair.main.Length)
                .Select(x => x.keyPair.ss.Aggregate(x.main2 + POSTagHelper.OfPOSTag, (current, s) => current + s)
                    .Remove(x.main2.Length + POSTagHelper.OfPOSTag.Length, x.keyPair.main.Length))
                .Distinct()
                .ToList();

            // Walking backwards, any variant whose leading piece lies inside an earlier, longer
            // variant's leading piece is dropped. The first variant is always kept.
            for (var w = variants.Count - 1; w > 0; w--)
            {
                var mainPart = variants[w].Split('_')[0];
                for (var y = 0; y < w; y++)
                {
                    if (variants[y].Split('_')[0].Contains(mainPart))
                    {
                        variants.RemoveAt(w);
                        break;
                    }
                }
            }

            return variants;
        }

        /// <summary>
        /// An empty input gives an empty string. A word with no substitution is returned unchanged.
        /// </summary>
        private static string AddSigmaToVerbWithSOrXEndings(string source)
        {
            if (string.IsNullOrEmpty(source))
                return string.Empty;

            var substitution = WordLists.GetSubstitution(source);
            if (string.IsNullOrEmpty(substitution))
                return source;

            return substitution + POSTagHelper.VbzOut;
        }
        
        internal static IEnumerable<string> FindSuffixMatches(string token)
        {
            // Proper suffixes only, shortest first. The ordinal Equals on the tail keeps exact
            // matches only, since EndsWith without a comparison argument is culture-sensitive.
            return
                normalPossibleVowelEndings.Where(a => a.Length < token.Length && token.EndsWith(a)
                                                      && a.Equals(token.Remove(0, token.Length - a.Length)))
                .OrderBy(a => a.Length);
        }

        internal static IEnumerable<string> FindPrefixMatches(string token)
        {
            // Proper prefixes only, longest first, with the same exact-match check as the suffix
            // search.
            return
                onlyVowelPossibleEndings.Where(a => a.Length < token.Length && token.StartsWith(a)
                                                    && a.Equals(token.Substring(0, a.Length)))
                .OrderByDescending(a => a.Length);
        }

        private static IEnumerable<string> GetUnknownPrefixes(string token, IEnumerable<string> prefixes)
        {
            // Only the text before the first underscore is matched against the prefixes.
            var index = token.IndexOf('_');
            if (index > -1)
            {
                token = token.Substring(0, index);
            }

            // Prefixes already listed as variants of the token, alone or with VbzPOSTag, are left
            // out.
            var knownList = WordLists.GetVariants(token);
            return
                prefixes.Where(a => a.Length < token.Length && token.StartsWith(a)
                                    && a.Equals(token.Substring(0, a.Length))
                                    && !knownList.Contains(a + POSTagHelper.VbzPOSTag)
                                    && !knownList.Contains(a))
                .OrderByDescending(a => a.Length);
        }

        /// <summary>
        /// Splits the token into two pieces in every allowed way and returns the joined pairs, with
        /// the most balanced first.
        /// </summary>
        private static IEnumerable<string> ProduceSubTokensGlue(string token)
        {
            var list = new List<string>();
            var weights = new List<int>();
            // Weight is the squared length minus the product of the piece lengths, so smaller
            // weights mean more even splits. For a 6-letter token, a 3+3 cut weighs 27 and a 1+5
            // cut weighs 31.
            var maxLen = token.Length * token.Length;
            // The split point stops at length minus 3, so the second piece always has at least 3
            // characters. Tokens of 3 characters or fewer get no splits here.
            for (int i = 1; i < token.Length - 2; i++)
            {
                var part1 = token.Substring(0, i);
                var part2 = token.Remove(0, i);
                if (!WordLists.IsIgnorableWord(part1)) continue;
                if (!WordLists.IsIgnorableWord(part2)) continue;
                list.Add(part1 + POSTagHelper.OfPOSTag + part2);
                weights.Add(maxLen - (part1.Length * part2.Length));
            }

            // Each half contributes its suffix variants plus itself if accepted. Every pairing of
            // the two halves' candidates is added, with substitutions applied to both sides.
            for (int i = 2; i < token.Length - 2; i++)
            {
                var part1 = token.Substring(0, i);
                var part1Tokens = GetOneWordVariantsForReverseProductivity(part1);
                if (WordLists.IsIgnorableWord(part1))
                    part1Tokens.Add(part1);
                part1 = token.Remove(0, i);
                var part2Tokens = GetOneWordVariantsForReverseProductivity(part1);
                if (WordLists.IsIgnorableWord(part1))
                    part2Tokens.Add(part1);

                // Both halves must offer at least one candidate.
                if (part1Tokens.Count <= 0) continue;
                if (part2Tokens.Count <= 0) continue;

                foreach (var t1 in part1Tokens)
                {
                    foreach (var t2 in part2Tokens)
                    {
                        var test = t1 + POSTagHelper.OfPOSTag + t2;
                        if (!list.Contains(test))
                        {
                            list.Add(AddSigmaToVerbWithSOrXEndings(t1) + POSTagHelper.OfPOSTag + AddSigmaToVerbWithSOrXEndings(t2));
                            weights.Add(maxLen - (t1.Length * t2.Length));
                        }
                    }
                }
            }

            if (list.Count == 0)
                return list;

            var needToSort = list.ToArray();
            // Sorts the candidates by ascending weight. Array.Sort is not stable, so candidates of
            // equal weight may come out in any order.
            Array.Sort(weights.ToArray(), needToSort);

            return needToSort;
        }

        private static IEnumerable<string> GetBaseCorpus()
        {
            // Only the first tab-separated column of each line is kept, and duplicates are
            // removed.
            return TextResources.ReadResourceLinesByPrefix("VerbInflector")
                .Select(line => line.Split(new[] { '\t' }, StringSplitOptions.None)[0])
                .Distinct();
        }

        private static IEnumerable<string> GetOriginalCorpus()
        {
            // Whole lines are kept, with duplicates removed.
            return TextResources.ReadResourceLinesByPrefix("AdditionalVowelEndings").Distinct();
        }
        #endregion
    }
}
