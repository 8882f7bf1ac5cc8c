/*
 * Reads the sample workbooks through Program's three spreadsheet readers and checks the values
 * each one returns or prints.
 */
using System;
using Xunit;

namespace MasterConsole.Tests
{
    public class SpreadsheetTests : Workspace
    {
        [Fact]
        public void GetColumnList_ReadsTheValuedCellsOfOneColumn()
        {
            Assert.Equal(new[] { "Michael", "James", "Anne", "Louise" }, Program.GetColumnList(1, 7, Gazetteer));
            // Column 2 holds numbers, which come back as the cell's stored text, not as parsed
            // values.
            Assert.Equal(new[] { "120", "95", "80", "60" }, Program.GetColumnList(1, 2, Gazetteer));
            // Sheet 2, column 3 is column C of the workbook's second sheet.
            Assert.Equal(new[] { "Taylor", "Wilson", "Thomson", "Clark", "Robertson" }, Program.GetColumnList(2, 3, Gazetteer));
            // Empty middle-name cells are left out.
            Assert.Equal(new[] { "Anne", "James", "Louise" }, Program.GetColumnList(1, 2, OrgChart));
        }

        [Fact]
        public void ReadExcelFileDOM_PrintsTheTextOfTheFirstSheet()
        {
            // The printed text is checked after the exception, so whatever the method wrote before
            // throwing is still in Output.
            Assert.Throws<InvalidOperationException>(() => Program.ReadExcelFileDOM(OrgChart));

            Assert.StartsWith("John  Smith Mary Anne Jonse ", Output.ToString());
        }

        [Fact]
        public void ReadExcelFileSAX_ReturnsTheLastNames()
        {
            Assert.Equal(new[] { "Smith", "Taylor", "Jones", "Wilson", "Williams", "Thomson", "Brown", "Clark", "Robertson" }, Program.ReadExcelFileSAX(Gazetteer));
        }
    }
}
