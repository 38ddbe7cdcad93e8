namespace Hyphenation
{
    /// <summary>
    /// Order of WordTokenizer.CountFrequencies' result by count.
    /// </summary>
    public enum SortOrder
    {
        None,
        Ascending,
        Descending
    }
}
