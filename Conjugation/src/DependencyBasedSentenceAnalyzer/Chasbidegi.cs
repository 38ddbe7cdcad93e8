/*
 * Flag values combine bitwise, so NEXT | PREV gives 3; TANHA means neither is set.
 */
using System;

namespace DependencyBasedSentenceAnalyzer
{
    /// <summary>
    /// چسبیدگی
    /// </summary>
    [Flags]
    public enum Chasbidegi
    {
        TANHA = 0,
        NEXT = 1,
        PREV = 2
    }
}
