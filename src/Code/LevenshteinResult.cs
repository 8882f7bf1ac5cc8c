namespace MasterConsole.Code
{
    /// <summary>
    /// The closest gazetteer match of one entry and its edit distance; a null classification gives
    /// Empty.
    /// </summary>
    public class LevenshteinResult
    {
        public string OriginalString { get; set; }
        public string BestMatch { get; set; }
        public Classification Classification { get; set; }
        public int LevenshteinDistance { get; set; }

        public LevenshteinResult(string originalString, string bestMatch, Classification? classification, int levenshteinDistance)
        {
            OriginalString = originalString;
            BestMatch = bestMatch;
            Classification = classification ?? Classification.Empty;
            LevenshteinDistance = levenshteinDistance;
        }
    }
}
