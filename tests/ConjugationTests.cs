using System.Collections.Generic;
using System.Linq;
using Conjugation;
using DependencyBasedSentenceAnalyzer;
using VerbInflector;
using Xunit;

namespace Tests
{
    public class VerbFormTests
    {
        [Fact]
        public void LabelsGiveFeaturesAndTag()
        {
            // Labels must match exactly; here they give Plural, FirstPersonPlural and
            // IndicativePerfect, and the tag is tense code then person.
            var form = new VerbForm("Plural", "1p", "Indicative Perfect", default(TensePositivity), default(VerbVoice));

            Assert.Equal(GrammaticalNumber.Plural, form.Number);
            Assert.Equal(PersonType.FirstPersonPlural, form.Person);
            Assert.Equal(TenseFormationType.IndicativePerfect, form.TenseMoodAspect);
            // The tag keeps a trailing space after the person, so comparisons on ToString must
            // include it.
            Assert.Equal("PerIn 1p ", form.ToString());
        }

        [Fact]
        public void UnknownLabelsGiveNoneAndAnEmptyTag()
        {
            // Matching is case-sensitive: the lower-case tense label gives ssNone, like the
            // unknown number and person.
            var form = new VerbForm("Dual", "4s", "indicative perfect", default(TensePositivity), default(VerbVoice));

            Assert.Equal(GrammaticalNumber.ssNone, form.Number);
            Assert.Equal(PersonType.ssNone, form.Person);
            Assert.Equal(TenseFormationType.ssNone, form.TenseMoodAspect);
            // With these unknown labels the tag is empty, without the trailing space seen above.
            Assert.Equal("", form.ToString());
        }

        [Fact]
        public void CloneIsIndependent()
        {
            var form = new VerbForm("Singular", "3s", "Indicative Remote past", default(TensePositivity), default(VerbVoice));
            var copy = form.Clone();
            // Setting Person on the clone must leave the original's tag unchanged.
            copy.Person = PersonType.SecondPersonSingular;

            Assert.Equal("RemPastIn 3s ", form.ToString());
            Assert.Equal("RemPastIn 2s ", copy.ToString());
        }
    }

    public class VerbPhraseAnalyzerTests
    {
        static WordAnalysis Token(int position, string form, string cpos, int head, string relation)
        {
            // Lemma repeats the form and both part-of-speech fields take cpos, so only position,
            // head and relation vary per token.
            return new WordAnalysis(position, form, form, cpos, cpos, head, relation, 1,
                new VerbForm("", "", "", default(TensePositivity), default(VerbVoice)), Chasbidegi.TANHA, null);
        }

        [Fact]
        public void LinksObjectAndPrepositionToTheirVerb()
        {
            // "man be u komak kardam": komak (3) is the object of kardam (4), be (1) its preposition.
            var sentence = new List<WordAnalysis>
            {
                Token(0, "man", "PRON", 4, "nsubj"),
                Token(1, "be", "ADP", 3, "prep"),
                Token(2, "u", "PRON", 1, "pobj"),
                Token(3, "komak", "NOUN", 4, "dobj"),
                Token(4, "kardam", "VERB", -1, "root"),
            };

            // Only the root verb kardam (4) is listed; its dobj komak (3) is the non-verbal
            // element and be (1), attached to komak, the preposition.
            var verb = Assert.Single(new VerbPhraseAnalyzer(sentence).VerbsInSentence);
            Assert.Equal(4, verb.LightVerbIndex);
            Assert.Equal(3, verb.NonVerbalElementIndex);
            Assert.Equal(1, verb.VerbalPrepositionIndex);
        }

        [Fact]
        public void XcompVerbIsTheNonVerbalElementOfItsHead()
        {
            var sentence = new List<WordAnalysis>
            {
                Token(0, "raftan", "VERB", 1, "xcomp"),
                Token(1, "xastam", "VERB", -1, "root"),
                Token(2, "goftam", "VERB", -1, "root"),
            };

            var verbs = new VerbPhraseAnalyzer(sentence).VerbsInSentence;
            // The xcomp verb raftan is not listed on its own; the two roots come out last position
            // first, goftam (2) then xastam (1).
            Assert.Equal(new[] { 2, 1 }, verbs.Select(v => v.LightVerbIndex));
            Assert.Equal(0, verbs[1].NonVerbalElementIndex);
            Assert.Equal(-1, verbs[1].VerbalPrepositionIndex);
            // -1 marks a verb with no non-verbal element.
            Assert.Equal(-1, verbs[0].NonVerbalElementIndex);
        }

        [Fact]
        public void ObjectAtTheStartIsLinkedAndOneAfterItsVerbIsNot()
        {
            var sentence = new List<WordAnalysis>
            {
                Token(0, "ketab", "NOUN", 2, "dobj"),
                Token(1, "goft", "VERB", -1, "root"),
                Token(2, "xand", "VERB", -1, "root"),
                Token(3, "an", "NOUN", 1, "dobj"),
            };

            var verbs = new VerbPhraseAnalyzer(sentence).VerbsInSentence;
            Assert.Equal(0, verbs[0].NonVerbalElementIndex);
            // With a dobj element and no preposition this index is -2, while the xcomp case above
            // gives -1.
            Assert.Equal(-2, verbs[0].VerbalPrepositionIndex);
            // an (3) comes after its head goft (1), so goft gets no non-verbal element.
            Assert.Equal(-1, verbs[1].NonVerbalElementIndex);
        }
    }
}
