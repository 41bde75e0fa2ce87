using System;
using System.Globalization;

namespace Tools
{
    public static class StringExtensions
    {
        /// <summary>
        /// Lit un nombre écrit avec le point décimal, quelle que soit la culture du système.
        /// </summary>
        public static double ToInvariantDouble(this string s)
        {
            return Double.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
