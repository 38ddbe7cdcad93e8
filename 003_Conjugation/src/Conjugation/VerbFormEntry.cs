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
        public PersonType AttachedPronoun { get; set; }
        public string AttachedPronounString { get; set; }

        public TenseFormationType TenseFormation
        {
            get { return Features.TenseMoodAspect; }
        }
        public PersonType Person
        {
            get { return Features.Person; }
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
