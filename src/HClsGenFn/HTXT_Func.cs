/*
 * Checks whether a text is a number in the current culture, and gives its value. A double is
 * read with NumberStyles.Float (white space, a leading sign, the culture's decimal separator and
 * an exponent), and must be finite; a long is read with NumberStyles.Integer.
 */
using System;
using System.Globalization;

namespace HClsGenFn
{
    public static class HTXT_Func
    {
        #region Methods

        public static bool isValidNumber(string text, out double value)
        {
            return Double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                && !Double.IsNaN(value) && !Double.IsInfinity(value);
        }

        public static bool isValidNumber(string text, out long value)
        {
            return Int64.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
        }

        #endregion Methods
    }
}
