using System;
using System.Collections.Generic;

namespace IS.GTNExpert.Platform.Common
{
    /// <summary>
    /// Работа с исключениями
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// Сообщение исключения вместе с сообщениями вложенных исключений
        /// </summary>
        public static string GetFullMessage(Exception ex)
        {
            var messages = new List<string>();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                messages.Add(e.Message);
            }

            return string.Join(Environment.NewLine, messages);
        }
    }
}
