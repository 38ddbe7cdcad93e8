using System.Collections.Generic;

namespace Conjugation
{
    /// <summary>
    /// The analyses of one sentence's tokens, in position order.
    /// </summary>
    public sealed class VerbFormCollection : List<WordAnalysis>
    {
        public VerbFormCollection(List<WordAnalysis> analyses) : base(analyses)
        {
        }
    }
}
