namespace MasterConsole.Code
{
    /// <summary>
    /// The nearest Hamming match of one entry; it starts as "" so that the first real match is
    /// nearer.
    /// </summary>
    public class CompleteFuzzyResult
    {
        public string OriginalString { get; set; }
        public string HammingDistanceBestMatch { get; set; }

        public CompleteFuzzyResult(string originalString)
        {
            OriginalString = originalString;
            HammingDistanceBestMatch = "";
        }
    }
}
