using System.Linq;

namespace IS.GTNExpert.BLL.Common
{
    /// <summary>
    /// Проверки вводимого текста
    /// </summary>
    public static class CheckTextBLL
    {
        /// <summary>
        /// Проверяет, что в тексте нет латинских букв; иначе false и сообщение с местом {0} для уточнения, где они найдены
        /// </summary>
        public static bool CheckForLatinSymbols(string text, out string errorMessage)
        {
            var latin = (text ?? string.Empty).Where(c => (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z')).Distinct().ToArray();
            if (latin.Length == 0)
            {
                errorMessage = null;
                return true;
            }
            errorMessage = "Недопустимые латинские символы{0}: " + string.Join(", ", latin);
            return false;
        }
    }
}
