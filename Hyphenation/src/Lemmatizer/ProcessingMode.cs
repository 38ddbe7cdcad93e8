namespace Lemmatizer
{
    /// <summary>
    /// The unit the program lemmatizes by. Each unit has the numeric value of the
    /// LevelOfLemmatizer it is handed on as, so a cast from one to the other keeps the pairing.
    /// </summary>
    public enum ProcessingMode
    {
        None = LevelOfLemmatizer.None,
        Sentence = LevelOfLemmatizer.NoLemma,
        Word = LevelOfLemmatizer.FirstLemma,
        Character = LevelOfLemmatizer.LastLemma
    }
}
