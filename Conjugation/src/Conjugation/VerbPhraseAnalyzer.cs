/*
 * Scans a parsed sentence from its last token to its first, recording each non-xcomp VERB token as
 * a VerbInfo and linking it to any dobj or xcomp token whose head matches that verb's
 * LightVerbIndex. Because the scan runs backwards, a dependent can only attach to verbs at higher
 * indices, which were already collected.
 */
using System.Collections.Generic;

namespace Conjugation
{
    public sealed class VerbPhraseAnalyzer
    {
        private List<WordAnalysis> _SentenceTokens;
        public List<WordAnalysis> SentenceTokens
        {
            get { return _SentenceTokens; }
            set { _SentenceTokens = value; }
        }
        private List<VerbInfo> _VerbsInSentence;
        public List<VerbInfo> VerbsInSentence
        {
            get { return _VerbsInSentence; }
            set { _VerbsInSentence = value; }
        }

        /// <summary>
        /// All analysis happens here. If several dependents match one verb, the last one visited
        /// (the lowest index) overwrites the others.
        /// </summary>
        public VerbPhraseAnalyzer(List<WordAnalysis> sentenceTokens)
        {
            SentenceTokens = sentenceTokens;
            VerbsInSentence = new List<VerbInfo>();
            for (int iSentenceTokenCounter = sentenceTokens.Count - 1; iSentenceTokenCounter >= 0; iSentenceTokenCounter -= 1)
            {
                if (sentenceTokens[iSentenceTokenCounter].CPOSTag == "VERB")
                {
                    // An xcomp verb gets no entry of its own; the xcomp branch below records it as
                    // another verb's non-verbal element instead.
                    if (sentenceTokens[iSentenceTokenCounter].DependencyRelation != "xcomp")
                    {
                        VerbInfo vCurrentVerb = new VerbInfo(iSentenceTokenCounter);
                        VerbsInSentence.Add(vCurrentVerb);

                    }
                }
                if (sentenceTokens[iSentenceTokenCounter].DependencyRelation == "dobj")
                {
                    foreach (VerbInfo vVerbInstance in VerbsInSentence)
                    {
                        if (vVerbInstance.LightVerbIndex ==
                            sentenceTokens[iSentenceTokenCounter].HeadNumber)
                        {
                            vVerbInstance.NonVerbalElementIndex = iSentenceTokenCounter;
                            // Takes the token two places before the object; an object at index 1
                            // gives -1.
                            vVerbInstance.VerbalPrepositionIndex = iSentenceTokenCounter - 2;
                        }
                    }

                }
                else if (sentenceTokens[iSentenceTokenCounter].DependencyRelation == "xcomp")
                {
                    foreach (VerbInfo vVerbInstance in VerbsInSentence)
                    {
                        if (vVerbInstance.LightVerbIndex ==
                            sentenceTokens[iSentenceTokenCounter].HeadNumber)
                        {
                            vVerbInstance.NonVerbalElementIndex = iSentenceTokenCounter;
                        }
                    }

                }

            }
        }
    }

}
