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
        static readonly HashSet<string> additionalVerbs;
        static readonly HashSet<string> allowedTenseFormationTypesWithBeExceptions;
        static readonly HashSet<string> allowedTenseFormationTypesWithHaveExceptions;
        static readonly HashSet<string> modalVerbAllowedTenseFormationTypes;
        static readonly HashSet<string> modalVerbNotAllowedTenseFormationTypes;
        static readonly string VerbPrefix;
        static readonly string VerbPostfix;

        /// <summary>
        /// Loads every lookup set and pattern once per process from embedded text resources. A
        /// missing resource fails here, so the type cannot be used at all afterwards.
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
        /// Reports whether i is a verb form. A word already in the normalizer lexicon returns j
        /// unchanged, so the caller decides how known non-verb words count.
        /// </summary>
        public static bool IsInflectedVerb(string i, bool j) {
            if (TextNormalizer.Lexicon.Contains(i)) {
                return j;
            }

            if (VerbLexicon.FindEntry(i) != null) return true;

            // A contraction is tried first as "xxx not" (drop the final "t", add "not"), then with
            // "n't" removed. Only a Simple-tense match counts, so other contracted forms are
            // rejected.
            if (i.EndsWith("n't")) {
                PartOfSpeech res = VerbLexicon.FindEntry(i.Remove(i.Length - 1, 1) + "not");
                if (res == null) {
                    res = VerbLexicon.FindEntry(i.Remove(i.Length - 2, 2));
                }

                PartOfSpeech v = res;
                if (v != null && v.TenseRule == TenseFormationType.Simple) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Falls back to the name normalizer when the lexicon lookup fails; only its out flag is
        /// used and the normalized string is discarded.
        /// </summary>
        public static bool IsVerbToken(string i, bool j) {
            if (IsInflectedVerb(i, j)) return true;

            bool startsWithBe;
            string res = NameNormalizer.NormalizeFullName(i, out startsWithBe);
            return startsWithBe;
        }

        /// <summary>
        /// Same contraction handling as IsInflectedVerb, but a copy of the matched entry is
        /// rewritten to third-person Present, so the lexicon's own entry keeps its values.
        /// </summary>
        public static PartOfSpeech LookupVerbInfo(string i) {
            PartOfSpeech res = VerbLexicon.FindEntry(i);
            if (res != null) return res;

            if (i.EndsWith("n't")) {
                PartOfSpeech v = VerbLexicon.FindEntry(i.Remove(i.Length - 1, 1) + "not");
                if (v == null) {
                    v = VerbLexicon.FindEntry(i.Remove(i.Length - 2, 2));
                }
                if (v != null && v.TenseRule == TenseFormationType.Simple) {
                    res = new PartOfSpeech(v.Verb, v.Features.Clone());
                    res.TenseRule = TenseFormationType.Present;
                    res.Person = PersonType.Third;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns false for every non-COMPLETIVE class except these pairs: PARTICIPIAL with a
        /// tense named "past…", INFINITIVAL with "perfect…" or "infinitive…", GERUNDIAL with
        /// "continuous…". The test uses the enum member name, so renaming a TenseFormationType
        /// member changes the result.
        /// </summary>
        public static bool IsTenseCompatible(VerbClass i, TenseFormationType j) {
            if ((i != VerbClass.COMPLETIVE &&
                (i != VerbClass.PARTICIPIAL || !j.ToString().ToLower().StartsWith("past")) &&
                (i != VerbClass.INFINITIVAL || !j.ToString().ToLower().StartsWith("perfect")) &&
                (i != VerbClass.GERUNDIAL || !j.ToString().ToLower().StartsWith("continuous"))) &&
                (i != VerbClass.INFINITIVAL || !j.ToString().ToLower().StartsWith("infinitive"))) return false;
            return true;
        }

        public List<WordEntry> GetVerbData(string i, bool j = false) {
            // The flag j only controls token splitting. The group overload is always called with
            // false, so name normalization is never applied on this path.
            var cwps = WordTokenizer.SplitTokenGroups(TextNormalizer.NormalizeText(i, false), j);
            return GetVerbData(cwps, false);
        }

        /// <summary>
        /// Each inner list is one word group; null and empty groups are skipped. The entries of all
        /// groups are concatenated in input order.
        /// </summary>
        public List<WordEntry> GetVerbData(List<List<string>> i, bool j = false) {
            var verbCwps = new List<WordEntry>();
            if (i == null || i.Count == 0) {
                return verbCwps;
            }
            for (int m = 0; m < i.Count; m++) {
                bool isAccented;
                var p = i[m];
                if (p == null || p.Count == 0) continue;
                List<ParsedWord> n = VerbLexicon.ExtractVerbForms(j ? p.Select((s) => WordLists.IsIgnorableWord(s)
                                                                   ? s
                                                                   : NameNormalizer.NormalizeFullName(s, out isAccented)).ToArray()
                                                     : p.ToArray());
                int o = n.Count;
                var results = new List<WordEntry>();
                // Words are walked from last to first so that each head verb is already in results
                // when its auxiliaries, particles or time words arrive and get prefixed to it.
                // results is reversed afterwards to restore reading order.
                for (int q = o - 1; q >= 0; q--) {
                    ParsedWord wordPosTag = n[q];
                    string word = wordPosTag.WordForm;
                    // Group rank is 1-based (m + 1). The parser position is turned into a 0-based
                    // secondary rank, which is compared against HeadNumber below.
                    var vertOut = new WordEntry(word, null, m + 1, wordPosTag.Position - 1, 0) {
                        Syllables = wordPosTag.GetSyllables()
                    };
                    // erroneousVerb and vertOut are the same object, so any change through either
                    // name affects the one entry.
                    WordEntry erroneousVerb = vertOut;
                    if (TextNormalizer.IsWord(word)) {
                        erroneousVerb.Notes = "Misspelling";
                        results.Add(erroneousVerb);
                        continue;
                    }
                    if (wordPosTag.IsVerb()) {
                        // A verb preceded by a known word is tagged VBN and " is" is appended to
                        // its syllables. The first word of a group is exempt from this check.
                        if (q > 0) {
                            if (WordLists.IsKnownWord(n[q - 1].WordForm)) {
                                erroneousVerb.Syllables = word + " " + "is";
                                erroneousVerb.Notes = "VBN";
                                results.Add(erroneousVerb);
                                continue;
                            }
                        }
                        // For the last word of a group of two or more, the lexicon test is
                        // skipped.
                        if (q < o - 1 || o <= 1) {
                            if (TextNormalizer.Lexicon.Contains(word)) {
                                erroneousVerb.Syllables = word + " " + "is";
                                erroneousVerb.Notes = "VBN";
                                results.Add(erroneousVerb);
                                continue;
                            }
                        }

                        erroneousVerb.Notes = "Verb";
                        erroneousVerb.Category = wordPosTag.VerbInfo;
                        // An xcomp verb (for example "to"-style infinitive heads) is merged into
                        // its head. Present becomes Simple and Perfect becomes PerfectInfinitive.
                        // If the head has another tense, the word is kept as its own entry. If no
                        // verb head matches, the word is dropped.
                        if (wordPosTag.DependencyRelation.Equals("xcomp")) {
                            for (int r = 0; r < results.Count; r++) {
                                if (wordPosTag.HeadNumber == results[r].SecondaryRank) {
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
                                        results.Add(erroneousVerb);
                                        break;
                                    }
                                }
                            }
                        } else {
                            results.Add(erroneousVerb);
                        }
                    } else if (wordPosTag.DependencyRelation.Equals("prepc")) {
                        for (int r = 0; r < results.Count; r++) {
                            if (wordPosTag.HeadNumber == results[r].SecondaryRank) {
                                if (results[r].HasCategory) {
                                    results[r].Category.preposition = wordPosTag.WordForm;
                                    results[r].Word = word + " " + results[r].Word;
                                    results[r].Syllables = word + " " + results[r].Syllables;
                                    break;
                                }
                            }
                        }
                    } else {
                        // A time modifier joins with the npadvmod word before it into one phrase,
                        // for example "last" + "week". q-- skips that previous word. Both words
                        // are dropped even if no verb head matches, because of the continue.
                        if (q > 0 && q < o - 1 && wordPosTag.DependencyRelation.Equals("tmod")) {
                            if (n[q - 1].DependencyRelation.Equals("npadvmod")) {
                                for (int r = 0; r < results.Count; r++) {
                                    if (results[r].HasCategory) {
                                        if (wordPosTag.HeadNumber == results[r].SecondaryRank || n[q - 1].HeadNumber == results[r].SecondaryRank) {
                                            string comb = n[q - 1].WordForm + " " + word;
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
                        // A non-verb contraction with a Simple-tense base is recorded as
                        // third-person Present, on a copy of the lexicon's entry as above.
                        if (word.EndsWith("n't")) {
                            PartOfSpeech vVer = VerbLexicon.FindEntry(word.Remove(word.Length - 1, 1)
                                      + "not");
                            if (vVer == null) {
                                vVer = VerbLexicon.FindEntry(word.Remove(word.Length - 2, 2));
                            }
                            PartOfSpeech v = vVer;
                            if (v != null && v.TenseRule == TenseFormationType.Simple) {
                                vertOut.Category = new PartOfSpeech(v.Verb, v.Features.Clone());
                                vertOut.Category.TenseRule = TenseFormationType.Present;
                                vertOut.Category.Person = PersonType.Third;
                            }
                            results.Add(vertOut);
                        } else {
                            results.Add(erroneousVerb);
                        }
                    }
                }
                results.Reverse();
                verbCwps.AddRange(results);
            }
            return verbCwps;
        }

        /// <summary>
        /// Each input string is parsed as its own single-token group. The group rank is the running
        /// count of entries, not the index of the string.
        /// </summary>
        public List<WordEntry> ParseWordSequence(IEnumerable<string> i, bool diff_tense = false) {
            var verbCwps = new List<WordEntry>();
            if (i == null) {
                return verbCwps;
            }
            foreach (var a3 in i) {
                bool laptop;
                // diff_tense switches on name normalization for each token; the accent flag is
                // ignored.
                List<ParsedWord> n = VerbLexicon.ExtractVerbForms(new[] { diff_tense ? NameNormalizer.NormalizeFullName(a3, out laptop) : a3 });
                int o = n.Count;
                var results = new List<WordEntry>();
                for (int q = o - 1; q >= 0; q--) {
                    ParsedWord wordPosTag = n[q];
                    string word = wordPosTag.WordForm;
                    var vertOut = new WordEntry(word, null, verbCwps.Count + 1, wordPosTag.Position - 1, 0) {
                        Syllables = wordPosTag.GetSyllables()
                    };
                    WordEntry erroneousVerb = vertOut;
                    if (TextNormalizer.IsWord(word)) {
                        erroneousVerb.Notes = "Misspelling";
                        results.Add(erroneousVerb);
                        continue;
                    }
                    if (wordPosTag.IsVerb()) {
                        erroneousVerb.Notes = "Verb";
                        erroneousVerb.Category = wordPosTag.VerbInfo;
                        if (wordPosTag.DependencyRelation.Equals("xcomp")) {
                            for (int r = 0; r < results.Count; r++) {
                                if (wordPosTag.HeadNumber == results[r].SecondaryRank) {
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
                                        results.Add(erroneousVerb);
                                        break;
                                    }
                                }
                            }
                        } else {
                            results.Add(erroneousVerb);
                        }
                    } else if (wordPosTag.DependencyRelation.Equals("prepc")) {
                        for (int r = 0; r < results.Count; r++) {
                            if (wordPosTag.HeadNumber == results[r].SecondaryRank) {
                                if (results[r].HasCategory) {
                                    results[r].Category.preposition = wordPosTag.WordForm;
                                    results[r].Word = word + " " + results[r].Word;
                                    results[r].Syllables = word + " " + results[r].Syllables;
                                    break;
                                }
                            }
                        }
                    } else {
                        if (q > 0 && q < o - 1 && wordPosTag.DependencyRelation.Equals("tmod")) {
                            if (n[q - 1].DependencyRelation.Equals("npadvmod")) {
                                for (int r = 0; r < results.Count; r++) {
                                    if (results[r].HasCategory) {
                                        if (wordPosTag.HeadNumber == results[r].SecondaryRank || n[q - 1].HeadNumber == results[r].SecondaryRank) {
                                            string comb = n[q - 1].WordForm + " " + word;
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
                            PartOfSpeech vVer = VerbLexicon.FindEntry(word.Remove(word.Length - 1, 1)
                                      + "not");
                            if (vVer == null) {
                                vVer = VerbLexicon.FindEntry(word.Remove(word.Length - 2, 2));
                            }
                            PartOfSpeech v = vVer;
                            if (v != null && v.TenseRule == TenseFormationType.Simple) {
                                vertOut.Category = new PartOfSpeech(v.Verb, v.Features.Clone());
                                vertOut.Category.TenseRule = TenseFormationType.Present;
                                vertOut.Category.Person = PersonType.Third;
                            }
                            results.Add(vertOut);
                        } else {
                            results.Add(erroneousVerb);
                        }
                    }
                }
                results.Reverse();
                verbCwps.AddRange(results);
            }
            return verbCwps;
        }

        /// <summary>
        /// Multi-word entries of k are matched as substrings of i with a space on either side.
        /// Single words must equal the Word of some entry in j exactly.
        /// </summary>
        bool CheckVerb(string i, IEnumerable<WordEntry> j, IEnumerable<string> k) {
            return k.Any(l => l.Contains(" ") ? (i.Contains(l + " ") || i.Contains(" " + l)) : j.Any(m => m.Word.Equals(l)));
        }

        /// <summary>
        /// Joins the entry words with single spaces; null input gives an empty string.
        /// </summary>
        string WordPopstagsToString(IEnumerable<WordEntry> i) {
            if (i == null) {
                return string.Empty;
            }

            var res = new System.Text.StringBuilder();
            foreach (var l in i) {
                res.Append(l.Word + " ");
            }
            return res.ToString().Trim();
        }

        /// <summary>
        /// Each tag group is combined with its previous and next neighbours (null at either end).
        /// The previous call's result is passed back in, so the groups must be processed in order.
        /// </summary>
        public List<WordEntry> ParseTokens(string i, bool j = false) {
            List<List<WordEntry>> k = TextResources.GroupByTag(GetVerbData(i, j));
            List<WordEntry> res = new List<WordEntry>();
            List<WordEntry> r = null;
            for (int n = 0; n < k.Count; n++) {
                List<WordEntry> m = k[n];
                List<WordEntry> l = n == 0 ? null : k[n - 1];
                r = CombineVerbData(m, l, n == k.Count - 1 ? null : k[n + 1], r);
                res.AddRange(r);
            }
            return res;
        }
    }
}
