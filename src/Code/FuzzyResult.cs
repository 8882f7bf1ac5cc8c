namespace MasterConsole.Code
{
    /// <summary>
    /// The best gazetteer match of one entry and its score; a null classification gives Empty.
    /// </summary>
    public class FuzzyResult
    {
        public string OriginalString { get; set; }
        public string BestMatch { get; set; }
        public Classification Classification { get; set; }
        public double Value { get; set; }

        public FuzzyResult(string originalString, string bestMatch, Classification? classification, double value)
        {
            OriginalString = originalString;
            BestMatch = bestMatch;
            Classification = classification ?? Classification.Empty;
            Value = value;
        }
    }
}
