namespace Hyphenation
{
    /// <summary>
    /// How WordFormResolver finds a word's lemmas: Standard generates candidates from affixes,
    /// Lemmas takes the ones the word lists give.
    /// </summary>
    public enum ParseMode
    {
        Standard,
        Lemmas
    }
}
