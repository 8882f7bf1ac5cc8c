/*
 * Checks Program's matching methods against three small gazetteer lists. The workbook run is
 * checked by the semicolon-separated rows it writes and by its console output. FuzzyMatch,
 * FuzzyMatchTesting and CustomLevenshteinDistanceTest are checked by the match, score, distance
 * and classification each returns per entry. The FuzzyMatch and FuzzyMatchTesting tests set
 * Program's stopwatch to a new Stopwatch before the call.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using MasterConsole.Code;
using Xunit;

namespace MasterConsole.Tests
{
    public class MatchingTests : Workspace
    {
        /// <summary>
        /// Two entries per list, so each expected match below has only one rival in its list.
        /// </summary>
        private static readonly GazetteerList Titles = new GazetteerList(Classification.PositionTitle, new[] { "Drilling Engineer", "Geologist" });
        private static readonly GazetteerList FirstNames = new GazetteerList(Classification.FirstName, new[] { "John", "Mary" });
        private static readonly GazetteerList LastNames = new GazetteerList(Classification.LastName, new[] { "Smith", "Jones" });

        [Fact]
        public void HammingDistanceTest_WritesBestMatchOfEveryEntry()
        {
            Program.HammingDistanceTest();

            string[] rows = File.ReadAllLines(@"c:\test5.csv");
            Assert.Equal("OriginalString;LevenshteinDistanceBestMatch;Classification;Value", rows[0]);
            // The header plus 26 result rows.
            Assert.Equal(27, rows.Length);
            // 0.775 is the average of 0.75 for Jon against John and 0.8 for Smyth against Smith,
            // the same part scores the FuzzyMatch test below spells out.
            Assert.Contains("Jon Smyth;John Smith;Name;0.775", rows);
            // 0.9444444444444444 is 17/18; Operations Manager has 18 characters, and Manger is one
            // letter short of it.
            Assert.Contains("Operations Manger;Operations Manager;PositionTitle;0.9444444444444444", rows);
            Assert.Contains("Total time used:", Output.ToString());
        }

        [Fact]
        public void FuzzyMatch_ScoresNamesPartByPartAndTitlesWhole()
        {
            Program.LevenshteinWatch = new Stopwatch();

            // The spaces around the first entry are gone from its OriginalString, as the next
            // assertion expects.
            var results = Program.FuzzyMatch(new[] { " Jon Smyth ", "Geologst" }, Titles, FirstNames, LastNames);

            Assert.Equal(new[] { "Jon Smyth", "Geologst" }, results.Select(r => r.OriginalString));
            Assert.Equal("John Smith", results[0].BestMatch);
            Assert.Equal(Classification.Name, results[0].Classification);
            Assert.Equal((0.75 + 0.8) / 2, results[0].Value, 10);
            Assert.Equal("Geologist", results[1].BestMatch);
            Assert.Equal(Classification.PositionTitle, results[1].Classification);
        }

        [Fact]
        public void FuzzyMatch_MatchesMiddleNamesAgainstLastNames()
        {
            Program.LevenshteinWatch = new Stopwatch();

            // Jonse sits between the first and last name, so it comes back as Jones only if it is
            // matched against the last-name list.
            var result = Program.FuzzyMatch(new[] { "Mary Jonse Smyth" }, Titles, FirstNames, LastNames).Single();

            Assert.Equal("Mary Jones Smith", result.BestMatch);
        }

        [Fact]
        public void FuzzyMatch_StopsAtAnExactMatch()
        {
            Program.LevenshteinWatch = new Stopwatch();

            var result = Program.FuzzyMatch(new[] { "John Smith" }, Titles, FirstNames, LastNames).Single();

            // A score of 1 with no Levenshtein progress line printed shows that the search ended
            // at the exact match.
            Assert.Equal(1, result.Value);
            Assert.DoesNotContain("Running Levenshtein Distance", Output.ToString());
        }

        [Fact]
        public void FuzzyMatchTesting_GivesOneNearestMatchPerEntry()
        {
            Program.HammingWatch = new Stopwatch();

            var results = Program.FuzzyMatchTesting(new[] { "Smyth", "Geologst" }, Titles, FirstNames, LastNames);

            Assert.Equal(new[] { "Smith", "Geologist" }, results.Select(r => r.HammingDistanceBestMatch));
        }

        [Fact]
        public void CustomLevenshteinDistanceTest_CorrectsEntriesOneEditAway()
        {
            // The lists go in as titles, last names, first names, unlike FuzzyMatch's titles,
            // first names, last names.
            var results = new Program().CustomLevenshteinDistanceTest(new[] { "Geologist", "Jon Smyth", "Mery", "John Smyth" }, Titles.List, LastNames.List, FirstNames.List);

            // An exact first name keeps the last-name correction made before it.
            Assert.Equal(new[] { "Geologist", "Jon Smith", "Mary", "John Smith" }, results.Select(r => r.BestMatch));
            Assert.Equal(new[] { 0, 1, 1, 0 }, results.Select(r => r.LevenshteinDistance));
            Assert.Equal(new[] { Classification.PositionTitle, Classification.Name, Classification.Name, Classification.Name }, results.Select(r => r.Classification));
        }

        [Fact]
        public void NormalizedHammingDistance_IsOneLessDistanceOverLongerLength()
        {
            // Two differing positions over 8 characters: 1 - 2/8 = 0.75.
            Assert.Equal(0.75, Program.NormalizedHammingDistance("abcdefgh", "abcdefxy"));
            // Here the two extra letters of the longer string are the two differences, again 1 -
            // 2/8.
            Assert.Equal(0.75, Program.NormalizedHammingDistance("abcdef", "abcdefgh"));
        }
    }
}
