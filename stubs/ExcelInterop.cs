// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), which NuGet does not
// serve here and which needs Excel itself. Program.cs only names the namespace in an alias, so
// the namespace is declared empty.
namespace Microsoft.Office.Interop.Excel
{
}
