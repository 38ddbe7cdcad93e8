/*
 * Loads lexicon data embedded in the assembly and caches it in static fields: replacement rules,
 * flat and nested weight tables, and a word set. Resources are found by a substring match on
 * manifest resource names. Each accessor loads lazily. GetRules parses its own text resource for
 * the requested option, while the weight getters and NoStatsWords call LoadAllResources, which
 * re-reads every table in one pass. The Primary option selects one set of tables and any other
 * option selects the other set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using Token = Hyphenation.WordEntry;

namespace App.Segmentation
{
    static class LexiconData
    {

        internal const string SentenceMarker = "<S>";
        internal const string NumberMarker = "<Num>";
        internal const string EnglishMarker = "<Eng>";
        internal const string PunctuationTag = "PUNC";
        const string ContactEmail = "author@mail.example";


        public delegate List<Token> DocumentTokenizer(string document, ConversionOptions level);

        /// <summary>
        /// Primary-option tables, null until LoadAllResources finds a matching resource; values are
        /// integer counts widened to double.
        /// </summary>
        private static Dictionary<string, double> pnWeights;
        private static Dictionary<string, double> npWeights;
        private static Dictionary<string, Dictionary<string, double>> ppWeights;

        /// <summary>
        /// Rule caches are filled only by GetRules, separately from the weight tables.
        /// </summary>
        private static List<ReplacementRule> primaryRules;
        /// <summary>
        /// Counterparts used for any option other than Primary.
        /// </summary>
        private static Dictionary<string, double> pvWeights;
        private static Dictionary<string, double> vpWeights;
        private static Dictionary<string, Dictionary<string, double>> ppvWeights;

        private static List<ReplacementRule> secondaryRules;
        private static HashSet<string> noStatsWords;
        internal static readonly HashSet<string> EdgeSymbols;
        internal static readonly HashSet<string> AlternateSymbols;

        static LexiconData()
        {
            // EdgeSymbols holds these three fixed entries, and AlternateSymbols is created empty.
            EdgeSymbols = new HashSet<string>(new[] { "VB+PRP", "NN+PRP", "DT+PRP" });
            AlternateSymbols = new HashSet<string>();
        }

        #region Embedded resources
        internal static string ReadEmbeddedResource(string name)
        {
            string[] files = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            // Every manifest resource name is scanned in order.
            for (int i = 0; i < files.Length; i += 1)
            {
                string f = files[i];
                // A substring match is enough, so the first matching name with a readable stream
                // wins; a null stream moves the loop on to the next matching name.
                if (f.Contains(name))
                {
                    // Get the resource into a stream 
                    Stream data
                        = Assembly.GetExecutingAssembly().GetManifestResourceStream(f);

                    if (data != null)
                    {
                        using (StreamReader rd = new StreamReader(data))
                        {
                            // Carriage returns are stripped so callers can split on '\n' alone.
                            return rd.ReadToEnd().Replace("\r", "");
                        }
                    }
                }
            }
            // An empty string signals that no readable resource matched; GetRules checks for it
            // before parsing.
            return string.Empty;

        }

        #endregion

        internal static List<ReplacementRule> GetRules(ConversionOptions options)
        {
            // Primary picks the primary cache, and every other option value picks the secondary
            // one.
            List<ReplacementRule> rules =
               options == ConversionOptions.Primary ?
               primaryRules : secondaryRules;
            if (rules == null)
            {
                string content =
                ReadEmbeddedResource(options == ConversionOptions.Primary
                ? "T4.words.txt" : "T4.rules.txt");
                // When the resource is empty, nothing is cached, so this call returns null and the
                // next call reads the resource again.
                if (!string.IsNullOrEmpty(content))
                {
                    string[] lines = content.Split('\n');
                    // The assignment inside the conditional both fills the matching cache and sets
                    // the return value; lines for which ParseRule returns null are dropped.
                    rules =
                    (options == ConversionOptions.Primary)
                    ? primaryRules =
                       new List<ReplacementRule>(
                        from line in lines
                        select ReplacementRule.ParseRule(line) into rule
                        where rule != null
                        select rule
                        )
                    : secondaryRules =
                       new List<ReplacementRule>(
                        from line in lines
                        select ReplacementRule.ParseRule(line) into rule
                        where rule != null
                        select rule
                        );


                }
            }
            return rules;
        }

        internal static HashSet<string> NoStatsWords
        {
            get
            {
                // The set is filled only as part of the full resource load.
                if (noStatsWords == null)
                    LoadAllResources();
                return noStatsWords;
            }
        }

        internal static Dictionary<string, double> GetWordWeights(ConversionOptions options)
        {
            // LoadAllResources refills every table, so a null in either half of the pair reloads
            // all of them; a table whose resource is absent stays null and triggers the reload on
            // each call.
            if (pnWeights == null || pvWeights == null)
            {
                LoadAllResources();

            }
            return options == ConversionOptions.Primary
            ? pnWeights : pvWeights;
        }
        internal static Dictionary<string, double> GetTagWeights(ConversionOptions options)
        {
            // The same full reload applies to the tag tables.
            if (npWeights == null || vpWeights == null)
            {
                LoadAllResources();

            }
            return options == ConversionOptions.Primary
            ? npWeights : vpWeights;

        }


        internal static Dictionary<string, Dictionary<string, double>> GetNestedWeights(ConversionOptions options)
        {
            // The same full reload applies to the nested tables, which are rebuilt as new
            // dictionaries.
            if (ppWeights == null || ppvWeights == null)
            {
                LoadAllResources();

            }
            return options == ConversionOptions.Primary
            ? ppWeights : ppvWeights;

        }

        #region Weight tables
        /// <summary>
        /// Returns null for a null stream, otherwise a map built from the space-separated fields of
        /// each trimmed line.
        /// </summary>
        private static Dictionary<string, double> ParseWeights(Stream stream)
        {
            if (stream != null)
            using (StreamReader rd = new StreamReader(stream))
            {
                string text = rd.ReadToEnd().Replace("\r", "");
                IEnumerable<TextPair<string, string>> lines =
                 from line in text.Split('\n') select
                 new TextPair<string, string>(line, line.Trim());
                IEnumerable<TextPair<TextPair<string, string>, string[]>> splitLines
                    = from pair in lines select new TextPair<TextPair<string, string>, string[]>(pair, pair.Second.Split(' '));
                // Field three is parsed as an integer on every line with more than two fields,
                // before the filter below runs, so a non-numeric third field throws even on a line
                // that would be dropped.
                IEnumerable<TextPair<TextPair<TextPair<string, string>, string[]>, int>> counted
                    = from entry in splitLines
                      select new TextPair<TextPair<TextPair<string, string>, string[]>, int>(entry, entry.Second.Length > 2 ? int.Parse(entry.Second[2]) : 0);
                // Only non-blank lines with at least four fields survive.
                IEnumerable<TextPair<TextPair<TextPair<string, string>, string[]>, int>> valid
                    = from item in counted where !(string.IsNullOrEmpty(item.First.First.Second) || item.First.Second.Length <= 3) select item;
                // The key is field four and the value is field three; for example, "a b 12 word"
                // yields word → 12.
                IEnumerable<System.Collections.Generic.KeyValuePair<string, double>> pairs
                    = from item in valid select new System.Collections.Generic.KeyValuePair<string, double>(item.First.Second[3], item.Second);
                // A key that repeats across lines makes ToDictionary throw.
                return pairs.ToDictionary(c => c.Key, c => c.Value);
            }
            return null;
        }
        #endregion

        internal static void LoadAllResources()
        {
            #region Weight tables
            // Each branch assigns its table afresh, so a later matching resource overwrites an
            // earlier one.
            string[] files = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            for (int i = 0; i < files.Length; i += 1)
            {
                string f = files[i];
                // Resources are matched by name substring, and the first matching branch wins for
                // each resource name; a PPV.sig name, which also contains PV.sig, goes to the nested
                // branch.
                if (f.Contains("PN.sig"))
                {
                    pnWeights = ParseWeights(Assembly.GetExecutingAssembly().GetManifestResourceStream(f));
                }
                else if (f.Contains("NP.sig"))
                {

                    npWeights = ParseWeights(Assembly.GetExecutingAssembly().GetManifestResourceStream(f));
                }
                else if (f.Contains("PV.sig") && !f.Contains("PPV.sig"))
                {
                    pvWeights = ParseWeights(Assembly.GetExecutingAssembly().GetManifestResourceStream(f));
                }
                else if (f.Contains("VP.sig"))
                {
                    vpWeights = ParseWeights(Assembly.GetExecutingAssembly().GetManifestResourceStream(f));
                }
                else if (f.Contains("PP.sig") || f.Contains("PPV.sig"))
                {
                    // Get the resource into a stream 
                    Stream data
                        = Assembly.GetExecutingAssembly().GetManifestResourceStream(f);

                    if (data != null)
                    using (StreamReader rd = new StreamReader(data))
                    {
                        // "PPV.sig" does not contain "PP.sig" because V follows the second P, so
                        // this test separates the two nested tables.
                        if (f.Contains("PP.sig"))
                        {
                            // A new dictionary replaces any table from an earlier load.
                            ppWeights = new Dictionary<String, Dictionary<string, double>>();
                        }
                        else
                        {
                            ppvWeights = new Dictionary<String, Dictionary<string, double>>();
                        }
                        string[] text = rd.ReadToEnd().Replace("\r", "").Split('\n');
                        foreach (string line in text)
                        {
                            string[] parts;
                            if (!string.IsNullOrEmpty(line))
                            {
                                parts = line.Trim().Split(' ');
                            }
                            else
                                parts = null;
                            // A line needs at least three fields; field one is ignored and field
                            // two is the outer key.
                            if (parts != null && parts.Length > 2)
                            {
                                string tag = parts[1];
                                Dictionary<string, double> tags = new Dictionary<string, double>();
                                // Fields after the tag are read as name/count pairs; for example,
                                // "x DT NN 5 JJ 2" gives DT → {NN: 5, JJ: 2}, and an odd number of
                                // trailing fields throws an index error.
                                for (int i2 = 2; i2 < parts.Length; i2 += 2)
                                {
                                    tags.Add(parts[i2], int.Parse(parts[i2 + 1]));
                                }
                                if (f.Contains("PP.sig"))
                                {
                                    // A tag that repeats within one resource makes Add throw.
                                    ppWeights.Add(tag, tags);

                                }
                                else
                                {
                                    ppvWeights.Add(tag, tags);
                                }
                            }

                        }

                    }
                }
            }

            // The word list goes through ReadEmbeddedResource and CharClassifier.Normalize before
            // it is split into lines.
            string[] lines = CharClassifier.Normalize(
                            ReadEmbeddedResource(
                                    "T4.NoStats" + ".pos"
                                )
                            ).
                            Split('\n');

            // Entries are trimmed, blank lines are dropped and repeated words collapse into one
            // entry; the set is replaced on every load.
            noStatsWords = new HashSet<string> ( from raw in lines select raw.Trim() into word where word.Length > 0 select word);

            #endregion
        }


    }
      
  }
