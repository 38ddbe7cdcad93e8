using VerbInflector;

namespace Conjugation
{
    /// <summary>
    /// One line of the conjugation data: a written verb form, its verb and its features.
    /// </summary>
    public sealed class VerbFormEntry
    {
        public VerbFormEntry(Verb verb, VerbForm features)
        {
            Verb = verb;
            Features = features;
        }

        public Verb Verb { get; private set; }
        public VerbForm Features { get; private set; }
        public PersonType AttachedPronoun { get; private set; }
        public string AttachedPronounString { get; private set; }
        /// <summary>
        /// PhraseParser sets this to the prepc word or the joined time phrase merged into this
        /// verb. A later merge overwrites an earlier one.
        /// </summary>
        public string preposition;

        /// <summary>
        /// TenseRule and Person write through to Features. PhraseParser rewrites a copy built from
        /// Features.Clone() when it must not alter the looked-up entry.
        /// </summary>
        public TenseFormationType TenseRule
        {
            get { return Features.TenseMoodAspect; }
            set { Features.TenseMoodAspect = value; }
        }
        public PersonType Person
        {
            get { return Features.Person; }
            set { Features.Person = value; }
        }
        public TensePositivity Positivity
        {
            get { return Features.Positivity; }
        }
        public VerbVoice Voice
        {
            get { return Features.Voice; }
        }
    }
}
