namespace Conjugation
{
    /// <summary>
    /// A verb of a sentence by token index, with the index of its non-verbal element and of the
    /// preposition before it; -1 until a dependent is linked.
    /// </summary>
    public sealed class VerbInfo
    {
        public VerbInfo(int lightVerbIndex)
        {
            LightVerbIndex = lightVerbIndex;
            NonVerbalElementIndex = -1;
            VerbalPrepositionIndex = -1;
        }

        public int LightVerbIndex { get; private set; }
        public int NonVerbalElementIndex { get; set; }
        public int VerbalPrepositionIndex { get; set; }
    }
}
