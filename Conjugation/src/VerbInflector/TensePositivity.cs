namespace VerbInflector
{
    /// <summary>
    /// Whether a verb form is positive or negated. The builder only compares its numeric value.
    /// </summary>
    public enum TensePositivity
    {
    }
}
