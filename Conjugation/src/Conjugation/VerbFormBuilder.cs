/*
 * Builds and reads verb analyses on top of the static VerbFormReader, so a builder instance keeps
 * no state of its own. The constructors and Load only pass a path, stream or line sequence to
 * VerbFormReader.Load, and every static method then works with whatever the reader was last given.
 * FindEntry trims a single word and returns the first matching verb entry. ExtractVerbForms runs
 * VerbFormReader.AnalyzeTokens over a token array and turns each analyzed token into one
 * WordAnalysis, or into two when a verb carries an attached pronoun; ParseVerbForms wraps that
 * list in a VerbFormCollection, splitting raw text first when needed. FormatWordForm goes the
 * other way: it rebuilds a segmented surface form from a WordAnalysis by choosing a branch by
 * tense, voice and stem availability and joining table strings, stems and slices of the word form.
 */
using DependencyBasedSentenceAnalyzer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace Conjugation
{
    public sealed class VerbFormBuilder
    {
        /// <summary>
        /// Loading goes through a static call, so every builder and every static method in this
        /// class sees the data loaded here, not just this instance.
        /// </summary>
        public VerbFormBuilder(string path)
        {
            VerbFormReader.Load(path);
        }
        /// <summary>
        /// Same static load as the path overload; the stream is handed to VerbFormReader.Load as
        /// is.
        /// </summary>
        public VerbFormBuilder(Stream stream)
        {
            VerbFormReader.Load(stream);
        }
        /// <summary>
        /// Lets callers supply the data as an in-memory line sequence instead of a file or stream.
        /// </summary>
        public VerbFormBuilder(IEnumerable<string> lines)
        {
            VerbFormReader.Load(lines);
        }
        /// <summary>
        /// Looks up one word and returns the entry only when the reader finds one whose Value and
        /// Value.Verb are both non-null; in every other case, including a null or empty result
        /// dictionary, it returns null. A null word throws NullReferenceException at the Trim call,
        /// before the reader is consulted.
        /// </summary>
        public static VerbFormEntry FindEntry(string word)
        {
            // The array length comes from ConstantPool.Get(300); only the slot at
            // ConstantPool.Get(304) is filled, and any other slot stays null when the array is
            // passed to FindVerbEntries.
            string[] words = new string[ConstantPool.Get(300)];
            // The trim set is filled slot by slot from pooled constants. String.Trim(char[])
            // strips any of these characters from both ends of the word, never from the middle.
            char[] trimChars = new char[ConstantPool.Get(308)];
            trimChars[ConstantPool.Get(312)] = (char)ConstantPool.Get(316);
            trimChars[ConstantPool.Get(320)] = (char)ConstantPool.Get(324);
            trimChars[ConstantPool.Get(328)] = (char)ConstantPool.Get(332);
            trimChars[ConstantPool.Get(336)] = (char)ConstantPool.Get(340);
            trimChars[ConstantPool.Get(344)] = (char)ConstantPool.Get(348);
            words[ConstantPool.Get(304)] = word.Trim(trimChars);
            // FindVerbEntries receives the whole array, not the single string, so the trimmed word
            // must sit in the slot the reader expects.
            Dictionary<int, KeyValuePair<string, VerbFormEntry>> entries = VerbFormReader.FindVerbEntries(words);
            // The null check comes first so that a reader returning no dictionary makes the method
            // return null instead of throwing on Count.
            if (entries != null && entries.Count > ConstantPool.Get(352))
            {
                // Both Value and Value.Verb must be present. An entry without a Verb is treated as
                // no match, so callers never get an entry whose Verb is null from this method.
                if (null != entries[ConstantPool.Get(356)].Value && null != entries[ConstantPool.Get(360)].Value.Verb)
                {
                    return entries[ConstantPool.Get(364)].Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Forwards to the same static reader as the constructors, so calling it on any instance
        /// changes what every builder and static method sees.
        /// </summary>
        public void Load(string path)
        {
            VerbFormReader.Load(path);
        }
        /// <summary>
        /// Rebuilds a verb's surface form as segments joined by table separators, using the
        /// analysis's lemma and its tense, voice and positivity. The method holds no state and does
        /// not catch exceptions: a Substring with a negative start or length raises
        /// ArgumentOutOfRangeException to the caller. A tense value that matches none of the
        /// branches leaves result empty, so the method returns an empty string.
        /// </summary>
        public static string FormatWordForm(WordAnalysis word, bool keepMarkers)
        {
            // Non-verbs (TenseMoodAspect ssNone) leave here. They get the marker prefix only for one
            // attachment type. That early return skips the keepMarkers stripping at the end, so
            // this prefix stays even when keepMarkers is false.
            if (word.MorphoSyntacticFeats.TenseMoodAspect == VerbInflector.TenseFormationType.ssNone)
            {
                if ((int)word.ChasbidegiType == ConstantPool.Get(368))
                {
                    return StringTable.Get(1327) + word.WordForm;
                }
            }
            if (word.MorphoSyntacticFeats.TenseMoodAspect == VerbInflector.TenseFormationType.ssNone)
            {
                return word.WordForm;
            }
            // The stems string built below is compared with this value to choose the middle or the
            // last branch inside most tense blocks.
            string emptyStems = StringTable.Get(1330);
            VerbForm features = word.MorphoSyntacticFeats;
            string lemma = word.Lemma;
            VerbInflector.TenseFormationType tense = features.TenseMoodAspect;
            VerbInflector.TensePositivity positivity = features.Positivity;
            VerbVoice voice = features.Voice;
            string prefix = "";
            // Every later search that uses form sees this replacement. Some branches index
            // word.WordForm instead, so their offsets refer to the unreplaced text.
            string form = word.WordForm.Replace(StringTable.Get(1343), StringTable.Get(1350));
            // formParts holds the pieces of form split on any character of StringTable.Get(1355);
            // the split options come from a pooled constant. Branches that index formParts assume
            // the form has enough pieces for the indexes they use.
            string[] formParts = form.Split(StringTable.Get(1355).ToCharArray(), (StringSplitOptions)ConstantPool.Get(372));
            // The lemma is split on the separator characters; the number of pieces decides whether
            // there is a prefix and which stems are filled.
            string[] lemmaParts = lemma.Split(StringTable.Get(1358).ToCharArray(), (StringSplitOptions)ConstantPool.Get(376));
            // A prefix is taken only when the lemma splits into exactly the count given by
            // ConstantPool.Get(380).
            if (lemmaParts.Length == ConstantPool.Get(380))
            {
                prefix = lemmaParts[ConstantPool.Get(384)];
            }
            string presentStem = "";
            string pastStem = "";
            // Both stems are counted from the end of the lemma parts, so a leading prefix piece
            // does not shift them.
            if (lemmaParts.Length >= ConstantPool.Get(388))
            {
                presentStem = lemmaParts[lemmaParts.Length - ConstantPool.Get(392)];
                pastStem = lemmaParts[lemmaParts.Length - ConstantPool.Get(396)];
            }
            else if (lemma.IndexOf(StringTable.Get(1358)) == 0)
            {
                presentStem = lemma.Replace(StringTable.Get(1358), "");
            }
            else
            {
                pastStem = lemma.Replace(StringTable.Get(1358), "");
            }
            // The stems are always joined past first, then present; an empty stem still leaves the
            // separator in the string, so this equals emptyStems only for the specific stem layout
            // that table string describes.
            string stems = pastStem + StringTable.Get(1358) + presentStem;
            string result = "";
            // The tense is compared as an int, against literals first and then pooled constants,
            // in the order written; the first matching block wins.
            int tenseValue = (int)tense;
            if (tenseValue == 1)
            {
                // First voice branch for this tense: it relies on the marker put in by the
                // replacement of form and builds the output only when that marker's index passes
                // the pooled threshold.
                if ((int)voice == ConstantPool.Get(1184))
                {
                    // IndexOf returns -1 when the marker is absent; in that case only the special
                    // cases below can produce output, otherwise result stays empty.
                    int markerIndex = form.IndexOf(StringTable.Get(1350));
                    if (markerIndex >= ConstantPool.Get(1188))
                    {
                        if (prefix != "")
                        {
                            // When the lemma gave a prefix, it goes first as its own segment,
                            // followed by the StringTable.Get(1361) separator.
                            result = result + prefix + StringTable.Get(1361);
                        }
                        // The negative string is added only when positivity equals this branch's
                        // pooled constant.
                        if ((int)positivity == ConstantPool.Get(1192))
                        {
                            result += StringTable.Get(1389);
                        }
                        result += StringTable.Get(1455);
                        // If presentStem is empty, IndexOf returns 0 and the whole form becomes
                        // the tail. If presentStem is not found, IndexOf returns -1 and the tail
                        // starts at presentStem.Length - 1.
                        int stemIndex = form.IndexOf(presentStem);
                        result += presentStem;
                        // The rest of form after the stem is appended behind the
                        // StringTable.Get(1384) joiner.
                        result = result + StringTable.Get(1384) + form.Substring(stemIndex + presentStem.Length);
                    }
                    else if (form == StringTable.Get(1410))
                    {
                        // This early return skips the marker strip at the end of the method, so
                        // form comes back with any marker it holds, whatever keepMarkers says.
                        return form;
                    }
                    else if (form.StartsWith(StringTable.Get(1498)))
                    {
                        // For forms that start with this table string, the output starts from two
                        // fixed table strings instead of the lemma's stems.
                        result = StringTable.Get(1507);
                        result += StringTable.Get(1516);
                        // The tail is added only when form is longer than the pooled length, so a
                        // form that is exactly the fixed start gives just the fixed strings.
                        if (form.Length > ConstantPool.Get(1196))
                        {
                            result = result + StringTable.Get(1384) + form.Substring(ConstantPool.Get(1200));
                        }
                    }
                    else if (form.StartsWith(StringTable.Get(1521)))
                    {
                        // Here the matched start itself is kept as the stem segment, and the tail
                        // after a fixed offset follows it when the form is long enough.
                        result += StringTable.Get(1521);
                        if (form.Length > ConstantPool.Get(1204))
                        {
                            result = result + StringTable.Get(1384) + form.Substring(ConstantPool.Get(1208));
                        }
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: the stems do not match emptyStems, so the output is cut from
                    // formParts rather than from the lemma.
                    result = "";
                    int prefixLength = ConstantPool.Get(1212);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        // The prefix segment is the first prefixLength characters of the word
                        // form, not the lemma's prefix text, so the output keeps the spelling
                        // found in the form.
                        result = formParts[ConstantPool.Get(1216)].Substring(ConstantPool.Get(1220), prefixLength) + StringTable.Get(1361);
                    }
                    // The piece between the prefix and a fixed number of trailing characters
                    // becomes a segment ended by StringTable.Get(1366). If the part is shorter
                    // than prefixLength plus that count, the Substring length is negative and the
                    // method throws.
                    result = result + formParts[ConstantPool.Get(1224)].Substring(prefixLength, formParts[ConstantPool.Get(1228)].Length - prefixLength - ConstantPool.Get(1232)) + StringTable.Get(1366);
                    if ((int)positivity == ConstantPool.Get(1236))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1455);
                    result += StringTable.Get(1486);
                    // The tail is located by searching the part for the table stem string, not for
                    // the lemma's stems.
                    int stemIndex = formParts[ConstantPool.Get(1240)].IndexOf(StringTable.Get(1493));
                    // The tail is appended only when the offset past the found stem stays inside
                    // the part, so a part that ends at the stem gets no joiner or tail.
                    if (stemIndex + ConstantPool.Get(1244) < formParts[ConstantPool.Get(1248)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(1252)].Substring(stemIndex + ConstantPool.Get(1256));
                    }
                }
                else
                {
                    // Last branch for this tense: it needs the marker like the first branch, but
                    // uses the table stem StringTable.Get(1493) in place of presentStem.
                    int markerIndex = form.IndexOf(StringTable.Get(1350));
                    if (markerIndex >= ConstantPool.Get(1260))
                    {
                        if (prefix != "")
                        {
                            result = result + prefix + StringTable.Get(1361);
                        }
                        if ((int)positivity == ConstantPool.Get(1264))
                        {
                            result += StringTable.Get(1389);
                        }
                        result += StringTable.Get(1455);
                        int stemIndex = form.IndexOf(StringTable.Get(1493));
                        result += StringTable.Get(1493);
                        // No length check guards this Substring; the start is the found index plus
                        // a fixed offset, so the form must extend at least that far past the stem.
                        result = result + StringTable.Get(1384) + form.Substring(stemIndex + ConstantPool.Get(1268));
                    }
                }
            }
            else if (tenseValue == 2)
            {
                // Voice branch for this tense: the output is built from word.WordForm directly,
                // without the marker test the previous tense block uses.
                if ((int)voice == ConstantPool.Get(1008))
                {
                    int prefixLength = ConstantPool.Get(1012);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = result + word.WordForm.Substring(ConstantPool.Get(1016), prefixLength) + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(1020))
                    {
                        result += StringTable.Get(1389);
                    }
                    // An extra table string is added only when positivity matches, presentStem
                    // does not start with StringTable.Get(1476) and the form does; this keeps a
                    // segment that the form has but the stem lacks.
                    if ((int)positivity == ConstantPool.Get(1024))
                    {
                        if (!presentStem.StartsWith(StringTable.Get(1476)))
                        {
                            if (form.StartsWith(StringTable.Get(1476)))
                            {
                                result += StringTable.Get(1479);
                            }
                        }
                    }
                    // The search uses presentStem with characters trimmed by pooled counts. A
                    // presentStem shorter than the trimmed count makes Substring throw, and an
                    // empty presentStem is a case of this.
                    int stemIndex = word.WordForm.IndexOf(presentStem.Substring(ConstantPool.Get(1028), presentStem.Length - ConstantPool.Get(1032)));
                    result += presentStem;
                    // The tail starts a pooled number of characters before the end of the full
                    // stem, to line up with the shortened search string.
                    result = result + StringTable.Get(1384) + word.WordForm.Substring(stemIndex + presentStem.Length - ConstantPool.Get(1036));
                }
                else if (stems != emptyStems)
                {
                    // Same slicing of formParts as the middle branch of the previous tense block,
                    // but without the StringTable.Get(1455) segment before the stem string.
                    result = "";
                    int prefixLength = ConstantPool.Get(1040);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = formParts[ConstantPool.Get(1044)].Substring(ConstantPool.Get(1048), prefixLength) + StringTable.Get(1361);
                    }
                    result = result + formParts[ConstantPool.Get(1052)].Substring(prefixLength, formParts[ConstantPool.Get(1056)].Length - prefixLength - ConstantPool.Get(1060)) + StringTable.Get(1366);
                    if ((int)positivity == ConstantPool.Get(1064))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1486);
                    int stemIndex = formParts[ConstantPool.Get(1068)].IndexOf(StringTable.Get(1493));
                    if (stemIndex + ConstantPool.Get(1072) < formParts[ConstantPool.Get(1076)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(1080)].Substring(stemIndex + ConstantPool.Get(1084));
                    }
                }
                else
                {
                    // Fallback for this tense: no marker test, and a negative positivity adds
                    // StringTable.Get(1471) rather than the StringTable.Get(1389) the other
                    // branches use.
                    int prefixLength = ConstantPool.Get(1088);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = result + form.Substring(ConstantPool.Get(1092), prefixLength) + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(1096))
                    {
                        result += StringTable.Get(1471);
                    }
                    int stemIndex = form.IndexOf(StringTable.Get(1493));
                    result += StringTable.Get(1493);
                    // The tail is appended with no length check; the form must reach the fixed
                    // offset past the found stem string.
                    result = result + StringTable.Get(1384) + form.Substring(stemIndex + ConstantPool.Get(1100));
                }
            }
            else if (tenseValue == 4)
            {
                // Voice branch: the text between the prefix and the present stem, if any, becomes
                // its own segment.
                if ((int)voice == ConstantPool.Get(1104))
                {
                    int prefixLength = ConstantPool.Get(1108);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = result + word.WordForm.Substring(ConstantPool.Get(1112), prefixLength) + StringTable.Get(1361);
                    }
                    int stemIndex = word.WordForm.IndexOf(presentStem);
                    // Worked case: with no prefix (prefixLength from the pool) and the stem found
                    // further into the form, the characters from prefixLength up to stemIndex
                    // become a separate segment; when the stem sits right after the prefix,
                    // nothing is added.
                    if (prefixLength < stemIndex)
                    {
                        result = result + word.WordForm.Substring(prefixLength, stemIndex - prefixLength) + StringTable.Get(1361);
                    }
                    result += presentStem;
                    // The index comes from word.WordForm but the bound uses form.Length minus a
                    // pooled count, so the tail appears only when enough characters follow the
                    // stem.
                    if (stemIndex + presentStem.Length < form.Length - ConstantPool.Get(1116))
                    {
                        result = result + StringTable.Get(1384) + word.WordForm.Substring(stemIndex + presentStem.Length);
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: like the other formParts slicing, but the stem segment is the
                    // table stem string added directly, with no StringTable.Get(1455) or
                    // StringTable.Get(1486) before it.
                    result = "";
                    int prefixLength = ConstantPool.Get(1120);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = formParts[ConstantPool.Get(1124)].Substring(ConstantPool.Get(1128), prefixLength) + StringTable.Get(1361);
                    }
                    result = result + formParts[ConstantPool.Get(1132)].Substring(prefixLength, formParts[ConstantPool.Get(1136)].Length - prefixLength - ConstantPool.Get(1140)) + StringTable.Get(1366);
                    if ((int)positivity == ConstantPool.Get(1144))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1493);
                    int stemIndex = formParts[ConstantPool.Get(1148)].IndexOf(StringTable.Get(1493));
                    if (stemIndex + ConstantPool.Get(1152) < formParts[ConstantPool.Get(1156)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(1160)].Substring(stemIndex + ConstantPool.Get(1164));
                    }
                }
                else
                {
                    // Fallback: the same layout as the previous tense's fallback, with
                    // StringTable.Get(1471) as the negative string.
                    int prefixLength = ConstantPool.Get(1168);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = result + form.Substring(ConstantPool.Get(1172), prefixLength) + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(1176))
                    {
                        result += StringTable.Get(1471);
                    }
                    int stemIndex = form.IndexOf(StringTable.Get(1493));
                    result += StringTable.Get(1493);
                    result = result + StringTable.Get(1384) + form.Substring(stemIndex + ConstantPool.Get(1180));
                }
            }
            else if (tenseValue == 8)
            {
                // This tense has no voice or stem split; every analysis with it goes through the
                // same slicing of word.WordForm.
                result = "";
                int prefixLength = ConstantPool.Get(572);
                if (prefix != "")
                {
                    prefixLength = prefix.Length;
                    result = result + word.WordForm.Substring(ConstantPool.Get(576), prefixLength) + StringTable.Get(1361);
                }
                // The search string is presentStem trimmed by pooled counts, so presentStem must
                // be at least that long or Substring throws.
                int stemIndex = word.WordForm.IndexOf(presentStem.Substring(ConstantPool.Get(580), presentStem.Length - ConstantPool.Get(584)));
                // Text between the prefix and the stem becomes a segment only when the gap,
                // adjusted by the pooled count, is positive.
                if (prefixLength < stemIndex - ConstantPool.Get(588))
                {
                    result = result + word.WordForm.Substring(prefixLength, stemIndex - prefixLength - ConstantPool.Get(592)) + StringTable.Get(1361);
                }
                result += presentStem;
                if (stemIndex + presentStem.Length - ConstantPool.Get(596) < word.WordForm.Length - ConstantPool.Get(600))
                {
                    // Unlike the other blocks, the tail is appended straight after the stem with
                    // no StringTable.Get(1384) joiner.
                    result += word.WordForm.Substring(stemIndex + presentStem.Length - ConstantPool.Get(604));
                }
            }
            else if (tenseValue == ConstantPool.Get(408))
            {
                // Voice branch built on the past stem: prefix segment, any text before the stem as
                // a segment, the stem, then the tail if characters remain after it.
                if ((int)voice == ConstantPool.Get(928))
                {
                    int prefixLength = ConstantPool.Get(932);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = result + word.WordForm.Substring(ConstantPool.Get(936), prefixLength) + StringTable.Get(1361);
                    }
                    int stemIndex = word.WordForm.IndexOf(pastStem);
                    if (prefixLength < stemIndex)
                    {
                        result = result + word.WordForm.Substring(prefixLength, stemIndex - prefixLength) + StringTable.Get(1361);
                    }
                    result += pastStem;
                    // The bound uses form.Length while the slice comes from word.WordForm, so the
                    // tail is added only when the stem ends before the end of form.
                    if (stemIndex + pastStem.Length < form.Length)
                    {
                        result = result + StringTable.Get(1384) + word.WordForm.Substring(stemIndex + pastStem.Length);
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: slices formParts as elsewhere, then locates and emits the
                    // table stem StringTable.Get(1429).
                    result = "";
                    int prefixLength = ConstantPool.Get(940);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = formParts[ConstantPool.Get(944)].Substring(ConstantPool.Get(948), prefixLength) + StringTable.Get(1361);
                    }
                    result = result + formParts[ConstantPool.Get(952)].Substring(prefixLength, formParts[ConstantPool.Get(956)].Length - prefixLength - ConstantPool.Get(960)) + StringTable.Get(1366);
                    if ((int)positivity == ConstantPool.Get(964))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1429);
                    int stemIndex = formParts[ConstantPool.Get(968)].IndexOf(StringTable.Get(1429));
                    if (stemIndex + ConstantPool.Get(972) < formParts[ConstantPool.Get(976)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(980)].Substring(stemIndex + ConstantPool.Get(984));
                    }
                }
                else
                {
                    // Fallback: the negative string is StringTable.Get(1471); the tail after the
                    // table stem is added only when the fixed offset stays inside form.
                    int prefixLength = ConstantPool.Get(988);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = result + form.Substring(ConstantPool.Get(992), prefixLength) + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(996))
                    {
                        result += StringTable.Get(1471);
                    }
                    int stemIndex = form.IndexOf(StringTable.Get(1429));
                    result += StringTable.Get(1429);
                    if (stemIndex + ConstantPool.Get(1000) < form.Length)
                    {
                        result = result + StringTable.Get(1384) + form.Substring(stemIndex + ConstantPool.Get(1004));
                    }
                }
            }
            else if (tenseValue == ConstantPool.Get(412))
            {
                // Voice branch: like the first tense block's voice branch, but on the past stem
                // and with a length check before the tail.
                if ((int)voice == ConstantPool.Get(752))
                {
                    int markerIndex = form.IndexOf(StringTable.Get(1350));
                    // Without the marker at or past the pooled index, this branch adds nothing and
                    // result stays empty.
                    if (markerIndex >= ConstantPool.Get(756))
                    {
                        if (prefix != "")
                        {
                            result = result + prefix + StringTable.Get(1361);
                        }
                        if ((int)positivity == ConstantPool.Get(760))
                        {
                            result += StringTable.Get(1389);
                        }
                        result += StringTable.Get(1455);
                        int stemIndex = form.IndexOf(pastStem);
                        result += pastStem;
                        if (stemIndex + pastStem.Length < form.Length)
                        {
                            result = result + StringTable.Get(1384) + form.Substring(stemIndex + pastStem.Length);
                        }
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: adds both StringTable.Get(1455) and the table stem
                    // StringTable.Get(1429) after the sliced pieces.
                    result = "";
                    int prefixLength = ConstantPool.Get(764);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = formParts[ConstantPool.Get(768)].Substring(ConstantPool.Get(772), prefixLength) + StringTable.Get(1361);
                    }
                    result = result + formParts[ConstantPool.Get(776)].Substring(prefixLength, formParts[ConstantPool.Get(780)].Length - prefixLength - ConstantPool.Get(784)) + StringTable.Get(1366);
                    if ((int)positivity == ConstantPool.Get(788))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1455);
                    result += StringTable.Get(1429);
                    int stemIndex = formParts[ConstantPool.Get(792)].IndexOf(StringTable.Get(1429));
                    if (stemIndex + ConstantPool.Get(796) < formParts[ConstantPool.Get(800)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(804)].Substring(stemIndex + ConstantPool.Get(808));
                    }
                }
                else
                {
                    // Fallback: needs the marker; the table stem StringTable.Get(1429) stands in
                    // for the lemma stem.
                    int markerIndex = form.IndexOf(StringTable.Get(1350));
                    if (markerIndex >= ConstantPool.Get(812))
                    {
                        if (prefix != "")
                        {
                            result = result + prefix + StringTable.Get(1361);
                        }
                        if ((int)positivity == ConstantPool.Get(816))
                        {
                            result += StringTable.Get(1389);
                        }
                        result += StringTable.Get(1455);
                        int stemIndex = form.IndexOf(StringTable.Get(1429));
                        result += StringTable.Get(1429);
                        if (stemIndex + ConstantPool.Get(820) < form.Length)
                        {
                            result = result + StringTable.Get(1384) + form.Substring(stemIndex + ConstantPool.Get(824));
                        }
                    }
                }
            }
            else if (tenseValue == ConstantPool.Get(416))
            {
                // Voice branch: a compound form, with the past stem and StringTable.Get(1396)
                // first and then the tail taken after that stem in form.
                if ((int)voice == ConstantPool.Get(880))
                {
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(884))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += pastStem;
                    result += StringTable.Get(1396);
                    int stemIndex = form.IndexOf(pastStem);
                    // The tail goes in only when characters remain past the stem plus a pooled
                    // offset; a form ending with StringTable.Get(1410) gets StringTable.Get(1420)
                    // instead of its own tail.
                    if (stemIndex + pastStem.Length + ConstantPool.Get(888) < form.Length)
                    {
                        if (!form.EndsWith(StringTable.Get(1410)))
                        {
                            // Any StringTable.Get(1417) inside the tail is removed before it is
                            // appended.
                            result = result + StringTable.Get(1384) + form.Substring(stemIndex + ConstantPool.Get(892) + pastStem.Length).Replace(StringTable.Get(1417), "");
                        }
                        else
                        {
                            result += StringTable.Get(1420);
                        }
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: the past stem and a fixed auxiliary string are written as two
                    // words joined by StringTable.Get(1355), with the negative string placed
                    // before the auxiliary.
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    result += pastStem;
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    if ((int)positivity == ConstantPool.Get(896))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    // The tail is found after the auxiliary StringTable.Get(1464) in form; when it
                    // is missing, IndexOf gives -1 and the offsets below are computed from that.
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1464));
                    if (auxiliaryIndex + ConstantPool.Get(900) < form.Length)
                    {
                        // The inner test repeats a length check with its own pooled offset; if it
                        // fails, or the form ends with StringTable.Get(1410),
                        // StringTable.Get(1420) is added instead.
                        if (auxiliaryIndex + ConstantPool.Get(904) < form.Length && !form.EndsWith(StringTable.Get(1410)))
                        {
                            result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(908)).Replace(StringTable.Get(1417), "");
                        }
                        else
                        {
                            result += StringTable.Get(1420);
                        }
                    }
                }
                else
                {
                    // Fallback: like the middle branch but without the lemma's past stem, so the
                    // output starts at the prefix or the negative string.
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(912))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1464));
                    if (auxiliaryIndex + ConstantPool.Get(916) < form.Length)
                    {
                        if (auxiliaryIndex + ConstantPool.Get(920) < form.Length && !form.EndsWith(StringTable.Get(1410)))
                        {
                            result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(924)).Replace(StringTable.Get(1417), "");
                        }
                        else
                        {
                            result += StringTable.Get(1420);
                        }
                    }
                }
            }
            else if (tenseValue == ConstantPool.Get(420))
            {
                // Voice branch: like the previous voice branch, but with StringTable.Get(1455)
                // before the past stem and no length check before the tail.
                if ((int)voice == ConstantPool.Get(828))
                {
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(832))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1455);
                    result += pastStem;
                    result += StringTable.Get(1396);
                    int stemIndex = form.IndexOf(pastStem);
                    if (!form.EndsWith(StringTable.Get(1410)))
                    {
                        // The tail starts at the stem index plus a pooled offset plus the stem
                        // length; if pastStem is not in form, the start comes from an index of -1.
                        result = result + StringTable.Get(1384) + form.Substring(stemIndex + ConstantPool.Get(836) + pastStem.Length).Replace(StringTable.Get(1417), "");
                    }
                    else
                    {
                        result += StringTable.Get(1420);
                    }
                }
                else if (stems != emptyStems)
                {
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    result += pastStem;
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    if ((int)positivity == ConstantPool.Get(840))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1455);
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1464));
                    // The bound subtracts a pooled count from form.Length, so forms with few
                    // characters after the auxiliary get neither a tail nor StringTable.Get(1420).
                    if (auxiliaryIndex + ConstantPool.Get(844) < form.Length - ConstantPool.Get(848))
                    {
                        if (!form.EndsWith(StringTable.Get(1410)))
                        {
                            result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(852)).Replace(StringTable.Get(1417), "");
                        }
                        else
                        {
                            result += StringTable.Get(1420);
                        }
                    }
                }
                else
                {
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(856))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1455);
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1464));
                    // Worked case: if the form ends with StringTable.Get(1410), the first test
                    // fails and the else-if adds StringTable.Get(1420) only when the same length
                    // condition holds; a short form ending that way gets nothing after the
                    // auxiliary.
                    if (auxiliaryIndex + ConstantPool.Get(860) < form.Length - ConstantPool.Get(864) && !form.EndsWith(StringTable.Get(1410)))
                    {
                        result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(868)).Replace(StringTable.Get(1417), "");
                    }
                    else if (auxiliaryIndex + ConstantPool.Get(872) < form.Length - ConstantPool.Get(876))
                    {
                        result += StringTable.Get(1420);
                    }
                }
            }
            else if (tenseValue == ConstantPool.Get(428))
            {
                // Voice branch: past stem, StringTable.Get(1396), a space-joined
                // StringTable.Get(1403), then whatever follows that auxiliary in form.
                if ((int)voice == ConstantPool.Get(636))
                {
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(640))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += pastStem;
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    result += StringTable.Get(1403);
                    // The auxiliary is searched in form; the tail is appended only when the pooled
                    // offset past it stays inside form.
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1403));
                    if (auxiliaryIndex + ConstantPool.Get(644) < form.Length)
                    {
                        result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(648));
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: three space-joined pieces (past stem form, table stem form
                    // and auxiliary), with the negative string before the second.
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    result += pastStem;
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    if ((int)positivity == ConstantPool.Get(652))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    result += StringTable.Get(1403);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1403));
                    if (auxiliaryIndex + ConstantPool.Get(656) < form.Length)
                    {
                        result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(660));
                    }
                }
                else
                {
                    // Fallback: the table stem form and the auxiliary only, with no lemma stem.
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(664))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    result += StringTable.Get(1403);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1403));
                    if (auxiliaryIndex + ConstantPool.Get(668) < form.Length)
                    {
                        result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(672));
                    }
                }
            }
            else if (tenseValue == ConstantPool.Get(432))
            {
                // Voice branch: uses formParts instead of form to find the auxiliary
                // StringTable.Get(1441), so the tail comes from a single split piece.
                if ((int)voice == ConstantPool.Get(676))
                {
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(680))
                    {
                        result += StringTable.Get(1389);
                    }
                    // The past stem ends with the word separator StringTable.Get(1355), so the
                    // next pieces start a new word.
                    result = result + pastStem + StringTable.Get(1355);
                    result += StringTable.Get(1434);
                    result += StringTable.Get(1441);
                    int auxiliaryIndex = formParts[ConstantPool.Get(684)].IndexOf(StringTable.Get(1441));
                    if (auxiliaryIndex + ConstantPool.Get(688) < formParts[ConstantPool.Get(692)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(696)].Substring(auxiliaryIndex + ConstantPool.Get(700));
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: the negative string sits inside the second word, before
                    // StringTable.Get(1448).
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    result = result + pastStem + StringTable.Get(1355);
                    result += StringTable.Get(1434);
                    if ((int)positivity == ConstantPool.Get(704))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1448);
                    result += StringTable.Get(1434);
                    result += StringTable.Get(1441);
                    int auxiliaryIndex = formParts[ConstantPool.Get(708)].IndexOf(StringTable.Get(1441));
                    if (auxiliaryIndex + ConstantPool.Get(712) < formParts[ConstantPool.Get(716)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(720)].Substring(auxiliaryIndex + ConstantPool.Get(724));
                    }
                }
                else
                {
                    // Fallback: drops the past-stem word and keeps only the second word built from
                    // the table strings.
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(728))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1448);
                    result += StringTable.Get(1434);
                    result += StringTable.Get(1441);
                    int auxiliaryIndex = formParts[ConstantPool.Get(732)].IndexOf(StringTable.Get(1441));
                    if (auxiliaryIndex + ConstantPool.Get(736) < formParts[ConstantPool.Get(740)].Length)
                    {
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(744)].Substring(auxiliaryIndex + ConstantPool.Get(748));
                    }
                }
            }
            else if (tenseValue == ConstantPool.Get(436))
            {
                // No voice or stem split: any text between the prefix and the past stem becomes a
                // segment, and the tail after the stem is appended unconditionally, even when it
                // is empty.
                result = "";
                int prefixLength = ConstantPool.Get(1272);
                if (prefix != "")
                {
                    prefixLength = prefix.Length;
                    result = result + word.WordForm.Substring(ConstantPool.Get(1276), prefixLength) + StringTable.Get(1361);
                }
                int stemIndex = word.WordForm.IndexOf(pastStem);
                if (prefixLength < stemIndex)
                {
                    result = result + word.WordForm.Substring(prefixLength, stemIndex - prefixLength) + StringTable.Get(1361);
                }
                result += pastStem;
                result = result + StringTable.Get(1384) + word.WordForm.Substring(stemIndex + pastStem.Length);
            }
            else if (tenseValue == ConstantPool.Get(440))
            {
                // Voice branch of this tense: both inner branches end by appending another
                // formParts piece after the separator, so the result spans two words of the form.
                if ((int)voice == ConstantPool.Get(448))
                {
                    if (stems != emptyStems)
                    {
                        result = "";
                        int prefixLength = ConstantPool.Get(452);
                        if (prefix != "")
                        {
                            prefixLength = prefix.Length;
                            result = formParts[ConstantPool.Get(456)].Substring(ConstantPool.Get(460), prefixLength) + StringTable.Get(1361);
                        }
                        result = result + formParts[ConstantPool.Get(464)].Substring(prefixLength, formParts[ConstantPool.Get(468)].Length - prefixLength - ConstantPool.Get(472)) + StringTable.Get(1366);
                        // The split piece is searched for StringTable.Get(1375); text before it
                        // becomes its own segment only when the index passes the pooled value.
                        int stemIndex = formParts[ConstantPool.Get(476)].IndexOf(StringTable.Get(1375));
                        if (stemIndex > ConstantPool.Get(480))
                        {
                            result = result + formParts[ConstantPool.Get(484)].Substring(ConstantPool.Get(488), stemIndex) + StringTable.Get(1361);
                        }
                        result += StringTable.Get(1375);
                        // No length check here; the piece must extend at least the pooled offset
                        // past StringTable.Get(1375).
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(492)].Substring(stemIndex + ConstantPool.Get(496));
                        result = result + StringTable.Get(1355) + formParts[ConstantPool.Get(500)];
                    }
                    else
                    {
                        // Same as above but without the prefix and the middle slice, because the
                        // stems equal emptyStems.
                        result = "";
                        int stemIndex = formParts[ConstantPool.Get(504)].IndexOf(StringTable.Get(1375));
                        if (stemIndex > ConstantPool.Get(508))
                        {
                            result = result + formParts[ConstantPool.Get(512)].Substring(ConstantPool.Get(516), stemIndex) + StringTable.Get(1361);
                        }
                        result += StringTable.Get(1375);
                        result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(520)].Substring(stemIndex + ConstantPool.Get(524));
                        result = result + StringTable.Get(1355) + formParts[ConstantPool.Get(528)];
                    }
                }
                else
                {
                    // Other voices: the stem segment is a fixed-length slice of the piece starting
                    // at the found index, not a table string, so the form's own characters are
                    // kept.
                    result = "";
                    int prefixLength = ConstantPool.Get(532);
                    if (prefix != "")
                    {
                        prefixLength = prefix.Length;
                        result = formParts[ConstantPool.Get(536)].Substring(ConstantPool.Get(540), prefixLength) + StringTable.Get(1361);
                    }
                    int stemIndex = formParts[ConstantPool.Get(544)].IndexOf(StringTable.Get(1375));
                    if (prefixLength < stemIndex)
                    {
                        result = result + formParts[ConstantPool.Get(548)].Substring(prefixLength, stemIndex - prefixLength) + StringTable.Get(1361);
                    }
                    // Substring throws if the piece has fewer than the pooled count of characters
                    // from stemIndex, or if StringTable.Get(1375) was not found and stemIndex is
                    // -1.
                    result += formParts[ConstantPool.Get(552)].Substring(stemIndex, ConstantPool.Get(556));
                    result = result + StringTable.Get(1384) + formParts[ConstantPool.Get(560)].Substring(stemIndex + ConstantPool.Get(564));
                    result = result + StringTable.Get(1355) + formParts[ConstantPool.Get(568)];
                }
            }
            else if (tenseValue == ConstantPool.Get(444))
            {
                // Voice branch: past stem word, then the auxiliary StringTable.Get(1403) with
                // StringTable.Get(1396), then the tail after the auxiliary with
                // StringTable.Get(1417) removed.
                if ((int)voice == ConstantPool.Get(608))
                {
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(612))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += pastStem;
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    result += StringTable.Get(1403);
                    result += StringTable.Get(1396);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1403));
                    // No length check precedes this Substring; the form must reach the pooled
                    // offset past the auxiliary unless it ends with StringTable.Get(1410), in
                    // which case StringTable.Get(1420) is used.
                    if (!form.EndsWith(StringTable.Get(1410)))
                    {
                        result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(616)).Replace(StringTable.Get(1417), "");
                    }
                    else
                    {
                        result += StringTable.Get(1420);
                    }
                }
                else if (stems != emptyStems)
                {
                    // Middle branch: adds the table stem word between the past stem word and the
                    // auxiliary, with the negative string at its start.
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    result += pastStem;
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    if ((int)positivity == ConstantPool.Get(620))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    result += StringTable.Get(1403);
                    result += StringTable.Get(1396);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1403));
                    if (!form.EndsWith(StringTable.Get(1410)))
                    {
                        result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(624)).Replace(StringTable.Get(1417), "");
                    }
                    else
                    {
                        result += StringTable.Get(1420);
                    }
                }
                else
                {
                    // Fallback: the table stem word and the auxiliary only.
                    result = "";
                    if (prefix != "")
                    {
                        result = result + prefix + StringTable.Get(1361);
                    }
                    if ((int)positivity == ConstantPool.Get(628))
                    {
                        result += StringTable.Get(1389);
                    }
                    result += StringTable.Get(1429);
                    result += StringTable.Get(1396);
                    result += StringTable.Get(1355);
                    result += StringTable.Get(1403);
                    result += StringTable.Get(1396);
                    int auxiliaryIndex = form.IndexOf(StringTable.Get(1403));
                    if (!form.EndsWith(StringTable.Get(1410)))
                    {
                        result = result + StringTable.Get(1384) + form.Substring(auxiliaryIndex + ConstantPool.Get(632)).Replace(StringTable.Get(1417), "");
                    }
                    else
                    {
                        result += StringTable.Get(1420);
                    }
                }
            }
            // The marker added in the non-verb case at the top never reaches this strip, and
            // neither does the early return of form; only output built through the branches is
            // cleaned here.
            if (!keepMarkers)
            {
                result = result.Replace(StringTable.Get(1327), "");
            }
            return result;
        }
        /// <summary>
        /// Turns analyzed tokens into WordAnalysis objects in reader order. Each token is processed
        /// inside its own try block with an empty catch, so a token that throws (for example a
        /// failed cast of its head's value) is left out and the rest go on. The result can
        /// therefore have fewer items than tokens, or more when pronouns are split off.
        /// </summary>
        public static List<WordAnalysis> ExtractVerbForms(string[] tokens)
        {
            var forms = new List<WordAnalysis>();
            // Each item pairs an int key with the token text and a pair of head index and analysis
            // value; the value may be a VerbFormEntry, a ParticleForm or a string tag.
            var analyzedTokens = VerbFormReader.AnalyzeTokens(tokens);
            bool hasPronoun = ConstantPool.Get(1284) != 0;
            string pronounText = "";
            var pronounNumber = (GrammaticalNumber)ConstantPool.Get(1288);
            var pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1292);
            string pronounLemma = "";
            // pronounCount is the only state carried from one token to the next: it moves every
            // later position forward so the pronoun analyses inserted earlier get positions of
            // their own.
            int pronounCount = ConstantPool.Get(1296);
            foreach (var token in analyzedTokens)
            {
                try
                {
                    // The pronoun fields are reset at the start of each token so one verb's
                    // pronoun never carries over to the next token.
                    hasPronoun = ConstantPool.Get(1300) != 0;
                    pronounText = "";
                    pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1304);
                    pronounNumber = (GrammaticalNumber)ConstantPool.Get(1308);
                    pronounLemma = "";
                    // Worked case: if an earlier token had an attached pronoun, pronounCount has
                    // grown by ConstantPool.Get(1368), so this token's position is its key plus
                    // the base offset plus that amount.
                    int position = token.Key + ConstantPool.Get(1312) + pronounCount;
                    string text = token.Value.Key;
                    int headIndex = token.Value.Value.Key;
                    string relation = StringTable.Get(154);
                    object value = token.Value.Value.Value;
                    string lemma = StringTable.Get(154);
                    // tokenCount is the number of words in the token text after splitting on
                    // StringTable.Get(1355).
                    int tokenCount = text.Split(StringTable.Get(1355).ToCharArray(), (StringSplitOptions)ConstantPool.Get(1316)).Length;
                    var person = (VerbInflector.PersonType)ConstantPool.Get(1320);
                    var number = (GrammaticalNumber)ConstantPool.Get(1324);
                    var positivity = (VerbInflector.TensePositivity)ConstantPool.Get(1328);
                    var voice = (VerbVoice)ConstantPool.Get(1332);
                    var tenseFormation = (VerbInflector.TenseFormationType)ConstantPool.Get(1336);
                    string partOfSpeech = StringTable.Get(154);
                    VerbFormEntry verbEntry = null;
                    // A verb entry fills the features directly from the entry; the number stays at
                    // its default unless the person is one of three pooled values.
                    if (value is VerbFormEntry)
                    {
                        var entry = (VerbFormEntry)value;
                        tenseFormation = entry.TenseRule;
                        var entryPerson = entry.Person;
                        person = entryPerson;
                        number = (GrammaticalNumber)ConstantPool.Get(1340);
                        positivity = entry.Positivity;
                        voice = entry.Voice;
                        if ((int)entryPerson == ConstantPool.Get(1344) || (int)entryPerson == ConstantPool.Get(1348) || (int)entryPerson == ConstantPool.Get(1352))
                        {
                            number = (GrammaticalNumber)ConstantPool.Get(1356);
                        }
                        // Verb must be non-null here; a null Verb throws and the catch drops this
                        // token.
                        lemma = entry.Verb.GetLemma();
                        partOfSpeech = StringTable.Get(1528);
                        verbEntry = entry;
                        // An attached pronoun marks the token to be split in two below and raises
                        // pronounCount for all later positions.
                        if ((int)entry.AttachedPronoun != ConstantPool.Get(1360))
                        {
                            hasPronoun = ConstantPool.Get(1364) != 0;
                            pronounText = entry.AttachedPronounString;
                            pronounCount += ConstantPool.Get(1368);
                            int pronounType = (int)entry.AttachedPronoun;
                            // Each pronoun type gets its own number, person and lemma from pooled
                            // values and the string table; a type matching none of the checks
                            // keeps the reset defaults but still causes the split.
                            if (pronounType == ConstantPool.Get(1376))
                            {
                                pronounNumber = (GrammaticalNumber)ConstantPool.Get(1404);
                                pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1408);
                                pronounLemma = StringTable.Get(1538);
                            }
                            else if (pronounType == ConstantPool.Get(1376) + 2)
                            {
                                pronounNumber = (GrammaticalNumber)ConstantPool.Get(1420);
                                pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1424);
                                pronounLemma = StringTable.Get(1548);
                            }
                            else if (pronounType == ConstantPool.Get(1380))
                            {
                                pronounNumber = (GrammaticalNumber)ConstantPool.Get(1436);
                                pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1440);
                                pronounLemma = StringTable.Get(1558);
                            }
                            else if (pronounType == ConstantPool.Get(1384))
                            {
                                pronounNumber = (GrammaticalNumber)ConstantPool.Get(1396);
                                pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1400);
                                pronounLemma = StringTable.Get(1531);
                            }
                            else if (pronounType == ConstantPool.Get(1388))
                            {
                                pronounNumber = (GrammaticalNumber)ConstantPool.Get(1412);
                                pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1416);
                                pronounLemma = StringTable.Get(1541);
                            }
                            else if (pronounType == ConstantPool.Get(1392))
                            {
                                pronounNumber = (GrammaticalNumber)ConstantPool.Get(1428);
                                pronounPerson = (VerbInflector.PersonType)ConstantPool.Get(1432);
                                pronounLemma = StringTable.Get(1551);
                            }
                        }
                    }
                    // A particle takes person and number from its head token; the head must hold a
                    // VerbFormEntry, otherwise the cast throws and the token is dropped.
                    if (value is ParticleForm)
                    {
                        var particle = (ParticleForm)value;
                        relation = StringTable.Get(1561);
                        lemma = StringTable.Get(1570);
                        // ElementAt counts positions in the analyzed sequence, so headIndex is
                        // used as a position there, not as a key.
                        var headEntry = (VerbFormEntry)analyzedTokens.ElementAt(headIndex).Value.Value.Value;
                        person = headEntry.Person;
                        number = (GrammaticalNumber)ConstantPool.Get(1444);
                        var headPerson = headEntry.Person;
                        if ((int)headPerson == ConstantPool.Get(1448) || (int)headPerson == ConstantPool.Get(1452) || (int)headPerson == ConstantPool.Get(1456))
                        {
                            number = (GrammaticalNumber)ConstantPool.Get(1460);
                        }
                        tenseFormation = (VerbInflector.TenseFormationType)ConstantPool.Get(1464);
                        // The particle's text decides between two pooled tense values.
                        if (particle.Text == StringTable.Get(1587))
                        {
                            tenseFormation = (VerbInflector.TenseFormationType)ConstantPool.Get(1468);
                        }
                        partOfSpeech = StringTable.Get(1528);
                    }
                    // String tags map to relations; tags matching none of the checks leave
                    // relation at its default.
                    if (value is string)
                    {
                        var tag = (string)value;
                        if (tag == StringTable.Get(1634))
                        {
                            relation = tag;
                        }
                        else if (tag == StringTable.Get(1647))
                        {
                            relation = StringTable.Get(1686);
                        }
                        else if (tag == StringTable.Get(1695))
                        {
                            relation = StringTable.Get(1732);
                        }
                        else if (tag == StringTable.Get(1739) || tag == StringTable.Get(1587))
                        {
                            relation = StringTable.Get(1561);
                            lemma = StringTable.Get(1570);
                            var head = analyzedTokens.ElementAt(headIndex).Value.Value;
                            if (!String.IsNullOrEmpty(head.Value.ToString()))
                            {
                                // Unlike the ParticleForm case, this path also stores the head's
                                // entry as verbEntry, so the analysis keeps a link to its head
                                // verb.
                                var headEntry = (VerbFormEntry)analyzedTokens.ElementAt(headIndex).Value.Value.Value;
                                verbEntry = headEntry;
                                person = headEntry.Person;
                                number = (GrammaticalNumber)ConstantPool.Get(1472);
                                var headPerson = headEntry.Person;
                                if ((int)headPerson == ConstantPool.Get(1476) || (int)headPerson == ConstantPool.Get(1480) || (int)headPerson == ConstantPool.Get(1484))
                                {
                                    number = (GrammaticalNumber)ConstantPool.Get(1488);
                                }
                            }
                            tenseFormation = (VerbInflector.TenseFormationType)ConstantPool.Get(1492);
                            if (tag == StringTable.Get(1587))
                            {
                                tenseFormation = (VerbInflector.TenseFormationType)ConstantPool.Get(1496);
                            }
                            partOfSpeech = StringTable.Get(1528);
                        }
                    }
                    // hasPronoun can only be set by the verb-entry case, so particles and tagged
                    // tokens always give a single analysis.
                    if (!hasPronoun)
                    {
                        var features = new VerbForm(number, person, tenseFormation, positivity, voice);
                        var analysis = new WordAnalysis(position, text, lemma, partOfSpeech, StringTable.Get(154), headIndex, relation, tokenCount, features, (Chasbidegi)ConstantPool.Get(1500), verbEntry);
                        forms.Add(analysis);
                    }
                    else
                    {
                        var verbFeatures = new VerbForm(number, person, tenseFormation, positivity, voice);
                        var pronounFeatures = new VerbForm(pronounNumber, pronounPerson, (VerbInflector.TenseFormationType)ConstantPool.Get(1504), (VerbInflector.TensePositivity)ConstantPool.Get(1508), (VerbVoice)ConstantPool.Get(1512));
                        // The verb keeps the text without its trailing pronoun: the slice starts
                        // at a pooled offset and has length text.Length minus pronounText.Length,
                        // so the pronoun must be at the end of the text.
                        var verbAnalysis = new WordAnalysis(position, text.Substring(ConstantPool.Get(1516), text.Length - pronounText.Length), lemma, partOfSpeech, StringTable.Get(154), headIndex, relation, tokenCount, verbFeatures, (Chasbidegi)ConstantPool.Get(1520), verbEntry);
                        // The pronoun is placed just after the verb's position and uses the verb's
                        // position as its head, so the pair stays linked in dependency terms.
                        var pronounAnalysis = new WordAnalysis(position + ConstantPool.Get(1524), pronounText, pronounLemma, StringTable.Get(1776), StringTable.Get(1776), position, StringTable.Get(1783), ConstantPool.Get(1528), pronounFeatures, (Chasbidegi)ConstantPool.Get(1532), verbEntry);
                        // The verb is added before its pronoun, keeping the list in position
                        // order.
                        forms.Add(verbAnalysis);
                        forms.Add(pronounAnalysis);
                    }
                }
                catch
                {
                }
            }
            // Tokens whose processing threw are missing from this list, without any sign of it.
            return forms;
        }
        /// <summary>
        /// Wraps the extracted list unchanged in a VerbFormCollection.
        /// </summary>
        public static VerbFormCollection ParseVerbForms(string[] tokens)
        {
            return new VerbFormCollection(ExtractVerbForms(tokens));
        }
        /// <summary>
        /// Normalises raw text into tokens before extraction: occurrences of StringTable.Get(1790)
        /// become the word separator, then the text is split on the separator characters with
        /// pooled split options. A null text throws NullReferenceException at Replace.
        /// </summary>
        public static VerbFormCollection ParseVerbForms(string text)
        {
            string[] tokens = text.Replace(StringTable.Get(1790), StringTable.Get(1355)).Replace(StringTable.Get(1790), StringTable.Get(1355)).Split(StringTable.Get(1355).ToCharArray(), (StringSplitOptions)ConstantPool.Get(1536));
            return ParseVerbForms(tokens);
        }
    }
}
