namespace Conjugation
{
    /// <summary>
    /// A verbal particle token, which takes person and number from its head verb.
    /// </summary>
    public sealed class ParticleForm
    {
        public ParticleForm(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
