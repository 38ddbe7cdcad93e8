/*
 * Checks that TextResources.AttachEdgeSeparators wraps the target in the source word's leading and
 * trailing separator characters, ignores inner ones, and leaves edgeless words unchanged.
 */
using Hyphenation;
using Xunit;

namespace Tests
{
    public class TextResourcesTests
    {
        [Fact]
        public void EdgeSeparatorsOfTheSourceGoAroundTheTarget()
        {
            Assert.Equal("'\u200Clemma\u200F", TextResources.AttachEdgeSeparators("'\u200Cword\u200F", "lemma"));
            Assert.Equal("lemma\u200E", TextResources.AttachEdgeSeparators("wo'rd\u200E", "lemma"));
            Assert.Equal("lemma", TextResources.AttachEdgeSeparators("word", "lemma"));
        }
    }
}
