using System.Collections.Generic;

namespace MasterConsole.Code
{
    /// <summary>
    /// A list of known words of one classification, e.g. first names or position titles.
    /// </summary>
    public class GazetteerList
    {
        public Classification Classification { get; set; }
        public IEnumerable<string> List { get; set; }

        public GazetteerList(Classification classification, IEnumerable<string> list)
        {
            Classification = classification;
            List = list;
        }
    }
}
