/*
 * Finds verbs and verb phrases in text and turns the words of each token group into WordEntry
 * records. Text is normalized and split into token groups. Each group goes through
 * VerbLexicon.ExtractVerbForms, and the parsed words are walked from last to first, so a dependent
 * word can be folded into the entry of a head that comes later in the group. Each group's results
 * are then reversed back to reading order. ParseTokens groups these entries by tag and chains
 * CombineVerbData across neighbouring groups, while the static helpers answer single-word
 * questions about verbs and contractions through the same lexicon.
 */
using DependencyBasedSentenceAnalyzer;
using System;
using System.Collections.Generic;
using System.Linq;
using VerbInflector;
using ParsedWord = Conjugation.WordAnalysis;
using PartOfSpeech = Conjugation.VerbFormEntry;
using VerbLexicon = Conjugation.VerbFormBuilder;

namespace Hyphenation {
    public sealed partial class PhraseParser {
        /// <summary>
        /// Word and tense-rule lists backed by resources. Each set is filled once in the static
        /// constructor with one element per resource line, so duplicate lines collapse into one
        /// element.
        /// </summary>
        static readonly HashSet<string> additionalVerbs;
        static readonly HashSet<string> allowedTenseFormationTypesWithBeExceptions;
        static readonly HashSet<string> allowedTenseFormationTypesWithHaveExceptions;
        static readonly HashSet<string> modalVerbAllowedTenseFormationTypes;
        static readonly HashSet<string> modalVerbNotAllowedTenseFormationTypes;
        /// <summary>
        /// Anchored regex alternations built from the VerbPrefix and VerbPostfix resources. They
        /// are stored as pattern strings, not as compiled Regex objects.
        /// </summary>
        static readonly string VerbPrefix;
        static readonly string VerbPostfix;

        /// <summary>
        /// Runs once, before the type is first used. If a resource read or an Aggregate call
        /// throws, the runtime wraps the error in a TypeInitializationException, and every later
        /// use of PhraseParser fails the same way.
        /// </summary>
        static PhraseParser() {
            allowedTenseFormationTypesWithHaveExceptions =
                new HashSet<string>(TextResources.ReadResourceLines("AllowedTenseFormationTypesWithHaveExceptions"));

            allowedTenseFormationTypesWithBeExceptions =
                new HashSet<string>(TextResources.ReadResourceLines("AllowedTenseFormationTypesWithBeExceptions"));

            additionalVerbs =
                new HashSet<string>(TextResources.ReadResourceLines("AdditionalVerbs"));

            modalVerbAllowedTenseFormationTypes =
                new HashSet<string>(TextResources.ReadResourceLines("ModalVerbAllowedTenseFormationTypes"));

            modalVerbNotAllowedTenseFormationTypes =
                new HashSet<string>(TextResources.ReadResourceLines("ModalVerbNotAllowedTenseFormationTypes"));

            // Joins the resource lines into one anchored alternation; lines "a" and "b" give
            // "^((a)|(b))$". Aggregate without a seed throws on an empty resource, so each pattern
            // file needs at least one line.
            VerbPrefix = @"^((" + TextResources.ReadResourceLines("VerbPrefix")
                       .Aggregate((l, r) => l + @")|(" + r) + @"))$";
            VerbPostfix = @"^((" + TextResources.ReadResourceLines("VerbPostfix")
                       .Aggregate((l, r) => l + @")|(" + r) + @"))$";

            TextResources.EnsureInitialized();
        }

