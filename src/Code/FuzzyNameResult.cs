using System.Collections.Generic;
using System.Linq;

namespace MasterConsole.Code
{
    /// <summary>
    /// The matches of the parts of a multi-word name: first name, middle names in order, last
    /// name.
    /// </summary>
    public class FuzzyNameResult
    {
        public FuzzyResult FirstName { get; set; }
        public List<FuzzyResult> MiddleNames { get; set; }
        public FuzzyResult LastName { get; set; }

        public FuzzyNameResult()
        {
            MiddleNames = new List<FuzzyResult>();
        }

        private IEnumerable<FuzzyResult> Parts
        {
            get { return new[] { FirstName }.Concat(MiddleNames).Concat(new[] { LastName }); }
        }

        public string GetBestNameMatch
        {
            get { return string.Join(" ", Parts.Select(p => p.BestMatch)); }
        }

        public double GetAverageValue
        {
            get { return Parts.Average(p => p.Value); }
        }
    }
}
