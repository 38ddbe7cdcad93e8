namespace VerbInflector
{
    /// <summary>
    /// Tense, mood and aspect of a verb form. ssNone (0) marks a word that is not a verb. The
    /// Indicative and Conditional members are the tenses of a conjugation line; Simple, Present,
    /// Perfect and PerfectInfinitive are the forms the phrase parser rewrites merged verbs to.
    /// </summary>
    public enum TenseFormationType
    {
        ssNone,
        IndicativePresent,
        IndicativeImperfect,
        IndicativePreterite,
        IndicativeDirectFuture,
        IndicativeIndirectFuture,
        IndicativePastFuture,
        IndicativeDistantPast,
        IndicativePerfect,
        IndicativePluperfect,
        IndicativePastPerfect,
        IndicativePreteritePerfect,
        IndicativeFuturePerfect,
        IndicativePastFuturePerfect,
        ConditionalPresent,
        ConditionalPerfect,
        Simple,
        Present,
        Perfect,
        PerfectInfinitive
    }
}
