/*
 * Categories a checked string can be assigned; Empty is the zero value.
 */
namespace MasterConsole.Code
{
    public enum Classification
    {
        Empty,
        FirstName,
        MiddleName,
        LastName,
        Name,
        PositionTitle
    }
}
