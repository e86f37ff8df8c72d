/*
 * Localised text for the controls, looked up by key in the string table Strings.restext, which
 * is embedded in this library as HLocalise.Strings.resources.
 */
using System.Globalization;
using System.Resources;

namespace HLocalise
{
    public static class HLocaliseFn
    {
        #region Private Attributes

        private static readonly ResourceManager strings =
            new ResourceManager("HLocalise.Strings", typeof(HLocaliseFn).Assembly);
        #endregion
        #region Methods

        /// <summary>
        /// The string that the table holds for the key, in the current UI culture.
        /// </summary>
        public static string get_testchn_chs_string(string key)
        {
            return strings.GetString(key, CultureInfo.CurrentUICulture);
        }

        #endregion Methods
    }
}
