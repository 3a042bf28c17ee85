using System.Text.RegularExpressions;

namespace LansaLin.Commons
{
    /// <summary>
    /// Checks of what the user types.
    /// </summary>
    public static class AppUtil
    {
        /// <summary>
        /// Chinese characters, letters and digits only, at least one and fewer than 30.
        /// </summary>
        private static readonly Regex LetterDigitAndChinese = new Regex("^[\u4e00-\u9fa5A-Za-z0-9]{1,29}$");

        /// <summary>
        /// Whether a name holds only Chinese characters, letters and digits, and has 1 to 29 of them.
        /// </summary>
        public static bool VerifyIsLetterDigitAndChineseParam(string param)
        {
            return param != null && LetterDigitAndChinese.IsMatch(param);
        }
    }
}
