using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace IS.GTNExpert.BLL.Common.PrintHelper
{
    /// <summary>
    /// Печать документов по HTML-шаблонам с полями вида {Field}
    /// </summary>
    public static class PrintHtmlHelper
    {
        #region Состояние печати

        /// <summary>
        /// Состояние одной печати: шаблон и значения полей
        /// </summary>
        private sealed class PrintState
        {
            public string Name;
            public string Template;
            public readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.Ordinal);
        }

        private static readonly Regex FieldRegex = new Regex(@"\{([A-Za-z0-9_]+)\}", RegexOptions.Compiled);

        #endregion

        #region Заполнение шаблона

        /// <summary>
        /// Начинает печать
        /// </summary>
        public static object OpenWorkbook()
        {
            return new PrintState();
        }

        /// <summary>
        /// Загружает шаблон, вложенный в сборку IS.GTNExpert под именем printType
        /// </summary>
        public static object GetDoc(string printType, ref object app)
        {
            var state = (PrintState)app;
            using (var stream = typeof(PrintHtmlHelper).Assembly.GetManifestResourceStream(printType))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                state.Template = reader.ReadToEnd();
            }
            state.Name = printType;
            return state;
        }

        /// <summary>
        /// Задает значение поля {field}; повторный вызов заменяет прежнее значение
        /// </summary>
        public static void SetTemplate(object doc, object app, string field, string value)
        {
            var html = WebUtility.HtmlEncode(value ?? string.Empty)
                .Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br/>");
            ((PrintState)app).Values[field] = html;
        }

        /// <summary>
        /// Отмечает клетку n: поле {Cross n} печатается как "X"
        /// </summary>
        public static void SetCellCross(object app, object doc, int n)
        {
            ((PrintState)app).Values["Cross" + n] = "X";
        }

        /// <summary>
        /// Заполняет шаблон и записывает страницу в папку печати (GTN_PRINT_FOLDER, по умолчанию временная папка)
        /// </summary>
        public static void ReleaseWord(object app)
        {
            var state = (PrintState)app;

            var page = FieldRegex.Replace(state.Template, m =>
            {
                string value;
                return state.Values.TryGetValue(m.Groups[1].Value, out value) ? value : string.Empty;
            });

            var folder = Environment.GetEnvironmentVariable("GTN_PRINT_FOLDER");
            if (string.IsNullOrWhiteSpace(folder))
            {
                folder = Path.GetTempPath();
            }
            Directory.CreateDirectory(folder);

            var fileName = string.Format("{0}_{1:yyyyMMddHHmmssfff}_{2}.html",
                Path.GetFileNameWithoutExtension(state.Name), DateTime.Now, Guid.NewGuid().ToString("N").Substring(0, 8));
            File.WriteAllText(Path.Combine(folder, fileName), page, new UTF8Encoding(false));
        }

        #endregion
    }
}
