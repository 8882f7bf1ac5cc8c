/*
 * Checks Program's named-entity steps: the workbook run by the classification it writes for each
 * entry and the tags it prints, the tagging of a single text, and the splitting of a run-together
 * name at its capitals.
 */
using System.IO;
using Xunit;

namespace MasterConsole.Tests
{
    public class NerTests : Workspace
    {
        [Fact]
        public void NERTest_ClassifiesEveryOrgChartEntry()
        {
            Program.NERTest();

            string[] rows = File.ReadAllLines(@"c:\NERtest4.csv");
            Assert.Equal("OriginalString;Classification", rows[0]);
            // The header plus 26 classified entries.
            Assert.Equal(27, rows.Length);
            Assert.Contains("John;Name", rows);
            Assert.Contains("Drilling Engineer;PositionTitle", rows);
            // Only the SplitOnCase pass gives the tagger two words.
            Assert.Contains("MaryJones;Name", rows);
            // Tagged LOCATION alone, which counts for neither side.
            Assert.Contains("Aberdeen;Empty", rows);
            Assert.Contains("MaryJones/O", Output.ToString());
        }

        [Fact]
        public void NERTest_Text_PrintsEachWordWithItsTag()
        {
            Program.NERTest("Drilling Engineer (John Smith)");

            // Neither bracket of the input appears in the expected tagged line, and only the two
            // name words carry PERSON.
            Assert.StartsWith("Drilling/O Engineer/O John/PERSON Smith/PERSON\n", Output.ToString());
        }

        [Fact]
        public void SplitOnCase_SplitsBeforeEachCapital()
        {
            Assert.Equal("John Smith", Program.SplitOnCase("JohnSmith"));
        }
    }
}
