namespace IS.GTNExpert.Core.Data.Helper
{
    /// <summary>
    /// Разбиение строк на части для печати в ограниченные по длине поля
    /// </summary>
    public static class ReportParsingStringHelper
    {
        /// <summary>
        /// Начало текста длиной не более maxLength, обрезанное по последнему пробельному символу
        /// (первые maxLength символов, если пробела нет)
        /// </summary>
        public static string GetFirstTillWhitespace(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= maxLength)
            {
                return text;
            }
            for (int i = maxLength; i > 0; i--)
            {
                if (char.IsWhiteSpace(text[i]))
                {
                    return text.Substring(0, i);
                }
            }
            return text.Substring(0, maxLength);
        }

        /// <summary>
        /// Остаток текста после части GetFirstTillWhitespace без ведущих пробелов;
        /// restMaxLength &gt; 0 ограничивает остаток так же, 0 — без ограничения
        /// </summary>
        public static string GetRestFromWhitespace(string text, int maxLength, int restMaxLength)
        {
            if (text == null)
            {
                return null;
            }
            var rest = text.Substring(GetFirstTillWhitespace(text, maxLength).Length).TrimStart();
            return restMaxLength > 0 ? GetFirstTillWhitespace(rest, restMaxLength) : rest;
        }
    }
}
