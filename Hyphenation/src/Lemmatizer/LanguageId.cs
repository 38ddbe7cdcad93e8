namespace Lemmatizer
{
    /// <summary>
    /// How thoroughly the program lemmatizes: Simple skips the verb-phrase parser, the others use
    /// it.
    /// </summary>
    public enum LanguageId
    {
        Simple,
        Complex,
        Best,
        Parallel
    }
}
