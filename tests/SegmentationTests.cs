/*
 * Tests ReplacementRule, which retags a word from one tag to another when its conditions hold at
 * given offsets from that word. Tagged builds a word/tag list from alternating arguments, and Rule
 * builds an NN→VB rule with a single condition, so each test changes only the sentence and that
 * condition. The tests cover matching by tag, word, suffix and prefix, offsets beyond the
 * sentence, parsing and XML output, and the two change counts.
 */
using System.Collections.Generic;
using System.Linq;
using App.Segmentation;
using posTagger;
using Xunit;

namespace Tests
{
    public class ReplacementRuleTests
    {
        static List<KeyValuePair<string, string>> Tagged(params string[] wordTagPairs)
        {
            var words = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < wordTagPairs.Length; i += 2)
            {
                // Arguments alternate word then tag, so they must come in pairs.
                words.Add(new KeyValuePair<string, string>(wordTagPairs[i], wordTagPairs[i + 1]));
            }
            return words;
        }

        static ReplacementRule Rule(ConditionType type, string value, params int[] offsets)
        {
            var rule = new ReplacementRule("NN", "VB");
            rule.AddCondition(offsets.ToList(), type, value);
            return rule;
        }

        static string[] Tags(List<KeyValuePair<string, string>> words)
        {
            return words.Select(w => w.Value).ToArray();
        }

        [Theory]
        [InlineData(ConditionType.Tag, "TO", -1, "VB")]
        [InlineData(ConditionType.Word, "the", 1, "VB")]
        [InlineData(ConditionType.WordSuffix, "ly", 2, "VB")]
        [InlineData(ConditionType.WordSuffix, "the", 1, "NN")]
        [InlineData(ConditionType.WordPerfix, "th", 1, "VB")]
        [InlineData(ConditionType.WordPerfix, "the", 1, "NN")]
        [InlineData(ConditionType.Tag, "DT", -1, "NN")]
        public void ConditionRetagsOnlyWhenItMatches(ConditionType type, string value, int offset, string expected)
        {
            var words = Tagged("to", "TO", "run", "NN", "the", "DT");
            // Only run is NN, so only position 1 can change. For example, suffix ly at +2 reaches
            // lovely, while a suffix or prefix equal to the whole word (the, at +1) does not
            // match.
            words.Add(new KeyValuePair<string, string>("lovely", "JJ"));

            var result = ReplacementRule.ApplyRules(words, Rule(type, value, offset));

            Assert.Equal(new[] { "TO", expected, "DT", "JJ" }, Tags(result));
            // ApplyRules returns a new list and leaves the input tags untouched.
            Assert.Equal("NN", words[1].Value);
        }

        [Fact]
        public void OffsetsOutsideTheSentenceAreIgnored()
        {
            var words = Tagged("run", "NN", "fast", "RB");

            // For run at 0, offsets -1 and 5 fall outside the two words and are skipped. Only +1
            // reaches fast, tagged RB, so run becomes VB; without that offset nothing changes.
            var result = ReplacementRule.ApplyRules(words, Rule(ConditionType.Tag, "RB", -1, 5, 1));

            Assert.Equal(new[] { "VB", "RB" }, Tags(result));
            Assert.Equal(new[] { "NN", "RB" }, Tags(ReplacementRule.ApplyRules(words, Rule(ConditionType.Tag, "RB", -1, 5))));
        }

        [Fact]
        public void ConditionsReadTheOriginalTags()
        {
            var words = Tagged("run", "NN", "walk", "NN", "fast", "RB");

            var result = ReplacementRule.ApplyRules(words, Rule(ConditionType.Tag, "VB", 1));

            Assert.Equal(new[] { "NN", "NN", "RB" }, Tags(result));
            // A rule with no conditions retags nothing.
            Assert.Equal(new[] { "NN", "NN", "RB" }, Tags(ReplacementRule.ApplyRules(words, new ReplacementRule("NN", "VB"))));
        }

        [Fact]
        public void ParsedConditionRetagsAndWritesWellFormedMarkup()
        {
            var rule = ReplacementRule.ParseRule("(NN → VB (tag TO -1 2)) $");

            var condition = Assert.Single(rule.RuleConditions);
            Assert.Equal(ConditionType.Tag, condition.Type);
            Assert.Equal("TO", condition.Value);
            Assert.Equal(new[] { -1, 2 }, condition.Position);

            var markup = System.Xml.Linq.XElement.Parse(condition.ToString());
            Assert.Equal("tag", markup.Element("type").Value);
            Assert.Equal("TO", markup.Element("value").Value);
            // Several offsets are joined with ';' in the position element.
            Assert.Equal("-1;2", markup.Element("position").Value);
        }

        [Fact]
        public void CountedCountsEveryDisagreementButCountChangesOnlyOldFormWords()
        {
            var reference = Tagged("to", "TO", "run", "NN", "fast", "RB");
            var current = Tagged("to", "IN", "run", "VB", "fast", "RB");
            var rule = Rule(ConditionType.Tag, "TO", -1);

            int counted;
            var result = ReplacementRule.ApplyRulesCounted(current, reference, rule, out counted);

            // The result follows the reference tags: its TO at 0 turns run into VB. counted is the
            // number of positions where the result differs from current, here only position 0 (IN
            // against TO).
            Assert.Equal(new[] { "TO", "VB", "RB" }, Tags(result));
            Assert.Equal(1, counted);
            Assert.Equal(0, ReplacementRule.CountChanges(current, reference, rule));

            current = Tagged("to", "IN", "run", "NN", "fast", "RB");
            ReplacementRule.ApplyRulesCounted(current, reference, rule, out counted);
            Assert.Equal(2, counted);
            // Now current keeps NN at 1 and IN at 0, so counted is 2. CountChanges counts only the
            // word whose current tag is the rule's from-tag NN, giving 1.
            Assert.Equal(1, ReplacementRule.CountChanges(current, reference, rule));
        }
    }
}
