namespace posTagger
{
    /// <summary>
    /// What a rule condition compares at its offsets: the tag, the word, or the word's suffix or
    /// prefix.
    /// </summary>
    public enum ConditionType
    {
        Tag,
        Word,
        WordSuffix,
        WordPerfix
    }
}
