/*
 * Compares strings in Windows logical order, treating digit runs as numbers, through the shlwapi
 * StrCmpLogicalW function, so it runs only on Windows.
 */
using System.Runtime.InteropServices;

namespace SportsDataInterface.Domain.Extensions {
    public static class StringExtensions {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string strA, string strB);

        /// <summary>
        /// Example: "file2" sorts before "file10"; with ignoreCase both strings are first
        /// lowercased using the current culture.
        /// </summary>
        public static int LogicalCompareTo(this string value, string other, bool ignoreCase = true) {
            if (ignoreCase) {
                value = value?.ToLower();
                other = other?.ToLower();
            }
            return StrCmpLogicalW(value, other);
        }
    }
}
