// Part of the stand-in for the unavailable MCore framework: string edit distance.
using System;

namespace MCore.Utils
{
    /// <summary>
    /// Damerau-Levenshtein edit distance (optimal string alignment: insertions, deletions,
    /// substitutions and transpositions of neighbouring characters each cost 1).
    /// </summary>
    public static class DamerauLevenshtein
    {
        /// <summary>Returns the edit distance between <paramref name="a"/> and <paramref name="b"/>; null counts as empty.</summary>
        public static int DamerauLevenshteinDistance(string a, string b)
        {
            a ??= string.Empty;
            b ??= string.Empty;
            int[,] d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++)
            {
                d[i, 0] = i;
            }
            for (int j = 0; j <= b.Length; j++)
            {
                d[0, j] = j;
            }
            for (int i = 1; i <= a.Length; i++)
            {
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                    }
                }
            }
            return d[a.Length, b.Length];
        }

        /// <summary>Extension form of <see cref="DamerauLevenshteinDistance"/>.</summary>
        public static int DamerauLevenshteinDistanceTo(this string a, string b)
        {
            return DamerauLevenshteinDistance(a, b);
        }
    }
}
