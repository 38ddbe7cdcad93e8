using DependencyBasedSentenceAnalyzer;

namespace Conjugation
{
    /// <summary>
    /// One token of a dependency-parsed sentence: its form, lemma, part-of-speech tags, head and
    /// relation, and the verb features and conjugation entry found for it.
    /// </summary>
    public sealed class WordAnalysis
    {
        public WordAnalysis(int position, string wordForm, string lemma, string cpos, string fpos, int head,
                            string relation, int tokenCount, VerbForm features, Chasbidegi chasbidegi, VerbFormEntry verbInfo)
        {
            Position = position;
            WordForm = wordForm;
            Lemma = lemma;
            CPOSTag = cpos;
            FPOSTag = fpos;
            HeadNumber = head;
            DependencyRelation = relation;
            TokenCount = tokenCount;
            MorphoSyntacticFeats = features;
            ChasbidegiType = chasbidegi;
            VerbInfo = verbInfo;
        }

        public int Position { get; private set; }
        public string WordForm { get; private set; }
        public string Lemma { get; private set; }
        public string CPOSTag { get; private set; }
        public string FPOSTag { get; private set; }
        public int HeadNumber { get; private set; }
        public string DependencyRelation { get; private set; }
        public int TokenCount { get; private set; }
        public VerbForm MorphoSyntacticFeats { get; private set; }
        public Chasbidegi ChasbidegiType { get; private set; }
        public VerbFormEntry VerbInfo { get; private set; }

        public bool IsVerb()
        {
            return CPOSTag == "VERB";
        }

        /// <summary>
        /// The word form split into its prefix, stem and affix parts.
        /// </summary>
        public string GetSyllables()
        {
            return VerbFormBuilder.FormatWordForm(this, false);
        }
    }
}
