using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace MasterConsole
{
    partial class Program
    {
        /// <summary>
        /// The text of each cell in a column that holds a value, top row first. Sheet and column
        /// count from 1: sheet 1 is the workbook's first sheet, column 1 is column A.
        /// </summary>
        public static IEnumerable<string> GetColumnList(int sheet, int column, string filePath)
        {
            using (SpreadsheetDocument spreadSheetDocument = SpreadsheetDocument.Open(filePath, false))
            {
                WorkbookPart workbookPart = spreadSheetDocument.WorkbookPart;
                Sheet sheetEntry = workbookPart.Workbook.Descendants<Sheet>().ElementAt(sheet - 1);
                WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(sheetEntry.Id);

                return worksheetPart.Worksheet.Descendants<Cell>()
                    .Where(c => c.CellValue != null && ColumnNumber(c.CellReference) == column)
                    .Select(c => GetCellText(c, workbookPart.SharedStringTablePart))
                    .ToList();
            }
        }

        /// <summary>
        /// "C12" -&gt; 3.
        /// </summary>
        private static int ColumnNumber(string cellReference)
        {
            int number = 0;

            foreach (char c in cellReference.TakeWhile(char.IsLetter))
                number = number * 26 + (char.ToUpperInvariant(c) - 'A' + 1);

            return number;
        }

        /// <summary>
        /// A cell's text, with a shared string looked up in the table; a cell with no value gives "".
        /// </summary>
        private static string GetCellText(Cell cell, SharedStringTablePart sharedStrings)
        {
            if (cell.CellValue == null)
                return "";

            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                return sharedStrings.SharedStringTable.Elements<SharedStringItem>().ElementAt(int.Parse(cell.CellValue.Text)).InnerText;

            return cell.CellValue.Text;
        }
    }
}
