using System.Collections.Generic;

namespace TelvaRia
{
    /// <summary>
    /// Equality of two one-entry {{row, col}} cell arrays on both coordinates, so List.Contains
    /// finds a cell by position rather than by reference.
    /// </summary>
    public class MyEqualComparaer : IEqualityComparer<int[,]>
    {
        public bool Equals(int[,] a, int[,] b)
        {
            return a[0, 0] == b[0, 0] && a[0, 1] == b[0, 1];
        }

        public int GetHashCode(int[,] a)
        {
            return a[0, 0] * 397 ^ a[0, 1];
        }
    }

    /// <summary>Orders {{row, col}} cells by column, leftmost first (cell delete moves them left).</summary>
    public class MyComparer_x1 : IComparer<int[,]>
    {
        public int Compare(int[,] a, int[,] b)
        {
            return a[0, 1].CompareTo(b[0, 1]);
        }
    }

    /// <summary>Orders {{row, col}} cells by column, rightmost first (cell insert moves them right).</summary>
    public class MyComparer_x2 : IComparer<int[,]>
    {
        public int Compare(int[,] a, int[,] b)
        {
            return b[0, 1].CompareTo(a[0, 1]);
        }
    }
}
