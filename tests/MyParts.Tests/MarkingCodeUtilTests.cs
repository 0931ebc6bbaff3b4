/*
 * Runs the marking-code split-and-match helper on fixed delimited lists, checking which entries
 * each search mode keeps and that the last flag returns them all.
 */
using System.Collections.Generic;
using MyParts.MarkingCodeSearch;
using MyParts.WebScraping;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// The marking-code match rules every marking source and the offline cache rely on.
    /// </summary>
    public class MarkingCodeUtilTests
    {
        [Theory]
        [InlineData(SearchMode.EXACT_MATCH, "abc", new[] { "A?C" })]
        [InlineData(SearchMode.EXACT_MATCH, "ab", null)]
        [InlineData(SearchMode.START_WITH, "ab", new[] { "ABX", "A?C" })]
        [InlineData(SearchMode.END_WITH, "yz", new[] { "XYZ" })]
        [InlineData(SearchMode.CONTAIN, "q", new[] { "ABX", "A?C", "XYZ" })]
        public void SplitAndCheckMarkingCodeMatchFollowsSearchMode(SearchMode mode, string search, string[] expected)
        {
            // The padded " A?C " entry still matches "abc", so entries are trimmed, case is
            // ignored and '?' matches any character.
            List<string> result = "ABX; A?C ;XYZ".SplitAndCheckMarkingCodeMatch(search, mode, ';', false);

            // When nothing matches, the result is null, not an empty list, so the "ab" case
            // expects null.
            Assert.Equal(expected, result?.ToArray());
        }

        [Fact]
        public void SplitAndCheckMarkingCodeMatchGetThemAllIgnoresSearch()
        {
            // With the last argument true, every entry comes back although "nothing" matches none.
            var result = MarkingCodeUtil.SplitAndCheckMarkingCodeMatch("ABX|XYZ", "nothing", SearchMode.EXACT_MATCH, '|', true);

            Assert.Equal(new[] { "ABX", "XYZ" }, result);
        }
    }
}
