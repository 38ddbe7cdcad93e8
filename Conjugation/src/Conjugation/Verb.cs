namespace Conjugation
{
    /// <summary>
    /// The verb a conjugated form belongs to, known by its lemma.
    /// </summary>
    public sealed class Verb
    {
        private readonly string lemma;

        public Verb(string lemma)
        {
            this.lemma = lemma;
        }

        public string GetLemma()
        {
            return lemma;
        }
    }
}
