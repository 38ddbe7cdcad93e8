namespace Lemmatizer
{
    /// <summary>
    /// Which lemmas TextResources.JoinTokens writes for a word: None lists all of them, NoLemma
    /// keeps the surface word, FirstLemma and LastLemma pick one. The program's ProcessingMode
    /// shares these numeric values.
    /// </summary>
    public enum LevelOfLemmatizer
    {
        None,
        NoLemma,
        FirstLemma,
        LastLemma
    }
}
