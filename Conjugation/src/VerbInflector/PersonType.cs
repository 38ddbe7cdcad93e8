namespace VerbInflector
{
    /// <summary>
    /// Person and number of a verb form or an attached pronoun; ssNone (0) when there is none.
    /// Third is the person the phrase parser gives a rewritten contraction.
    /// </summary>
    public enum PersonType
    {
        ssNone,
        FirstPersonSingular,
        SecondPersonSingular,
        ThirdPersonSingular,
        FirstPersonPlural,
        SecondPersonPlural,
        ThirdPersonPlural,
        Third
    }
}
