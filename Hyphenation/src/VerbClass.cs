namespace Hyphenation
{
    /// <summary>
    /// The verb forms a tense can follow; see PhraseParser.IsTenseCompatible.
    /// </summary>
    public enum VerbClass
    {
        COMPLETIVE,
        PARTICIPIAL,
        INFINITIVAL,
        GERUNDIAL
    }
}
