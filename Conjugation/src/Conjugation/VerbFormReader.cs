using System.Collections.Generic;
using System.IO;

namespace Conjugation
{
    /// <summary>
    /// Holds the conjugation data shared by every VerbFormBuilder. A data line is tab separated:
    /// written form, lemma, then the number, person and tense labels that VerbForm's string
    /// constructor reads, e.g. "Singular", "3s", "Indicative Present". Each Load replaces the data.
    /// </summary>
    public static class VerbFormReader
    {
        private static Dictionary<string, VerbFormEntry> entries = new Dictionary<string, VerbFormEntry>();

        public static void Load(string path)
        {
            Load(File.ReadAllLines(path));
        }

        /// <summary>
        /// Reads the stream to its end and leaves it open.
        /// </summary>
        public static void Load(Stream stream)
        {
            var lines = new List<string>();
            var reader = new StreamReader(stream);
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                lines.Add(line);
            }
            Load(lines);
        }

        /// <summary>
        /// Lines with fewer than five fields are skipped; a form listed twice keeps its last line.
        /// </summary>
        public static void Load(IEnumerable<string> lines)
        {
            var loaded = new Dictionary<string, VerbFormEntry>();
            foreach (string line in lines)
            {
                string[] fields = line.Split('\t');
                if (fields.Length < 5)
                {
                    continue;
                }
                var features = new VerbForm(fields[2], fields[3], fields[4], default(VerbInflector.TensePositivity), default(VerbVoice));
                loaded[fields[0]] = new VerbFormEntry(new Verb(fields[1]), features);
            }
            entries = loaded;
        }

        /// <summary>
        /// Maps the index of each word that is a known verb form to the word and its entry.
        /// </summary>
        public static Dictionary<int, KeyValuePair<string, VerbFormEntry>> FindVerbEntries(string[] words)
        {
            var found = new Dictionary<int, KeyValuePair<string, VerbFormEntry>>();
            for (int i = 0; i < words.Length; i++)
            {
                VerbFormEntry entry;
                if (words[i] != null && entries.TryGetValue(words[i], out entry))
                {
                    found.Add(i, new KeyValuePair<string, VerbFormEntry>(words[i], entry));
                }
            }
            return found;
        }

        /// <summary>
        /// Gives each token its index, its text, a head index and its value: the entry of a known
        /// verb form, or an empty tag. No dependencies are parsed, so every head is -1.
        /// </summary>
        public static List<KeyValuePair<int, KeyValuePair<string, KeyValuePair<int, object>>>> AnalyzeTokens(string[] tokens)
        {
            var analyzed = new List<KeyValuePair<int, KeyValuePair<string, KeyValuePair<int, object>>>>();
            for (int i = 0; i < tokens.Length; i++)
            {
                VerbFormEntry entry;
                object value = entries.TryGetValue(tokens[i], out entry) ? (object)entry : string.Empty;
                analyzed.Add(new KeyValuePair<int, KeyValuePair<string, KeyValuePair<int, object>>>(i,
                    new KeyValuePair<string, KeyValuePair<int, object>>(tokens[i], new KeyValuePair<int, object>(-1, value))));
            }
            return analyzed;
        }
    }
}
