namespace Conjugation
{
    /// <summary>
    /// Active or passive voice of a verb form. The builder only compares its numeric value.
    /// </summary>
    public enum VerbVoice
    {
    }
}
