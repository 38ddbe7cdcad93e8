/*
 * Assigns tags to lemmatized tokens and stores each tag on its token as an attribute. The key is a
 * fixed message prefix plus the options value. The public Segment overloads choose one of four
 * passes by SegmentationMode. SegmentPlain runs Viterbi-style decoding over LexiconData transition
 * and emission probabilities. SegmentWithPrefix decodes first and then rewrites tags through
 * LexiconData's replacement rules; SegmentWithSuffix tags each token alone with ResolveTag, wraps
 * the sentences in boundary tokens and applies the same rules; ApplyReadings tags tokens with
 * ResolveTag only. String overloads lemmatize through the shared Normalizer first, and the
 * Messages.Get(240) value acts as the boundary tag throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormalizeOptions = Hyphenation.ParseMode;
using PathBuilder = Hyphenation.TextResources;
using TextNormalizer = Hyphenation.WordFormResolver;
using Token = Hyphenation.WordEntry;
using TokenTag = Conjugation.VerbFormEntry;

namespace App.Segmentation
{
    public static partial class WordSegmenter
    {
        /// <summary>
        /// Shared lemmatizer used by every string overload to turn raw text into tokens before
        /// tagging.
        /// </summary>
        private static readonly TextNormalizer Normalizer = new TextNormalizer();

        /// <summary>
        /// Estimates the chance of tag following previousTag as the weight of the joined pair key
        /// divided by the weight of previousTag. For example, a pair weight of 3 over a
        /// previous-tag weight of 12 gives 0.25.
        /// </summary>
        private static double TransitionProbability(string tag, string previousTag, ConversionOptions options)
        {
            // If either tag is missing from the tag table, no ratio can be formed, so a configured
            // fallback is returned instead of failing on the lookup.
            if (!LexiconData.GetTagWeights(options).ContainsKey(tag) || !LexiconData.GetTagWeights(options).ContainsKey(previousTag))
            {
                return Constants.GetDouble(220);
            }
            // Pair keys are previousTag, the Messages.Get(215) separator, then tag; a pair that is
            // not in the table gets its own configured fallback.
            if (!LexiconData.GetWordWeights(options).ContainsKey(previousTag + Messages.Get(215) + tag))
            {
                return Constants.GetDouble(228);
            }
            return LexiconData.GetWordWeights(options)[previousTag + Messages.Get(215) + tag] / LexiconData.GetTagWeights(options)[previousTag];
        }

        /// <summary>
        /// Token flags and stored notes take precedence over any lookup, and only a plain word
        /// falls through to the string overload.
        /// </summary>
        private static string ResolveTag(Token token, ConversionOptions options, bool isSentenceEnd)
        {
            if (token.IsAbbreviation)
            {
                return Messages.Get(259);
            }
            if (token.IsPunctuation)
            {
                return Messages.Get(247);
            }
            // A non-empty Notes value is treated as an already-known tag and returned unchanged.
            if (!string.IsNullOrEmpty(token.Notes))
            {
                return token.Notes;
            }
            return ResolveTag(token.Word, options, isSentenceEnd);
        }

        /// <summary>
        /// Tags a bare word through a fixed chain of checks, and the first match wins: lexicon
        /// entry, no letters (boundary tag), punctuation, particle list, abbreviation, then the two
        /// suffix families. Messages.Get(256) is returned when nothing matches.
        /// </summary>
        private static string ResolveTag(string word, ConversionOptions options, bool isSentenceEnd)
        {
            // Numbers and foreign-script words are replaced by shared placeholder keys, so every
            // such word finds the same lexicon entry instead of needing its own.
            if (CharClassifier.IsNumeric(word))
            {
                word = Messages.Get(218);
            }
            else if (CharClassifier.IsForeignScript(word))
            {
                word = Messages.Get(229);
            }
            // Returns the first key of the word's nested weight table, so the answer depends on
            // that table's enumeration order.
            if (LexiconData.GetNestedWeights(options).ContainsKey(word))
            {
                return LexiconData.GetNestedWeights(options)[word].First().Key;
            }
            // A word with no letters left after ExtractLetters gets the boundary tag.
            // SegmentWithPrefix and SegmentWithSuffix drop pairs carrying that tag after their
            // rules run.
            if (string.IsNullOrEmpty(CharClassifier.ExtractLetters(word)))
            {
                return Messages.Get(240);
            }
            if (CharClassifier.IsPunctuation(word))
            {
                return Messages.Get(247);
            }
            if (CharClassifier.Particles.Contains(word))
            {
                return Messages.Get(256);
            }
            // Splits the word on a single configured separator character so that the last part of
            // a compound can be tested as an abbreviation when the whole word is not one.
            var separators = new char[Constants.GetInt32(508)];
            separators[Constants.GetInt32(512)] = (char)Constants.GetInt32(516);
            var parts = word.Split(separators, (StringSplitOptions)Constants.GetInt32(520));
            // The last-part test runs only when the split yields more parts than the configured
            // threshold; isSentenceEnd is passed to both TokenFilter checks.
            if (TokenFilter.IsAbbreviation(word, isSentenceEnd) || parts.Length > Constants.GetInt32(524) && TokenFilter.IsAbbreviation(parts[parts.Length - Constants.GetInt32(528)], isSentenceEnd))
            {
                return Messages.Get(259);
            }
            // For each edge symbol the word ends with, the letters of the stem left after dropping
            // the symbol's length must pass StemValidator. For symbols the word does not end with,
            // the lambda yields a configured constant, so Any can also succeed on those.
            if (LexiconData.EdgeSymbols.Any(suffix => word.EndsWith(suffix)
                ? StemValidator.IsValidStem(CharClassifier.ExtractLetters(word.Substring(Constants.GetInt32(1436), word.Length - suffix.Length)))
                : Constants.GetInt32(1440) != 0))
            {
                return Messages.Get(262);
            }
            // Same test against the alternate symbol set. It is reached only when the edge-symbol
            // test failed and gives the Messages.Get(269) tag.
            if (LexiconData.AlternateSymbols.Any(suffix => word.EndsWith(suffix)
                ? StemValidator.IsValidStem(CharClassifier.ExtractLetters(word.Substring(Constants.GetInt32(1444), word.Length - suffix.Length)))
                : Constants.GetInt32(1448) != 0))
            {
                return Messages.Get(269);
            }
            return Messages.Get(256);
        }

        /// <summary>
        /// Runs the pass chosen by mode on raw text. When options holds both configured flags, the
        /// pass runs twice: first under one fixed option set, then on that output under a second
        /// fixed set. Otherwise it runs once with the caller's options.
        /// </summary>
        public static List<Token> Segment(string text, SegmentationMode mode, ConversionOptions options)
        {
            switch (mode)
            {
                case SegmentationMode.Plain:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(532)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(536)))
                        {
                            return SegmentPlain(SegmentPlain(text, (ConversionOptions)Constants.GetInt32(540)), (ConversionOptions)Constants.GetInt32(544));
                        }
                    }
                    return SegmentPlain(text, options);
                case SegmentationMode.Suffixed:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(548)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(552)))
                        {
                            return SegmentWithSuffix(SegmentWithSuffix(text, (ConversionOptions)Constants.GetInt32(556)), (ConversionOptions)Constants.GetInt32(560));
                        }
                    }
                    return SegmentWithSuffix(text, options);
                case SegmentationMode.Prefixed:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(564)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(568)))
                        {
                            return SegmentWithPrefix(SegmentWithPrefix(text, (ConversionOptions)Constants.GetInt32(572)), (ConversionOptions)Constants.GetInt32(576));
                        }
                    }
                    return SegmentWithPrefix(text, options);
                case SegmentationMode.Annotated:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(580)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(584)))
                        {
                            return ApplyReadings(ApplyReadings(text, (ConversionOptions)Constants.GetInt32(588)), (ConversionOptions)Constants.GetInt32(592));
                        }
                    }
                    return ApplyReadings(text, options);
                default:
                    // Any mode outside the four handled values is rejected rather than returning
                    // an empty result.
                    throw new ArgumentOutOfRangeException(Messages.Get(276));
            }
        }

        /// <summary>
        /// Same dispatch as the text overload, but it starts from caller-supplied tokens, so no
        /// lemmatizing step runs here.
        /// </summary>
        public static List<Token> Segment(List<Token> tokens, SegmentationMode mode, ConversionOptions options)
        {
            switch (mode)
            {
                case SegmentationMode.Plain:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(596)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(600)))
                        {
                            return SegmentPlain(SegmentPlain(tokens, (ConversionOptions)Constants.GetInt32(604)), (ConversionOptions)Constants.GetInt32(608));
                        }
                    }
                    return SegmentPlain(tokens, options);
                case SegmentationMode.Suffixed:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(612)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(616)))
                        {
                            return SegmentWithSuffix(SegmentWithSuffix(tokens, (ConversionOptions)Constants.GetInt32(620)), (ConversionOptions)Constants.GetInt32(624));
                        }
                    }
                    return SegmentWithSuffix(tokens, options);
                case SegmentationMode.Prefixed:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(628)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(632)))
                        {
                            return SegmentWithPrefix(SegmentWithPrefix(tokens, (ConversionOptions)Constants.GetInt32(636)), (ConversionOptions)Constants.GetInt32(640));
                        }
                    }
                    return SegmentWithPrefix(tokens, options);
                case SegmentationMode.Annotated:
                    if (options.HasFlag((ConversionOptions)Constants.GetInt32(644)))
                    {
                        if (options.HasFlag((ConversionOptions)Constants.GetInt32(648)))
                        {
                            return ApplyReadings(ApplyReadings(tokens, (ConversionOptions)Constants.GetInt32(652)), (ConversionOptions)Constants.GetInt32(656));
                        }
                    }
                    return ApplyReadings(tokens, options);
                default:
                    throw new ArgumentOutOfRangeException(Messages.Get(276));
            }
        }

        /// <summary>
        /// Lemmatizes the text with fixed normalizer settings, then decodes tags for the resulting
        /// tokens.
        /// </summary>
        internal static List<Token> SegmentPlain(string text, ConversionOptions options)
        {
            return SegmentPlain(Normalizer.LemmatizeSentence(text, Constants.GetInt32(660) != 0, Constants.GetInt32(664) != 0, Constants.GetInt32(668) != 0, (NormalizeOptions)Constants.GetInt32(672)), options);
        }

        /// <summary>
        /// Viterbi-style decoding per sentence. costs[i, t] holds the lowest accumulated negative
        /// log probability of any tag sequence ending in tag t at word i, and backPointers
        /// remembers which previous tag achieved it. The winning path is written back as attributes
        /// on the sentence's tokens.
        /// </summary>
        internal static List<Token> SegmentPlain(List<Token> tokens, ConversionOptions options)
        {
            var result = new List<Token>();
            // Tag indexes in the cost tables refer to this array, so tags[path[i]] turns a decoded
            // index back into its tag string.
            var tags = LexiconData.GetTagWeights(options).Keys.ToArray();
            var tagCount = LexiconData.GetTagWeights(options).Count;
            // GroupByTag splits the flat token list into sentence groups. Each group is decoded
            // separately, so no context crosses sentence edges, and null or empty groups are
            // skipped.
            var sentences = PathBuilder.GroupByTag(tokens);
            foreach (var sentence in sentences)
            {
                if (sentence == null || sentence.Count == 0)
                {
                    continue;
                }
                // length is taken before an extra token may be appended below, so the decoding
                // loops cover only the sentence's own words.
                var length = sentence.Count;
                var words = new List<Token>(sentence);
                // A sentence that does not end in punctuation receives an extra closing token
                // built from the last word's ranks. That token is added to the result but lies
                // outside the decoded range.
                if (!words[words.Count - Constants.GetInt32(676)].IsPunctuation)
                {
                    words.Add(new Token(Messages.Get(295), (TokenTag)null, words[words.Count - Constants.GetInt32(680)].PrimaryRank, words[words.Count - Constants.GetInt32(684)].SecondaryRank + Constants.GetInt32(688), Constants.GetInt32(692)));
                }
                var costs = new double[length, tagCount];
                var backPointers = new int[length, tagCount];
                // Lemma candidates for the first word come from its Alternates mapped through
                // ExtractSegment, keeping those whose equality with the surface word matches a
                // configured constant. They are handed to EmissionProbability.
                var candidates = words[Constants.GetInt32(696)].Alternates
                    .Select<string, string>(TextNormalizer.ExtractSegment)
                    .Where(lemma => (lemma.Equals(words[Constants.GetInt32(1452)].Word) ? 1 : 0) == Constants.GetInt32(1456))
                    .ToList();
                // First column: each tag's cost starts from the transition out of the boundary tag
                // multiplied by its emission for the first word. For example, probabilities 0.5
                // and 0.2 give -log(0.1) in the configured base.
                for (var tag = Constants.GetInt32(700); tag < tagCount; tag += Constants.GetInt32(724))
                {
                    costs[Constants.GetInt32(704), tag] = -Math.Log(TransitionProbability(tags[tag], Messages.Get(240), options) * EmissionProbability(words[Constants.GetInt32(708)].Word, tags[tag], options, words[Constants.GetInt32(712)].Notes, candidates), Constants.GetDouble(716));
                }
                var position = Constants.GetInt32(728);
                // Recurrence: for each later word and each tag, every previous tag is tried. The
                // cheapest predecessor cost plus -log(transition × emission) is kept.
                while (position < length)
                {
                    candidates = words[position].Alternates
                        .Select<string, string>(TextNormalizer.ExtractSegment)
                        .Where(lemma => (lemma.Equals(words[position].Word) ? 1 : 0) == Constants.GetInt32(1460))
                        .ToList();
                    for (var tag = Constants.GetInt32(732); tag < tagCount; tag += Constants.GetInt32(768))
                    {
                        // best starts from a configured initial value, and a candidate replaces it
                        // only when its cost is lower.
                        var best = Constants.GetDouble(736);
                        // Emission depends only on the word and the current tag, so it is computed
                        // once per tag outside the predecessor loop.
                        var emission = EmissionProbability(words[position].Word, tags[tag], options, words[position].Notes, candidates);
                        for (var previous = Constants.GetInt32(744); previous < tagCount; previous += Constants.GetInt32(764))
                        {
                            var cost = costs[position - Constants.GetInt32(748), previous] - Math.Log(TransitionProbability(tags[tag], tags[previous], options) * emission, Constants.GetDouble(752));
                            if (cost < best)
                            {
                                best = cost;
                                backPointers[position - Constants.GetInt32(760), tag] = previous;
                            }
                        }
                        costs[position, tag] = best;
                    }
                    position += Constants.GetInt32(772);
                }
                // Closes the sentence by adding the cost of moving from each tag of the last word
                // into the boundary tag. The cheapest final tag is stored in backPointers so the
                // backtrace can start from it.
                var bestFinal = Constants.GetDouble(776);
                for (var tag = Constants.GetInt32(784); tag < tagCount; tag += Constants.GetInt32(808))
                {
                    var cost = costs[length - Constants.GetInt32(788), tag] - Math.Log(TransitionProbability(Messages.Get(240), tags[tag], options), Constants.GetDouble(792));
                    if (cost < bestFinal)
                    {
                        bestFinal = cost;
                        backPointers[length - Constants.GetInt32(800), Constants.GetInt32(804)] = tag;
                    }
                }
                var path = new int[length];
                // The backtrace starts from the stored final tag and walks backward. Each earlier
                // position reads the predecessor stored in its backPointers row under the tag
                // chosen after it.
                path[length - Constants.GetInt32(812)] = backPointers[length - Constants.GetInt32(816), Constants.GetInt32(820)];
                for (var index = length - Constants.GetInt32(824); index >= Constants.GetInt32(836); index -= Constants.GetInt32(832))
                {
                    path[index] = backPointers[index, path[index + Constants.GetInt32(828)]];
                }
                for (var index = Constants.GetInt32(840); index < length; index += Constants.GetInt32(844))
                {
                    // Positions decoded as the boundary tag get no attribute from this pass.
                    if (!tags[path[index]].Equals(Messages.Get(240)))
                    {
                        // The attribute key is Messages.Get(298) followed by the options value's
                        // string form, so passes under different options store their tags side by
                        // side.
                        words[index].AddAttribute(Messages.Get(298) + options, tags[path[index]]);
                    }
                }
                result.AddRange(words);
            }
            return result;
        }

        /// <summary>
        /// Lemmatizes with fixed settings, then rewrites the decoded tags with the rules.
        /// </summary>
        internal static List<Token> SegmentWithPrefix(string text, ConversionOptions options)
        {
            return SegmentWithPrefix(Normalizer.LemmatizeSentence(text, Constants.GetInt32(848) != 0, Constants.GetInt32(852) != 0, Constants.GetInt32(856) != 0, (NormalizeOptions)Constants.GetInt32(860)), options);
        }

        /// <summary>
        /// Decodes tags with SegmentPlain, rewrites them with the option set's replacement rules,
        /// and returns copies that carry the rewritten tags.
        /// </summary>
        internal static List<Token> SegmentWithPrefix(List<Token> tokens, ConversionOptions options)
        {
            var tagged = SegmentPlain(tokens, options);
            var pairs = new List<KeyValuePair<Token, string>>();
            foreach (var token in tagged)
            {
                // Tokens that SegmentPlain left without a tag fall back to their Notes value as
                // the starting tag.
                var reading = token.Attributes.ContainsKey(Messages.Get(298) + options)
                    ? token.Attributes[Messages.Get(298) + options]
                    : token.Notes;
                pairs.Add(new KeyValuePair<Token, string>(token, reading));
            }
            // Rules run in the order GetRules yields them, and each sees the list produced by the
            // one before it, so reordering rules can change the result.
            foreach (var rule in LexiconData.GetRules(options))
            {
                pairs = ReplacementRule.ApplyRules(pairs, rule);
            }
            var result = new List<Token>();
            foreach (var pair in pairs)
            {
                // Pairs whose word or tag equals the boundary value are left out of the result.
                if (!pair.Key.Word.Equals(Messages.Get(240)) && !pair.Value.Equals(Messages.Get(240)))
                {
                    var copy = new Token(pair.Key);
                    // The copy may already carry the tag SegmentPlain wrote under this key, so
                    // that tag is removed before the rule result is stored.
                    copy.RemoveAttribute(Messages.Get(298) + options);
                    copy.AddAttribute(Messages.Get(298) + options, pair.Value);
                    result.Add(copy);
                }
            }
            return result;
        }

        /// <summary>
        /// Lemmatizes with fixed settings, then tags each token on its own and applies the
        /// replacement rules.
        /// </summary>
        internal static List<Token> SegmentWithSuffix(string text, ConversionOptions options)
        {
            return SegmentWithSuffix(Normalizer.LemmatizeSentence(text, Constants.GetInt32(864) != 0, Constants.GetInt32(868) != 0, Constants.GetInt32(872) != 0, (NormalizeOptions)Constants.GetInt32(876)), options);
        }

        /// <summary>
        /// Tags every token separately with ResolveTag, with no decoding across neighbours. It then
        /// brackets the sequence with boundary pairs and lets the rules adjust the tags.
        /// </summary>
        internal static List<Token> SegmentWithSuffix(List<Token> tokens, ConversionOptions options)
        {
            // Lexicon tables are loaded on demand when the nested weight table for these options
            // is missing.
            if (LexiconData.GetNestedWeights(options) == null)
            {
                LexiconData.LoadAllResources();
            }
            var pairs = new List<KeyValuePair<Token, string>>();
            var sentences = PathBuilder.GroupByTag(tokens);
            // With no sentence groups there is no last token to build the closing boundary from,
            // so an empty list is returned early.
            if (sentences.Count == 0)
            {
                return new List<Token>();
            }
            foreach (var sentence in sentences)
            {
                var current = sentence;
                // Each sentence is preceded by a boundary pair built from its first token's ranks,
                // with the boundary value as both word and tag. Because the first token is read
                // here, each group needs at least one token.
                pairs.Add(new KeyValuePair<Token, string>(new Token(Messages.Get(240), (TokenTag)null, current[Constants.GetInt32(880)].PrimaryRank, current[Constants.GetInt32(884)].SecondaryRank - Constants.GetInt32(888), Constants.GetInt32(892)), Messages.Get(240)));
                // A token counts as the sentence end when its SecondaryRank equals the sentence's
                // token count.
                pairs.AddRange(current.Select(token => new KeyValuePair<Token, string>(token, ResolveTag(token, options, token.SecondaryRank == current.Count))));
            }
            // The closing boundary is placed after the last word of the last sentence.
            var last = sentences[sentences.Count - Constants.GetInt32(896)][sentences[sentences.Count - Constants.GetInt32(900)].Count - Constants.GetInt32(904)];
            pairs.Add(new KeyValuePair<Token, string>(new Token(Messages.Get(240), (TokenTag)null, last.PrimaryRank, last.SecondaryRank + Constants.GetInt32(908), Constants.GetInt32(912)), Messages.Get(240)));
            // Boundary pairs stay in the list while the rules run and are filtered out afterwards.
            foreach (var rule in LexiconData.GetRules(options))
            {
                pairs = ReplacementRule.ApplyRules(pairs, rule);
            }
            var result = new List<Token>();
            foreach (var pair in pairs)
            {
                if (!pair.Key.Word.Equals(Messages.Get(240)) && !pair.Value.Equals(Messages.Get(240)))
                {
                    var copy = new Token(pair.Key);
                    // No attribute is removed before adding here, since this pass wrote none on
                    // the tokens before copying them.
                    copy.AddAttribute(Messages.Get(298) + options, pair.Value);
                    result.Add(copy);
                }
            }
            return result;
        }

        /// <summary>
        /// Lemmatizes with fixed settings, then tags the tokens with ResolveTag alone.
        /// </summary>
        internal static List<Token> ApplyReadings(string text, ConversionOptions options)
        {
            return ApplyReadings(Normalizer.LemmatizeSentence(text, Constants.GetInt32(916) != 0, Constants.GetInt32(920) != 0, Constants.GetInt32(924) != 0, (NormalizeOptions)Constants.GetInt32(928)), options);
        }

        /// <summary>
        /// Tags tokens one ResolveTag call at a time and returns the same list instance it received
        /// rather than a copy.
        /// </summary>
        internal static List<Token> ApplyReadings(List<Token> tokens, ConversionOptions options)
        {
            if (LexiconData.GetNestedWeights(options) == null)
            {
                LexiconData.LoadAllResources();
            }
            var index = Constants.GetInt32(932);
            while (index < tokens.Count)
            {
                var key = Messages.Get(298) + options;
                // For the last token the sentence-end flag comes from a configured constant. For
                // every other token it depends on whether that token shares its PrimaryRank with
                // the next one.
                var isSentenceEnd = (index == tokens.Count - Constants.GetInt32(936)
                    ? Constants.GetInt32(948)
                    : ((tokens[index].PrimaryRank == tokens[index + Constants.GetInt32(940)].PrimaryRank ? 1 : 0) == Constants.GetInt32(944) ? 1 : 0)) != 0;
                tokens[index].AddAttribute(key, ResolveTag(tokens[index], options, isSentenceEnd));
                index += Constants.GetInt32(952);
            }
            return tokens;
        }
    }
}
