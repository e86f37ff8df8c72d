/*
 * Converts a text to a number in the current culture, giving 0 where HTXT_Func.isValidNumber
 * finds no such number, so that the conversions and the checks agree.
 */
namespace HClsGenFn
{
    public static class HAT_FUNC
    {
        #region Methods

        public static double h11_Double(string text)
        {
            double value;
            return HTXT_Func.isValidNumber(text, out value) ? value : 0;
        }

        public static long ll_Long(string text)
        {
            long value;
            return HTXT_Func.isValidNumber(text, out value) ? value : 0;
        }

        #endregion Methods
    }
}
