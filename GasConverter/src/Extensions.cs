using System;

namespace GasConverter
{
    /// <summary>
    /// Extentions Class
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Determines whether the specified value is numeric.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is numeric; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNumeric(string value)
        {
            // Only FormatException is caught. Null input or a value out of decimal range still
            // throws, unlike Common.IsValidNumber, which returns false for these.
            try
            {
                System.Convert.ToDecimal(value.ToString());
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
