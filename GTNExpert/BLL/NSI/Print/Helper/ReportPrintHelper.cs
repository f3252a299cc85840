using IS.GTNExpert.Core.Data.Helper;

namespace IS.GTNExpert.BLL.NSI.Print.Helper
{
    /// <summary>
    /// Разбиение строк для печати (см. ReportParsingStringHelper)
    /// </summary>
    public static class ReportPrintHelper
    {
        /// <summary>
        /// Начало текста длиной не более maxLength, обрезанное по пробелу
        /// </summary>
        public static string GetFirstTillWhitespace(string text, int maxLength) => ReportParsingStringHelper.GetFirstTillWhitespace(text, maxLength);

        /// <summary>
        /// Остаток текста после GetFirstTillWhitespace
        /// </summary>
        public static string GetRestFromWhitespace(string text, int maxLength, int restMaxLength) => ReportParsingStringHelper.GetRestFromWhitespace(text, maxLength, restMaxLength);
    }
}
