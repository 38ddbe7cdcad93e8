namespace Hyphenation
{
    /// <summary>
    /// A rule step of NameNormalizer: rewrites a word and tells whether it resolved.
    /// </summary>
    internal delegate string RuleTransform(string word, out bool found);
}
