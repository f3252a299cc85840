namespace IS.GTNExpert.Platform.Core.Data.Domain.Registration
{
    /// <summary>
    /// Проверки данных ТС
    /// </summary>
    public static class CarValidate
    {
        /// <summary>
        /// Текст для отсутствующего номера агрегата
        /// </summary>
        public const string EmptyNumber = "Номер отсутствует";

        /// <summary>
        /// Номер агрегата для вывода: сам номер или "Номер отсутствует"
        /// </summary>
        public static string CheckAggregateNumber(string number)
        {
            return string.IsNullOrWhiteSpace(number) ? EmptyNumber : number.Trim();
        }
    }
}
