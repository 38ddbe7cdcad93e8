namespace Conjugation
{
    /// <summary>
    /// ssNone comes first, so a default-initialised value reads as ssNone rather than Singular.
    /// </summary>
    public enum GrammaticalNumber
    {
        ssNone,
        Singular,
        Plural
    }
}
