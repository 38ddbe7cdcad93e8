namespace App.Segmentation
{
    /// <summary>
    /// The pass WordSegmenter.Segment runs: the sequence tagger (Plain), the lookup rules with the
    /// rule pass (Suffixed), the sequence tagger with the rule pass (Prefixed), or the lookup
    /// rules alone (Annotated).
    /// </summary>
    public enum SegmentationMode
    {
        Plain,
        Suffixed,
        Prefixed,
        Annotated
    }
}
