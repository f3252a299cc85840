namespace IS.GTNExpert.Platform.BLL.Infrastructure
{
    /// <summary>
    /// Результат сохранения
    /// </summary>
    public class ResultSave
    {
        /// <summary>
        /// Сохранение выполнено
        /// </summary>
        public bool IsSuccess { get; private set; } = true;

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Установка ошибки
        /// </summary>
        public void SetError(string message)
        {
            IsSuccess = false;
            Message = message;
        }
    }

    /// <summary>
    /// Результат подготовки объекта к сохранению
    /// </summary>
    public class PrepareItemResult<T>
    {
        public T Item { get; set; }

        public bool IsSuccessPrepare { get; set; }
    }
}
