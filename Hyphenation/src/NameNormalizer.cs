/*
 * Reduces a word or name token to a normalized base form and reports through an out flag whether a
 * form was resolved. NormalizeName is the entry point. It looks the trimmed key up in an
 * irregular-forms table loaded from a resource, returns words that other components already
 * recognize unchanged, then tries NormalizeFullName, which splits the name into a lead, a stem and
 * an ending and verifies the joined form with PhraseParser. If that fails it falls back to
 * NormalizeToken, whose layered suffix rules run as a chain: ApplyPrefixRules, ApplySuffixRules,
 * ApplyInflectionRules, ApplyCompoundRules, ApplyContractionRules, then ResolveBaseForm. Each
 * layer tries the one below on the whole word before stripping its own endings through
 * ApplyRuleTable. Both public normalizers peel off a run of trailing characters first, and when
 * CachingEnabled is set they memoize unsuffixed results in static dictionaries shared by every
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Hyphenation {
    public static class NameNormalizer {
        /// <summary>
        /// Public and writable at any time. When false, both caches are neither read nor written,
        /// so every call recomputes from the rule tables. Turning it off leaves existing entries in
        /// place; they are used again once it is turned back on.
        /// </summary>
        public static bool CachingEnabled;

        /// <summary>
        /// Names listed here are rejected outright by the applicability gate in NormalizeFullName,
        /// which then caches them unchanged.
        /// </summary>
        static readonly HashSet<string> excludedWords;

        /// <summary>
        /// Filled once from a resource file in the static constructor. It is consulted first by
        /// NormalizeName, NormalizeToken, NormalizeFullName and ResolveBaseForm, so an entry here
        /// overrides every rule table.
        /// </summary>
        static readonly Dictionary<string, string> irregularForms;

        /// <summary>
        /// Memo for NormalizeToken, keyed by the trimmed token. It stores the result without the
        /// trailing suffix, plus the found flag, so the suffix of the current call can be
        /// re-appended on a hit.
        /// </summary>
        static Dictionary<string, Tuple<string, bool>> tokenCache;

        /// <summary>
        /// Prefix keys that ApplyPrefixRules strips before retrying the suffix rules, each mapped
        /// to the text put back in front of the stripped result. NormalizeToken also uses the keys
        /// to decide which split part counts as the stem.
        /// </summary>
        static Dictionary<string, string> prefixReplacements;

        /// <summary>
        /// Memo for NormalizeFullName, keyed by the trimmed name. Values exclude the trailing
        /// suffix, mirroring tokenCache.
        /// </summary>
        static Dictionary<string, Tuple<string, bool>> fullNameCache;

        static NameNormalizer() {
            // The default caching state comes from a numeric constant rather than a literal, so it
            // can differ between builds without any code change.
            CachingEnabled = NumericConstants.Get(1564) != 0;
            tokenCache = new Dictionary<string, Tuple<string, bool>>();
            // Two keys, one with and one without a trailing separator, map to the same separated
            // value. As a result, either spelling of that prefix is rewritten to the separated
            // form when ApplyPrefixRules re-attaches it.
            prefixReplacements = new Dictionary<string, string> {
                {StringConstants.Get(1104) + TextNormalizer.SeparatorToken, StringConstants.Get(1104) + TextNormalizer.SeparatorToken},
                {StringConstants.Get(1104), StringConstants.Get(1104) + TextNormalizer.SeparatorToken},
                {StringConstants.Get(1395), StringConstants.Get(1395)},
                {StringConstants.Get(1400), StringConstants.Get(1400)}
            };
            fullNameCache = new Dictionary<string, Tuple<string, bool>>();
            excludedWords = new HashSet<string> {
                StringConstants.Get(1405),
                StringConstants.Get(1414),
                StringConstants.Get(1421),
                StringConstants.Get(1432),
                StringConstants.Get(1439),
                StringConstants.Get(1448),
                StringConstants.Get(1455),
                StringConstants.Get(1464),
                StringConstants.Get(1473),
                StringConstants.Get(1482),
                StringConstants.Get(1489),
                StringConstants.Get(1498)
            };
            // ToDictionary throws on a repeated key, and the indexer throws when a line splits
            // into too few parts. The resource must therefore hold exactly one unique mapping per
            // line, or type initialization fails and the whole class becomes unusable.
            irregularForms = TextResources.ReadResourceLines(StringConstants.Get(1507))
                .Select(line => {
                    // The separator array's length and its one filled slot come from constants.
                    // Any other slots keep the default '\0' character, which Split also treats as
                    // a separator.
                    char[] separators = new char[NumericConstants.Get(1540)];
                    separators[NumericConstants.Get(1544)] = (char) NumericConstants.Get(1548);
                    return line.Split(separators);
                })
                .ToDictionary(parts => parts[NumericConstants.Get(1552)], parts => parts[NumericConstants.Get(1556)]);
        }

        /// <summary>
        /// Replaces only the first occurrence of a single character with a string, which may be
        /// longer or empty. ResolveBaseForm and the full-name stem checks use it to try one
        /// spelling variant at a time.
        /// </summary>
        static string ReplaceFirst(string text, char target, string replacement) {
            // IndexOf yields -1 when the character is absent, and the threshold comparison below
            // returns the text unchanged in that case.
            int position = text.IndexOf(target);
            if (position < NumericConstants.Get(380)) {
                return text;
            }
            // Remove drops the matched character, and Insert places the replacement at the same
            // position, so text after it shifts by the replacement's length difference.
            return text.Remove(position, NumericConstants.Get(384)).Insert(position, replacement);
        }

        /// <summary>
        /// Same as ReplaceFirst but acts on the last occurrence, via LastIndexOf. AdjustStem uses
        /// it when a character appears several times in a stem.
        /// </summary>
        static string ReplaceLast(string text, char target, string replacement) {
            int position = text.LastIndexOf(target);
            if (position < NumericConstants.Get(388)) {
                return text;
            }
            return text.Remove(position, NumericConstants.Get(392)).Insert(position, replacement);
        }

        /// <summary>
        /// The tag can redirect the full-name attempt, and extended is passed only to
        /// NormalizeToken. The found flag is always set before returning, on every path.
        /// </summary>
        public static string NormalizeName(string name, string tag, out bool found, bool extended = false) {
            // Irregular-form lookup uses the trimmed key, but the fallback paths below receive the
            // untrimmed name. Those paths do their own trimming and suffix handling.
            string key = TextNormalizer.TrimSpecialChars(name);
            if (irregularForms.ContainsKey(key)) {
                found = NumericConstants.Get(396) != 0;
                return irregularForms[key];
            }
            // Words that are empty, delimited, already a known word, ignorable or an inflected
            // verb are returned exactly as given. No full-name or token normalization runs on
            // them.
            if (string.IsNullOrEmpty(key) || TextNormalizer.IsDelimitedToken(key) || TextNormalizer.IsWord(key) || WordLists.IsIgnorableWord(key) || PhraseParser.IsInflectedVerb(key, NumericConstants.Get(400) != 0)) {
                found = NumericConstants.Get(404) != 0;
                return name;
            }
            string result;
            bool resolved;
            // Only two specific tag values are glued in front of the name. Every other tag,
            // including null or empty, is ignored, and the name is normalized alone.
            if (!string.IsNullOrEmpty(tag) && (tag.Equals(StringConstants.Get(686)) || tag.Equals(StringConstants.Get(691)))) {
                result = NormalizeFullName(tag + name, out resolved);
            } else {
                result = NormalizeFullName(name, out resolved);
            }
            if (resolved) {
                found = NumericConstants.Get(408) != 0;
                return result;
            }
            // Fallback when full-name splitting did not resolve. The original name is passed, not
            // the tagged one, so the tag has no influence on token rules.
            result = NormalizeToken(name, out resolved, extended);
            if (resolved) {
                found = NumericConstants.Get(412) != 0;
                return result;
            }
            // Neither strategy resolved: the caller gets the untouched input, and found is set
            // from this path's constant.
            found = NumericConstants.Get(416) != 0;
            return name;
        }

        /// <summary>
        /// Tries the irregular table, then the ignore and verb checks, then the layered suffix and
        /// prefix rules. It then rejects a result whose stem is shorter than the last part of the
        /// first WordFormResolver candidate. Results are cached per trimmed token when caching is
        /// enabled.
        /// </summary>
        public static string NormalizeToken(string token, out bool found, bool extended = false) {
            // Characters that count as a trailing suffix. Only a contiguous run of them at the end
            // of the token is peeled off.
            HashSet<char> trailing = new HashSet<char> {
                (char) NumericConstants.Get(420),
                (char) NumericConstants.Get(424),
                (char) NumericConstants.Get(428),
                (char) NumericConstants.Get(432)
            };
            int suffixStart = NumericConstants.Get(436);
            // Scans backward from the end and stops at the first character outside the trailing
            // set. suffixStart ends as the lowest index of that unbroken run, or keeps its initial
            // constant when the last character is not in the set.
            for (int index = token.Length - NumericConstants.Get(440); index >= NumericConstants.Get(448); index -= NumericConstants.Get(444)) {
                if (!trailing.Contains(token[index])) {
                    break;
                }
                suffixStart = index;
            }
            // When a run was found, Remove cuts suffixStart characters from the front, leaving the
            // trailing run as the suffix. Otherwise the suffix is empty, so appending it later
            // changes nothing.
            string suffix = suffixStart >= NumericConstants.Get(452) ? token.Remove(NumericConstants.Get(456), suffixStart) : string.Empty;
            // The cache key and every rule below see the trimmed token. The suffix cut above is
            // added back at the end of each path.
            token = TextNormalizer.TrimSpecialChars(token);
            // A cache hit reuses both the stored form and its found flag, and only re-appends this
            // call's suffix.
            if (CachingEnabled && tokenCache.ContainsKey(token)) {
                found = tokenCache[token].Item2;
                return tokenCache[token].Item1 + suffix;
            }
            if (irregularForms.ContainsKey(token)) {
                if (CachingEnabled) {
                    tokenCache.Add(token, new Tuple<string, bool>(irregularForms[token], NumericConstants.Get(460) != 0));
                }
                found = NumericConstants.Get(464) != 0;
                return irregularForms[token] + suffix;
            }
            // Ignorable words and inflected verbs short-circuit the rule chain and are returned as
            // themselves, cached with this branch's flag.
            if (WordLists.IsIgnorableWord(token) || PhraseParser.IsInflectedVerb(token, NumericConstants.Get(468) != 0)) {
                if (CachingEnabled) {
                    tokenCache.Add(token, new Tuple<string, bool>(token, NumericConstants.Get(472) != 0));
                }
                found = NumericConstants.Get(476) != 0;
                return token + suffix;
            }
            bool resolved;
            // The first pass ignores the caller's extended flag and passes a constant. extended is
            // used only in the retry below, after a specific ending is removed.
            string result = ApplySuffixRules(token, out resolved, NumericConstants.Get(480) != 0);
            if (!resolved) {
                // Retry path: if the token ends with a particular ending, that ending is cut off
                // by a length taken from constants. The rest runs through the suffix rules with
                // extended, and a fixed string is appended when that resolves.
                if (token.EndsWith(StringConstants.Get(698), (StringComparison) NumericConstants.Get(484))) {
                    result = ApplySuffixRules(token.Remove(token.Length - NumericConstants.Get(488), NumericConstants.Get(492)), out resolved, extended);
                    if (resolved) {
                        result += StringConstants.Get(701);
                    }
                }
                // Last rule attempt is ApplyPrefixRules, which repeats the suffix rules on the
                // whole word and then on the word minus each prefix key.
                if (!resolved) {
                    result = ApplyPrefixRules(token, out resolved);
                }
            }
            // Sanity check on a resolved result. Split it on a constant character and the
            // separator's first character to isolate a stem. If the first part is a known prefix
            // key, the following part is taken as the stem instead.
            if (resolved) {
                char[] separators = new char[NumericConstants.Get(496)];
                separators[NumericConstants.Get(500)] = (char) NumericConstants.Get(504);
                separators[NumericConstants.Get(508)] = TextNormalizer.SeparatorToken[NumericConstants.Get(512)];
                string[] parts = result.Split(separators);
                string stem = parts.Length != NumericConstants.Get(516) && prefixReplacements.ContainsKey(parts[NumericConstants.Get(520)])
                    ? parts[NumericConstants.Get(524)]
                    : parts[NumericConstants.Get(528)];
                // Candidates from WordFormResolver are consulted only when there are several, or
                // exactly one that differs from the token itself. A single candidate equal to the
                // token skips the comparison.
                List<string> candidates = WordFormResolver.GenerateCandidates(token, NumericConstants.Get(532) != 0).ToList();
                if (candidates.Count > NumericConstants.Get(536) || candidates.Count == NumericConstants.Get(540) && !candidates[NumericConstants.Get(544)].Equals(token)) {
                    char[] candidateSeparators = new char[NumericConstants.Get(552)];
                    candidateSeparators[NumericConstants.Get(556)] = (char) NumericConstants.Get(560);
                    candidateSeparators[NumericConstants.Get(564)] = (char) NumericConstants.Get(568);
                    // The first candidate is split on two constant characters, one part is kept,
                    // and anything up to and including a marker character is dropped. Math.Min
                    // keeps the Substring start within the string's length.
                    string lastPart = candidates[NumericConstants.Get(548)].Split(candidateSeparators)[NumericConstants.Get(572)];
                    lastPart = lastPart.Substring(Math.Min(lastPart.Length, lastPart.IndexOf((char) NumericConstants.Get(576)) + NumericConstants.Get(580)));
                    // If the candidate's part is longer than the stem the rules produced, the rule
                    // result is discarded. The token is cached and returned as itself, with this
                    // branch's found constant.
                    if (lastPart.Length > stem.Length) {
                        if (CachingEnabled) {
                            tokenCache.Add(token, new Tuple<string, bool>(token, NumericConstants.Get(584) != 0));
                        }
                        found = NumericConstants.Get(588) != 0;
                        return token + suffix;
                    }
                }
            }
            // Unresolved results are cached too, storing the token-derived result and a false
            // resolved flag, so repeated misses also skip the rule chain.
            if (CachingEnabled) {
                tokenCache.Add(token, new Tuple<string, bool>(result, resolved));
            }
            found = resolved;
            return result + suffix;
        }

        /// <summary>
        /// Accepts the suffix-rule result for the whole word first. Only if that fails does it
        /// strip each prefixReplacements key that the word starts with, rerun the suffix rules on
        /// the rest, and put the mapped prefix value back in front.
        /// </summary>
        static string ApplyPrefixRules(string word, out bool found) {
            found = NumericConstants.Get(592) != 0;
            // found is preset to this method's default constant, so the early and final returns
            // report that value without assigning it again.
            if (string.IsNullOrEmpty(word) || WordLists.IsIgnorableWord(word)) {
                return word;
            }
            bool resolved;
            string result = ApplySuffixRules(word, out resolved, NumericConstants.Get(596) != 0);
            if (resolved || WordLists.IsIgnorableWord(result)) {
                found = NumericConstants.Get(600) != 0;
                return result;
            }
            // The first prefix whose stripped remainder resolves wins, so when two keys both
            // match, dictionary enumeration order decides the outcome.
            foreach (KeyValuePair<string, string> prefix in prefixReplacements) {
                if (word.StartsWith(prefix.Key, (StringComparison) NumericConstants.Get(604))) {
                    result = ApplySuffixRules(word.Remove(NumericConstants.Get(608), prefix.Key.Length), out resolved, NumericConstants.Get(612) != 0);
                    if (resolved || WordLists.IsIgnorableWord(result)) {
                        found = NumericConstants.Get(616) != 0;
                        return prefix.Value + result;
                    }
                }
            }
            // No prefix helped: the input is returned unchanged, with found still holding the
            // default set at entry.
            return word;
        }

        /// <summary>
        /// Generic ending-replacement engine used by every rule layer. For each rule key the word
        /// ends with, it strips the key, appends appendix, and runs transform on the stem. It
        /// accepts when the stem has requiredEnding (or none is required) and transform resolved it
        /// or the stem is ignorable. The result is stem plus a link plus the rule's value.
        /// </summary>
        static string ApplyRuleTable(string word, Dictionary<string, string> rules, string joiner, string requiredEnding, string appendix, RuleTransform transform, out bool found) {
            int length = word.Length;
            foreach (KeyValuePair<string, string> rule in rules) {
                if (!word.EndsWith(rule.Key, (StringComparison) NumericConstants.Get(620))) {
                    continue;
                }
                bool resolved;
                // Example: an 8-character word matching a 3-character key gives Remove(5, 3),
                // keeping the first 5 characters. The appendix is then added before the
                // transformed stem is checked.
                string stem = transform(word.Remove(length - rule.Key.Length, rule.Key.Length) + appendix, out resolved);
                // An empty requiredEnding disables this filter. A non-empty one rejects any stem,
                // even a resolved one, that does not end with it.
                if (string.IsNullOrEmpty(requiredEnding) || stem.EndsWith(requiredEnding, (StringComparison) NumericConstants.Get(624))) {
                    if (resolved || WordLists.IsIgnorableWord(stem)) {
                        found = NumericConstants.Get(628) != 0;
                        // With no joiner, a separator is still inserted when the stem ends with a
                        // particular string and the replacement value is non-empty. Otherwise the
                        // given joiner, possibly empty, links stem and value.
                        string link = string.IsNullOrEmpty(joiner)
                            && stem.EndsWith(StringConstants.Get(708), (StringComparison) NumericConstants.Get(632))
                            && !string.IsNullOrEmpty(rule.Value)
                            ? TextNormalizer.SeparatorToken
                            : joiner;
                        return stem + link + rule.Value;
                    }
                }
            }
            // No rule matched and was accepted: the word comes back unchanged, and found is set
            // from this method's default constant.
            found = NumericConstants.Get(636) != 0;
            return word;
        }

        /// <summary>
        /// Outermost suffix layer. It first accepts anything the inflection layer resolves, then
        /// tries its own ending table, using the inflection layer as the transform for each
        /// stripped stem. extended is accepted but not read here.
        /// </summary>
        static string ApplySuffixRules(string word, out bool found, bool extended = false) {
            bool resolved;
            string result = ApplyInflectionRules(word, out resolved);
            if (resolved || WordLists.IsIgnorableWord(result)) {
                found = NumericConstants.Get(640) != 0;
                return result;
            }
            // Several keys map to a shared value, so different endings normalize to the same
            // replacement once their stem resolves.
            Dictionary<string, string> rules = new Dictionary<string, string> {
                {StringConstants.Get(711), StringConstants.Get(714)},
                {StringConstants.Get(708), StringConstants.Get(725)},
                {StringConstants.Get(734), StringConstants.Get(739)},
                {StringConstants.Get(752), StringConstants.Get(757)},
                {StringConstants.Get(770), StringConstants.Get(757)},
                {StringConstants.Get(775), StringConstants.Get(780)},
                {StringConstants.Get(793), StringConstants.Get(780)}
            };
            return ApplyRuleTable(word, rules, string.Empty, string.Empty, string.Empty, new RuleTransform(ApplyInflectionRules), out found);
        }

        /// <summary>
        /// Runs several rule tables in a fixed order, each with different joiner, required-ending
        /// and appendix settings, and the first table that resolves wins. The compound layer is the
        /// transform throughout, and the last table's outcome is returned whether or not it
        /// resolved.
        /// </summary>
        static string ApplyInflectionRules(string word, out bool found) {
            bool resolved;
            string result = ApplyCompoundRules(word, out resolved);
            if (resolved || WordLists.IsIgnorableWord(result)) {
                found = NumericConstants.Get(644) != 0;
                return result;
            }
            Dictionary<string, string> rules = new Dictionary<string, string> {
                {StringConstants.Get(734), StringConstants.Get(734)},
                {StringConstants.Get(796), StringConstants.Get(796)},
                {StringConstants.Get(801), StringConstants.Get(804)},
                {StringConstants.Get(804), StringConstants.Get(804)},
                {StringConstants.Get(809), StringConstants.Get(816)},
                {StringConstants.Get(816), StringConstants.Get(816)},
                {StringConstants.Get(825), StringConstants.Get(816)},
                {StringConstants.Get(832), StringConstants.Get(816)},
                {StringConstants.Get(841), StringConstants.Get(848)},
                {StringConstants.Get(848), StringConstants.Get(848)},
                {StringConstants.Get(857), StringConstants.Get(848)},
                {StringConstants.Get(864), StringConstants.Get(848)},
                {StringConstants.Get(873), StringConstants.Get(880)},
                {StringConstants.Get(880), StringConstants.Get(880)},
                {StringConstants.Get(889), StringConstants.Get(880)},
                {StringConstants.Get(896), StringConstants.Get(880)}
            };
            // First table: no joiner, and the transformed stem must end with a particular string,
            // so these endings are replaced only on stems of that shape.
            result = ApplyRuleTable(word, rules, string.Empty, StringConstants.Get(905), string.Empty, new RuleTransform(ApplyCompoundRules), out resolved);
            if (resolved) {
                found = NumericConstants.Get(648) != 0;
                return result;
            }
            rules = new Dictionary<string, string> {
                {StringConstants.Get(711), StringConstants.Get(908)},
                {StringConstants.Get(908), StringConstants.Get(908)},
                {StringConstants.Get(913), StringConstants.Get(916)},
                {StringConstants.Get(916), StringConstants.Get(916)},
                {StringConstants.Get(801), StringConstants.Get(921)},
                {StringConstants.Get(921), StringConstants.Get(921)},
                {StringConstants.Get(809), StringConstants.Get(816)},
                {StringConstants.Get(825), StringConstants.Get(816)},
                {StringConstants.Get(841), StringConstants.Get(848)},
                {StringConstants.Get(857), StringConstants.Get(848)},
                {StringConstants.Get(873), StringConstants.Get(880)},
                {StringConstants.Get(889), StringConstants.Get(880)}
            };
            // Second table: the separator joins stem and ending, and the stem must end with a
            // different required string.
            result = ApplyRuleTable(word, rules, TextNormalizer.SeparatorToken, StringConstants.Get(708), string.Empty, new RuleTransform(ApplyCompoundRules), out resolved);
            if (resolved) {
                found = NumericConstants.Get(652) != 0;
                return result;
            }
            rules = new Dictionary<string, string> {
                {StringConstants.Get(908), StringConstants.Get(908)},
                {StringConstants.Get(711), StringConstants.Get(711)},
                {StringConstants.Get(916), StringConstants.Get(916)},
                {StringConstants.Get(913), StringConstants.Get(913)},
                {StringConstants.Get(801), StringConstants.Get(801)},
                {StringConstants.Get(809), StringConstants.Get(809)},
                {StringConstants.Get(825), StringConstants.Get(809)},
                {StringConstants.Get(841), StringConstants.Get(841)},
                {StringConstants.Get(857), StringConstants.Get(841)},
                {StringConstants.Get(873), StringConstants.Get(873)},
                {StringConstants.Get(889), StringConstants.Get(873)}
            };
            // Third table: plain replacement with no joiner, no required ending and no appendix.
            result = ApplyRuleTable(word, rules, string.Empty, string.Empty, string.Empty, new RuleTransform(ApplyCompoundRules), out resolved);
            if (resolved) {
                found = NumericConstants.Get(656) != 0;
                return result;
            }
            // Same third table again, but with a string appended to each stripped stem before the
            // compound layer sees it. This catches stems that resolve only in that lengthened
            // form.
            result = ApplyRuleTable(word, rules, string.Empty, string.Empty, StringConstants.Get(926), new RuleTransform(ApplyCompoundRules), out resolved);
            if (resolved) {
                found = NumericConstants.Get(660) != 0;
                return result;
            }
            rules = new Dictionary<string, string> {
                {StringConstants.Get(711), StringConstants.Get(908)},
                {StringConstants.Get(913), StringConstants.Get(916)},
                {StringConstants.Get(801), StringConstants.Get(921)},
                {StringConstants.Get(809), StringConstants.Get(816)},
                {StringConstants.Get(825), StringConstants.Get(816)},
                {StringConstants.Get(841), StringConstants.Get(848)},
                {StringConstants.Get(857), StringConstants.Get(848)},
                {StringConstants.Get(873), StringConstants.Get(880)},
                {StringConstants.Get(889), StringConstants.Get(880)}
            };
            // Final fallback: separator joiner plus an appendix on the stem. Its found flag and
            // result are returned directly, even when unresolved.
            result = ApplyRuleTable(word, rules, TextNormalizer.SeparatorToken, string.Empty, StringConstants.Get(708), new RuleTransform(ApplyCompoundRules), out resolved);
            found = resolved;
            return result;
        }

        /// <summary>
        /// Middle layer of the chain. It accepts a contraction-layer result for the whole word,
        /// otherwise strips compound endings and re-checks the stem through the contraction layer,
        /// joining with the separator.
        /// </summary>
        static string ApplyCompoundRules(string word, out bool found) {
            found = NumericConstants.Get(664) != 0;
            if (string.IsNullOrEmpty(word) || WordLists.IsIgnorableWord(word)) {
                return word;
            }
            bool resolved;
            string result = ApplyContractionRules(word, out resolved);
            if (resolved || WordLists.IsIgnorableWord(result)) {
                found = NumericConstants.Get(668) != 0;
                return result;
            }
            // One key is the separator followed by a string, so that form is matched before the
            // bare string only when the dictionary enumerates it first. Both map to different
            // values.
            Dictionary<string, string> rules = new Dictionary<string, string> {
                {StringConstants.Get(929), StringConstants.Get(929)},
                {StringConstants.Get(934), StringConstants.Get(934)},
                {StringConstants.Get(905), StringConstants.Get(929)},
                {TextNormalizer.SeparatorToken + StringConstants.Get(941), StringConstants.Get(941)},
                {StringConstants.Get(941), StringConstants.Get(934)}
            };
            return ApplyRuleTable(word, rules, TextNormalizer.SeparatorToken, string.Empty, string.Empty, new RuleTransform(ApplyContractionRules), out found);
        }

        /// <summary>
        /// Layer above ResolveBaseForm. It accepts a base-form result for the whole word, otherwise
        /// strips one of three endings, resolves the stem and re-joins with the separator.
        /// </summary>
        static string ApplyContractionRules(string word, out bool found) {
            found = NumericConstants.Get(672) != 0;
            if (string.IsNullOrEmpty(word) || WordLists.IsIgnorableWord(word)) {
                return word;
            }
            bool resolved;
            string result = ResolveBaseForm(word, out resolved);
            if (resolved || WordLists.IsIgnorableWord(result)) {
                found = NumericConstants.Get(676) != 0;
                return result;
            }
            Dictionary<string, string> rules = new Dictionary<string, string> {
                {StringConstants.Get(946), StringConstants.Get(946)},
                {StringConstants.Get(951), StringConstants.Get(951)},
                {StringConstants.Get(958), StringConstants.Get(958)}
            };
            return ApplyRuleTable(word, rules, TextNormalizer.SeparatorToken, string.Empty, string.Empty, new RuleTransform(ResolveBaseForm), out found);
        }

        /// <summary>
        /// Lowest layer: direct spelling substitutions checked against WordLists. It tries, in
        /// order, the irregular table, two lead-based replacement branches, ending swaps,
        /// per-position character substitutions and a final single substitution. The first hit
        /// returns, and anything else returns the word unchanged.
        /// </summary>
        static string ResolveBaseForm(string word, out bool found) {
            int length = word.Length;
            found = NumericConstants.Get(680) != 0;
            // Early exit for empty or ignorable words, and for words longer than a threshold that
            // end with a given string when a constant-bounded substring is ignorable. These are
            // treated as already in base form.
            if (string.IsNullOrEmpty(word)
                || WordLists.IsIgnorableWord(word)
                || length > NumericConstants.Get(684)
                    && word.EndsWith(StringConstants.Get(926), (StringComparison) NumericConstants.Get(688))
                    && WordLists.IsIgnorableWord(word.Substring(NumericConstants.Get(692), length - NumericConstants.Get(696)))) {
                return word;
            }
            if (irregularForms.ContainsKey(word)) {
                found = NumericConstants.Get(700) != 0;
                return irregularForms[word];
            }
            // Lookup for the remainder after a lead is removed below. Only exact remainder matches
            // are replaced.
            Dictionary<string, string> replacements = new Dictionary<string, string> {
                {StringConstants.Get(967), StringConstants.Get(972)},
                {StringConstants.Get(979), StringConstants.Get(979)},
                {StringConstants.Get(984), StringConstants.Get(991)},
                {StringConstants.Get(1004), StringConstants.Get(1004)},
                {StringConstants.Get(1011), StringConstants.Get(1004)},
                {StringConstants.Get(1018), StringConstants.Get(1027)},
                {StringConstants.Get(1036), StringConstants.Get(1041)},
                {StringConstants.Get(711), StringConstants.Get(1048)},
                {StringConstants.Get(1055), StringConstants.Get(1048)},
                {StringConstants.Get(708), StringConstants.Get(725)},
                {StringConstants.Get(905), TextNormalizer.SeparatorToken + StringConstants.Get(929)},
                {StringConstants.Get(941), TextNormalizer.SeparatorToken + StringConstants.Get(934)}
            };
            if (word.StartsWith(StringConstants.Get(1060), (StringComparison) NumericConstants.Get(704)) || word.StartsWith(StringConstants.Get(1067), (StringComparison) NumericConstants.Get(708))) {
                // How many leading characters to drop depends on whether the character at a
                // constant index is the separator's first character. This way leads with and
                // without a separator yield the same remainder.
                string remainder = word.Remove(NumericConstants.Get(712), word[NumericConstants.Get(716)].Equals(TextNormalizer.SeparatorToken[NumericConstants.Get(720)]) ? NumericConstants.Get(728) : NumericConstants.Get(724));
                if (replacements.ContainsKey(remainder)) {
                    found = NumericConstants.Get(732) != 0;
                    // The lead put back depends on which of the two matched leads the word starts
                    // with, so the output lead may differ from the input's.
                    string lead = word.StartsWith(StringConstants.Get(1060), (StringComparison) NumericConstants.Get(736)) ? StringConstants.Get(1060) : StringConstants.Get(1074);
                    return lead + replacements[remainder];
                }
                // An ignorable remainder is accepted only for the second lead of this branch, and
                // is prefixed with a fixed string rather than the original lead.
                if (WordLists.IsIgnorableWord(remainder) && word.StartsWith(StringConstants.Get(1067), (StringComparison) NumericConstants.Get(740))) {
                    found = NumericConstants.Get(744) != 0;
                    return StringConstants.Get(1079) + remainder;
                }
            }
            if (word.StartsWith(StringConstants.Get(1086), (StringComparison) NumericConstants.Get(748)) || word.StartsWith(StringConstants.Get(1074), (StringComparison) NumericConstants.Get(752))) {
                // Same separator-aware lead removal as the branch above, for a second pair of
                // leads. Here both leads are rebuilt with one fixed lead on a table hit.
                string remainder = word.Remove(NumericConstants.Get(756), word[NumericConstants.Get(760)].Equals(TextNormalizer.SeparatorToken[NumericConstants.Get(764)]) ? NumericConstants.Get(772) : NumericConstants.Get(768));
                if (replacements.ContainsKey(remainder)) {
                    found = NumericConstants.Get(776) != 0;
                    return StringConstants.Get(1074) + replacements[remainder];
                }
                if (WordLists.IsIgnorableWord(remainder)) {
                    found = NumericConstants.Get(780) != 0;
                    return StringConstants.Get(1079) + remainder;
                }
            }
            // Ending swaps: each attempt replaces a constant-length tail with a fixed string and
            // accepts only if the new word is ignorable. Replacements that would produce an
            // unknown word are never returned.
            if (word.EndsWith(StringConstants.Get(793), (StringComparison) NumericConstants.Get(784))) {
                if (word.EndsWith(StringConstants.Get(793), (StringComparison) NumericConstants.Get(788))
                    && WordLists.IsIgnorableWord(word.Substring(NumericConstants.Get(792), length - NumericConstants.Get(796)) + StringConstants.Get(905))) {
                    found = NumericConstants.Get(800) != 0;
                    return word.Substring(NumericConstants.Get(804), length - NumericConstants.Get(808)) + StringConstants.Get(905);
                }
                if (word.EndsWith(StringConstants.Get(793), (StringComparison) NumericConstants.Get(812)) || word.EndsWith(StringConstants.Get(905), (StringComparison) NumericConstants.Get(816))) {
                    if (WordLists.IsIgnorableWord(word.Substring(NumericConstants.Get(820), length - NumericConstants.Get(824)) + StringConstants.Get(1091))) {
                        found = NumericConstants.Get(828) != 0;
                        return word.Substring(NumericConstants.Get(832), length - NumericConstants.Get(836)) + StringConstants.Get(1091);
                    }
                }
            }
            // Walks every occurrence of one character. At each position it tries two replacement
            // strings and returns the first variant WordLists ignores, so earlier positions take
            // precedence over later ones.
            int position = word.IndexOf((char) NumericConstants.Get(840));
            while (position >= NumericConstants.Get(876)) {
                if (WordLists.IsIgnorableWord(word.Remove(position, NumericConstants.Get(844)).Insert(position, StringConstants.Get(905)))) {
                    found = NumericConstants.Get(848) != 0;
                    return word.Remove(position, NumericConstants.Get(852)).Insert(position, StringConstants.Get(905));
                }
                if (WordLists.IsIgnorableWord(word.Remove(position, NumericConstants.Get(856)).Insert(position, StringConstants.Get(1096)))) {
                    found = NumericConstants.Get(860) != 0;
                    return word.Remove(position, NumericConstants.Get(864)).Insert(position, StringConstants.Get(1096));
                }
                // Continues the search after the current position. When IndexOf finds no further
                // match it returns -1, and the loop ends.
                position = word.IndexOf((char) NumericConstants.Get(868), position + NumericConstants.Get(872));
            }
            // Last attempt substitutes only the first occurrence of a character. The same
            // ReplaceFirst call is repeated to build the return value.
            if (WordLists.IsIgnorableWord(ReplaceFirst(word, (char) NumericConstants.Get(880), StringConstants.Get(1101)))) {
                found = NumericConstants.Get(884) != 0;
                return ReplaceFirst(word, (char) NumericConstants.Get(888), StringConstants.Get(1101));
            }
            return word;
        }

        /// <summary>
        /// Splits a name into a lead (from a fixed list plus TextNormalizer.Abbreviations), a stem
        /// and an ending, lets AdjustStem rewrite or veto the stem, then asks PhraseParser whether
        /// the reassembled form, or one of three rewritten variants, is an inflected verb. The
        /// first confirmed form is cached without the suffix and returned with it.
        /// </summary>
        public static string NormalizeFullName(string name, out bool found) {
            HashSet<char> trailing = new HashSet<char> {
                (char) NumericConstants.Get(892),
                (char) NumericConstants.Get(896),
                (char) NumericConstants.Get(900),
                (char) NumericConstants.Get(904)
            };
            int suffixStart = NumericConstants.Get(908);
            for (int index = name.Length - NumericConstants.Get(912); index >= NumericConstants.Get(920); index -= NumericConstants.Get(916)) {
                if (!trailing.Contains(name[index])) {
                    break;
                }
                suffixStart = index;
            }
            // Same trailing-run split as in NormalizeToken. The suffix is re-attached on cache
            // hits and on results built from a lead and stem.
            string suffix = suffixStart >= NumericConstants.Get(924) ? name.Remove(NumericConstants.Get(928), suffixStart) : string.Empty;
            // TrimSpecialChars may return null here, so the name is coalesced to empty. An empty
            // name then fails the applicability gate instead of throwing.
            name = TextNormalizer.TrimSpecialChars(name) ?? string.Empty;
            // Irregular hits are checked before the cache and return the mapped form without the
            // peeled suffix.
            if (irregularForms.ContainsKey(name)) {
                found = NumericConstants.Get(932) != 0;
                return irregularForms[name];
            }
            if (CachingEnabled && fullNameCache.ContainsKey(name)) {
                found = fullNameCache[name].Item2;
                return fullNameCache[name].Item1 + suffix;
            }
            // Gate before splitting. It excludes empty or excluded names, delimited tokens, known
            // words and verbs, and names ending in a particular string whose remainder is a known
            // prefix. It also excludes names starting with either of two leads, unless the name is
            // short or one of three positions holds a specific character.
            bool applicable = !string.IsNullOrEmpty(name)
                && !excludedWords.Contains(name)
                && !TextNormalizer.IsDelimitedToken(name)
                && !TextNormalizer.IsWord(name)
                && !PhraseParser.IsInflectedVerb(name, NumericConstants.Get(936) != 0)
                && (!name.EndsWith(StringConstants.Get(708), (StringComparison) NumericConstants.Get(940))
                    || !WordLists.IsPrefix(name.Substring(NumericConstants.Get(944), name.Length - NumericConstants.Get(948))))
                && (!name.StartsWith(StringConstants.Get(1104), (StringComparison) NumericConstants.Get(952)) && !name.StartsWith(StringConstants.Get(1109), (StringComparison) NumericConstants.Get(956))
                    || name.Length <= NumericConstants.Get(960)
                    || name[NumericConstants.Get(964)].Equals((char) NumericConstants.Get(968))
                    || name[NumericConstants.Get(972)].Equals((char) NumericConstants.Get(976))
                    || name[NumericConstants.Get(980)].Equals((char) NumericConstants.Get(984)));
            // Rejected names are cached as themselves and returned without the suffix.
            if (!applicable) {
                if (CachingEnabled) {
                    fullNameCache.Add(name, new Tuple<string, bool>(name, NumericConstants.Get(988) != 0));
                }
                found = NumericConstants.Get(992) != 0;
                return name;
            }
            // Leads to try, including both tag strings with and without a trailing separator. The
            // empty lead lets a name be split by its ending alone.
            string[] leads = new string[NumericConstants.Get(996)];
            leads[NumericConstants.Get(1000)] = StringConstants.Get(686) + TextNormalizer.SeparatorToken;
            leads[NumericConstants.Get(1004)] = StringConstants.Get(686);
            leads[NumericConstants.Get(1008)] = StringConstants.Get(691) + TextNormalizer.SeparatorToken;
            leads[NumericConstants.Get(1012)] = StringConstants.Get(691);
            leads[NumericConstants.Get(1016)] = StringConstants.Get(1104);
            leads[NumericConstants.Get(1020)] = StringConstants.Get(1114);
            leads[NumericConstants.Get(1024)] = StringConstants.Get(1109);
            leads[NumericConstants.Get(1028)] = StringConstants.Get(793);
            leads[NumericConstants.Get(1032)] = "";
            // Union drops duplicates and keeps first-seen order, so these fixed leads are tried
            // before any abbreviation. Their order decides which lead wins when several match.
            string[] candidateLeads = leads.Union(TextNormalizer.Abbreviations).ToArray();
            // Ending table. Each key is the text stripped from the name, and its value is the
            // default tail put back. The empty key allows a split with no ending at all.
            Dictionary<string, string> endings = new Dictionary<string, string> {
                {StringConstants.Get(708), StringConstants.Get(1117)},
                {StringConstants.Get(734), StringConstants.Get(734)},
                {StringConstants.Get(711), StringConstants.Get(711)},
                {StringConstants.Get(926), StringConstants.Get(926)},
                {StringConstants.Get(770), StringConstants.Get(752)},
                {StringConstants.Get(793), StringConstants.Get(775)},
                {StringConstants.Get(775), StringConstants.Get(775)},
                {StringConstants.Get(752), StringConstants.Get(752)},
                {StringConstants.Get(1117), StringConstants.Get(1117)},
                {"", ""}
            };
            for (int index = NumericConstants.Get(1036); index < candidateLeads.Length; index += NumericConstants.Get(1268)) {
                string candidate = candidateLeads[index];
                if (!name.StartsWith(candidate, (StringComparison) NumericConstants.Get(1040))) {
                    continue;
                }
                // For a lead that contains the separator, the name must have enough length and a
                // separator at the same index. Otherwise this lead is skipped.
                int separatorIndex = candidate.IndexOf(TextNormalizer.SeparatorToken, (StringComparison) NumericConstants.Get(1044));
                if (separatorIndex >= NumericConstants.Get(1048)) {
                    if (name.Length <= separatorIndex) {
                        continue;
                    }
                    if (!name[separatorIndex].ToString(CultureInfo.InvariantCulture).Equals(TextNormalizer.SeparatorToken)) {
                        continue;
                    }
                }
                foreach (KeyValuePair<string, string> ending in endings) {
                    // The length guard leaves a stem of at least one character. For example, a
                    // 10-character name with a 2-character lead and a 3-character ending yields a
                    // 5-character stem starting at index 2.
                    if (!name.EndsWith(ending.Key, (StringComparison) NumericConstants.Get(1052)) || name.Length <= ending.Key.Length + candidate.Length) {
                        continue;
                    }
                    string stem = name.Substring(candidate.Length, name.Length - candidate.Length - ending.Key.Length);
                    string lead = candidate;
                    // A bare tag lead without a trailing separator gets one added, so both
                    // spellings of a tag lead produce the same separated output.
                    if ((candidate.Equals(StringConstants.Get(686)) || candidate.Equals(StringConstants.Get(691)))
                        && !candidate[candidate.Length - NumericConstants.Get(1056)].Equals(TextNormalizer.SeparatorToken[NumericConstants.Get(1060)])) {
                        lead = candidate + TextNormalizer.SeparatorToken;
                    }
                    // AdjustStem may replace the stem through ref. A false return drops this lead
                    // and ending pair and moves on to the next ending.
                    if (!AdjustStem(ref stem, lead, new KeyValuePair<string, string>(ending.Key, ending.Value))) {
                        continue;
                    }
                    // Normally the ending's mapped value becomes the tail. The original key is
                    // kept only when the stem ends with one particular string and the key is one
                    // particular ending.
                    string tail = !stem.EndsWith(StringConstants.Get(1117), (StringComparison) NumericConstants.Get(1064)) || !ending.Key.Equals(StringConstants.Get(708), (StringComparison) NumericConstants.Get(1068))
                        ? ending.Value
                        : ending.Key;
                    // First check: the plain lead, stem and tail form. On success the form is
                    // cached without the suffix and returned with it.
                    if (PhraseParser.IsInflectedVerb(lead + stem + tail, NumericConstants.Get(1072) != 0)) {
                        if (CachingEnabled) {
                            fullNameCache.Add(name, new Tuple<string, bool>(lead + stem + tail, NumericConstants.Get(1076) != 0));
                        }
                        found = NumericConstants.Get(1080) != 0;
                        return lead + stem + tail + suffix;
                    }
                    string trimmedLead = TextNormalizer.TrimSpecialChars(lead);
                    // Second check, only for the two tag leads with a stem starting with a
                    // particular string. It rebuilds the phrase as the trimmed lead, the
                    // separator, a fixed string, the stem minus a constant-length prefix, and the
                    // tail.
                    if ((trimmedLead.Equals(StringConstants.Get(686), (StringComparison) NumericConstants.Get(1084)) || trimmedLead.Equals(StringConstants.Get(691), (StringComparison) NumericConstants.Get(1088)))
                        && stem.StartsWith(StringConstants.Get(905), (StringComparison) NumericConstants.Get(1092))) {
                        string[] phraseParts = new string[NumericConstants.Get(1096)];
                        phraseParts[NumericConstants.Get(1100)] = trimmedLead;
                        phraseParts[NumericConstants.Get(1104)] = TextNormalizer.SeparatorToken;
                        phraseParts[NumericConstants.Get(1108)] = StringConstants.Get(1101);
                        phraseParts[NumericConstants.Get(1112)] = stem.Remove(NumericConstants.Get(1116), NumericConstants.Get(1120));
                        phraseParts[NumericConstants.Get(1124)] = tail;
                        if (PhraseParser.IsInflectedVerb(string.Concat(phraseParts), NumericConstants.Get(1128) != 0)) {
                            if (CachingEnabled) {
                                // The cached form is built from the same parts as the tested
                                // phrase. The returned array adds the suffix as one more part.
                                string[] cachedParts = new string[NumericConstants.Get(1132)];
                                cachedParts[NumericConstants.Get(1136)] = trimmedLead;
                                cachedParts[NumericConstants.Get(1140)] = TextNormalizer.SeparatorToken;
                                cachedParts[NumericConstants.Get(1144)] = StringConstants.Get(1101);
                                cachedParts[NumericConstants.Get(1148)] = stem.Remove(NumericConstants.Get(1152), NumericConstants.Get(1156));
                                cachedParts[NumericConstants.Get(1160)] = tail;
                                fullNameCache.Add(name, new Tuple<string, bool>(string.Concat(cachedParts), NumericConstants.Get(1164) != 0));
                            }
                            found = NumericConstants.Get(1168) != 0;
                            string[] resultParts = new string[NumericConstants.Get(1172)];
                            resultParts[NumericConstants.Get(1176)] = trimmedLead;
                            resultParts[NumericConstants.Get(1180)] = TextNormalizer.SeparatorToken;
                            resultParts[NumericConstants.Get(1184)] = StringConstants.Get(1101);
                            resultParts[NumericConstants.Get(1188)] = stem.Remove(NumericConstants.Get(1192), NumericConstants.Get(1196));
                            resultParts[NumericConstants.Get(1200)] = tail;
                            resultParts[NumericConstants.Get(1204)] = suffix;
                            return string.Concat(resultParts);
                        }
                    }
                    // Third and fourth checks swap one specific lead for a fixed replacement lead
                    // before asking PhraseParser.
                    if (lead.Equals(StringConstants.Get(967), (StringComparison) NumericConstants.Get(1208))
                        && PhraseParser.IsInflectedVerb(StringConstants.Get(1120) + stem + tail, NumericConstants.Get(1212) != 0)) {
                        if (CachingEnabled) {
                            fullNameCache.Add(name, new Tuple<string, bool>(StringConstants.Get(1120) + stem + tail, NumericConstants.Get(1216) != 0));
                        }
                        found = NumericConstants.Get(1220) != 0;
                        return StringConstants.Get(1120) + stem + tail + suffix;
                    }
                    if (lead.Equals(StringConstants.Get(1096), (StringComparison) NumericConstants.Get(1224))
                        && PhraseParser.IsInflectedVerb(StringConstants.Get(1125) + stem + tail, NumericConstants.Get(1228) != 0)) {
                        if (CachingEnabled) {
                            fullNameCache.Add(name, new Tuple<string, bool>(StringConstants.Get(1125) + stem + tail, NumericConstants.Get(1232) != 0));
                        }
                        found = NumericConstants.Get(1236) != 0;
                        return StringConstants.Get(1125) + stem + tail + suffix;
                    }
                    // Fifth check, for one lead: the lead is dropped entirely and the stem has its
                    // first occurrence of a character substituted.
                    if (lead.Equals(StringConstants.Get(1104), (StringComparison) NumericConstants.Get(1240))
                        && PhraseParser.IsInflectedVerb(ReplaceFirst(stem, (char) NumericConstants.Get(1244), StringConstants.Get(1101)) + tail, NumericConstants.Get(1248) != 0)) {
                        if (CachingEnabled) {
                            fullNameCache.Add(name, new Tuple<string, bool>(ReplaceFirst(stem, (char) NumericConstants.Get(1252), StringConstants.Get(1101)) + tail, NumericConstants.Get(1256) != 0));
                        }
                        found = NumericConstants.Get(1260) != 0;
                        return ReplaceFirst(stem, (char) NumericConstants.Get(1264), StringConstants.Get(1101)) + tail + suffix;
                    }
                }
            }
            // No lead and ending pair confirmed a verb. The name is cached as unresolved and
            // returned with its suffix.
            if (CachingEnabled) {
                fullNameCache.Add(name, new Tuple<string, bool>(name, NumericConstants.Get(1272) != 0));
            }
            found = NumericConstants.Get(1276) != 0;
            return name + suffix;
        }

        /// <summary>
        /// Decides whether a stem split out by NormalizeFullName is worth verifying, and may
        /// rewrite it through ref first. Exact spelling matches are mapped to fixed stems, and the
        /// rest must be a known prefix or suffix in WordLists, directly or after character
        /// substitutions. The first rule that applies returns, so order matters.
        /// </summary>
        static bool AdjustStem(ref string stem, string lead, KeyValuePair<string, string> ending) {
            // This prepend runs before and independently of the returns below, so every later rule
            // sees the lengthened stem.
            if (lead.EndsWith(StringConstants.Get(926), (StringComparison) NumericConstants.Get(1280)) && stem.StartsWith(StringConstants.Get(698), (StringComparison) NumericConstants.Get(1284))) {
                stem = StringConstants.Get(905) + stem;
            }
            // Veto for one lead and stem pair, but only when the ending actually changes the name
            // (its key differs from its value).
            if (lead.Equals(StringConstants.Get(1109), (StringComparison) NumericConstants.Get(1288))
                && stem.Equals(StringConstants.Get(1132), (StringComparison) NumericConstants.Get(1292))
                && !ending.Key.Equals(ending.Value, (StringComparison) NumericConstants.Get(1296))) {
                return NumericConstants.Get(1300) != 0;
            }
            if (stem.Equals(StringConstants.Get(1137), (StringComparison) NumericConstants.Get(1304)) || stem.Equals(StringConstants.Get(1144), (StringComparison) NumericConstants.Get(1308))) {
                stem = StringConstants.Get(1149);
                return NumericConstants.Get(1312) != 0;
            }
            if (stem.Equals(StringConstants.Get(1158), (StringComparison) NumericConstants.Get(1316))) {
                stem = StringConstants.Get(1167);
                return NumericConstants.Get(1320) != 0;
            }
            if (stem.Equals(StringConstants.Get(1174), (StringComparison) NumericConstants.Get(1324))) {
                stem = StringConstants.Get(1185);
                return NumericConstants.Get(1328) != 0;
            }
            if (stem.Equals(StringConstants.Get(1200), (StringComparison) NumericConstants.Get(1332))) {
                stem = StringConstants.Get(1209);
                return NumericConstants.Get(1336) != 0;
            }
            if (stem.Equals(StringConstants.Get(1222), (StringComparison) NumericConstants.Get(1340)) || stem.Equals(StringConstants.Get(1231), (StringComparison) NumericConstants.Get(1344))) {
                stem = StringConstants.Get(1242);
                return NumericConstants.Get(1348) != 0;
            }
            if (stem.Equals(StringConstants.Get(1253), (StringComparison) NumericConstants.Get(1352))
                || stem.Equals(StringConstants.Get(1266), (StringComparison) NumericConstants.Get(1356))
                || stem.Equals(StringConstants.Get(1281), (StringComparison) NumericConstants.Get(1360))) {
                stem = StringConstants.Get(1294);
                return NumericConstants.Get(1364) != 0;
            }
            if (stem.Equals(StringConstants.Get(1307), (StringComparison) NumericConstants.Get(1368))) {
                stem = !lead.Equals(StringConstants.Get(1109), (StringComparison) NumericConstants.Get(1372)) && !lead.Equals(StringConstants.Get(1104), (StringComparison) NumericConstants.Get(1376))
                    ? StringConstants.Get(1316)
                    : StringConstants.Get(1323);
                return NumericConstants.Get(1380) != 0;
            }
            // Several rules require a non-empty lead and/or ending key. A bare stem with nothing
            // around it is not rewritten by them.
            if (stem.Equals(StringConstants.Get(1117)) && !string.IsNullOrEmpty(lead) && !string.IsNullOrEmpty(ending.Key)) {
                stem = stem + StringConstants.Get(708);
                return NumericConstants.Get(1384) != 0;
            }
            if (!string.IsNullOrEmpty(lead) && stem.Equals(StringConstants.Get(1330), (StringComparison) NumericConstants.Get(1388))) {
                stem = stem + StringConstants.Get(1333);
                return NumericConstants.Get(1392) != 0;
            }
            if (!string.IsNullOrEmpty(lead) && !string.IsNullOrEmpty(ending.Key)
                && (stem.Equals(StringConstants.Get(801), (StringComparison) NumericConstants.Get(1396)) || stem.Equals(StringConstants.Get(1338), (StringComparison) NumericConstants.Get(1400)))) {
                stem = stem + StringConstants.Get(698);
                return NumericConstants.Get(1404) != 0;
            }
            if (stem.Equals(StringConstants.Get(1341), (StringComparison) NumericConstants.Get(1408))) {
                stem = StringConstants.Get(793) + stem;
                return NumericConstants.Get(1412) != 0;
            }
            if (stem.Equals(StringConstants.Get(1348), (StringComparison) NumericConstants.Get(1416)) || stem.Equals(StringConstants.Get(1355), (StringComparison) NumericConstants.Get(1420))) {
                stem = StringConstants.Get(1362);
                return NumericConstants.Get(1424) != 0;
            }
            if (!string.IsNullOrEmpty(lead) && stem.Equals(StringConstants.Get(1371), (StringComparison) NumericConstants.Get(1428))) {
                stem = StringConstants.Get(1376);
                return NumericConstants.Get(1432) != 0;
            }
            if (!string.IsNullOrEmpty(lead) && !string.IsNullOrEmpty(ending.Key) && stem.Equals(StringConstants.Get(905), (StringComparison) NumericConstants.Get(1436))) {
                stem = !lead.Equals(StringConstants.Get(1109), (StringComparison) NumericConstants.Get(1440)) && !lead.Equals(StringConstants.Get(1104), (StringComparison) NumericConstants.Get(1444))
                    ? StringConstants.Get(1383)
                    : StringConstants.Get(941);
                return NumericConstants.Get(1448) != 0;
            }
            // A stem already listed as a prefix is accepted as is. A suffix-list stem is accepted
            // only when the ending changes the name.
            if (WordLists.IsPrefix(stem)) {
                return NumericConstants.Get(1452) != 0;
            }
            if (!ending.Key.Equals(ending.Value, (StringComparison) NumericConstants.Get(1456)) && WordLists.IsSuffix(stem)) {
                return NumericConstants.Get(1460) != 0;
            }
            // Variant with its first occurrence of a character substituted. If it is a known
            // prefix or qualifying suffix it is accepted, but it replaces the stem only for leads
            // other than two specific ones.
            string replaced = ReplaceFirst(stem, (char) NumericConstants.Get(1464), StringConstants.Get(1101));
            if (WordLists.IsPrefix(replaced) || !ending.Key.Equals(ending.Value, (StringComparison) NumericConstants.Get(1468)) && WordLists.IsSuffix(replaced)) {
                if (!lead.Equals(StringConstants.Get(1109), (StringComparison) NumericConstants.Get(1472)) && !lead.Equals(StringConstants.Get(1104), (StringComparison) NumericConstants.Get(1476))) {
                    stem = replaced;
                }
                return NumericConstants.Get(1480) != 0;
            }
            // Character-level fallbacks apply only to stems containing a certain character. They
            // try replacing every occurrence, then a substring swap, then only the last occurrence
            // when the character appears more than a threshold number of times.
            if (stem.IndexOf((char) NumericConstants.Get(1484)) >= NumericConstants.Get(1488)) {
                if (!string.IsNullOrEmpty(lead) && WordLists.IsPrefix(stem.Replace((char) NumericConstants.Get(1492), (char) NumericConstants.Get(1496)))
                    || WordLists.IsSuffix(stem.Replace((char) NumericConstants.Get(1500), (char) NumericConstants.Get(1504)))) {
                    stem = stem.Replace((char) NumericConstants.Get(1508), (char) NumericConstants.Get(1512));
                    return NumericConstants.Get(1516) != 0;
                }
                // The substring swap is skipped when the stem contains a blocking string, which
                // keeps that string from being rewritten.
                if (!stem.Contains(StringConstants.Get(1388))
                    && (WordLists.IsPrefix(stem.Replace(StringConstants.Get(698), StringConstants.Get(1096))) || WordLists.IsSuffix(stem.Replace(StringConstants.Get(698), StringConstants.Get(1096))))) {
                    stem = stem.Replace(StringConstants.Get(698), StringConstants.Get(1096));
                    return NumericConstants.Get(1520) != 0;
                }
                if (stem.Count(letter => letter.Equals((char) NumericConstants.Get(1560))) > NumericConstants.Get(1524)) {
                    replaced = ReplaceLast(stem, (char) NumericConstants.Get(1528), StringConstants.Get(905));
                    if (WordLists.IsPrefix(replaced)) {
                        stem = replaced;
                        return NumericConstants.Get(1532) != 0;
                    }
                }
            }
            // Nothing matched: the default result comes from a constant, and the stem is left
            // unchanged unless the prepend at the top already altered it.
            return NumericConstants.Get(1536) != 0;
        }
    }
}
