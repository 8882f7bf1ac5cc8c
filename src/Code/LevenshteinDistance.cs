using System;

namespace MasterConsole.Code
{
    /// <summary>
    /// Edit distance: each insertion, deletion and substitution costs 1.
    /// </summary>
    public static class LevenshteinDistance
    {
        public static int Compute(string source, string target)
        {
            // Only two rows of the distance table are kept, so memory grows with the target length
            // alone.
            int[] previous = new int[target.Length + 1];
            int[] current = new int[target.Length + 1];

            // Row zero: building the first j characters of target from an empty prefix takes j
            // insertions.
            for (int j = 0; j <= target.Length; j++)
                previous[j] = j;

            for (int i = 1; i <= source.Length; i++) {
                // Column zero: i deletions empty the source prefix.
                current[0] = i;
                for (int j = 1; j <= target.Length; j++) {
                    int cost = source[i - 1] == target[j - 1] ? 0 : 1;
                    // Left is insertion, above is deletion, diagonal is match or substitution.
                    current[j] = Math.Min(Math.Min(current[j - 1] + 1, previous[j] + 1), previous[j - 1] + cost);
                }
                // After the swap, previous holds the row just filled, which is why the result is
                // read from previous.
                int[] swap = previous;
                previous = current;
                current = swap;
            }

            return previous[target.Length];
        }

        /// <summary>
        /// 1 - distance / longer length, the same form as Program.NormalizedHammingDistance.
        /// </summary>
        public static double ComputeNormalized(string source, string target)
        {
            int longestStringLength = Math.Max(source.Length, target.Length);

            // Example: "kitten" to "sitting" has distance 3 and longer length 7, giving 1 - 3/7 ≈
            // 0.571.
            return 1.0 - (double)Compute(source, target) / longestStringLength;
        }
    }
}