        /// <summary>
        /// Reports whether word is a verb form. A word already in the normalizer lexicon returns
        /// isInEndOfSentence unchanged, so the caller decides how known non-verb words count.
        /// </summary>
        public static bool IsInflectedVerb(string word, bool isInEndOfSentence) {
            if (TextNormalizer.Lexicon.Contains(word)) {
                return isInEndOfSentence;
            }

            // A direct lexicon hit counts whatever its tense rule is; only the contraction
            // fallbacks below are limited to Simple.
            if (VerbLexicon.FindEntry(word) != null) return true;

            // Contractions are looked up in two forms: first the word with its final character
            // removed and "not" appended, then the word with its last two characters removed.
            if (word.EndsWith("n't")) {
                PartOfSpeech res = VerbLexicon.FindEntry(word.Remove(word.Length - 1, 1) + "not");
                if (res == null) {
                    res = VerbLexicon.FindEntry(word.Remove(word.Length - 2, 2));
                }

                // Any other tense rule on the matched entry, or no match in either form, falls
                // through to false.
                if (res != null && res.TenseRule == TenseFormationType.Simple) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Falls back to name normalization, so a word that is not a verb counts only when
        /// NormalizeFullName reports a found name. The normalized string itself is discarded.
        /// </summary>
        public static bool IsVerbToken(string word, bool isInEndOfSentence) {
            if (IsInflectedVerb(word, isInEndOfSentence)) return true;

            bool found;
            NameNormalizer.NormalizeFullName(word, out found);
            return found;
        }

        /// <summary>
        /// Same contraction handling as IsInflectedVerb, but a copy of the matched entry is
        /// rewritten to third-person Present, so the lexicon's own entry keeps its values.
        /// </summary>
        public static PartOfSpeech LookupVerbInfo(string word) {
            PartOfSpeech res = VerbLexicon.FindEntry(word);
            // A direct hit is returned as FindEntry gave it, without the Present and Third rewrite
            // applied to contractions.
            if (res != null) return res;

            if (word.EndsWith("n't")) {
                PartOfSpeech v = VerbLexicon.FindEntry(word.Remove(word.Length - 1, 1) + "not");
                if (v == null) {
                    v = VerbLexicon.FindEntry(word.Remove(word.Length - 2, 2));
                }
                if (v != null && v.TenseRule == TenseFormationType.Simple) {
                    res = new PartOfSpeech(v.Verb, v.Features.Clone());
                    res.TenseRule = TenseFormationType.Present;
                    res.Person = PersonType.Third;
                }
            }
            // Null when neither the word nor a Simple-tense contraction base is found.
            return res;
        }

        /// <summary>
        /// Returns true for COMPLETIVE with any tense, PARTICIPIAL with a tense whose lower-cased
        /// name starts with "past", INFINITIVAL with "perfect" or "infinitive", and GERUNDIAL with
        /// "continuous"; every other pairing is false. For example, INFINITIVAL with
        /// PerfectInfinitive lower-cases to "perfectinfinitive", which starts with "perfect", so
        /// the result is true.
        /// </summary>
        public static bool IsTenseCompatible(VerbClass verbClass, TenseFormationType tense) {
            if ((verbClass != VerbClass.COMPLETIVE &&
                (verbClass != VerbClass.PARTICIPIAL || !tense.ToString().ToLower().StartsWith("past")) &&
                (verbClass != VerbClass.INFINITIVAL || !tense.ToString().ToLower().StartsWith("perfect")) &&
                (verbClass != VerbClass.GERUNDIAL || !tense.ToString().ToLower().StartsWith("continuous"))) &&
                (verbClass != VerbClass.INFINITIVAL || !tense.ToString().ToLower().StartsWith("infinitive"))) return false;
            return true;
        }

        public List<WordEntry> GetVerbData(string text, bool withPunctMarks = false) {
            // withPunctMarks only controls token splitting. The group overload is always called with
            // false, so name normalization is never applied on this path.
            var groups = WordTokenizer.SplitTokenGroups(TextNormalizer.NormalizeText(text, false), withPunctMarks);
            return GetVerbData(groups, false);
        }

        public List<WordEntry> GetVerbData(List<List<string>> groups, bool normalizeNames = false) {
            var entries = new List<WordEntry>();
            // Null or empty input gives an empty list, never null.
            if (groups == null || groups.Count == 0) {
                return entries;
            }
            for (int m = 0; m < groups.Count; m++) {
                bool isAccented;
                var group = groups[m];
                if (group == null || group.Count == 0) continue;
                // With normalizeNames, words that WordLists reports as ignorable pass through
                // unchanged, and every other word is replaced by its normalized name form. The
                // accent flag is discarded.
                List<ParsedWord> parsed = VerbLexicon.ExtractVerbForms(normalizeNames ? group.Select((s) => WordLists.IsIgnorableWord(s)
                                                                   ? s
                                                                   : NameNormalizer.NormalizeFullName(s, out isAccented)).ToArray()
                                                     : group.ToArray());
                int count = parsed.Count;
                var results = new List<WordEntry>();
                // Walks backwards so that entries for words later in the group are already in
                // results. The xcomp, prepc and tmod merges below can therefore only find a head
                // that lies after its dependent.
                for (int q = count - 1; q >= 0; q--) {
                    ParsedWord parsedWord = parsed[q];
                    string word = parsedWord.WordForm;
                    // The group number is m + 1, so numbering is one-based and keeps gaps where
                    // null or empty groups were skipped. The position is the parser's Position
                    // minus one.
                    var entry = new WordEntry(word, null, m + 1, parsedWord.Position - 1, 0) {
                        Syllables = parsedWord.GetSyllables()
                    };
                    // Words for which IsWord is true are tagged "Misspelling" and get no further
                    // verb handling.
                    if (TextNormalizer.IsWord(word)) {
                        entry.Notes = "Misspelling";
                        results.Add(entry);
                        continue;
                    }
                    if (parsedWord.IsVerb()) {
                        // A verb right after a word in WordLists' known list is tagged "VBN", and
                        // its syllables become the word followed by "is"; for example, "done"
                        // gives "done is".
                        if (q > 0) {
                            if (WordLists.IsKnownWord(parsed[q - 1].WordForm)) {
                                entry.Syllables = word + " " + "is";
                                entry.Notes = "VBN";
                                results.Add(entry);
                                continue;
                            }
                        }
                        // The lexicon check applies to every verb except the last one of a
                        // multi-word group; a one-word group is checked too.
                        if (q < count - 1 || count <= 1) {
                            if (TextNormalizer.Lexicon.Contains(word)) {
                                entry.Syllables = word + " " + "is";
                                entry.Notes = "VBN";
                                results.Add(entry);
                                continue;
                            }
                        }

                        entry.Notes = "Verb";
                        entry.Category = parsedWord.VerbInfo;
                        // An xcomp verb is folded into the first result that has a category and
                        // whose SecondaryRank equals the verb's HeadNumber. Present becomes
                        // Simple, Perfect becomes PerfectInfinitive, and the verb is prefixed to
                        // that entry's Word and Syllables. With any other tense, the xcomp verb is
                        // added as its own entry. If no such result exists, the verb gets no entry
                        // at all.
                        if (parsedWord.DependencyRelation.Equals("xcomp")) {
                            for (int r = 0; r < results.Count; r++) {
                                if (parsedWord.HeadNumber == results[r].SecondaryRank) {
                                    if (results[r].HasCategory) {
                                        if (results[r].Category.TenseRule == TenseFormationType.Present) {
                                            results[r].Category.TenseRule = TenseFormationType.Simple;
                                            results[r].Word = word + " " + results[r].Word;
                                            results[r].Syllables = word + " " + results[r].Syllables;
                                            break;
                                        }
                                        if (results[r].Category.TenseRule == TenseFormationType.Perfect) {
                                            results[r].Category.TenseRule = TenseFormationType.PerfectInfinitive;
                                            results[r].Word = word + " " + results[r].Word;
                                            results[r].Syllables = word + " " + results[r].Syllables;
                                            break;
                                        }
                                        results.Add(entry);
                                        break;
                                    }
                                }
                            }
                        } else {
                            results.Add(entry);
                        }
                    } else if (parsedWord.DependencyRelation.Equals("prepc")) {
                        for (int r = 0; r < results.Count; r++) {
                            if (parsedWord.HeadNumber == results[r].SecondaryRank) {
                                if (results[r].HasCategory) {
                                    results[r].Category.preposition = parsedWord.WordForm;
                                    results[r].Word = word + " " + results[r].Word;
                                    results[r].Syllables = word + " " + results[r].Syllables;
                                    break;
                                }
                            }
                        }
                    } else {
                        // A tmod word that is neither first nor last, and that follows an npadvmod
                        // word, is merged into a head together with that word. The head is the
                        // first categorized result matching either word's HeadNumber; for example,
                        // "last" then "week" become the preposition "last week" on that entry.
                        if (q > 0 && q < count - 1 && parsedWord.DependencyRelation.Equals("tmod")) {
                            if (parsed[q - 1].DependencyRelation.Equals("npadvmod")) {
                                for (int r = 0; r < results.Count; r++) {
                                    if (results[r].HasCategory) {
                                        if (parsedWord.HeadNumber == results[r].SecondaryRank || parsed[q - 1].HeadNumber == results[r].SecondaryRank) {
                                            string comb = parsed[q - 1].WordForm + " " + word;
                                            results[r].Category.preposition = comb;
                                            results[r].Word = comb + " " + results[r].Word;
                                            results[r].Syllables = comb + " " + results[r].Syllables;
                                            // Skips the npadvmod word, which is now part of the
                                            // head entry, so it is not handled a second time.
                                            q--;
                                            break;
                                        }
                                    }
                                }
                                // The tmod word is dropped even when no head matched; in that case
                                // the npadvmod word is still handled on the next pass.
                                continue;
                            }
                        }
                        // A non-verb contraction with a Simple-tense base is recorded as
                        // third-person Present, on a copy of the lexicon's entry as above.
                        if (word.EndsWith("n't")) {
                            PartOfSpeech v = VerbLexicon.FindEntry(word.Remove(word.Length - 1, 1)
                                      + "not");
                            if (v == null) {
                                v = VerbLexicon.FindEntry(word.Remove(word.Length - 2, 2));
                            }
                            // Only a contraction whose base has Simple tense gets a Category;
                            // other words ending in n't are added without one, like ordinary
                            // words.
                            if (v != null && v.TenseRule == TenseFormationType.Simple) {
                                entry.Category = new PartOfSpeech(v.Verb, v.Features.Clone());
                                entry.Category.TenseRule = TenseFormationType.Present;
                                entry.Category.Person = PersonType.Third;
                            }
                            results.Add(entry);
                        } else {
                            results.Add(entry);
                        }
                    }
                }
                // Restores reading order after the backward walk, before appending to the overall
                // list.
                results.Reverse();
                entries.AddRange(results);
            }
            return entries;
        }

        /// <summary>
        /// Handles words the same way as the group overload, but each token is parsed alone as a
        /// one-element array, and the VBN checks on the preceding word and on lexicon words are not
        /// done. Dependency merges can therefore only join words that ExtractVerbForms returns for
        /// the same token.
        /// </summary>
        public List<WordEntry> ParseWordSequence(IEnumerable<string> words, bool normalizeNames = false) {
            var entries = new List<WordEntry>();
            if (words == null) {
                return entries;
            }
            foreach (var token in words) {
                bool isAccented;
                // normalizeNames switches on name normalization for each token; the accent flag is
                // ignored.
                List<ParsedWord> parsed = VerbLexicon.ExtractVerbForms(new[] { normalizeNames ? NameNormalizer.NormalizeFullName(token, out isAccented) : token });
                int count = parsed.Count;
                var results = new List<WordEntry>();
                for (int q = count - 1; q >= 0; q--) {
                    ParsedWord parsedWord = parsed[q];
                    string word = parsedWord.WordForm;
                    // Every entry from one token gets the count of entries kept so far plus one. A
                    // token that keeps three entries therefore raises the next token's number by
                    // three, whatever the number of tokens.
                    var entry = new WordEntry(word, null, entries.Count + 1, parsedWord.Position - 1, 0) {
                        Syllables = parsedWord.GetSyllables()
                    };
                    if (TextNormalizer.IsWord(word)) {
                        entry.Notes = "Misspelling";
                        results.Add(entry);
                        continue;
                    }
                    if (parsedWord.IsVerb()) {
                        entry.Notes = "Verb";
                        entry.Category = parsedWord.VerbInfo;
                        if (parsedWord.DependencyRelation.Equals("xcomp")) {
                            for (int r = 0; r < results.Count; r++) {
                                if (parsedWord.HeadNumber == results[r].SecondaryRank) {
                                    if (results[r].HasCategory) {
                                        if (results[r].Category.TenseRule == TenseFormationType.Present) {
                                            results[r].Category.TenseRule = TenseFormationType.Simple;
                                            results[r].Word = word + " " + results[r].Word;
                                            results[r].Syllables = word + " " + results[r].Syllables;
                                            break;
                                        }
                                        if (results[r].Category.TenseRule == TenseFormationType.Perfect) {
                                            results[r].Category.TenseRule = TenseFormationType.PerfectInfinitive;
                                            results[r].Word = word + " " + results[r].Word;
                                            results[r].Syllables = word + " " + results[r].Syllables;
                                            break;
                                        }
                                        results.Add(entry);
                                        break;
                                    }
                                }
                            }
                        } else {
                            results.Add(entry);
                        }
                    } else if (parsedWord.DependencyRelation.Equals("prepc")) {
                        for (int r = 0; r < results.Count; r++) {
                            if (parsedWord.HeadNumber == results[r].SecondaryRank) {
                                if (results[r].HasCategory) {
                                    results[r].Category.preposition = parsedWord.WordForm;
                                    results[r].Word = word + " " + results[r].Word;
                                    results[r].Syllables = word + " " + results[r].Syllables;
                                    break;
                                }
                            }
                        }
                    } else {
                        if (q > 0 && q < count - 1 && parsedWord.DependencyRelation.Equals("tmod")) {
                            if (parsed[q - 1].DependencyRelation.Equals("npadvmod")) {
                                for (int r = 0; r < results.Count; r++) {
                                    if (results[r].HasCategory) {
                                        if (parsedWord.HeadNumber == results[r].SecondaryRank || parsed[q - 1].HeadNumber == results[r].SecondaryRank) {
                                            string comb = parsed[q - 1].WordForm + " " + word;
                                            results[r].Category.preposition = comb;
                                            results[r].Word = comb + " " + results[r].Word;
                                            results[r].Syllables = comb + " " + results[r].Syllables;
                                            q--;
                                            break;
                                        }
                                    }
                                }
                                continue;
                            }
                        }
                        if (word.EndsWith("n't")) {
                            PartOfSpeech v = VerbLexicon.FindEntry(word.Remove(word.Length - 1, 1)
                                      + "not");
                            if (v == null) {
                                v = VerbLexicon.FindEntry(word.Remove(word.Length - 2, 2));
                            }
                            if (v != null && v.TenseRule == TenseFormationType.Simple) {
                                entry.Category = new PartOfSpeech(v.Verb, v.Features.Clone());
                                entry.Category.TenseRule = TenseFormationType.Present;
                                entry.Category.Person = PersonType.Third;
                            }
                            results.Add(entry);
                        } else {
                            results.Add(entry);
                        }
                    }
                }
                results.Reverse();
                entries.AddRange(results);
            }
            return entries;
        }

        /// <summary>
        /// Multi-word phrases are matched as substrings of text with a space on either side.
        /// Single words must equal the Word of some entry exactly.
        /// </summary>
        bool CheckVerb(string text, IEnumerable<WordEntry> entries, IEnumerable<string> phrases) {
            // For the text "we have been here" and the phrase "have been", the substring "have
            // been " is found, so the result is true. An empty phrases sequence gives false.
            return phrases.Any(phrase => phrase.Contains(" ") ? (text.Contains(phrase + " ") || text.Contains(" " + phrase)) : entries.Any(entry => entry.Word.Equals(phrase)));
        }

        /// <summary>
        /// Joins each entry's Word with single spaces. Trim removes the trailing space and any
        /// whitespace at the outer edges of the first or last Word. Null input and an empty
        /// sequence both give an empty string.
        /// </summary>
        string WordPopstagsToString(IEnumerable<WordEntry> entries) {
            if (entries == null) {
                return string.Empty;
            }

            var res = new System.Text.StringBuilder();
            foreach (var entry in entries) {
                res.Append(entry.Word + " ");
            }
            return res.ToString().Trim();
        }

        public List<WordEntry> ParseTokens(string text, bool withPunctMarks = false) {
            // Entries from the text overload of GetVerbData are grouped by
            // TextResources.GroupByTag before being combined with their neighbours.
            List<List<WordEntry>> groups = TextResources.GroupByTag(GetVerbData(text, withPunctMarks));
            List<WordEntry> res = new List<WordEntry>();
            List<WordEntry> result = null;
            for (int n = 0; n < groups.Count; n++) {
                List<WordEntry> current = groups[n];
                List<WordEntry> previous = n == 0 ? null : groups[n - 1];
                // CombineVerbData gets the current group, the previous and next groups (null at
                // the first and last group), and the output of the previous call, which is null
                // for the first group. Each call's output is appended in turn, so the calls must
                // run from the first group to the last.
                result = CombineVerbData(current, previous, n == groups.Count - 1 ? null : groups[n + 1], result);
                res.AddRange(result);
            }
            return res;
        }
    }
}
