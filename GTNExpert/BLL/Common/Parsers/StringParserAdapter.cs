using System.Text.RegularExpressions;

namespace IS.GTNExpert.BLL.Common.Parsers
{
    /// <summary>
    /// Обработка строк для печати
    /// </summary>
    public static class StringParserAdapter
    {
        /// <summary>
        /// Удаляет запятые из текста (и получившиеся двойные пробелы), если isRemoveCommas
        /// </summary>
        public static string RemoveCommas(string text, bool isRemoveCommas)
        {
            if (!isRemoveCommas || text == null)
            {
                return text;
            }
            return Regex.Replace(text.Replace(",", string.Empty), " {2,}", " ");
        }
    }
}
