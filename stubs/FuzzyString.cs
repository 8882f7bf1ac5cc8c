// Stand-in for the FuzzyString library, which NuGet does not serve here. Only the member that
// the program calls is written.
using System;

namespace FuzzyString
{
    public static class ComparisonMetrics
    {
        /// <summary>
        /// The number of positions, over the shorter length, where the two strings differ, plus
        /// the difference in their lengths.
        /// </summary>
        public static int HammingDistance(string source, string target)
        {
            int shorter = Math.Min(source.Length, target.Length);
            int distance = Math.Abs(source.Length - target.Length);

            for (int i = 0; i < shorter; i++) {
                if (source[i] != target[i])
                    distance++;
            }

            return distance;
        }
    }
}
