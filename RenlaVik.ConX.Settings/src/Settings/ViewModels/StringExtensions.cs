using System;
using System.Linq;

namespace RenlaVik.ConX.Settings.ViewModels
{
    public static class StringExtensions
    {
        /// <summary>
        /// Converts first char of the input string to upper case
        /// </summary>
        /// <param name="input">Input string</param>
        /// <returns>
        /// Returns input string with first char in upper case
        /// </returns>
        /// <exceptions>
        /// Throws argument exception if the input string is null or empty 
        /// </exceptions>
        public static string FirstCharToUpper(this string input)
        {
            // Only null and the empty string are rejected here; whitespace such as " " passes and
            // comes back unchanged.
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            if (input == string.Empty)
                throw new ArgumentException($"{nameof(input)} cannot be empty", nameof(input));

            // Uppercases with the current culture, so "abc" gives "Abc"; the rest of the string is
            // kept as is.
            return input.First().ToString().ToUpper() + input.Substring(1);
        }
    }
}
