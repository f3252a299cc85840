using System;

namespace IS.GTNExpert.Platform.BLL.Common
{
    /// <summary>
    /// Результат проверки
    /// </summary>
    public class ValidateResult
    {
        /// <summary>
        /// Проверка пройдена
        /// </summary>
        public bool IsValidate { get; set; } = true;

        /// <summary>
        /// Искомое найдено
        /// </summary>
        public bool IsFound { get; set; }

        /// <summary>
        /// Сообщения проверки
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Подробности
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Добавление сообщения; если isValidate = false, проверка не пройдена
        /// </summary>
        public void AddMessage(string message, bool isValidate)
        {
            Message = string.IsNullOrEmpty(Message) ? message : Message + Environment.NewLine + message;
            IsValidate = IsValidate && isValidate;
        }

        /// <summary>
        /// Добавление ошибки
        /// </summary>
        public void AddError(string message)
        {
            AddMessage(message, false);
        }
    }
}
