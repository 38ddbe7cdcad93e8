namespace Hyphenation
{
    /// <summary>
    /// Holds the lines of an optional extra data resource.
    /// </summary>
    internal sealed class LineReader
    {
        private readonly string[] lines;

        public LineReader(string[] lines)
        {
            this.lines = lines;
        }
    }
}
